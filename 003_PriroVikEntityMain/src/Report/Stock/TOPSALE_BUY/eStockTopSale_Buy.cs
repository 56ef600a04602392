/*
 * Holds a TOPSALE_BUY report: a header with two dates only, and lines giving MiktarToplam,
 * NetTutar, NetFiyat and HareketAdet per stock code.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Stock.TOPSALE_BUY
{
    public class eStockTopSale_BuyHeader
    {
         public DateTime BaslangicTarihi { get; set; }
         public DateTime BitisTarihi { get; set; }

    }
    public class eStockTopSale_BuyLines
    {
        public string StokKodu { get; set;}
        public string StokCinsi { get; set; }
        /// <summary>
        /// MiktarToplam, NetTutar and NetFiyat are stored doubles and HareketAdet is an int;
        /// NetFiyat is not derived from NetTutar and MiktarToplam in this class.
        /// </summary>
        public double MiktarToplam{ get; set; }
        public double NetTutar { get; set; }
        public double NetFiyat { get; set; }
        public int HareketAdet { get; set; }
    }

    public class eStockTopSale_BuyReport
    {
        public eStockTopSale_BuyHeader FisBaslik { get; set; }
        public List<eStockTopSale_BuyLines> Hareketler { get; set; }
    }
}
