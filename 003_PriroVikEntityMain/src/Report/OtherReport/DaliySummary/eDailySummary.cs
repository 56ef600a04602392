/*
 * Holds a daily summary: a header with one Tarih and a list of lines, each an IslemTipi with
 * GirisToplam and CikisToplam.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.OtherReport.DaliySummary
{
    public class eDailySummaryHeader
    {
        public DateTime Tarih { get; set; }
    }

    public class eDailySummaryLines
    {
        public string IslemTipi { get; set; }  
        /// <summary>
        /// GirisToplam and CikisToplam are decimal, unlike the double amounts in most report types,
        /// so mixing them with doubles needs an explicit conversion.
        /// </summary>
        public decimal GirisToplam { get; set; }
        public decimal CikisToplam { get; set; }
    }

    public class eDailySummaryReport
    {
        public eDailySummaryHeader FisBaslik { get; set; }
        public List<eDailySummaryLines> Hareketler { get; set; }
    }
}
