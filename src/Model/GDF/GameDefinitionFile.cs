/*
 * Converts between a Game and one GDF binary through an intermediate XML file in the temp
 * directory. Make fills a GameXmlFile from the game, saves it, and has GmcProxy build the binary
 * from that XML, the box art and the game's executable. BreakDown runs the other way: GmcProxy
 * unpacks the binary into XML and an image, and the XML is loaded into the game. Both delete the
 * temp XML in a finally block, so it is removed even when a step throws.
 */
using System.IO;

namespace GameManager.Model.GDF
{
    /// <summary>
    /// 游戏描述文件（GDF二进制文件），由游戏的XML描述和图片经Gmc.dll制作而成.
    /// </summary>
    public class GameDefinitionFile
    {
        /// <param name="path">GDF二进制文件的路径</param>
        public GameDefinitionFile(string path)
        {
            m_path = path;
        }

        /// <summary>
        /// 根据游戏信息和图片制作GDF二进制文件
        /// </summary>
        public void Make(Game game, string boxArtPath)
        {
            GameXmlFile xmlFile = new GameXmlFile();
            xmlFile.FromGame(game);

            // XML描述先保存到临时目录,制作完成后删除
            string xmlPath = GetTempXmlPath();
            try
            {
                xmlFile.Save(xmlPath);
                GmcProxy.MakeGDF(xmlPath, boxArtPath, game.ExecutablePath, m_path);
            }
            finally
            {
                // File.Delete does not throw for a file that does not exist, so cleanup still
                // works when Save failed before creating it.
                File.Delete(xmlPath);
            }
        }

        /// <summary>
        /// 分解GDF二进制文件,把其中的信息读入游戏,图片保存到imagePath
        /// </summary>
        public void BreakDown(Game game, string imagePath)
        {
            string xmlPath = GetTempXmlPath();
            try
            {
                GmcProxy.BreakDownGDF(m_path, xmlPath, imagePath);

                GameXmlFile xmlFile = new GameXmlFile();
                xmlFile.Load(xmlPath);
                xmlFile.ToGame(game);
            }
            finally
            {
                File.Delete(xmlPath);
            }
        }

        /// <returns>临时目录下以GDF文件名命名的.xml文件的路径</returns>
        private string GetTempXmlPath()
        {
            // The name comes from the GDF file, e.g. a path ending in Foo.gdf gives
            // TempPath\Foo.xml, so two GDF files with the same name share one temp path.
            return Path.Combine(Config.Instance.TempPath, Path.GetFileNameWithoutExtension(m_path) + ".xml");
        }

        private string m_path;
    }
}
