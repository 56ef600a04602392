using System.Xml;

namespace PriroVik.Helper.XML
{
    /// <summary>
    /// XML serileştirme platform servisi.
    /// </summary>
    public interface XMLHelper
    {
        T DeSerialize<T>(XmlDocument xmlDoc);

        XmlDocument Serialize<T>(T obj);

        /// <summary>
        /// Builds the document from raw bytes rather than from a string.
        /// </summary>
        XmlDocument ConvertFromBinaryData(byte[] BinaryData);
    }
}
