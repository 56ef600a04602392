/*
 * One row of the pending-order report grid. Each property carries a ReportAttribute with a caption
 * and, for some, a width, a display format, left pinning or a sum summary. Values are plain stored
 * data with no defaults, so strings start null and dates start at DateTime.MinValue.
 */
using System;

namespace PriroVik.Model.Report.Order.Pending
{
    public class eOrderPendingLines
    {
        /// <summary>
        /// This is the only column marked FixedStyle.Left. The custom format dd-MM-yyyy prints day,
        /// month and four-digit year separated by dashes.
        /// </summary>
        [ReportAttribute(Caption = "Date", FixedStyle = DevExpress.Mobile.DataGrid.FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        public DateTime Tarih { get; set; }

        [ReportAttribute(Caption = "DeliveryDate", DisplayFormat = "dd-MM-yyyy")]
        public DateTime TeslimTarih { get; set; }

        /// <summary>
        /// The caption Code is also used by StokKodu, and Name is shared by CariUnvan and StokCins,
        /// so the captions alone do not tell these columns apart.
        /// </summary>
        [ReportAttribute(Caption = "Code")] //Cari Kodu
        public string CariKodu { get; set; }

        [ReportAttribute(Caption = "Name", Width =250)] //Cari Ünvanı
        public string CariUnvan { get; set; }

        [ReportAttribute(Caption = "DocumentNumber")] //Evrak No
        public string EvrakNo { get; set; }

        [ReportAttribute(Caption = "Code")]
        public string StokKodu { get; set; }

        [ReportAttribute(Caption = "Name", Width = 250)]
        public string StokCins { get; set; }

        [ReportAttribute(Caption = "Warehouse")]
        public string TeslimAmbar { get; set; }

        [ReportAttribute(Caption = "Unit")]
        public string Birim { get; set; }

        /// <summary>
        /// {0:N2} formats with group separators and two decimals, so 1234.5 shows as 1,234.50 under
        /// an English culture. This column and the next five all ask for a Sum total.
        /// </summary>
        [ReportAttribute(Caption = "Quantity", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum )]
        public double Miktar { get; set; }

        [ReportAttribute(Caption = "DeliveryQuantity", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        public double TeslimMiktar { get; set; }

        /// <summary>
        /// KalanMiktar is stored, not computed: Miktar 10 and TeslimMiktar 4 do not make it 6
        /// unless the code filling the row sets it.
        /// </summary>
        [ReportAttribute(Caption = "Remaining", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        public double KalanMiktar { get; set; }

        [ReportAttribute(Caption = "Total", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        public double Tutar { get; set; }

        [ReportAttribute(Caption = "Tax", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        public double KdvTutar { get; set; }

        [ReportAttribute(Caption = "NetTotal", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        public double NetTutar { get; set; }

        [ReportAttribute(Caption = "SalesmanCode")]
        public string PlasiyerKodu { get; set; }

        [ReportAttribute(Caption = "Explanation")]
        public string Aciklama { get; set; }
    }
}
