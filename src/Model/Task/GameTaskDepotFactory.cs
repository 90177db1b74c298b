/*
 * Creates the shared launch task depot on first access and reuses it afterwards. Its folders are
 * Microsoft\Windows\GameExplorer under the machine-wide and per-user local application data roots,
 * which are also the parents of the box art folders.
 */
using System;
using System.IO;

namespace GameManager.Model.Task
{
    /// <summary>
    /// 游戏启动任务仓库工厂,用于生成游戏启动任务仓库.
    /// </summary>
    public static class GameTaskDepotFactory
    {
        public static GameTaskDepot Product
        {
            get
            {
                // The field stays null until Product is first read.
                if (s_product == null)
                {
                    s_product = CreateProduct();
                }
                return s_product;
            }
        }

        /// <summary>
        /// 创建游戏启动任务仓库
        /// </summary>
        /// <returns>游戏启动任务仓库</returns>
        private static GameTaskDepot CreateProduct()
        {
            string taskRelativePath = Path.Combine("Microsoft", "Windows", "GameExplorer");
            string allUsersPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), taskRelativePath);
            string curUserPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), taskRelativePath);

            return new GameTaskDepot(allUsersPath, curUserPath);
        }

        /// <summary>
        /// 已创建好的启动任务仓库
        /// </summary>
        private static GameTaskDepot s_product = null;
    }
}
