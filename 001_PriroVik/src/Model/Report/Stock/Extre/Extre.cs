using System;
using System.Collections.Generic;

namespace PriroVik.Model.Report.Stock.Extre
{
    public class eStockExtreHeader
    {
        /// <summary>
        /// Rapor Baslangic Tarihi
        /// </summary>
        public DateTime BaslangicTarihi { get; set; }
        /// <summary>
        /// Rapor Bitis Tarihi
        /// </summary>
        public DateTime BitisTarihi { get; set; }
        /// <summary>
        /// Stok Kodu
        /// </summary>
        public string StokKodu { get; set; }
        /// <summary>
        /// Stok Cinsi
        /// </summary>
        public string StokCinsi { get; set; }

    }

    /// <summary>
    /// One row of the stock statement grid. Each ReportAttribute sets the caption, width and format
    /// of that property's column.
    /// </summary>
    public class eStockExtreLines
    {
        /// <summary>
        /// This is a date pattern, not a composite format like "{0:N2}". FixedStyle.Left keeps the
        /// date fixed at the left edge.
        /// </summary>
        [ReportAttribute(Caption = "Date", FixedStyle = DevExpress.Mobile.DataGrid.FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        /// <summary>
        /// Tarih
        /// </summary>
        public DateTime Tarih { get; set; }

        [ReportAttribute(Caption = "Process",Width = 40)]
        /// <summary>
        /// Işlem Tipi
        /// </summary>
        public string IslemTipi { get; set; }

        [ReportAttribute(Caption = "Warehouse")]
        /// <summary>
        /// Depo Kodu
        /// </summary>
        public string DepoKodu { get; set; }

        [ReportAttribute(Caption = "Name",Width = 250)]
        /// <summary>
        /// Cari Unvan
        /// </summary>
        public string CariUnvan { get; set; }

        /// <summary>
        /// "{0:N2}" is a composite format, so 1234.5 shows as 1,234.50 under an English culture. No
        /// column in this class sets IsTotalSummary.
        /// </summary>
        [ReportAttribute(Caption = "Input", DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Giris
        /// </summary>
        public double Giris { get; set; }

        [ReportAttribute(Caption = "Output", DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Çıkış
        /// </summary>
        public double Cikis { get; set; }

        [ReportAttribute(Caption = "Available", DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Bakiye
        /// </summary>
        public double Bakiye { get; set; }

        [ReportAttribute(Caption = "NetPrice", DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Net Fiyat
        /// </summary>
        public double NetFiyat { get; set; }

        [ReportAttribute(Caption = "CurrencyCode",Width = 60)]
        /// <summary>
        /// Doc Hareket Doviz Kodu
        /// </summary>
        public string DovizKodu { get; set; }

        [ReportAttribute(Caption = "CurrencyPrice", DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Doc Hareket Doviz Fiyati
        /// </summary>
        public double DovizFiyat { get; set; }

        /// <summary>
        /// An integer with no DisplayFormat, so it shows as plain digits.
        /// </summary>
        [ReportAttribute(Caption = "Reference",Width = 60)]
        /// <summary>
        /// ReferansNo
        /// </summary>
        public int RefNo { get; set; }


    }




    /// <summary>
    /// Pairs the header with its lines. Hareketler is not initialized and stays null until
    /// assigned.
    /// </summary>
    public class eStockExtreReport
    {
        /// <summary>
        /// Gunluk kayitli Stok extre evrak bilgileri
        /// </summary>
        public eStockExtreHeader FisBaslik { get; set; }

        /// <summary>
        /// Stok Hareketleri tarih ve hareket listesi
        /// </summary>
        public List<eStockExtreLines> Hareketler { get; set; }

    }

    
}
