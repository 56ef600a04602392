// The PriroVik service replacement: stock cards, units, prices, barcodes and warehouse balances of a company (its Stock.db3 and General.db3).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;

namespace PriroVikService
{
    /// <summary>The company's stock rows as the service holds them (Stock.db3; General.db3 keeps the copies the app reads off-line).</summary>
    public class StockData
    {
        public List<eStockCard> Cards = new List<eStockCard>();
        public List<eStockUnit> Units = new List<eStockUnit>();
        public List<eStockPrice> Prices = new List<eStockPrice>();
        public List<eStockBarcode> Barcodes = new List<eStockBarcode>();
        public List<eStockBalance> Balances = new List<eStockBalance>();
        /// <summary>Service cards: the cards of General.db3 that are no stock cards.</summary>
        public List<eStockCard> ServiceCards = new List<eStockCard>();
    }

    public partial class Store
    {
        public StockData Stock(eCompanyInfo company)
        {
            var d = new StockData();
            lock (_lock)
            {
                using (var db = OpenCompany(company, "Stock"))
                {
                    d.Cards = LocalSchema.Read<eStockCard>(db);
                    d.Units = LocalSchema.Read<eStockUnit>(db);
                    d.Prices = LocalSchema.Read<eStockPrice>(db);
                    d.Barcodes = LocalSchema.Read<eStockBarcode>(db);
                    d.Balances = LocalSchema.Read<eStockBalance>(db);
                }
                using (var db = OpenCompany(company, "General"))
                {
                    var codes = new HashSet<string>(d.Cards.Select(c => c.CODE));
                    d.ServiceCards = LocalSchema.Read<eStockCard>(db).Where(c => !codes.Contains(c.CODE)).ToList();
                }
            }
            return d;
        }

        /// <summary>The company's item variants (Stock.db3).</summary>
        public List<eStockVariant> Variants(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Stock"))
                    return LocalSchema.Read<eStockVariant>(db);
        }

        /// <summary>The decimals of the company's unit prices (PriceDecimal of its general settings, lorlarix.db3), to which the app rounds prices.</summary>
        public int PriceDecimal(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "lorlarix"))
                    return LocalSchema.Read<PriroVik.EntityMain.User.eGeneralSettings>(db).Select(s => s.PriceDecimal).DefaultIfEmpty(2).First();
        }

        /// <summary>The serial and lot numbers the service holds (Stock.db3), as the stored documents moved them: item, warehouse (INVENNO), remaining amount; cameIn, when given, gets the header of the document each number last came in on.</summary>
        public List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber> Serials(eCompanyInfo company, Dictionary<PriroVik.EntityMain.i2bProcess.eStockSerialNumber, PriroVik.Model.lorlarixProcess.Fiche.eTempFiche> cameIn = null)
        {
            List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber> rows;
            lock (_lock)
                using (var db = OpenCompany(company, "Stock"))
                    rows = LocalSchema.Read<PriroVik.EntityMain.i2bProcess.eStockSerialNumber>(db);
            return MovedByDocuments(company, rows, cameIn);
        }

        /// <summary>A new barcode of an item, in Stock.db3 and in General.db3 (where the app looks barcodes up off-line).</summary>
        public void AddBarcode(eCompanyInfo company, eStockBarcode barcode)
        {
            lock (_lock)
                foreach (var module in new[] { "Stock", "General" })
                    using (var db = OpenCompany(company, module))
                        LocalSchema.Write(db, new List<eStockBarcode> { barcode });
        }

        /// <summary>A new item card with its first unit, barcode and prices; answers its reference.</summary>
        public int AddItem(eCompanyInfo company, eStockCard card, eStockUnit unit, eStockBarcode barcode, List<eStockPrice> prices)
        {
            lock (_lock)
            {
                using (var db = OpenCompany(company, "Stock"))
                    card.LOGICALREF = LocalSchema.Read<eStockCard>(db).Select(c => c.LOGICALREF).DefaultIfEmpty(0).Max() + 1;
                unit.ITEMREF = card.LOGICALREF;
                foreach (var p in prices)
                    p.STOCKREF = card.LOGICALREF;
                foreach (var module in new[] { "Stock", "General" })
                    using (var db = OpenCompany(company, module))
                    {
                        LocalSchema.Write(db, new List<eStockCard> { card });
                        LocalSchema.Write(db, new List<eStockUnit> { unit });
                        if (barcode != null)
                        {
                            barcode.ITEMREF = card.LOGICALREF;
                            LocalSchema.Write(db, new List<eStockBarcode> { barcode });
                        }
                        if (module == "Stock")
                            LocalSchema.Write(db, prices);
                    }
                return card.LOGICALREF;
            }
        }

        /// <summary>
        /// The downloaded Stock.db3 carries, as the app reads it off-line, one more balance row an item: the total
        /// of every warehouse (WAREHOUESE_NR -1), and each card's BALANCE column set to that total.
        /// </summary>
        private static void AddStockTotals(SQLite.SQLiteConnection db)
        {
            var rows = LocalSchema.Read<eStockBalance>(db).Where(b => b.WAREHOUESE_NR >= 0).ToList();
            db.Execute("delete from \"eStockBalance\" where WAREHOUESE_NR < 0");
            var totals = rows.GroupBy(b => b.STOCKREF).Select(g => new eStockBalance
            {
                STOCKREF = g.Key,
                WAREHOUESE_NR = -1,
                BALANCE = g.Sum(b => b.BALANCE),
                RESERVED = g.Sum(b => b.RESERVED),
                TRACKTYPE = g.First().TRACKTYPE,
                WAREHOUSE_NAME = "",
            }).ToList();
            LocalSchema.Write(db, totals);
            foreach (var c in LocalSchema.Read<eStockCard>(db))
            {
                var t = totals.FirstOrDefault(x => x.STOCKREF == c.LOGICALREF);
                db.Execute("update \"eStockCard\" set BALANCE = ?, RESERVED = ?, AVAILABLE_BALANCE = ? where LOGICALREF = ?",
                    t == null ? 0 : t.BALANCE, t == null ? 0 : t.RESERVED, t == null ? 0 : t.BALANCE - t.RESERVED, c.LOGICALREF);
            }
        }

        /// <summary>Upper-case without the Turkish dotted/dotless and accented letters, for searches.</summary>
        public static string Fold(string s)
        {
            var u = (s ?? "").ToUpper(new CultureInfo("tr-TR"));
            return u.Replace('İ', 'I').Replace('Ü', 'U').Replace('Ö', 'O').Replace('Ç', 'C').Replace('Ş', 'S').Replace('Ğ', 'G');
        }
    }
}
