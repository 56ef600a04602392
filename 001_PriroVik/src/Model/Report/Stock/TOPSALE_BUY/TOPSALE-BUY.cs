using System;
using System.Collections.Generic;

namespace PriroVik.Model.Report.Stock.TOPSALE_BUY
{
    /// <summary>
    /// The header holds only the date range, and the lines carry no dates of their own.
    /// </summary>
    public class eStockTopSale_BuyHeader
    {
        /// <summary>
        /// Evrak Baslangic Tarihi
        /// </summary>
        public DateTime BaslangicTarihi { get; set; }
        /// <summary>
        /// Evrak Bitis Tarihi
        /// </summary>
        public DateTime BitisTarihi { get; set; }
    }

    public class eStockTopSale_BuyLines
    {
        [ReportAttribute(Caption = "Code")]
        /// <summary>
        /// Stock Code
        /// </summary>
        public string StokKodu { get; set; }

        [ReportAttribute(Caption = "Name",Width = 250)]
        /// <summary>
        /// Stock Name
        /// </summary>
        public string StokCinsi { get; set; }

        [ReportAttribute(Caption = "QuantityTotal", DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Total Quantity
        /// </summary>
        public double MiktarToplam { get; set; }

        [ReportAttribute(Caption = "NetPrice", DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Net Price
        /// </summary>
        public double NetFiyat { get; set; }

        [ReportAttribute(Caption = "NetTotal", DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Net Total
        /// </summary>
        public double NetTutar { get; set; }

        /// <summary>
        /// An int under "{0:N2}", so a count of 7 shows as 7.00.
        /// </summary>
        [ReportAttribute(Caption = "TransactionCount", DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Count of Transactions
        /// </summary>
        public int HareketAdet { get; set; }

    }




    /// <summary>
    /// No line property sets IsTotalSummary, so no column in this report is summed.
    /// </summary>
    public class eStockTopSale_BuyReport
    {
        /// <summary>
        /// Günlük Kayıtlı Satış Sevk irsaliyesi fatura vb.. evrak bilgileri
        /// </summary>
        public eStockTopSale_BuyHeader FisBaslik { get; set; }

        /// <summary>
        /// Sevk ve irsaliye tarihi ve hareket listesi
        /// </summary>
        public List<eStockTopSale_BuyLines> Hareketler { get; set; }

    }

    
}
