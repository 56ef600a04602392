using System.Collections.Generic;

namespace PriroVik.Model.Report.Stock.WareHouseBalance
{
   public class eStockWarehouseBalanceHeader
    {
        /// <summary>
        /// Depo Kodu
        /// </summary>
          public string DepoKod { get; set; }
        /// <summary>
        /// Depo Adi
        /// </summary>
        public string DepoAd { get; set; }
           
    }

    /// <summary>
    /// Lines carry no warehouse code, because the warehouse is given once in the header.
    /// </summary>
    public class eStockWarehouseBalanceLines
    {
     [ReportAttribute(Caption = "Code")]
        /// <summary>
        ///Stok Kodu
        /// </summary>
        public string StokKodu { get; set; }
     [ReportAttribute(Caption = "Name",Width = 250)]
        /// <summary>
        ///Stok Cinsi
        /// </summary>
        public string StokCinsi { get; set; }

     /// <summary>
     /// Bakiye, Rezerve and Fark are each summed with N2, so two rows with Bakiye 5 and 3 give a
     /// Bakiye total of 8.00.
     /// </summary>
     [ReportAttribute(Caption = "Available", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum, DisplayFormat = "{0:N2}")]
     /// <summary>
     ///Bakiye Miktar
     /// </summary>
     public double Bakiye { get; set; }
     [ReportAttribute(Caption = "Reserved", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum, DisplayFormat = "{0:N2}")]
     /// <summary>
     ///Rezerve Miktar
     /// </summary>
     public double Rezerve { get; set; }
     [ReportAttribute(Caption = "Difference", IsTotalSummary = true, SummaryType = DevExpress.Mobile.DataGrid.SummaryType.Sum, DisplayFormat = "{0:N2}")]
     /// <summary>
     ///Fark
     /// </summary>
     public double Fark { get; set; }

   


    }




    public class eStockWarehouseBalanceReport
    {
        /// <summary>
        /// Günlük Kayıtlı Satış Sevk irsaliyesi fatura vb.. evrak bilgileri
        /// </summary>
        public eStockWarehouseBalanceHeader FisBaslik { get; set; }

        /// <summary>
        /// Sevk ve irsaliye tarihi ve hareket listesi
        /// </summary>
        public List<eStockWarehouseBalanceLines> Hareketler { get; set; }

    }

    

    
}
