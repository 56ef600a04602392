/*
 * Describes one alias entry by its document type, alias type and name.
 */
namespace PriroVik.Model.eInvoice
{
    public class Aliases
    {
        public string DocumentType { get; set; }
        public string AliasType { get; set; }
        public string Name { get; set; }
    }
}
