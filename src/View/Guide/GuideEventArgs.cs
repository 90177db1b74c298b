/*
 * Event data that carries a single settable GuidePage.
 */
using System;

namespace GameManager.View.Guide
{
    public class GuideEventArgs : EventArgs
    {
        public GuidePage Page
        {
            get;
            set;
        }
    }
}
