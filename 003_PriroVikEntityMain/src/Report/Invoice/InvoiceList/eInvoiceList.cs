/*
 * Holds an invoice list report: a header with the BaslangicTarihi and BitisTarihi dates plus
 * CariKodu and CariUnvan, and the eTempFiche records listed under it.
 */
using System;
using System.Collections.Generic;
using PriroVik.EntityMain.i2bProcess.Fiche;

namespace PriroVik.EntityMain.Report.Invoice.InvoiceList
{
    public class eInvoiceListHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }

    public class eInvoiceListReport
    {
        public eInvoiceListReport()
        {
            // Both start null, as they would by default, so a new report has no header or lines
            // until they are assigned.
            FisBaslik = null;
            Hareketler = null;
        }
        public eInvoiceListHeader FisBaslik { get; set; }
        public List<eTempFiche> Hareketler { get; set; }

    }
}
