/*
 * Models a customer balance report: a header with the start and end dates, and a list of
 * per-customer rows. Only the rows carry Report attributes, so the header fields are not grid
 * columns. Debit and Credit are totalled, and Available is not.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;
namespace PriroVik.Model.Report.Customer.Balance
{
    public class eCBalanceReport
    {
        public eCBalanceHeader FisBaslik { get; set; }
        public List<eCBalanceLines> Hareketler { get; set; }
    }
    public class eCBalanceHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
    }
    public class eCBalanceLines
    {
        [Report(Caption = "Code", FixedStyle = FixedStyle.Left)]
        public string CariKodu { get; set; }
        [Report(Caption = "Name", Width = 250)]
        public string CariUnvan { get; set; }
        [Report(Caption = "Debit", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double Borc { get; set; }
        [Report(Caption = "Credit", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double Alacak { get; set; }
        /// <summary>
        /// This column has no summary attribute, so the grid shows no total for it. Its direction
        /// is carried as text in the 30-wide DebitCredit column below.
        /// </summary>
        [Report(Caption = "Available", DisplayFormat = "{0:N2}")]
        public double Bakiye { get; set; }
        [Report(Caption = "DebitCredit", Width = 30)]
        public string BakiyeTipi { get; set; }
    }
}
