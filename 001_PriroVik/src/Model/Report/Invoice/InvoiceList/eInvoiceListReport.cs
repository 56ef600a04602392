/*
 * Pairs an invoice list header with its eTempFiche rows. The constructor sets both to null, so
 * readers must assign them or check for null.
 */
using PriroVik.EntityMain.i2bProcess.Fiche;
using System.Collections.Generic;

namespace PriroVik.Model.Report.Invoice.InvoiceList
{
    public class eInvoiceListReport
    {
        public eInvoiceListReport()
        {
            FisBaslik = null;
            Hareketler = null;
        }
        public eInvoiceListHeader FisBaslik { get; set; }
        public List<eTempFiche> Hareketler { get; set; }
    }
}
