/*
 * Holds a stock transaction report: a header with two dates and one stock code and name, and wide
 * lines carrying Cari, Plasiyer, FisNo and DepoKodu details, quantities, prices, Doviz amounts,
 * Kdv values, a Grupkodu and five OzelKod members.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Stock.Transaction
{
    public class eStockTransactionHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }

        public string StokKodu { get; set; }
        public string StokAdi { get; set; }

    }

    public class eStockTransactionLines
    {
        public DateTime Tarih { get; set; }
        public string Islem { get; set; }  
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
        public string Plasiyer { get; set; }
        public string FisNo { get; set; }
        public string DepoKodu { get; set; }
        public string StokKodu { get; set; }
        public string StokAdi { get; set; }
        /// <summary>
        /// Two unit and quantity pairs are kept, Birim with Miktar and Birim2 with Miktar2; no
        /// conversion between them happens here.
        /// </summary>
        public string Birim { get; set; }
        public double Miktar { get; set; }
        public string Birim2 { get; set; }
        public double Miktar2 { get; set; }
        /// <summary>
        /// Fiyat, Tutar, ToplamIndirim, NetFiyat, NetTutar, KdvTutar and SatirTutar are all stored
        /// separately; this class derives none from another, so the filling code keeps them
        /// consistent.
        /// </summary>
        public double Fiyat { get; set; }
        public double Tutar { get; set; }
        public double ToplamIndirim { get; set; }
        public double NetFiyat { get; set; }
        public double NetTutar { get; set; }
        /// <summary>
        /// Doviz is a string kept beside the DovizFiyat and DovizTutar doubles.
        /// </summary>
        public string Doviz { get; set; }
        public double DovizFiyat { get; set; }
        public double DovizTutar { get; set; }
        public double KdvTutar { get; set; }
        public double SatirTutar { get; set; }
        public double Kdv { get; set; }
        public string Grupkodu { get; set; }
        public string OzelKod1 { get; set; }
        public string OzelKod2 { get; set; }
        public string OzelKod3 { get; set; }
        public string OzelKod4 { get; set; }
        public string OzelKod5 { get; set; }

    }

    public class eStockTransactionReport
    {
        public eStockTransactionHeader FisBaslik { get; set; }
        public List<eStockTransactionLines> Hareketler { get; set; }
    }
}
