/*
 * Keeps a backup list of games in one XML file inside a depot directory, with an in-memory
 * XmlDocument that mirrors the file. The constructor loads the file, or writes a fresh empty list
 * when none exists. Every public method then works on m_xmlDoc and saves the whole document right
 * after any change. AddOrUpdate turns a Game into a Game element keyed by its installID attribute.
 * Find and GetAllGames turn elements back into BackupGameInfo through ToGameInfo, and drop any
 * element it rejects.
 */
using System.Collections.Generic;
using System.Xml;

namespace GameManager.Model.Backup {
    /// <summary>
    /// 游戏备份管理器
    /// </summary>
    public class GameBackupDepot {
        /// <summary>
        /// The file name comes from Config.Instance.BackupFileName, so depots built on the same
        /// directory share one file.
        /// </summary>
        public GameBackupDepot(string depotDirPath) {
            m_gameListFilePath = System.IO.Path.Combine(depotDirPath, Config.Instance.BackupFileName);

            if (!System.IO.File.Exists(m_gameListFilePath)) {
                CreateGameListFile();
            } else {
                m_xmlDoc = new System.Xml.XmlDocument();
                // With XmlResolver set to null, the loader does not fetch external DTDs or
                // entities named in the file.
                m_xmlDoc.XmlResolver = null;
                try {
                    // Only XmlException is caught. A file that is not well-formed XML is
                    // overwritten by an empty list and its entries are lost, while I/O errors
                    // still reach the caller.
                    m_xmlDoc.Load(m_gameListFilePath);
                }
                catch (System.Xml.XmlException) {
                    CreateGameListFile();
                }
            }
        }

        /// <summary>
        /// An existing element with the same installID is replaced in place, keeping its position.
        /// Otherwise the new element goes last. The file is rewritten in both cases.
        /// </summary>
        public void AddOrUpdate(Game game) {
            XmlNode newGameNode = CreateGameNode(game);

            XmlNode gameNode = SelectGameNode(game.InstallID);
            if (gameNode == null) {
                m_xmlDoc.DocumentElement.AppendChild(newGameNode);
            }
            else {
                m_xmlDoc.DocumentElement.ReplaceChild(newGameNode, gameNode);
            }

            m_xmlDoc.Save(m_gameListFilePath);
        }

        /// <summary>
        /// Returns null when no element has this installID, and also when the element lacks a
        /// required field. In the second case the element is removed and the file is saved.
        /// </summary>
        public BackupGameInfo Find(string installID) {
            XmlNode gameNode = SelectGameNode(installID);
            if (gameNode == null) {
                return null;
            }

            BackupGameInfo gameInfo = ToGameInfo(gameNode);
            if (gameInfo == null) {
                Delete(installID);
            }
            return gameInfo;
        }

        /// <summary>
        /// Removes only the first match, and writes nothing when there is none.
        /// </summary>
        public void Delete(string installID) {
            XmlNode gameNode = SelectGameNode(installID);
            if (gameNode != null) {
                m_xmlDoc.DocumentElement.RemoveChild(gameNode);
                m_xmlDoc.Save(m_gameListFilePath);
            }
        }

        /// <summary>
        /// The XPath reaches only Game elements directly under a GameList root. The file is saved
        /// once at the end, and only if an element was dropped.
        /// </summary>
        public ICollection<BackupGameInfo> GetAllGames() {
            XmlNodeList gameNodeList = m_xmlDoc.SelectNodes("/GameList/Game");

            IList<BackupGameInfo> gameList = new List<BackupGameInfo>(gameNodeList.Count);
            bool needSave = false;

            foreach (XmlNode node in gameNodeList) {
                BackupGameInfo game = ToGameInfo(node);
                if (game != null) {
                    gameList.Add(game);
                }
                else {
                    m_xmlDoc.DocumentElement.RemoveChild(node);
                    needSave = true;
                }
            }

            if (needSave) {
                m_xmlDoc.Save(m_gameListFilePath);
            }

            return gameList;
        }

        ~GameBackupDepot() {

        }

        private void CreateGameListFile() {
            m_xmlDoc = new System.Xml.XmlDocument();
            XmlDeclaration decl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-16", string.Empty);
            m_xmlDoc.AppendChild(decl);
            XmlElement root = m_xmlDoc.CreateElement(NameOfRootElement);
            m_xmlDoc.AppendChild(root);
            m_xmlDoc.Save(m_gameListFilePath);
        }

