/*
 * Header for the invoice list report. Its strings start null and both dates start at
 * DateTime.MinValue until assigned.
 */
using System;

namespace PriroVik.Model.Report.Invoice.InvoiceList
{
    public class eInvoiceListHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }
}
