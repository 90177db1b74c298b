/*
 * Orders games by display name, ignoring letter case, using a current-culture comparison; a null
 * game throws.
 */
using System.Collections.Generic;

namespace GameManager.Model
{
    public class GameComparer : IComparer<Game>
    {
        public int Compare(Game x, Game y)
        {
            return string.Compare(x.GetDisplayName(), y.GetDisplayName(), true);
        }
    }
}
