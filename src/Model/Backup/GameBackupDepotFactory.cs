/*
 * Creates one GameBackupDepot on the first read of Product, rooted at the application's base
 * directory, and returns that same instance on every later read.
 */
using System;

namespace GameManager.Model.Backup
{
    /// <summary>
    /// 游戏备份仓库工厂,用于生成游戏备份仓库.
    /// </summary>
    public static class GameBackupDepotFactory
    {
        public static GameBackupDepot Product
        {
            get
            {
                if (s_product == null)
                {
                    // 备份列表保存在程序所在目录,重装系统后仍可据此恢复游戏
                    s_product = new GameBackupDepot(AppDomain.CurrentDomain.BaseDirectory);
                }
                return s_product;
            }
        }

        /// <summary>
        /// 已创建好的备份仓库
        /// </summary>
        private static GameBackupDepot s_product = null;
    }
}
