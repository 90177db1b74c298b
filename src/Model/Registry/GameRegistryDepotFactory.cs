/*
 * Lazily builds one GameRegistryDepot over two GameUX Games keys, the machine-wide one under
 * LocalMachine and the per-user one under CurrentUser, and returns that same instance from Product
 * on every read.
 */
namespace GameManager.Model.Registry
{
    /// <summary>
    /// 游戏注册表存储器工厂,用于生成游戏注册表存储器.
    /// </summary>
    public static class GameRegistryDepotFactory
    {
        public static GameRegistryDepot Product
        {
            get
            {
                if (s_product == null)
                {
                    s_product = new GameRegistryDepot(
                        RegistryRootKey.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\GameUX\Games",
                        RegistryRootKey.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\GameUX\Games");
                }
                return s_product;
            }
        }

        /// <summary>
        /// 已创建好的注册表存储器
        /// </summary>
        private static GameRegistryDepot s_product = null;
    }
}
