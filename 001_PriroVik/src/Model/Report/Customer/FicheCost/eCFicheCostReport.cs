/*
 * Shapes a report that sets sales figures against cost. Its header holds a date range plus
 * customer code and title. Each line combines stock code and name, quantity, price, discount, net
 * amount, cost and profit-or-loss figures with the date, customer and document number. Report
 * attributes on the line properties set captions and, where given, widths, two-decimal formats and
 * sum totals. The header has no attributes.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;
namespace PriroVik.Model.Report.Customer.FicheCost
{
    public class eCFicheCostReport
    {
        public eCFicheCostHeader FisBaslik { get; set; }
        public List<eCFicheCostLines> Hareketler { get; set; }
    }
    public class eCFicheCostHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }
    public class eCFicheCostLines
    {
        [Report(Caption ="Code")]
        public string StokKodu { get; set; }
        [Report(Caption ="Name", Width =250)]
        public string StokAdi { get; set; }
        [Report(Caption ="Quantity")]
        public double Miktar { get; set; }
        /// <summary>
        /// NetTutar, MaliyetTutar, KarZarar, Tutar and ToplamIndirim are the five summed columns.
        /// Miktar, Fiyat, NetFiyat, MaliyetFiyat and the rate have no total.
        /// </summary>
        [Report(Caption = "NetTotal", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double NetTutar { get; set; }
        [Report(Caption = "CostTotal", DisplayFormat = "{0:N2}",IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double MaliyetTutar { get; set; }
        [Report(Caption = "ProfitLoss", DisplayFormat = "{0:N2}",IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double KarZarar { get; set; }
        /// <summary>
        /// The rate is shown with two decimals but has no total summary, unlike the amount columns
        /// around it.
        /// </summary>
        [Report(Caption = "Rate", DisplayFormat = "{0:N2}")]
        public double KarZararOran { get; set; }
        [Report(Caption = "Date",DisplayFormat ="dd-MM-yyyy")]
        public DateTime Tarih { get; set; }
        /// <summary>
        /// CariKodu shares the Code caption with StokKodu, and CariUnvan shares Name with StokAdi.
        /// The stock and customer columns therefore have the same headings and differ only by
        /// property.
        /// </summary>
        [Report(Caption ="Code")]
        public string CariKodu { get; set; }
        [Report(Caption = "Name", Width =150)]
        public string CariUnvan { get; set; }
        [Report(Caption="DocumentNumber", Width =100)]
        public string FisNo { get; set; }
        [Report(Caption="Price", DisplayFormat ="{0:N2}")]
        public double Fiyat { get; set; }
        [Report(Caption = "Total", DisplayFormat = "{0:N2}",IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double Tutar { get; set; }
        [Report(Caption ="TotalDiscount", DisplayFormat ="{0:N2}",IsTotalSummary =true, SummaryType =SummaryType.Sum)]
        public double ToplamIndirim { get; set; }
        [Report(Caption = "NetPrice", DisplayFormat = "{0:N2}")]
        public double NetFiyat { get; set; }
        [Report(Caption="CostPrice", DisplayFormat ="{0:N2}")]
        public double MaliyetFiyat { get; set; }
    }
}
