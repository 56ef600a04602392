/*
 * Converts between objects, XmlDocument and bytes. Deserializing, serializing and building a
 * document from bytes are forwarded to the platform XMLHelper found through DependencyService.
 * Turning a document back into bytes is done here with a MemoryStream.
 */
using PriroVik.Helper;
using PriroVik.Helper.XML;
using System.IO;
using System.Xml;
using Xamarin.Forms;

namespace PriroVik.Worker.XML
{
    public class wXML : WorkerBase
    {
        public wXML()
        {

        }

        #region |  XML Method  |

        public T DeSerialize<T>(XmlDocument xmlFile)
        {
            return DependencyService.Get<XMLHelper>().DeSerialize<T>(xmlFile);
        }

        public XmlDocument Serialize<T>(T obj)
        {
            return DependencyService.Get<XMLHelper>().Serialize<T>(obj);
        }

        public XmlDocument ConvertFromBinaryData(byte[] BinaryData)
        {
            return DependencyService.Get<XMLHelper>().ConvertFromBinaryData(BinaryData);
        }

        public byte[] ConvertToBinaryData(XmlDocument Document)
        {
            MemoryStream str = new MemoryStream();
            // Save writes the whole document into the in-memory stream. ToArray copies every
            // written byte, whatever the stream's current position.
            Document.Save(str);
            return str.ToArray();
        }

        #endregion
    }
}
