using System.Collections.Generic;

namespace PriroVik.Model.Report.Stock.SerialLot
{
    public class eSerialLotHeader
    {
        /// <summary>
        /// Seri/Lot Kodu
        /// </summary>
        public string Kodu { get; set; }

        /// <summary>
        /// Seri/Lot Açıklama
        /// </summary>
        public string Aciklama { get; set; }

    }

    /// <summary>
    /// Grid row for one serial/lot movement. The caption text comes from the attributes, not from
    /// the property names.
    /// </summary>
    public class eSerialLotLines
    {
        [ReportAttribute(Caption = "Process",Width = 30)]
        /// <summary>
        /// İşlem Tipi (Giriş/Çıkış)
        /// </summary>
        public string Tip { get; set; }

        [ReportAttribute(Caption = "Code")]
        /// <summary>
        /// Seri/Lot Kod
        /// </summary>
        public string SLKodu { get; set; }

        [ReportAttribute(Caption = "Name")]
        /// <summary>
        /// Seri/Lot Ad
        /// </summary>
        public string SLAdi { get; set; }

        /// <summary>
        /// This is the only summed column here, so rows of 2.5 and 1 give a total of 3.50 under N2.
        /// </summary>
        [ReportAttribute(Caption = "Available", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Bakiyem
        /// </summary>
        public double Bakiye { get; set; }

        /// <summary>
        /// Kept as a string, so no date DisplayFormat applies and the text shows as received.
        /// </summary>
        [ReportAttribute(Caption = "FirtProcessDate")]
        /// <summary>
        /// En İlk Hareket Tarihi
        /// </summary>
        public string IlkHareketTarihi { get; set; }

        [ReportAttribute(Caption = "ItemCode")]
        /// <summary>
        /// Stok Kodu
        /// </summary>
        public string StokKodu { get; set; }

        [ReportAttribute(Caption = "ItemName")]
        /// <summary>
        /// Stok Adi
        /// </summary>
        public string StokAdi { get; set; }

        [ReportAttribute(Caption = "Warehouse")]
        /// <summary>
        /// Depo
        /// </summary>
        public string Depo { get; set; }

        [ReportAttribute(Caption = "CustomerCode")]
        /// <summary>
        /// Cari Kod
        /// </summary>
        public string CariKodu { get; set; }

        [ReportAttribute(Caption = "CustomerName")]
        /// <summary>
        /// Cari Adı
        /// </summary>
        public string CariAdi { get; set; }


    }

    /// <summary>
    /// Hareketler is not initialized and stays null until assigned.
    /// </summary>
    public class eSerialLotReport
    {
        /// <summary>
        /// Seri/Lot Bilgileri
        /// </summary>
        public eSerialLotHeader FisBaslik { get; set; }

        /// <summary>
        /// Hareketler
        /// </summary>
        public List<eSerialLotLines> Hareketler { get; set; }

    }

    
}
