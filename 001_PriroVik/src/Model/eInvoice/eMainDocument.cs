/*
 * Combines an operation result with the user document it returned.
 */
namespace PriroVik.Model.eInvoice
{
    public class eMainDocument
    {
        public OperationResult OperationResult { get; set; }
        public EDocument EDocumentUser { get; set; }
    }
}
