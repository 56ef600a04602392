// The PriroVik service replacement: orders as delivery sees them (what is left to deliver) and their approval status.
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;

namespace PriroVikService
{
    /// <summary>An order's approval status as Logo keeps it (eTempFiche.ORDER_STATUS; eOrderConfirm.OrderStatus).</summary>
    public static class OrderStatuses
    {
        public const int Suggestion = 1;
        public const int CannotBeShipped = 2;
        public const int Shipable = 4;

        /// <summary>A stored order's status; one that came without one is a suggestion until it is confirmed.</summary>
        public static int Of(eTempFiche h)
        {
            return h.ORDER_STATUS == 0 ? Suggestion : h.ORDER_STATUS;
        }
    }

    public partial class Store
    {
        /// <summary>
        /// The stored orders, each whole, with what is left to deliver: a line's SHIPPED_AMOUNT is what the stored waybills
        /// and invoices delivered against it (their lines' SHIPPED_LOGICALREF = its LOGICALREF), in its own unit;
        /// AMOUNT_TOBE_DELIVERED and REMAINED_AMOUNT are its AMOUNT less that (never below 0); SHIPPED_FICHEREF is the
        /// order's record number. Orders of every status, open or not.
        /// </summary>
        public List<FICHE> Orders(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, FicheModule))
                {
                    var headers = LocalSchema.Read<eTempFiche>(db);
                    var lines = LocalSchema.Read<eTempItemLine>(db);
                    var orderIds = new HashSet<int>(headers.Where(h => h.SOURCE == FicheSources.Order).Select(h => h.ID));
                    // main-unit amounts delivered against each order line
                    var delivered = lines.Where(l => l.SHIPPED_LOGICALREF > 0 && !orderIds.Contains(l.FICHE_ID))
                        .GroupBy(l => l.SHIPPED_LOGICALREF)
                        .ToDictionary(g => g.Key, g => g.Sum(MainAmount));
                    var list = new List<FICHE>();
                    foreach (var h in headers.Where(x => x.SOURCE == FicheSources.Order).OrderBy(x => x.LOGO_REC_REFNO))
                    {
                        var f = Whole(db, company, h);
                        foreach (var l in f.FicheLines)
                        {
                            delivered.TryGetValue(l.LOGICALREF, out var main);
                            var shipped = l.UINFO1 > 0 && l.UINFO2 > 0 ? main * l.UINFO1 / l.UINFO2 : main;
                            l.SHIPPED_AMOUNT = shipped;
                            l.AMOUNT_TOBE_DELIVERED = Math.Max(0, l.AMOUNT - shipped);
                            l.REMAINED_AMOUNT = l.AMOUNT_TOBE_DELIVERED;
                            l.SHIPPED_FICHEREF = h.LOGO_REC_REFNO;
                        }
                        list.Add(f);
                    }
                    return list;
                }
        }

        /// <summary>The orders that have a line with something left to deliver (discount lines aside).</summary>
        public List<FICHE> OpenOrders(eCompanyInfo company)
        {
            return Orders(company).Where(f => f.FicheLines.Any(l => l.LINETYPE != 2 && l.AMOUNT_TOBE_DELIVERED > 0)).ToList();
        }

        /// <summary>Sets a stored order's approval status; false when there is no such order.</summary>
        public bool SetOrderStatus(eCompanyInfo company, int refNo, int status)
        {
            lock (_lock)
                using (var db = OpenCompany(company, FicheModule))
                {
                    LocalSchema.Create<eTempFiche>(db);
                    return db.Execute("update \"eTempFiche\" set ORDER_STATUS = ? where SOURCE = ? and LOGO_REC_REFNO = ?",
                        status, FicheSources.Order, refNo) > 0;
                }
        }
    }
}
