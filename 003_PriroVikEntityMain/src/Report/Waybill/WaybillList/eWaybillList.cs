/*
 * Holds a waybill list report: a header with two dates, CariKodu and CariUnvan, and the eTempFiche
 * records listed under it.
 */
using System;
using System.Collections.Generic;
using PriroVik.EntityMain.i2bProcess.Fiche;

namespace PriroVik.EntityMain.Report.Waybill.WaybillList
{
    public class eWaybillListHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }

    public class eWaybillListReport
    {
        public eWaybillListReport()
        {
            // Both start null, as they would by default, so the header and the list must be
            // assigned before use.
            FisBaslik = null;
            Hareketler = null;
        }
        public eWaybillListHeader FisBaslik { get; set; }
        public List<eTempFiche> Hareketler { get; set; }

    }
}
