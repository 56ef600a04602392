/*
 * Converts between objects, XmlDocument instances and raw XML bytes using XmlSerializer. Every
 * method catches all exceptions and returns null or default instead of throwing.
 */
using System;
using System.IO;
using System.Xml;
using PriroVik.Helper.XML;

namespace PriroVik.Droid.Helper
{
    public class GetXML : XMLHelper
    {
        public T DeSerialize<T>(XmlDocument xmlDoc)
        {
            try
            {
                // The document is written out to a string and that string is deserialized, so T
                // must be a type XmlSerializer accepts, with a root element matching the document.
                using (var writer = new StringWriter())
                {
                    using (var xmlWriter = XmlWriter.Create(writer))
                    {
                        xmlDoc.WriteTo(xmlWriter);
                        xmlWriter.Flush();
                        string xmlString = writer.GetStringBuilder().ToString();
                        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                        return (T)serializer.Deserialize(new StringReader(xmlString));
                    }
                }
            }
            catch (Exception)
            {
                // For reference types this is null, which callers must treat as failure.
                return default;
            }
        }

        public XmlDocument Serialize<T>(T obj)
        {
            try
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

                XmlDocument xmlDoc = null;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    serializer.Serialize(memoryStream, obj);
                    // Rewinds the stream so the reader loads from the start of what was just
                    // serialized.
                    memoryStream.Position = 0;
                    XmlReaderSettings settings = new XmlReaderSettings();

                    using (XmlReader xmlReader = XmlReader.Create(memoryStream, settings))
                    {
                        xmlDoc = new XmlDocument();
                        xmlDoc.Load(xmlReader);
                    }
                }

                return xmlDoc;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public XmlDocument ConvertFromBinaryData(byte[] BinaryData)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the bytes are not
                // fetched while loading.
                xmlDoc.XmlResolver = null;

                using (MemoryStream memoryStream = new MemoryStream(BinaryData))
                {
                    xmlDoc.Load(memoryStream);
                    return xmlDoc;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
