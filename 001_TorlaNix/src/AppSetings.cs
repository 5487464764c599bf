/*
 * Stores string settings as child elements of configuration/appSettings in an App.config file next
 * to the running assembly, and loads them into one shared Setings instance. ReadNodeValue creates
 * the file from the empty template when it is missing. WriteNodeValue loads the file without that
 * check, so it depends on an earlier read having created it. LoadSettings must run before anything
 * reads Settings or WebAPI.UrlHost, because it copies the host into WebAPI.
 */
using TorlaNix.Controlls;
using TorlaNix.Models;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace TorlaNix
{
    public class AppSetings
    {
        /// <summary>
        /// Template with a configuration root and an empty appSettings, so the XPath lookups below
        /// always find the parent node.
        /// </summary>
        private const string c_DefaultSettings = @"<configuration>
                                <appSettings>
                                </appSettings>
                                </configuration>";

        private static Setings _settings = new Setings();

        public static string ReadNodeValue(string NodeName, string DefValue)
        {
            var path = Path.Combine(Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "App.config");
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            if (!File.Exists(path))
            {
                XmlDeclaration xmldecl = XmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlDoc.LoadXml(c_DefaultSettings);
                XmlDoc.Save(path);
            }
            XmlDoc.Load(path);
            XmlNode node = XmlDoc.SelectSingleNode("//configuration/appSettings");
            // NodeName is used as a relative XPath, so it must be a valid element name; when no
            // such element exists, DefValue is returned.
            XmlNode nsingle = node.SelectSingleNode(NodeName);
            if (nsingle == null)
                return DefValue;
            else
                return nsingle.InnerText;
        }

        public static void WriteNodeValue(string NodeName, string value)
        {
            var path = Path.Combine(Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "App.config");
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(path);
            XmlNode node = XmlDoc.SelectSingleNode("//configuration/appSettings");
            XmlNode nsingle = node.SelectSingleNode(NodeName);
            if (nsingle == null)
            {
                string uri = XmlDoc.DocumentElement.NamespaceURI;
                // The new element takes the root element's namespace URI, so it sits in the same
                // namespace as the existing document.
                nsingle = XmlDoc.CreateNode(XmlNodeType.Element, NodeName, uri);
                nsingle.InnerText = value;
                node.AppendChild(nsingle);
            }
            else { nsingle.InnerText = value; }
            XmlDoc.Save(path);
        }

        public static void LoadSettings()
        {
            _settings.BussinesgroupId = ReadNodeValue("BussinesgroupId", "0011");
            _settings.UserId = ReadNodeValue("UserId", "");
            _settings.Lang = ReadNodeValue("Lang", "BG");
            _settings.Host = ReadNodeValue("Host", "http://127.0.0.1:1111/");
            // int.Parse throws if the stored FontSize is not an integer; the default "0" adds
            // nothing to font sizes in WMSUtils.DoResizeForm.
            _settings.FontSize = int.Parse(ReadNodeValue("FontSize", "0"));
            WebAPI.UrlHost = _settings.Host;
        }

        public static Setings Settings { get => _settings; set => _settings = value; }
    }
}
