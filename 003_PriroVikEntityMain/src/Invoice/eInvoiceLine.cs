/*
 * Declares eInvoiceLine, which adds no members to the inherited eFicheLine.
 */
namespace PriroVik.EntityMain.Invoice
{
    public class eInvoiceLine : FicheGeneral.eFicheLine
    {

    }
}
