/*
 * Keeps the loaded settings record in a static property and writes configuration values.
 * WriteNodeValue edits an appSettings entry in the assembly's XML config file. LoadSetings copies
 * the first settings row into Setinigs. AddSetingsForHostToUpdater stores a host address in the
 * updater's own settings database.
 */
using System;
using System.Xml;
using LanraNo.Data;
using LanraNo.Models;

namespace LanraNo.Controlls
{
    public class AppSetings
    {
        public static Setings Setinigs { get; set; }

        /// <summary>
        /// for changing var in the application config file
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void WriteNodeValue(String name, String value)
        {
            // The config file path is the assembly code base with ".config" appended, so "App.exe"
            // maps to "App.exe.config".
            String file = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase + ".config";
            XmlDocument fileXml = new XmlDocument();
            fileXml.Load(file);
            foreach (XmlNode node in fileXml.GetElementsByTagName("add"))
            {
                // Only an <add> element under appSettings whose key matches and that has a value
                // attribute is changed, and only the first such match. When none matches, the file
                // is saved with no change.
                if (node.ParentNode != null && node.ParentNode.Name == "appSettings"
                    && node.Attributes["key"] != null && node.Attributes["key"].Value == name
                    && node.Attributes["value"] != null)
                {
                    node.Attributes["value"].Value = value;
                    break;
                }
            }
            fileXml.Save(file);
        }
        /// <summary>
        /// get all the setings that configured in previously
        /// </summary>
        public static void LoadSetings()
        {
            LogManager.getInstance().log("loaded setings started");
            try
            {
                // If the list is empty, indexing throws and the catch logs it, which leaves
                // Setinigs as it was.
                Setinigs = RigidSetings.FindAll()[0];
                LogManager.getInstance().log("loaded setings finished successfully");
            }
            catch (Exception e)
            {
                LogManager.getInstance().log("exception on load setings: HIL-b-0015" + Environment.NewLine + e);
            }
        }

        public static void AddSetingsForHostToUpdater(String host)
        {
            string path = "\\Program Files\\Monetatl\\Ixterel 1.5\\Settings.xml".Replace("\\", "/");
            // Single quotes are doubled and a null host becomes an empty string. There is no WHERE
            // clause, so every row of the updater's Settings table gets the new IpAddress.
            DataAccess.ExecuteNonQuery("UPDATE Settings SET IpAddress='" + (host ?? String.Empty).Replace("'", "''") + "'", path);

        }
    }

}
