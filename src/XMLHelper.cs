/*
 * XMLHelper: XmlSerializer round trips through text (the settings files that
 * XmlMsgControl reads with File.ReadAllText and writes with a StreamWriter) and through files
 * (AnalyseSaveRecord's Record.xml). Text and files are UTF-8, and the declaration says so.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GARNOMEX
{
    /// <summary>
    /// XML序列化帮助类
    /// </summary>
    public static class XMLHelper
    {
        /// <summary>
        /// Reads an object of type T from an XML file.
        /// </summary>
        /// <param name="file">Path of the XML file.</param>
        public static T DecodeXML<T>(string file)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes an object to an XML file, replacing the file.
        /// </summary>
        /// <param name="obj">Object to write.</param>
        /// <param name="file">Path of the XML file.</param>
        public static void SaveObjAsXml<T>(T obj, string file)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (XmlWriter writer = XmlWriter.Create(file, CreateWriterSettings()))
            {
                serializer.Serialize(writer, obj);
            }
        }

        /// <summary>
        /// Reads an object of type T from XML text.
        /// </summary>
        /// <param name="xmlText">The XML document as text.</param>
        public static T DESerializer<T>(string xmlText)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xmlText))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Writes an object as XML text.
        /// </summary>
        /// <param name="obj">Object to write.</param>
        public static string XmlSerialize<T>(T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, CreateWriterSettings()))
                {
                    serializer.Serialize(writer, obj);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static XmlWriterSettings CreateWriterSettings()
        {
            return new XmlWriterSettings() { Encoding = new UTF8Encoding(false), Indent = true };
        }
    }
}
