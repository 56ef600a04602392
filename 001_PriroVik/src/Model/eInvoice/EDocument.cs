/*
 * Pairs a document header with its array of alias entries.
 */
namespace PriroVik.Model.eInvoice
{
    public class EDocument
    {
        public eDocumentHeader Header { get; set; }
        public Aliases[] Aliases { get; set; }
    }
}
