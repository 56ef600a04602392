/*
 * Holds a stock totals report: a header with only a date range, and lines of stock code and name
 * with quantity, balance, price and amount. Each number is shown with two decimals, so 12.5
 * appears as 12.50.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;
namespace PriroVik.Model.Report.Customer.TopStock
{
    public class eCTopStockReport
    {
        public eCTopStockHeader FisBaslik { get; set; }
        public List<eCTopStockLines> Hareketler { get; set; }
    }
    public class eCTopStockHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
    }
    public class eCTopStockLines
    {
        [Report(Caption ="Code")]
        public string StokKodu { get; set; }
        [Report(Caption = "Name", Width =250)]
        public string StokCinsi { get; set; }
        [Report(Caption ="Quantity", DisplayFormat ="{0:N2}")]
        public double Miktar { get; set; }
        [Report(Caption ="Available", DisplayFormat ="{0:N2}")]
        public double Bakiye { get; set; }
        [Report(Caption ="Price", DisplayFormat ="{0:N2}")]
        public double Fiyat { get; set; }
        /// <summary>
        /// No property in this report sets IsTotalSummary or SummaryType.
        /// </summary>
        [Report(Caption ="Total", DisplayFormat ="{0:N2}")]
        public double Tutar { get; set; }
    }
}
