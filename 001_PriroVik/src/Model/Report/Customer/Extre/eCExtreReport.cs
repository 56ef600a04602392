/*
 * Holds the data for a customer statement report: a header with a date range plus customer code
 * and title, and a list of movement lines. Each line property carries a Report attribute that sets
 * its caption and, for some, a width, a display format or a sum total. The header properties carry
 * no Report attributes.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;
namespace PriroVik.Model.Report.Customer.Extre
{
    public class eCExtreReport
    {
        public eCExtreHeader FisBaslik { get; set; }
        public List<eCExtreLines> Hareketler { get; set; }
    }
    public class eCExtreHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }
    public class eCExtreLines
    {
        /// <summary>
        /// FixedStyle.Left is set on this column only, and the day-first pattern shows a date as
        /// two-digit day, two-digit month, then four-digit year.
        /// </summary>
        [Report(Caption = "Date", FixedStyle = FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        public DateTime Tarih { get; set; }
        [Report(Caption = "Process",Width =40)]
        public string IslemTipi { get; set; }
        [Report(Caption = "FicheType", Width =200)]
        public string FisTipi { get; set; }
        [Report(Caption = "DocumentNumber", Width =100)]
        public string EvrakNo { get; set; }
        /// <summary>
        /// DokumanNo has the same DocumentNumber caption as EvrakNo, so only the property name
        /// tells the two columns apart.
        /// </summary>
        [Report(Caption = "DocumentNumber", Width =100)]
        public string DokumanNo { get; set; }
        [Report(Caption = "Explanation", Width =250)]
        public string Aciklama { get; set; }
        /// <summary>
        /// N2 shows two decimals with group separators, so 1234.5 appears as 1,234.50 under an
        /// en-US culture; Borc and Alacak are both summed as totals.
        /// </summary>
        [Report(Caption = "Debit", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double Borc { get; set; }
        [Report(Caption = "Credit", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double Alacak { get; set; }
        /// <summary>
        /// Bakiye gets the two-decimal format but, unlike Borc and Alacak, no total summary.
        /// </summary>
        [Report(Caption = "Available", DisplayFormat = "{0:N2}")]
        public double Bakiye { get; set; }
        [Report(Caption = "DebitCredit", Width =30)]
        public string BakiyeTipi { get; set; }
        [Report(Caption = "ExpiryDate")]
        public string VadeTarihi { get; set; }
        [Report(Caption = "Reference", Width = 60)]
        public int RefNo { get; set; }
        [Report(Caption = "TL")]
        public double FisTutar { get; set; }
        [Report(Caption = "CurrencyCurr")]
        public double DovizKuru { get; set; }
    }
}
