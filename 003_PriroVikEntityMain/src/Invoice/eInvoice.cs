/*
 * Declares eInvoiceFiche, which adds no members to the inherited eFicheHeader.
 */
namespace PriroVik.EntityMain.Invoice
{
    public class eInvoiceFiche:FicheGeneral.eFicheHeader
    {

    }
}
