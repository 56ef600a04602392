using System.Collections.Generic;

namespace PriroVik.Model.Report.Stock.StockInWarehouse
{
    public class eStockInWarehouseHeader
    {
        /// <summary>
        /// Stok Kodu
        /// </summary>
        public string StokKodu { get; set; }
        /// <summary>
        /// Stok Cinsi
        /// </summary>
        public string StokCinsi { get; set; }
        

    }

    public class eStockInWarehouseLines
    {
        [ReportAttribute(Caption = "Code")]
        /// <summary>
        /// Stok Kod
        /// </summary>
        public string StokKodu { get; set; }

        [ReportAttribute(Caption = "Name",Width = 250)]
        /// <summary>
        /// Stok Cinsi
        /// </summary>
        public string StokCinsi { get; set; }

        [ReportAttribute(Caption = "Warehouse")]
        /// <summary>
        /// Depo Kodu
        /// </summary>
        public string DepoKodu { get; set; }

        /// <summary>
        /// Shares the caption "Name" with StokCinsi, so the caption alone does not tell the two
        /// columns apart.
        /// </summary>
        [ReportAttribute(Caption = "Name")]
        /// <summary>
        /// Depo Adı
        /// </summary>
        public string DepoAdi { get; set; }

        /// <summary>
        /// This is the only summed column here, so balances of 10 and 4.25 give a total of 14.25.
        /// </summary>
        [ReportAttribute(Caption = "Available", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum, DisplayFormat = "{0:N2}")]
        /// <summary>
        /// Bakiye
        /// </summary>
        public double Bakiye { get; set; }
    }




    public class eStockInWarehouseReport
    {
        /// <summary>
        /// Günlük Kayıtlı Satış Sevk irsaliyesi fatura vb.. evrak bilgileri
        /// </summary>
        public eStockInWarehouseHeader FisBaslik { get; set; }

        /// <summary>
        /// Sevk ve irsaliye tarihi ve hareket listesi
        /// </summary>
        public List<eStockInWarehouseLines> Hareketler { get; set; }

    }

    


}