        /// <summary>
        /// ForAllUsers is written with bool.ToString as True or False, which bool.TryParse in
        /// ToGameInfo reads back.
        /// </summary>
        private XmlNode CreateGameNode(Game game) {
            XmlElement gameElement = m_xmlDoc.CreateElement(NameOfGameElement);

            AppendAttribute(NameOfInstallIDAttribute, 
                game.InstallID, gameElement);
            AppendAttribute(NameOfForAllUsersAttribute, 
                game.ForAllUsers.ToString(), gameElement);
            AppendSubElement(NameOfNameElement, 
                game.Name, gameElement);
            AppendSubElement(NameOfGDFPathElement, 
                game.GDFPath, gameElement);
            AppendSubElement(NameOfDirectoryPathElement, 
                game.DirectoryPath, gameElement);
            AppendSubElement(NameOfExecutablePathElement, 
                game.ExecutablePath, gameElement);
            AppendSubElement(NameOfWorkingDirElement, 
                game.WorkingDirPath, gameElement);
            AppendSubElement(NameOfAgrumentsElement, 
                game.Arguments, gameElement);

            return gameElement;
        }

        private void AppendAttribute(string name, string value, XmlElement element) {
            XmlAttribute attr = m_xmlDoc.CreateAttribute(name);
            attr.Value = value;
            element.Attributes.Append(attr);
        }

        private void AppendSubElement(string name, string value, XmlElement parent) {
            XmlElement element = m_xmlDoc.CreateElement(name);
            element.AppendChild(m_xmlDoc.CreateTextNode(value));
            parent.AppendChild(element);
        }

        /// <summary>
        /// The plain == comparison makes the match ordinal and case-sensitive, and a null installID
        /// is looked up as the empty string. Only direct children of the root are searched, so with
        /// duplicate IDs the later elements are never reached by AddOrUpdate, Find or Delete.
        /// </summary>
        private XmlNode SelectGameNode(string installID) {
            string expected = installID ?? string.Empty;

            foreach (XmlNode node in m_xmlDoc.DocumentElement.ChildNodes) {
                XmlElement element = node as XmlElement;
                if (element != null && element.Name == NameOfGameElement &&
                    element.HasAttribute(NameOfInstallIDAttribute) &&
                    element.GetAttribute(NameOfInstallIDAttribute) == expected) {
                    return element;
                }
            }

            return null;
        }

        private string GetAttributeValue(XmlNode node, string name) {
            XmlAttribute attr = node.Attributes[name];
            if (attr != null) {
                return attr.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the InnerText of the first child element with this name, or the empty string
        /// when there is none.
        /// </summary>
        private string GetElementText(XmlNode node, string name) {
            XmlNode childNode = node[name];
            if (childNode != null) {
                return node[name].InnerText;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns null when Name, GDFPath, Directory or Executable is missing or empty.
        /// WorkingDir, Arguments and installID may be empty. A forAllUsers value that is absent or
        /// does not parse gives false.
        /// </summary>
        private BackupGameInfo ToGameInfo(XmlNode gameNode) {
            BackupGameInfo game = new BackupGameInfo();

            game.InstallID = GetAttributeValue(gameNode, NameOfInstallIDAttribute);
            bool forAllUsers;
            bool b = bool.TryParse(GetAttributeValue(gameNode, NameOfForAllUsersAttribute), out forAllUsers);
            game.ForAllUsers = b ? forAllUsers : false;

            game.Name = GetElementText(gameNode, NameOfNameElement);
            if (string.IsNullOrEmpty(game.Name)) {
                return null;
            }

            game.GDFPath = GetElementText(gameNode, NameOfGDFPathElement);
            if (string.IsNullOrEmpty(game.GDFPath)) {
                return null;
            }

            game.DirectoryPath = GetElementText(gameNode, NameOfDirectoryPathElement);
            if (string.IsNullOrEmpty(game.DirectoryPath)) {
                return null;
            }

            game.ExecutablePath = GetElementText(gameNode, NameOfExecutablePathElement);
            if (string.IsNullOrEmpty(game.ExecutablePath)) {
                return null;
            }

            game.WorkingDir = GetElementText(gameNode, NameOfWorkingDirElement);
            game.Arguments = GetElementText(gameNode, NameOfAgrumentsElement);

            return game;
        }

        /// <summary>
        /// These names are shared by writing and reading, so elements already saved under a changed
        /// name would no longer be found.
        /// </summary>
        private static readonly string NameOfRootElement = "GameList";
        private static readonly string NameOfGameElement = "Game";
        private static readonly string NameOfInstallIDAttribute = "installID";
        private static readonly string NameOfForAllUsersAttribute = "forAllUsers";
        private static readonly string NameOfNameElement = "Name";
        private static readonly string NameOfGDFPathElement = "GDFPath";
        private static readonly string NameOfDirectoryPathElement = "Directory";
        private static readonly string NameOfExecutablePathElement = "Executable";
        private static readonly string NameOfWorkingDirElement = "WorkingDir";
        private static readonly string NameOfAgrumentsElement = "Arguments";

        private string m_gameListFilePath;
        private System.Xml.XmlDocument m_xmlDoc;
    }
}
