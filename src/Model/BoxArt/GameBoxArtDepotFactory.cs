/*
 * Builds the shared box art depot on the first request and returns the same instance afterwards.
 * The depot gets two folders, each ending in Microsoft\Windows\GameExplorer\GamesBoxArt: one under
 * the machine-wide application data root and one under the per-user root. Building the depot
 * creates both folders.
 */
using System;
using System.IO;

namespace GameManager.Model.BoxArt
{
    /// <summary>
    /// 游戏图片仓库工厂,用于生成游戏图片仓库.
    /// </summary>
    public static class GameBoxArtDepotFactory
    {
        public static GameBoxArtDepot Product
        {
            get
            {
                // A null field means no depot exists yet, so only the first read of Product builds
                // one.
                if (s_product == null)
                {
                    s_product = CreateProduct();
                }
                return s_product;
            }
        }

        /// <summary>
        /// 创建游戏图片仓库
        /// </summary>
        /// <returns>游戏图片仓库</returns>
        private static GameBoxArtDepot CreateProduct()
        {
            string boxArtRelativePath = Path.Combine("Microsoft", "Windows", "GameExplorer", "GamesBoxArt");
            string allUsersPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), boxArtRelativePath);
            string curUserPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), boxArtRelativePath);

            return new GameBoxArtDepot(allUsersPath, curUserPath);
        }

        /// <summary>
        /// 已创建好的图片仓库
        /// </summary>
        private static GameBoxArtDepot s_product = null;
    }
}
