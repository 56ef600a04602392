// The PriroVik service replacement: the sales and purchase documents (invoices, waybills, orders) a company holds (its Fiche.db3).
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eGeneralDiscount = PriroVik.Model.lorlarixProcess.Fiche.eGeneralDiscount;
using eStockSerialNumber = PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;

namespace PriroVikService
{
    /// <summary>Document sources as the app numbers them (eTempFiche.SOURCE, eTempFicheParameters.FicheSource).</summary>
    public static class FicheSources
    {
        public const int Invoice = 1;
        public const int Waybill = 2;
        public const int Order = 3;
    }

    public partial class Store
    {
        public const string FicheModule = "Fiche";

        /// <summary>The stored document headers (eTempFiche, Fiche.db3 of the company); ID is the service's own row id.</summary>
        public List<eTempFiche> Fiches(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, FicheModule))
                    return LocalSchema.Read<eTempFiche>(db);
        }

        /// <summary>The company's salesmen (General.db3).</summary>
        public List<PriroVik.EntityMain.User.eSalesman> Salesmen(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "General"))
                    return LocalSchema.Read<PriroVik.EntityMain.User.eSalesman>(db);
        }

        /// <summary>The active user of the company by code (its card in Service.db3), with its detail and settings; null when none.</summary>
        public PriroVik.EntityMain.User.eUser UserInCompany(eCompanyInfo company, string code)
        {
            PriroVik.EntityMain.User.eSysUsers sys;
            lock (_lock)
                using (var db = OpenService())
                    sys = LocalSchema.Read<PriroVik.EntityMain.User.eSysUsers>(db).FirstOrDefault(u => u.Code == code && u.isActive);
            return sys == null ? null : UserInCompany(sys, company);
        }

        /// <summary>A stored document by its source and record number (LOGO_REC_REFNO), whole: header, lines, discounts, serials; null when none.</summary>
        public FICHE Fiche(eCompanyInfo company, int source, int refNo)
        {
            lock (_lock)
                using (var db = OpenCompany(company, FicheModule))
                {
                    var h = LocalSchema.Read<eTempFiche>(db).FirstOrDefault(f => f.SOURCE == source && f.LOGO_REC_REFNO == refNo);
                    return h == null ? null : Whole(db, company, h);
                }
        }

        private static FICHE Whole(SQLite.SQLiteConnection db, eCompanyInfo company, eTempFiche h)
        {
            return new FICHE
            {
                Company = company,
                FicheHeader = h,
                FicheLines = LocalSchema.Read<eTempItemLine>(db).Where(l => l.FICHE_ID == h.ID).OrderBy(l => l.LINE_NUMBER).ThenBy(l => l.ID).ToList(),
                GeneralDiscounts = LocalSchema.Read<eGeneralDiscount>(db).Where(d => d.FICHE_ID == h.ID).OrderBy(d => d.ID).ToList(),
                SerialNumbers = LocalSchema.Read<eStockSerialNumber>(db).Where(s => s.FICHE_ID == h.ID).ToList(),
            };
        }

        /// <summary>
        /// Stores a document the app sends (Fiche/SaveFiche). A document sent again (same GUID) is answered as stored and
        /// moves nothing twice. A document naming a stored one of its source by LOGO_REC_REFNO (an order edited) replaces it:
        /// the old one's effects are taken back first. A new one gets the next record number of its source (LOGO_REC_REFNO)
        /// and, when it comes without one, a document number; lines get LOGICALREFs. The header is kept as transferred
        /// (STATUS 3). Effects: see Apply.
        /// </summary>
        public FICHE AddFiche(eCompanyInfo company, FICHE f, out bool isNew)
        {
            lock (_lock)
            {
                FICHE replaced = null;
                using (var db = OpenCompany(company, FicheModule))
                {
                    var all = LocalSchema.Read<eTempFiche>(db);
                    var h = f.FicheHeader;
                    var old = h.LOGO_REC_REFNO > 0 ? all.FirstOrDefault(x => x.SOURCE == h.SOURCE && x.LOGO_REC_REFNO == h.LOGO_REC_REFNO) : null;
                    var same = old != null || string.IsNullOrEmpty(h.GUID) ? null : all.FirstOrDefault(x => x.GUID == h.GUID && x.SOURCE == h.SOURCE);
                    if (same != null)
                    {
                        isNew = false;
                        return Whole(db, company, same);
                    }
                    if (old != null)
                    {
                        replaced = Whole(db, company, old);
                        db.Execute("delete from \"eTempItemLine\" where FICHE_ID = ?", old.ID);
                        db.Execute("delete from \"eGeneralDiscount\" where FICHE_ID = ?", old.ID);
                        db.Execute("delete from \"eStockSerialNumber\" where FICHE_ID = ?", old.ID);
                        db.Execute("delete from \"eTempFiche\" where ID = ?", old.ID);
                    }
                    else
                    {
                        h.LOGO_REC_REFNO = all.Where(x => x.SOURCE == h.SOURCE).Select(x => x.LOGO_REC_REFNO).DefaultIfEmpty(0).Max() + 1;
                    }
                    if (h.SOURCE == FicheSources.Order && h.ORDER_STATUS == 0)
                        h.ORDER_STATUS = OrderStatuses.Suggestion; // an order the app sends is a suggestion until it is confirmed (Fiche/ChangeFicheStatus)
                    if (string.IsNullOrWhiteSpace(h.DOCUMENT_NUMBER))
                        h.DOCUMENT_NUMBER = replaced != null ? replaced.FicheHeader.DOCUMENT_NUMBER : DocumentPrefix(h.SOURCE) + h.LOGO_REC_REFNO.ToString("00000000");
                    if (string.IsNullOrWhiteSpace(h.TIME))
                        h.TIME = DateTime.Now.ToString("HH:mm");
                    h.ID = 0;
                    h.STATUS = 3;
                    h.TRANSFER_ERROR = "";
                    LocalSchema.Create<eTempFiche>(db);
                    db.Insert(h);
                    var lines = f.FicheLines ?? new List<eTempItemLine>();
                    var lineRef = LocalSchema.Read<eTempItemLine>(db).Select(l => l.LOGICALREF).DefaultIfEmpty(0).Max();
                    var nr = 0;
                    foreach (var l in lines)
                    {
                        l.ID = 0;
                        l.FICHE_ID = h.ID;
                        l.LOGICALREF = ++lineRef;
                        if (l.LINE_NUMBER <= 0)
                            l.LINE_NUMBER = ++nr;
                        else
                            nr = Math.Max(nr, l.LINE_NUMBER);
                    }
                    foreach (var d in f.GeneralDiscounts ?? new List<eGeneralDiscount>())
                    {
                        d.ID = 0;
                        d.FICHE_ID = h.ID;
                    }
                    foreach (var s in f.SerialNumbers ?? new List<eStockSerialNumber>())
                    {
                        s.ID = 0;
                        s.FICHE_ID = h.ID;
                    }
                    LocalSchema.Write(db, lines);
                    LocalSchema.Write(db, f.GeneralDiscounts ?? new List<eGeneralDiscount>());
                    LocalSchema.Write(db, f.SerialNumbers ?? new List<eStockSerialNumber>());
                    f.FicheLines = lines;
                }
                if (replaced != null)
                    Apply(company, replaced, -1);
                Apply(company, f, +1);
                isNew = true;
                return f;
            }
        }

        /// <summary>Deletes a stored document (an order withdrawn) and takes its effects back. Answers whether there was one.</summary>
        public bool DeleteFiche(eCompanyInfo company, int source, int refNo)
        {
            lock (_lock)
            {
                FICHE old;
                using (var db = OpenCompany(company, FicheModule))
                {
                    var h = LocalSchema.Read<eTempFiche>(db).FirstOrDefault(x => x.SOURCE == source && x.LOGO_REC_REFNO == refNo);
                    if (h == null)
                        return false;
                    old = Whole(db, company, h);
                    db.Execute("delete from \"eTempItemLine\" where FICHE_ID = ?", h.ID);
                    db.Execute("delete from \"eGeneralDiscount\" where FICHE_ID = ?", h.ID);
                    db.Execute("delete from \"eStockSerialNumber\" where FICHE_ID = ?", h.ID);
                    db.Execute("delete from \"eTempFiche\" where ID = ?", h.ID);
                }
                Apply(company, old, -1);
                return true;
            }
        }

        public static string DocumentPrefix(int source)
        {
            switch (source)
            {
                case FicheSources.Invoice: return "FT";
                case FicheSources.Waybill: return "IR";
                case FicheSources.Order: return "SP";
                default: return "DC";
            }
        }

        /// <summary>
        /// Whether a document goes out of the company (sale, purchase return: lines' IO_CODE 3/4) or comes in (purchase,
        /// sales return: 1/2). Lines without an IO_CODE (service lines) follow the purchase type codes (1, 4, 5, 13: in).
        /// </summary>
        public static bool IsOutput(FICHE f)
        {
            var io = (f.FicheLines ?? new List<eTempItemLine>()).Select(l => l.IO_CODE).FirstOrDefault(x => x > 0);
            if (io > 0)
                return io >= 3;
            var trcode = f.FicheHeader.TRCODE;
            if (f.FicheHeader.SOURCE == FicheSources.Order)
                return trcode == 1;
            return !(trcode == 1 || trcode == 2 || trcode == 3 || trcode == 4 || trcode == 5 || trcode == 13);
        }

        /// <summary>A line's amount in the item's main unit (AMOUNT * UINFO2 / UINFO1, as the app reckons it).</summary>
        public static double MainAmount(eTempItemLine l)
        {
            return l.UINFO1 > 0 && l.UINFO2 > 0 ? l.AMOUNT * l.UINFO2 / l.UINFO1 : l.AMOUNT;
        }

        /// <summary>
        /// The document's effects, sign +1 to make them, -1 to take them back:
        ///   invoice: the customer's balance moves by NET_TOTAL (a sale raises what the customer owes, a purchase lowers it);
        ///   invoice and waybill: each stock line moves the balance of its item in its warehouse (SOURCEINDEX) by its main-unit amount;
        ///   sales order: each stock line reserves its amount (RESERVED) in its warehouse; purchase orders move nothing;
        ///   a line's variant (VARIANTREF) moves by the same amount.
        /// Lines of items the company has no stock card of (services) and discount lines (LINETYPE 2) move no stock.
        /// </summary>
        private void Apply(eCompanyInfo company, FICHE f, int sign)
        {
            var h = f.FicheHeader;
            var output = IsOutput(f);
            if (h.SOURCE == FicheSources.Invoice)
            {
                var customer = Customers(company).Cards.FirstOrDefault(c => c.LOGICALREF == h.CUSTOMER_ID);
                if (customer != null)
                    AddToCustomerBalance(company, customer.LOGICALREF, customer.CURRENCY, customer.CURRENCY_NAME, sign * (output ? h.NET_TOTAL : -h.NET_TOTAL));
            }
            if (h.SOURCE == FicheSources.Order && !output)
                return;
            var stockRefs = new HashSet<int>(Stock(company).Cards.Select(c => c.LOGICALREF));
            var released = Released(company, f);
            using (var db = OpenCompany(company, "Stock"))
            {
                LocalSchema.Create<eStockBalance>(db);
                LocalSchema.Create<eStockVariant>(db);
                foreach (var l in f.FicheLines ?? new List<eTempItemLine>())
                {
                    if (l.LINETYPE == 2 || !stockRefs.Contains(l.STOCKREF))
                        continue;
                    var amount = sign * MainAmount(l);
                    var column = h.SOURCE == FicheSources.Order ? "RESERVED" : "BALANCE";
                    if (h.SOURCE != FicheSources.Order && output)
                        amount = -amount;
                    if (db.Execute("update \"eStockBalance\" set " + column + " = " + column + " + ? where STOCKREF = ? and WAREHOUESE_NR = ?", amount, l.STOCKREF, l.SOURCEINDEX) == 0)
                        db.Insert(new eStockBalance
                        {
                            STOCKREF = l.STOCKREF,
                            WAREHOUESE_NR = l.SOURCEINDEX,
                            WAREHOUSE_NAME = l.SOURCE_NAME ?? "",
                            TRACKTYPE = l.TRACKTYPE,
                            BALANCE = column == "BALANCE" ? amount : 0,
                            RESERVED = column == "RESERVED" ? amount : 0,
                        });
                    // the line's variant moves with it
                    db.Execute("update \"eStockVariant\" set " + column + " = " + column + " + ? where LOGICALREF = ? and ITEMREF = ?", amount, l.VARIANTREF, l.STOCKREF);
                }
                foreach (var r in released)
                {
                    db.Execute("update \"eStockBalance\" set RESERVED = RESERVED - ? where STOCKREF = ? and WAREHOUESE_NR = ?", sign * r.Amount, r.StockRef, r.Warehouse);
                    db.Execute("update \"eStockVariant\" set RESERVED = RESERVED - ? where LOGICALREF = ? and ITEMREF = ?", sign * r.Amount, r.VariantRef, r.StockRef);
                }
            }
        }

        /// <summary>
        /// What a delivery (invoice or waybill lines with SHIPPED_LOGICALREF, the order line's LOGICALREF) frees of its orders'
        /// reserves: each line's main-unit amount, at most what the order line still had open before it (the other stored
        /// deliveries of that order line counted), in the order line's item and warehouse.
        /// </summary>
        private List<(int StockRef, int Warehouse, double Amount, int VariantRef)> Released(eCompanyInfo company, FICHE f)
        {
            var list = new List<(int, int, double, int)>();
            var shipped = (f.FicheLines ?? new List<eTempItemLine>()).Where(l => l.SHIPPED_LOGICALREF > 0).ToList();
            if (f.FicheHeader.SOURCE == FicheSources.Order || shipped.Count == 0)
                return list;
            using (var db = OpenCompany(company, FicheModule))
            {
                var lines = LocalSchema.Read<eTempItemLine>(db);
                var orders = new HashSet<int>(LocalSchema.Read<eTempFiche>(db).Where(x => x.SOURCE == FicheSources.Order && IsOutputOrder(x)).Select(x => x.ID));
                foreach (var l in shipped)
                {
                    var o = lines.FirstOrDefault(x => x.LOGICALREF == l.SHIPPED_LOGICALREF && orders.Contains(x.FICHE_ID));
                    if (o == null)
                        continue;
                    var before = lines.Where(x => x.SHIPPED_LOGICALREF == o.LOGICALREF && x.FICHE_ID != f.FicheHeader.ID).Sum(MainAmount);
                    var amount = Math.Min(MainAmount(l), Math.Max(0, MainAmount(o) - before));
                    if (amount > 0)
                        list.Add((o.STOCKREF, o.SOURCEINDEX, amount, o.VARIANTREF));
                }
            }
            return list;
        }

        /// <summary>A sales order (the orders that reserve): TRCODE 1, as the company's order types have it.</summary>
        private static bool IsOutputOrder(eTempFiche h)
        {
            return h.TRCODE == 1;
        }
    }
}
