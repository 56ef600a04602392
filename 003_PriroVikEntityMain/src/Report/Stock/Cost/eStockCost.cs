/*
 * Holds a stock cost report: a header with one Tarih and a stock code and name, and lines giving
 * Bakiye, Fiyat and Tutar per stock code.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Stock.Cost
{
    public class eStockCostHeader
    {
        public DateTime Tarih { get; set; }
        public string StokKodu { get; set; }
        public string StokCinsi { get; set; }
    }

    public class eStockCostLines
    {
      

        public string StokKodu { get; set; }
        public string StokCinsi { get; set; }
        public double Bakiye { get; set; }

        public double Fiyat { get; set; }

        /// <summary>
        /// Tutar is stored, not worked out from Bakiye and Fiyat in this class.
        /// </summary>
        public double Tutar { get; set; }

    }

    public class eStockCostReport
    {
        public eStockCostHeader FisBaslik { get; set; }
        public List<eStockCostLines> Hareketler { get; set; }
    }
}
