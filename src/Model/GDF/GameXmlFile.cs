/*
 * Converts between a Game object and a game-definition XML document held in a single XmlDocument
 * field. Load reads a file into that field, and ToGame copies values from it onto a Game. FromGame
 * rebuilds the field from a Game, and Save writes it out. Load or FromGame must therefore run
 * before ToGame or Save, which would otherwise dereference a null document. Reads go through XPath
 * with the prefix N bound to the game description namespace. Version file paths are written
 * relative to the game directory when they lie inside it, and resolved against that directory on
 * read.
 */
using System;
using System.Xml;
using System.IO;

namespace GameManager.Model.GDF
{
    public class GameXmlFile
    {
        public GameXmlFile()
        {
        }

        public void Load(string filePath)
        {
            m_xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // during Load.
            m_xmlDoc.XmlResolver = null;
            m_xmlDoc.Load(filePath);
        }

        public void Save(string filePath)
        {
            // Writes whatever the last Load or FromGame left in the field; ToGame does not change
            // the document.
            m_xmlDoc.Save(filePath);
        }

        public void ToGame(Game game)
        {
            XmlNamespaceManager xnsm = new XmlNamespaceManager(m_xmlDoc.NameTable);
            // Every XPath below uses the N prefix, which is bound to the namespace that FromGame
            // writes as the default xmlns.
            xnsm.AddNamespace("N", "urn:schemas-microsoft-com:GameDescription.v1");

            XmlNode xGameDefinition = m_xmlDoc.DocumentElement.SelectSingleNode("./N:GameDefinition", xnsm);

            // A document with no GameDefinition child under its root leaves the game unchanged.
            if (xGameDefinition == null)
            {
                return;
            }

            // Missing elements read as empty strings, so Description and Genre are overwritten
            // with empty values rather than kept.
            game.Description = GetValue(xGameDefinition, "./N:Description", xnsm);
            string releaseDate = GetValue(xGameDefinition, "./N:ReleaseDate", xnsm);
            if (!string.IsNullOrEmpty(releaseDate))
            {
                // DateTime.Parse follows the current culture and throws FormatException on text it
                // cannot read; FromGame writes the yyyy-MM-dd form.
                game.ReleaseDate = DateTime.Parse(releaseDate);
            }
            // Only the first Genre is read, matching the single Genre that FromGame writes.
            game.Genre = GetValue(xGameDefinition, "./N:Genres/N:Genre", xnsm);

            // Only the rating filed under this program's RatingSystem.ID is read; ratings for
            // other systems are ignored and leave Rating as it was.
            XmlNode xRating = xGameDefinition.SelectSingleNode(
                string.Format("./N:Ratings/N:Rating[@ratingSystemID='{0}']", RatingSystem.ID),
                xnsm);
            if (xRating != null)
            {
                // An unrecognised rating ID becomes RatingSystem.Null, which FromGame treats as
                // having no rating.
                game.Rating.Level = IDToRatingLevel(GetValue(xRating, "./@ratingID", xnsm));
                XmlNodeList xDescriptors = xRating.SelectNodes("./N:Descriptor", xnsm);
                foreach (XmlNode xDescriptor in xDescriptors)
                {
                    string id = GetValue(xDescriptor, "./@descriptorID", xnsm);
                    // Descriptors are appended to whatever the list already holds; an unknown ID
                    // still adds an entry, RatingSystem.EmptyDescriptor.
                    game.Rating.Descriptors.Add(IDToDescriptor(id));
                }
            }

            string versionNumberContent = GetValue(xGameDefinition, "./N:Version/N:VersionNumber/@versionNumber", xnsm);
            string versionFileContent = GetValue(xGameDefinition, "./N:Version/N:VersionFile/@path", xnsm);
            // A version file path takes priority over the version number attribute. Example: the
            // path bin\ver.txt with DirectoryPath C:\Games\Foo becomes C:\Games\Foo\bin\ver.txt.
            if (!string.IsNullOrEmpty(versionFileContent))
            {
                if (System.IO.Path.IsPathRooted(versionFileContent))
                {
                    game.Version.FilePath = versionFileContent;
                }
                else
                {
                    game.Version.FilePath = System.IO.Path.Combine(game.DirectoryPath, versionFileContent);
                }
            }
            else
            {
                try
                {
                    game.Version.Number.FromString(versionNumberContent);
                }
                catch (FormatException)
                {
                    // means Version.VersionNumber is empty or not a valid version
                    game.Version.Number = new GameManager.Model.Version();
                }
            }

            // Each bound is parsed on its own with double.Parse under the current culture, so one
            // bound can be set while the other stays as before; non-numeric text throws
            // FormatException.
            string rating = GetValue(xGameDefinition, "./N:WindowsSystemPerformanceRating/@minimum", xnsm);
            if (!string.IsNullOrEmpty(rating))
            {
                game.PerformanceRating.Minimum = double.Parse(rating);
            }
            rating = GetValue(xGameDefinition, "./N:WindowsSystemPerformanceRating/@recommended", xnsm);
            if (!string.IsNullOrEmpty(rating))
            {
                game.PerformanceRating.Recommended = double.Parse(rating);
            }

            // The name comes from the element text and the website from its URI attribute; both
            // read as empty when the element is missing.
            game.Developer.Name = GetValue(xGameDefinition, "./N:Developers/N:Developer", xnsm);
            game.Developer.Website = GetValue(xGameDefinition, "./N:Developers/N:Developer/@URI", xnsm);
            game.Publisher.Name = GetValue(xGameDefinition, "./N:Publishers/N:Publisher", xnsm);
            game.Publisher.Website = GetValue(xGameDefinition, "./N:Publishers/N:Publisher/@URI", xnsm);
        }

