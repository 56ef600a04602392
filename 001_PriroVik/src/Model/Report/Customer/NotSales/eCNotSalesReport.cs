/*
 * Holds a report that lists customers by code and title with balance, two phone numbers, email,
 * contact person and city. It sits under a header with a date range and a customer code and title.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;
namespace PriroVik.Model.Report.Customer.NotSales
{
    public class eCNotSalesReport
    {
        public eCNotSalesHeader FisBaslik { get; set; }
        public List<eCNotSalesLines> Hareketler { get; set; }
    }
    public class eCNotSalesHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }
    public class eCNotSalesLines
    {
        [Report(Caption ="Code")]
        public string CariKodu { get; set; }
        [Report(Caption ="Name", Width =250)]
        public string CariUnvan { get; set; }
        /// <summary>
        /// Bakiye is the only summed column in this report and shows two decimals.
        /// </summary>
        [Report(Caption ="Available", DisplayFormat ="{0:N2}", IsTotalSummary =true, SummaryType =SummaryType.Sum)]
        public double Bakiye { get; set; }
        [Report(Caption ="Phone")]
        public string Telefon1 { get; set; }
        /// <summary>
        /// Telefon2 reuses the Phone caption of Telefon1.
        /// </summary>
        [Report(Caption ="Phone" )]
        public string Telefon2 { get; set; }
        [Report(Caption ="Email")]
        public string Email { get; set; }
        [Report(Caption ="Incharge")]
        public string Yetkili { get; set; }
        [Report(Caption="City")]
        public string Sehir { get; set; }
    }
}
