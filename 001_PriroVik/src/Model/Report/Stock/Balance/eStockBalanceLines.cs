/*
 * Row of the stock balance grid: code, name and group columns plus three summed double columns
 * formatted with two decimals.
 */
namespace PriroVik.Model.Report.Stock.Balance
{
    public class eStockBalanceLines
    {
        [ReportAttribute(Caption = "Code")]
        public string StokKodu { get; set; }
        [ReportAttribute(Caption = "Name", Width = 250)]
        public string StokCinsi { get; set; }
        [ReportAttribute(Caption = "Group")]
        public string StokGrup { get; set; }
        [ReportAttribute(Caption = "Available", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum, DisplayFormat = "{0:N2}")]
        public double Bakiye { get; set; }
        [ReportAttribute(Caption = "Reserved", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum, DisplayFormat = "{0:N2}")]
        public double Rezerve { get; set; }
        /// <summary>
        /// Fark is stored as given, not computed. Bakiye 10 and Rezerve 3 leave it at 0 unless it
        /// is set to 7.
        /// </summary>
        [ReportAttribute(Caption = "Difference", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum, DisplayFormat = "{0:N2}")]
        public double Fark { get; set; }
    }
}
