// Stand-in for the FirmaSAT library (outside code that no package registry serves): only the two
// calls the project makes, reading the XML file for real.
using System.IO;
using System.Text;
using System.Xml;

namespace FirmaSAT
{
    public static class Sat
    {
        /// <summary>
        /// "||" + every attribute value of the document in document order, joined by "|", + "||".
        /// Namespace declarations are not counted as attributes.
        /// </summary>
        public static string MakePipeStringFromXml(string xmlFile)
        {
            StringBuilder cadena = new StringBuilder("||");
            string separador = "";
            foreach (XmlElement elemento in Cargar(xmlFile).SelectNodes("//*"))
            {
                foreach (XmlAttribute atributo in elemento.Attributes)
                {
                    if (atributo.Prefix == "xmlns" || atributo.Name == "xmlns") continue;
                    cadena.Append(separador).Append(atributo.Value);
                    separador = "|";
                }
            }
            return cadena.Append("||").ToString();
        }

        /// <summary>
        /// The attribute of the first element with that qualified name, or "" where the file, the
        /// element or the attribute is missing.
        /// </summary>
        public static string GetXmlAttribute(string xmlFile, string attributeName, string elementName)
        {
            if (!File.Exists(xmlFile)) return "";
            XmlElement elemento = (XmlElement)Cargar(xmlFile).GetElementsByTagName(elementName)[0];
            return elemento == null ? "" : elemento.GetAttribute(attributeName);
        }

        private static XmlDocument Cargar(string xmlFile)
        {
            XmlDocument documento = new XmlDocument();
            using (FileStream archivo = File.OpenRead(xmlFile))
                documento.Load(archivo);
            return documento;
        }
    }
}
