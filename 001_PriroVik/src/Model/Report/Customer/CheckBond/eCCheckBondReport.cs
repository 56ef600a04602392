/*
 * Models a customer check and bond report: a header with a date range plus one customer code and
 * name, and a list of documents. Each line gives a due date, customer, type, portfolio and serial
 * numbers, status and amount. Amount is the only column with a summed total.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mobile.DataGrid;
namespace PriroVik.Model.Report.Customer.CheckBond
{
    public class eCCheckBondReport
    {
        public eCCheckBondHeader FisBaslik { get; set; }
        public List<eCCheckBondLines> Hareketler { get; set; }
    }
    public class eCCheckBondHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }
    public class eCCheckBondLines
    {
        /// <summary>
        /// The due date is the pinned left column, so rows are identified by it while the rest
        /// scrolls.
        /// </summary>
        [Report(Caption = "ExpiryDate", FixedStyle = FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        public DateTime VadeTarihi { get; set; }
        [Report(Caption = "Code")]
        public string CariKodu { get; set; }
        [Report(Caption = "Name", Width = 250)]
        public string CariUnvan { get; set; }
        /// <summary>
        /// Çek / Senet
        /// </summary>
        [Report(Caption = "Type", Width = 80)]
        public string BelgeTipi { get; set; }
        /// <summary>
        /// The grid shows the portfolio number under the DocumentNumber caption, and the serial
        /// number gets its own column.
        /// </summary>
        [Report(Caption = "DocumentNumber", Width = 100)]
        public string PortfoyNo { get; set; }
        [Report(Caption = "SerialNumber", Width = 100)]
        public string SeriNo { get; set; }
        [Report(Caption = "Status", Width = 120)]
        public string Durum { get; set; }
        [Report(Caption = "Amount", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double Tutar { get; set; }
    }
}
