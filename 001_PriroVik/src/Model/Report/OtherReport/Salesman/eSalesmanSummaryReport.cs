/*
 * Holds the data for one report: a header with two dates and a string, and a list of rows whose
 * Report attributes set each column's caption, width, display format and visibility. The report
 * class pairs one header with its rows, and nothing here fills or checks them.
 */
using System;
using PriroVik;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;

namespace PriroVik.Model.Report.OtherReport.Salesman
{
    using PriroVik.Model.Report;

    public class eSalesmanSummaryHeader
    {
        public DateTime Baslangic { get; set; }
        public DateTime Bitis { get; set; }
        public string Plasiyer { get; set; }
    }

    public class eSalesmanSummaryLines 
    {
        [Report(Caption = "Date", DisplayFormat = "dd-MM-yyyy")]
        public DateTime Tarih { get; set; }
        [Report(Caption = "Process")]
        public string IslemTipi { get; set; }
        [Report(Caption = "Code")]
        public string CariKodu { get; set; }
        [Report(Caption = "Name", Width = 250)]
        public string CariUnvan { get; set; }
        [Report(Caption = "DocumentNumber", Width = 100)]
        public string EvrakNo { get; set; }
        /// <summary>
        /// This is the only column with a total summary. SummaryType.Sum adds Tutar across all
        /// rows, and N2 shows it with two decimals.
        /// </summary>
        [Report(Caption = "Total", Width = 250, DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double Tutar { get; set; }
        [Report(Caption ="Reference",Width =60)]
        public int RefNo { get; set; }

        /// <summary>
        /// IsVisible = false keeps Module and Plasiyer on every row without showing them as
        /// columns.
        /// </summary>
        [Report(IsVisible = false)]
        public int Module { get; set; }
        [Report(IsVisible = false)]
        public string Plasiyer { get; set; }

}

    public class eSalesmanSummaryReport
    {
        public eSalesmanSummaryHeader FisBaslik { get; set; }
        public List<eSalesmanSummaryLines> Hareketler { get; set; }
    }
}
