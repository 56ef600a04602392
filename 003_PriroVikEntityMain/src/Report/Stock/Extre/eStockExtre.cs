/*
 * Holds a stock extre report: a header with two dates and one stock, and lines, each a RefNo,
 * Tarih, IslemTipi, DepoKodu and CariUnvan with Giris, Cikis and Bakiye values.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Stock.Extre
{
    public class eStockExtreHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }

        public string StokKodu { get; set; }
        public string StokCinsi { get; set; }
    }

    public class eStockExtreLines
    {
        public int RefNo { get; set; }
        public DateTime Tarih { get; set; }
        public string IslemTipi { get; set; }
        public string DepoKodu { get; set; }
        public string CariUnvan { get; set; }
        /// <summary>
        /// Giris, Cikis, Bakiye and the prices are decimal, unlike the double amounts in most
        /// report types; Bakiye is stored per line, not carried forward by this class.
        /// </summary>
        public decimal Giris { get; set; }
        public decimal Cikis { get; set; }
        public decimal Bakiye { get; set; }
        public decimal NetFiyat {get;set;}
        public string DovizKodu { get; set; }
        public decimal DovizFiyat { get; set; }
    }

    public class eStockExtreReport
    {
        public eStockExtreHeader FisBaslik { get; set; }
        public List<eStockExtreLines> Hareketler { get; set; }
    }
}
