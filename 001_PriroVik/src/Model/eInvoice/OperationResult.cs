/*
 * Success flag with a title and a message for an operation.
 */
namespace PriroVik.Model.eInvoice
{
    public class OperationResult
    {
        public bool IsSucceeded { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
