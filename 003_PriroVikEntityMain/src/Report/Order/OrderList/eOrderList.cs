/*
 * Holds an order list report: a header with two dates, CariKodu and CariUnvan, and the eTempFiche
 * records listed under it.
 */
using System;
using System.Collections.Generic;
using PriroVik.EntityMain.i2bProcess.Fiche;

namespace PriroVik.EntityMain.Report.Order.OrderList
{
    public class eOrderListHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }

    public class eOrderListReport
    {
        public eOrderListReport()
        {
            // Both start null, so a new report has no header or lines until they are assigned.
            FisBaslik = null;
            Hareketler = null;
        }
        public eOrderListHeader FisBaslik { get; set; }
        public List<eTempFiche> Hareketler { get; set; }

    }
}
