/*
 * Pairs a header of two dates and two strings with a list of eTempFiche rows for one report.
 */
using PriroVik.EntityMain.i2bProcess.Fiche;
using System;
using System.Collections.Generic;

namespace PriroVik.Model.Report.Waybill.WaybillList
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
        /// <summary>
        /// Both properties start null rather than empty, so callers must assign them before reading
        /// Hareketler.
        /// </summary>
        public eWaybillListReport()
        {
            FisBaslik = null;
            Hareketler = null;
        }

        public eWaybillListHeader FisBaslik { get; set; }

        public List<eTempFiche> Hareketler { get; set; }
    }
}