        /// <summary>
        /// Returns the InnerText of the first node the XPath matches, which is the value for an
        /// attribute node, or string.Empty when nothing matches. Callers therefore test with
        /// IsNullOrEmpty rather than for null.
        /// </summary>
        private string GetValue(XmlNode node, string xpath, XmlNamespaceManager xnsm)
        {
            XmlNode subNode = node.SelectSingleNode(xpath, xnsm);
            if (subNode == null)
            {
                return string.Empty;
            }
            else
            {
                return subNode.InnerText;
            }
        }

        /// <summary>
        /// Compares the ID against each known level in turn by exact string equality, so an ID that
        /// differs only in letter case falls through to RatingSystem.Null.
        /// </summary>
        private RatingLevel IDToRatingLevel(string ratingID)
        {
            if (ratingID == RatingSystem.EarlyChildhood.ID)
            {
                return RatingSystem.EarlyChildhood;
            }
            else if (ratingID == RatingSystem.EveryOne.ID)
            {
                return RatingSystem.EveryOne;
            }
            else if (ratingID == RatingSystem.EveryOne10.ID)
            {
                return RatingSystem.EveryOne10;
            }
            else if (ratingID == RatingSystem.Teen.ID)
            {
                return RatingSystem.Teen;
            }
            else if (ratingID == RatingSystem.Mature.ID)
            {
                return RatingSystem.Mature;
            }
            else if (ratingID == RatingSystem.AdultsOnly.ID)
            {
                return RatingSystem.AdultsOnly;
            }
            else
            {
                return RatingSystem.Null;
            }
        }

        /// <summary>
        /// A linear search that returns the first descriptor with a matching ID; no match yields
        /// RatingSystem.EmptyDescriptor rather than null.
        /// </summary>
        private RatingDescriptor IDToDescriptor(string descriptorID)
        {
            foreach (RatingDescriptor descriptor in RatingSystem.Descriptors)
            {
                if (descriptor.ID == descriptorID)
                {
                    return descriptor;
                }
            }
            return RatingSystem.EmptyDescriptor;
        }

