/*
 * Document header that holds only a title.
 */
namespace PriroVik.Model.eInvoice
{
    public class eDocumentHeader
    {
        public string Title { get; set; }
    }
}
