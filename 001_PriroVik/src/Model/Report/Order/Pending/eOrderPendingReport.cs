/*
 * Report container for a pending-order header and its lines. The empty constructor leaves both
 * null.
 */
using System.Collections.Generic;

namespace PriroVik.Model.Report.Order.Pending
{
    public class eOrderPendingReport
    {
        public eOrderPendingReport()
        {
        }
        
        public eOrderPendingHeader FisBaslik { get; set; }
        public List<eOrderPendingLines> Hareketler { get; set; }
    }
}
