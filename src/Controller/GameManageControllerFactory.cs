/*
 * Lazily creates one shared GameManageController on the first read of Product and returns that
 * same instance afterwards.
 */
namespace GameManager.Controller
{
    public static class GameManageControllerFactory
    {
        private static GameManageController s_instance;

        public static GameManageController Product
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new GameManageController();
                }
                return s_instance;
            }
        }
    }
}
