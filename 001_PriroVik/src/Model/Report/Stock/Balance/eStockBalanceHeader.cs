/*
 * Header naming one stock item by code and name, with no defaults.
 */
namespace PriroVik.Model.Report.Stock.Balance
{
    public class eStockBalanceHeader
    {
        public string StokKodu { get; set; }
        public string StokCinsi { get; set; }
    }
}
