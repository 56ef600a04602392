/*
 * Holds a stock balance report: a header with one Tarih and a stock code and name, and lines of
 * per-stock Bakiye, Rezerve and Fark values with a StokGrup.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Stock.Balance
{
    public class eStockBalanceHeader
    {
        public DateTime Tarih { get; set; }
        public string StokKodu { get; set; }
        public string StokCinsi { get; set; }
    }

    public class eStockBalanceLines
    {
        public string StokKodu { get; set; }
        public string StokCinsi { get; set; }
        public string StokGrup { get; set; }
        public double Bakiye { get; set; }

        /// <summary>
        /// Rezerve and Fark are stored, not computed from Bakiye here, so the filling code keeps
        /// the three consistent.
        /// </summary>
        public double Rezerve { get; set; }

        public double Fark { get; set; }
    }

    public class eStockBalanceReport
    {
        public eStockBalanceHeader FisBaslik { get; set; }
        public List<eStockBalanceLines> Hareketler { get; set; }
    }
}
