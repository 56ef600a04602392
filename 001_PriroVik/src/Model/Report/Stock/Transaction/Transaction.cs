using System;
using System.Collections.Generic;

namespace PriroVik.Model.Report.Stock.Transaction
{
    /// <summary>
    /// The header gives the date range and item for the whole report, yet each line still carries
    /// its own StokKodu and StokAdi.
    /// </summary>
    public class eStockTransactionHeader
    {
        /// <summary>
        /// Evrak Baslangic Tarihi
        /// </summary>
        public DateTime BaslangicTarihi { get; set; }
        /// <summary>
        /// Evrak Bitis Tarihi
        /// </summary>
        public DateTime BitisTarihi { get; set; }
        /// <summary>
        /// Stok Kodu
        /// </summary>
        public string StokKodu { get; set; }
        /// <summary>
        /// Stok Ad
        /// </summary>
        public string StokAdi { get; set; }

    }

    /// <summary>
    /// One stock movement per row. The captions Code, Name, Quantity and Unit each appear twice, so
    /// a caption does not identify a single column.
    /// </summary>
    public class eStockTransactionLines
    {
        /// <summary>
        /// Uses the same date pattern as the statement grid. The column is fixed at the left edge.
        /// </summary>
        [ReportAttribute(Caption = "Date", FixedStyle = DevExpress.Mobile.DataGrid.FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        /// <summary>
        /// Transaction Date
        /// </summary>
        public DateTime Tarih { get; set; }

        [ReportAttribute(Caption = "Process")]
        /// <summary>
        /// Process Type
        /// </summary>
        public string Islem { get; set; }

        /// <summary>
        /// The first "Code"/"Name" pair holds the customer and the second pair (StokKodu, StokAdi)
        /// holds the stock item.
        /// </summary>
        [ReportAttribute(Caption = "Code")]
        /// <summary>
        /// Customer Code
        /// </summary>
        public string CariKodu { get; set; }

        [ReportAttribute(Caption = "Name",Width = 250)]
        /// <summary>
        /// Customer Name
        /// </summary>
        public string CariUnvan { get; set; }

        [ReportAttribute(Caption = "SalesmanCode")]
        /// <summary>
        /// Salesman Code
        /// </summary>
        public string Plasiyer { get; set; }

        [ReportAttribute(Caption = "DocumentNumber")]
        /// <summary>
        /// Fiche Number
        /// </summary>
        public string FisNo { get; set; }

        [ReportAttribute(Caption = "Warehouse")]
        /// <summary>
        /// Warehouse Code
        /// </summary>
        public string DepoKodu { get; set; }

        [ReportAttribute(Caption = "Code")]
        /// <summary>
        /// Stock Code
        /// </summary>
        public string StokKodu { get; set; }

        [ReportAttribute(Caption = "Name",Width = 250)]
        /// <summary>
        /// Stock Name
        /// </summary>
        public string StokAdi { get; set; }

        /// <summary>
        /// Miktar and Miktar2 share the caption "Quantity" and are both summed. Each pairs with the
        /// unit property that follows it, Birim or Birim2.
        /// </summary>
        [ReportAttribute(Caption = "Quantity", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Quantity
        /// </summary>
        public double Miktar { get; set; }

        [ReportAttribute(Caption = "Unit")]
        /// <summary>
        /// Unit Code
        /// </summary>
        public string Birim { get; set; }

        [ReportAttribute(Caption = "Quantity", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Quantity 2 
        /// </summary>
        public double Miktar2 { get; set; }

        [ReportAttribute(Caption = "Unit")]
        /// <summary>
        /// Unit Code 2
        /// </summary>
        public string Birim2 { get; set; }

        /// <summary>
        /// Unit prices are summed like amounts, so rows priced 10 and 12.5 give a Price total of
        /// 22.50. NetFiyat and DovizFiyat are summed the same way.
        /// </summary>
        [ReportAttribute(Caption = "Price", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Price
        /// </summary>
        public double Fiyat { get; set; }

        [ReportAttribute(Caption = "Total", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Total
        /// </summary>
        public double Tutar { get; set; }

        [ReportAttribute(Caption = "TotalDiscount", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Total Discount
        /// </summary>
        public double ToplamIndirim { get; set; }

        [ReportAttribute(Caption = "NetPrice", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Net Price
        /// </summary>
        public double NetFiyat { get; set; }

        [ReportAttribute(Caption = "NetTotal", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// NetTotal
        /// </summary>
        public double NetTutar { get; set; }

        /// <summary>
        /// Text column with no summary, while the DovizFiyat and DovizTutar columns beside it are
        /// summed over all rows.
        /// </summary>
        [ReportAttribute(Caption = "CurrencyCode")]
        /// <summary>
        /// Currency Code
        /// </summary>
        public string Doviz { get; set; }

        [ReportAttribute(Caption = "CurrencyPrice", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Currency Price
        /// </summary>
        public double DovizFiyat { get; set; }

        [ReportAttribute(Caption = "CurrencyTotal", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Currency Total
        /// </summary>
        public double DovizTutar { get; set; }

        [ReportAttribute(Caption = "VatTotal", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// Vat Total
        /// </summary>
        public double KdvTutar { get; set; }

        [ReportAttribute(Caption = "GeneralTotal", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum)]
        /// <summary>
        /// General Total
        /// </summary>
        public double SatirTutar { get; set; }

        /// <summary>
        /// Kdv has no DisplayFormat and no summary, unlike KdvTutar, so it shows the raw double.
        /// </summary>
        [ReportAttribute(Caption = "Tax")]
        /// <summary>
        /// Tax 
        /// </summary>
        public double Kdv { get; set; }

        [ReportAttribute(Caption = "Group")]
        /// <summary>
        /// Group Code
        /// </summary>
        public string Grupkodu { get; set; }

        /// <summary>
        /// The five special codes are plain text columns with the default width of 0 and no format.
        /// </summary>
        [ReportAttribute(Caption = "Specode")]
        /// <summary>
        /// Specode
        /// </summary>
        public string OzelKod1 { get; set; }

        [ReportAttribute(Caption = "Specode2")]
        /// <summary>
        /// Specode 2
        /// </summary>
        public string OzelKod2 { get; set; }

        [ReportAttribute(Caption = "Specode3")]
        /// <summary>
        /// Spedode 3
        /// </summary>
        public string OzelKod3 { get; set; }

        [ReportAttribute(Caption = "Specode4")]
        /// <summary>
        /// Specode 4
        /// </summary>
        public string OzelKod4 { get; set; }

        [ReportAttribute(Caption = "Specode5")]
        /// <summary>
        /// Specode 5
        /// </summary>
        public string OzelKod5 { get; set; }



    }




    /// <summary>
    /// Hareketler is not initialized and stays null until assigned.
    /// </summary>
    public class eStockTransactionReport
    {
        /// <summary>
        /// Günlük Kayıtlı Satış Sevk irsaliyesi fatura vb.. evrak bilgileri
        /// </summary>
        public eStockTransactionHeader FisBaslik { get; set; }

        /// <summary>
        /// Sevk ve irsaliye tarihi ve hareket listesi
        /// </summary>
        public List<eStockTransactionLines> Hareketler { get; set; }

    }

    
}
