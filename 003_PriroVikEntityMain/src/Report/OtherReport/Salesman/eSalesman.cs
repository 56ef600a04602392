/*
 * Holds a Plasiyer summary report: a header with two dates and one Plasiyer, and lines that each
 * carry their own RefNo, Tarih, Cari details, Plasiyer, Module, IslemTipi, EvrakNo and Tutar.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.OtherReport.Salesman
{
    public class eSalesmanSummaryHeader
    {
        public DateTime Baslangic { get; set; }
        public DateTime Bitis { get; set; }
        public string Plasiyer { get; set; }
    }

    public class eSalesmanSummaryLines
    {
        public int RefNo { get; set; }
        public DateTime Tarih { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
        public string Plasiyer { get; set; }
        /// <summary>
        /// Module is an int and IslemTipi a separate string, both stored per line; Tutar is a
        /// double, and no total of it is kept in the report.
        /// </summary>
        public int Module { get; set; }
        public string IslemTipi { get; set; }
        public string EvrakNo { get; set; }
        public double Tutar { get; set; }
    }

    public class eSalesmanSummaryReport
    {
        public eSalesmanSummaryHeader FisBaslik { get; set; }
        public List<eSalesmanSummaryLines> Hareketler { get; set; }
    }
}
