/*
 * Holds a report of customer totals. Its header carries only a start and end date, and each line
 * gives customer code and title, an amount, and a movement count.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;
using PriroVik.Model.Report.Customer.TopStock;
using PriroVik.Model.Report.FicheGeneral;
namespace PriroVik.Model.Report.Customer.TOPSALE_BUY
{
    public class eCTopSale_BuyReport
    {
        public eCTopSale_BuyHeader FisBaslik { get; set; }
        public List<eCTopSale_BuyLines> Hareketler { get; set; }
    }
    public class eCTopSale_BuyHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
    }
    public class eCTopSale_BuyLines
    {
        [Report(Caption ="Code")]
        public string CariKodu { get; set; }
        [Report(Caption ="Name", Width =250)]
        public string CariUnvan { get; set; }
        /// <summary>
        /// Neither Tutar nor HareketAdet sets IsTotalSummary, so this report declares no sums.
        /// </summary>
        [Report(Caption ="Total", DisplayFormat ="{0:N2}")]
        public double Tutar { get; set; }
        [Report(Caption ="TransactionCount", DisplayFormat ="{0:N2}")]
        public int HareketAdet { get; set; }

    }
}
