/*
 * Each member has an explicit value from 0 to 16, so casting an int in that range gives the
 * matching member, and reordering the members keeps their values.
 */
namespace PriroVik.EntityMain.User
{
    public enum CyphCodes
    {
        AllProcess = 0, // 0
        CustomerCard = 1, // 1
        StockCard = 2, // 2
        CashCard = 3, // 3
        CashProcess = 4, // 4
        BankCard = 5, // 5
        BankProcess = 6, // 6
        PurchInvoice = 7,
        SalesInvoice = 8,
        PurchWaybill = 9,
        SalesWaybill = 10,
        PurchOrder = 11,
        SalesOrder = 12,
        CheckBondCard = 13,
        CheckBondProcess = 14,
        DeliveryAddress = 15,
        StockPriceCard = 16
    }
}
