/*
 * Header for the pending-order report: a date range and CariKodu/CariUnvan, stored without
 * defaults or checks.
 */
using System;

namespace PriroVik.Model.Report.Order.Pending
{
    public class eOrderPendingHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }
}
