/*
 * Models a daily customer transaction report: a header with the date range, and one row per
 * movement with date, customer, fiche type, document number, explanation, debit and credit. Report
 * attributes turn each row property into a grid column. Only Debit and Credit are summed in the
 * total row.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;
namespace PriroVik.Model.Report.Customer.DailyTransaction
{
    public class eCDailyTransReport
    {
        public eCDailyTransHeader FisBaslik { get; set; }
        public List<eCDailyTransLines> Hareketler { get; set; }
    }
    public class eCDailyTransHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
    }
    public class eCDailyTransLines
    {
        /// <summary>
        /// The date is pinned left and formatted day-month-year. The customer code beside it has no
        /// width set, so the grid's default width applies.
        /// </summary>
        [Report(Caption = "Date", FixedStyle = FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        public DateTime Tarih { get; set; }
        [Report(Caption = "Code")]
        public string CariKodu { get; set; }
        [Report(Caption = "Name", Width = 250)]
        public string CariUnvan { get; set; }
        [Report(Caption = "FicheType", Width = 200)]
        public string FisTipi { get; set; }
        [Report(Caption = "DocumentNumber", Width = 100)]
        public string EvrakNo { get; set; }
        [Report(Caption = "Explanation", Width = 250)]
        public string Aciklama { get; set; }
        [Report(Caption = "Debit", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double Borc { get; set; }
        [Report(Caption = "Credit", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double Alacak { get; set; }
    }
}