        /// <summary>
        /// Discards any loaded document and builds a new one from the game. Optional elements are
        /// written only when the game has a value, while Name, Version and GameExecutables are
        /// written every time.
        /// </summary>
        public void FromGame(Game game)
        {
            m_xmlDoc = new XmlDocument();
            XmlElement gameDefinition = CreateGameDefinitionElement(game);

            AppendLeafElement(gameDefinition, "Name", game.Name);

            if (!string.IsNullOrEmpty(game.Description))
            {
                AppendLeafElement(gameDefinition, "Description", game.Description);
            }

            // default(DateTime) marks an unset release date, so the element is skipped rather than
            // written with the minimum DateTime value.
            if (game.ReleaseDate != default(DateTime))
            {
                AppendLeafElement(gameDefinition, "ReleaseDate", game.ReleaseDate.ToString("yyyy-MM-dd"));
            }

            if (!string.IsNullOrEmpty(game.Genre))
            {
                XmlElement genres = m_xmlDoc.CreateElement("Genres");
                AppendLeafElement(genres, "Genre", game.Genre);
                gameDefinition.AppendChild(genres);
            }

            // RatingSystem.Null means no rating, so no Ratings element is written and a later
            // ToGame leaves the rating untouched.
            if (game.Rating.Level != RatingSystem.Null)
            {
                XmlElement rating = m_xmlDoc.CreateElement("Rating");
                // Tagged with this program's rating system ID, the only one that ToGame looks for.
                AppendAttribute(rating, "ratingSystemID", RatingSystem.ID);
                AppendAttribute(rating, "ratingID", game.Rating.Level.ID);

                foreach (RatingDescriptor descriptor in game.Rating.Descriptors)
                {
                    XmlElement xdescriptor = m_xmlDoc.CreateElement("Descriptor");
                    AppendAttribute(xdescriptor, "descriptorID", descriptor.ID.ToString());
                    rating.AppendChild(xdescriptor);
                }

                XmlElement ratings = m_xmlDoc.CreateElement("Ratings");
                ratings.AppendChild(rating);
                gameDefinition.AppendChild(ratings);
            }

            XmlElement version = m_xmlDoc.CreateElement("Version");

            // OrdinalIgnoreCase lets C:\games\foo\x match the directory C:\Games\Foo.
            StringComparison stringComparison = StringComparison.OrdinalIgnoreCase;

            if (game.Version.FilePath != string.Empty)
            {
                string tmpStr = game.Version.FilePath;
                // Paths inside the game directory are stored as relative paths so the read step
                // can rebuild them; a sibling folder that only begins with the same name is not
                // inside it.
                if (tmpStr.StartsWith(game.DirectoryPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, stringComparison))
                {
                    tmpStr = tmpStr.Remove(0, game.DirectoryPath.Length);
                    if (tmpStr[0] == Path.DirectorySeparatorChar)
                    {
                        tmpStr = tmpStr.Remove(0, 1);
                    }
                }
                XmlElement versionFile = m_xmlDoc.CreateElement("VersionFile");
                AppendAttribute(versionFile, "path", tmpStr);
                version.AppendChild(versionFile);
            }
            else
            {
                // With no version file, the number is written instead; ToGame reads it back only
                // when no VersionFile path is present.
                XmlElement versionNumber = m_xmlDoc.CreateElement("VersionNumber");
                AppendAttribute(versionNumber, "versionNumber", game.Version.Number.ToString());
                version.AppendChild(versionNumber);
            }

            gameDefinition.AppendChild(version);

            // Zero counts as unset here, so the element is written only when both bounds are
            // nonzero. The values use the current culture's ToString, the same culture ToGame
            // parses with.
            if (game.PerformanceRating.Minimum != 0 && game.PerformanceRating.Recommended != 0)
            {
                XmlElement performanceRating = m_xmlDoc.CreateElement("WindowsSystemPerformanceRating");
                AppendAttribute(performanceRating, "minimum", game.PerformanceRating.Minimum.ToString());
                AppendAttribute(performanceRating, "recommended", game.PerformanceRating.Recommended.ToString());
                gameDefinition.AppendChild(performanceRating);
            }

            // The name goes into the element text and the optional website into the URI attribute,
            // the same places ToGame reads them from.
            if (!string.IsNullOrEmpty(game.Developer.Name))
            {
                XmlElement developer = m_xmlDoc.CreateElement("Developer");
                if (!string.IsNullOrEmpty(game.Developer.Website))
                {
                    AppendAttribute(developer, "URI", game.Developer.Website);
                }
                developer.AppendChild(m_xmlDoc.CreateTextNode(game.Developer.Name));
                XmlElement developers = m_xmlDoc.CreateElement("Developers");
                developers.AppendChild(developer);
                gameDefinition.AppendChild(developers);
            }

            // Publisher uses the same layout as Developer.
            if (!string.IsNullOrEmpty(game.Publisher.Name))
            {
                XmlElement publisher = m_xmlDoc.CreateElement("Publisher");
                if (!string.IsNullOrEmpty(game.Publisher.Website))
                {
                    AppendAttribute(publisher, "URI", game.Publisher.Website);
                }
                publisher.AppendChild(m_xmlDoc.CreateTextNode(game.Publisher.Name));
                XmlElement publishers = m_xmlDoc.CreateElement("Publishers");
                publishers.AppendChild(publisher);
                gameDefinition.AppendChild(publishers);
            }

            // A single GameExecutable holding ExecutablePath is written on every call; ToGame does
            // not read it back.
            XmlElement gameExecutable = m_xmlDoc.CreateElement("GameExecutable");
            AppendAttribute(gameExecutable, "path", game.ExecutablePath);

            XmlElement gameExecutables = m_xmlDoc.CreateElement("GameExecutables");
            gameExecutables.AppendChild(gameExecutable);

            gameDefinition.AppendChild(gameExecutables);
        }

