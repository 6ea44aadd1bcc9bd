/*
 * Returns the inner text of the first element with the given tag name, or null when none exists;
 * malformed XML throws while loading.
 */
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace GalraVex
{
    public class XMLUtil
    {
        public static string ExtractString(string xml, string tagName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external resources such as DTDs are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);

            XmlNodeList nodeList = xmlDoc.GetElementsByTagName(tagName);

            if (nodeList != null && nodeList.Count > 0)
            {
                return nodeList.Item(0).InnerText;
            }

            return null;
        }

        public static string ExtractString(Stream xml, string tagName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xml);

            // Loads the stream once, then parses the serialized XML again through the string
            // overload.
            return ExtractString(xmlDoc.InnerXml, tagName);
        }
    }
}
