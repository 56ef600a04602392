/*
 * Row of the stock cost grid, with code and name columns plus balance, price and total columns
 * shown with two decimals.
 */
namespace PriroVik.Model.Report.Stock.Cost
{
    public class eStockCostLines
    {
        [ReportAttribute(Caption = "Code")]
        public string StokKodu { get; set; }
        [ReportAttribute(Caption = "Name", Width = 250)]
        public string StokCinsi { get; set; }
        [ReportAttribute(Caption = "Available", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        public double Bakiye { get; set; }
        /// <summary>
        /// Unlike Bakiye and Tutar, Fiyat has no total summary, and Tutar is not computed from
        /// Bakiye times Fiyat.
        /// </summary>
        [ReportAttribute(Caption = "Price", DisplayFormat = "{0:N2}")]
        public double Fiyat { get; set; }
        [ReportAttribute(Caption = "Total", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        public double Tutar { get; set; }
    }
}
