// The PriroVik service replacement: the warehouse fiches a company holds (transfer, consumption, production, count; its StockFiche.db3).
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Stock;
using eStockSerialNumber = PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber;
using eTempStockFiche = PriroVik.Model.lorlarixProcess.Stock.eTempStockFiche;
using eTempStockLine = PriroVik.Model.lorlarixProcess.Stock.eTempStockLine;
using STOCKFICHE = PriroVik.Model.lorlarixProcess.Stock.STOCKFICHE;

namespace PriroVikService
{
    /// <summary>Warehouse fiche types as the app numbers them (eTempStockFiche.TRCODE).</summary>
    public static class StockFicheTypes
    {
        public const int Consumption = 12;
        public const int Production = 13;
        public const int Transfer = 25;
        public const int Count = 50;
        public const int FastProduction = 200;
    }

    public partial class Store
    {
        public const string StockFicheModule = "StockFiche";

        /// <summary>The company's warehouses (General.db3).</summary>
        public List<eWareHouse> Warehouses(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "General"))
                    return LocalSchema.Read<eWareHouse>(db);
        }

        /// <summary>The stored warehouse fiche headers (eTempStockFiche, StockFiche.db3 of the company); ID is the service's own row id.</summary>
        public List<eTempStockFiche> StockFiches(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, StockFicheModule))
                    return LocalSchema.Read<eTempStockFiche>(db);
        }

        /// <summary>A stored warehouse fiche by its type and record number (LOGO_REC_REFNO), with its lines and serials; null when none.</summary>
        public STOCKFICHE StockFiche(eCompanyInfo company, int trcode, int refNo)
        {
            lock (_lock)
                using (var db = OpenCompany(company, StockFicheModule))
                {
                    var h = LocalSchema.Read<eTempStockFiche>(db).FirstOrDefault(f => f.TRCODE == trcode && f.LOGO_REC_REFNO == refNo);
                    if (h == null)
                        return null;
                    return new STOCKFICHE
                    {
                        Company = company,
                        StockFiche = h,
                        StockLine = LocalSchema.Read<eTempStockLine>(db).Where(l => l.FICHE_ID == h.ID).OrderBy(l => l.LINE_NUMBER).ThenBy(l => l.ID).ToList(),
                        SerialNumbers = LocalSchema.Read<eStockSerialNumber>(db).Where(s => s.FICHE_ID == h.ID).ToList(),
                    };
                }
        }

        /// <summary>A line's amount in the item's main unit (AMOUNT * UINFO2 / UINFO1, as the app reckons it).</summary>
        public static double MainAmount(eTempStockLine l)
        {
            return l.UINFO1 > 0 && l.UINFO2 > 0 ? l.AMOUNT * l.UINFO2 / l.UINFO1 : l.AMOUNT;
        }

        /// <summary>
        /// Stores a warehouse fiche the app sends (Fiche/SaveStockFiche, Fiche/SaveCountFicheToPriroVik). A fiche sent
        /// again (same GUID and type) is answered as stored and moves nothing twice. A new one gets the next record number
        /// of its type (LOGO_REC_REFNO) and, when it comes without one, a document number; it is kept as transferred
        /// (STATUS 3). Effects on the warehouse balances (eStockBalance of Stock.db3), in each item's main unit:
        ///   transfer (25): the main warehouse goes down, the target warehouse up;
        ///   consumption (12): the main warehouse goes down;
        ///   production (13), fast production (200): the main warehouse goes up;
        ///   count (50): nothing moves; each line keeps the warehouse's balance (ONHAND) and the difference counted
        ///   minus balance (COUNT_DIFFERENT).
        /// </summary>
        public STOCKFICHE AddStockFiche(eCompanyInfo company, STOCKFICHE f, out bool isNew)
        {
            lock (_lock)
            {
                var h = f.StockFiche;
                var lines = f.StockLine ?? new List<eTempStockLine>();
                var stock = Stock(company);
                using (var db = OpenCompany(company, StockFicheModule))
                {
                    var all = LocalSchema.Read<eTempStockFiche>(db);
                    var same = string.IsNullOrEmpty(h.GUID) ? null : all.FirstOrDefault(x => x.GUID == h.GUID && x.TRCODE == h.TRCODE);
                    if (same != null)
                    {
                        isNew = false;
                        return StockFiche(company, same.TRCODE, same.LOGO_REC_REFNO);
                    }
                    h.LOGO_REC_REFNO = all.Where(x => x.TRCODE == h.TRCODE).Select(x => x.LOGO_REC_REFNO).DefaultIfEmpty(0).Max() + 1;
                    if (string.IsNullOrWhiteSpace(h.DOCUMENT_NUMBER))
                        h.DOCUMENT_NUMBER = (h.TRCODE == StockFicheTypes.Count ? "SY" : "AF") + h.LOGO_REC_REFNO.ToString("00000000");
                    if (string.IsNullOrWhiteSpace(h.TIME))
                        h.TIME = DateTime.Now.ToString("HH:mm");
                    h.ID = 0;
                    h.STATUS = 3;
                    h.TRANSFER_ERROR = "";
                    LocalSchema.Create<eTempStockFiche>(db);
                    db.Insert(h);
                    var nr = 0;
                    foreach (var l in lines)
                    {
                        l.ID = 0;
                        l.FICHE_ID = h.ID;
                        l.SOURCEINDEX = h.MAIN_WAREHOUSE_NUMBER;
                        l.DESTINDEX = h.TARGET_WAREHOUSE_NUMBER;
                        if (l.LINE_NUMBER <= 0)
                            l.LINE_NUMBER = ++nr;
                        else
                            nr = Math.Max(nr, l.LINE_NUMBER);
                        if (h.TRCODE == StockFicheTypes.Count)
                        {
                            var b = stock.Balances.FirstOrDefault(x => x.STOCKREF == l.STOCKREF && x.WAREHOUESE_NR == h.MAIN_WAREHOUSE_NUMBER);
                            l.ONHAND = b == null ? 0 : b.BALANCE;
                            l.COUNT_DIFFERENT = MainAmount(l) - l.ONHAND;
                        }
                    }
                    foreach (var s in f.SerialNumbers ?? new List<eStockSerialNumber>())
                    {
                        s.ID = 0;
                        s.FICHE_ID = h.ID;
                    }
                    LocalSchema.Write(db, lines);
                    LocalSchema.Write(db, f.SerialNumbers ?? new List<eStockSerialNumber>());
                    f.StockLine = lines;
                }

                using (var db = OpenCompany(company, "Stock"))
                {
                    LocalSchema.Create<eStockBalance>(db);
                    var names = Warehouses(company);
                    foreach (var l in lines)
                    {
                        var amount = MainAmount(l);
                        switch (h.TRCODE)
                        {
                            case StockFicheTypes.Transfer:
                                MoveBalance(db, names, l, h.MAIN_WAREHOUSE_NUMBER, -amount);
                                MoveBalance(db, names, l, h.TARGET_WAREHOUSE_NUMBER, amount);
                                break;
                            case StockFicheTypes.Consumption:
                                MoveBalance(db, names, l, h.MAIN_WAREHOUSE_NUMBER, -amount);
                                break;
                            case StockFicheTypes.Production:
                            case StockFicheTypes.FastProduction:
                                MoveBalance(db, names, l, h.MAIN_WAREHOUSE_NUMBER, amount);
                                break;
                        }
                    }
                }
                isNew = true;
                return f;
            }
        }

        /// <summary>Moves an item's balance in a warehouse (a row is made for a warehouse that held none of it).</summary>
        private static void MoveBalance(SQLite.SQLiteConnection db, List<eWareHouse> warehouses, eTempStockLine l, int warehouse, double amount)
        {
            if (db.Execute("update \"eStockBalance\" set BALANCE = BALANCE + ? where STOCKREF = ? and WAREHOUESE_NR = ?", amount, l.STOCKREF, warehouse) == 0)
                db.Insert(new eStockBalance
                {
                    STOCKREF = l.STOCKREF,
                    WAREHOUESE_NR = warehouse,
                    WAREHOUSE_NAME = warehouses.FirstOrDefault(w => w.NR == warehouse)?.NAME ?? "",
                    TRACKTYPE = l.TRACKTYPE,
                    BALANCE = amount,
                    RESERVED = 0,
                });
        }
    }
}