        /// <summary>
        /// Expects a freshly created document: the declaration is appended first and the single
        /// root element second.
        /// </summary>
        private XmlElement CreateGameDefinitionElement(Game game)
        {
            m_xmlDoc.AppendChild(m_xmlDoc.CreateXmlDeclaration("1.0", "utf-16", null));

            XmlElement gameDefinitionFile = m_xmlDoc.CreateElement("GameDefinitionFile");
            m_xmlDoc.AppendChild(gameDefinitionFile);

            // The namespace declarations are set as ordinary attributes on the root; the default
            // xmlns value is the URI that ToGame binds to N.
            AppendAttribute(gameDefinitionFile, "xmlns:baseTypes", "urn:schemas-microsoft-com:GamesExplorerBaseTypes.v1");
            AppendAttribute(gameDefinitionFile, "xmlns", "urn:schemas-microsoft-com:GameDescription.v1");

            XmlElement gameDefinition = m_xmlDoc.CreateElement("GameDefinition");
            gameDefinitionFile.AppendChild(gameDefinition);
            // gameID is stored as an attribute of GameDefinition and is not read back by ToGame.
            AppendAttribute(gameDefinition, "gameID", game.GameID);

            return gameDefinition;
        }

        private void AppendAttribute(XmlElement element, string name, string value)
        {
            element.SetAttribute(name, value);
        }

        private void AppendLeafElement(XmlElement element, string name, string value)
        {
            // The new element has the given name, holds value as its only text, and becomes the
            // last child of element.
            XmlElement newElement = m_xmlDoc.CreateElement(name);
            newElement.AppendChild(m_xmlDoc.CreateTextNode(value));
            element.AppendChild(newElement);
        }

        /// <summary>
        /// Shared by all members: Load and FromGame replace it, while ToGame and Save read it.
        /// </summary>
        private XmlDocument m_xmlDoc;
    }
}
