// The PriroVik service replacement: what a document line picks from (last prices, serial and lot numbers), read from the stored documents.
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;
using eSerial = PriroVik.EntityMain.i2bProcess.eStockSerialNumber;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;

namespace PriroVikService
{
    public partial class Store
    {
        /// <summary>Sales invoices and waybills (retail 7, wholesale 8).</summary>
        private static bool IsSale(int trcode) => trcode == 7 || trcode == 8;

        /// <summary>Purchase invoices and waybills (1).</summary>
        private static bool IsPurchase(int trcode) => trcode == 1;

        /// <summary>
        /// The prices the item was sold (sales) or bought (purchases) at: one row a line of the stored invoices and
        /// waybills, newest first (date, then record number). Item lines only (no promotion or discount lines).
        /// </summary>
        public List<eCustomerLastPrice> LastPrices(eCompanyInfo company, int itemRef, bool sales)
        {
            var list = new List<Tuple<string, int, eCustomerLastPrice>>();
            foreach (var h in Fiches(company).Where(x => (x.SOURCE == FicheSources.Invoice || x.SOURCE == FicheSources.Waybill)
                                                        && (sales ? IsSale(x.TRCODE) : IsPurchase(x.TRCODE))))
            {
                var f = Fiche(company, h.SOURCE, h.LOGO_REC_REFNO);
                foreach (var l in f.FicheLines.Where(l => l.STOCKREF == itemRef && l.LINETYPE == 0))
                {
                    var net = l.NET_PRICE > 0 ? l.NET_PRICE : l.PRICE;
                    list.Add(Tuple.Create(h.DATE ?? "", h.LOGO_REC_REFNO * 10 + h.SOURCE, new eCustomerLastPrice
                    {
                        ITEM_ID = itemRef,
                        CUSTOMER_ID = h.CUSTOMER_ID,
                        CUSTOMER_NAME = h.CUSTOMERNAME ?? "",
                        DATE_ = ScreenDate(h.DATE),
                        GROSS_PRICE = l.PRICE,
                        NET_PRICE = net,
                        AMOUNT = l.AMOUNT,
                        UOMREF = l.UOMREF,
                        UNITNAME = l.UNIT_NAME ?? "",
                        UINFO1 = l.UINFO1,
                        UINFO2 = l.UINFO2,
                        VAT = l.VAT,
                        VATINC = l.VAT_INC,
                        LINEEXCTYP = h.LINEEXCTYP,
                        CURRENCY_NR = l.PRCURR,
                        CURRENCY_CODE = l.PRCURRCODE ?? "",
                        CURRENCY_GROSSPRICE = l.PRPRICE,
                        CURRENCY_NETPRICE = l.PRICE > 0 ? l.PRPRICE * net / l.PRICE : l.PRPRICE,
                    }));
                }
            }
            return list.OrderByDescending(x => x.Item1, StringComparer.Ordinal).ThenByDescending(x => x.Item2).Select(x => x.Item3).ToList();
        }

        /// <summary>
        /// The device's General.db3: each customer's last prices of each item (sales, and purchases from a supplier; newest
        /// first, ten at most), which the app reads off-line (StockLocalDB.GetStockCard) instead of Stock/GetStockCard's.
        /// </summary>
        private void WriteLastPrices(eCompanyInfo company, SQLite.SQLiteConnection db)
        {
            LocalSchema.Create<eCustomerLastPrice>(db);
            db.Execute("delete from \"eCustomerLastPrice\"");
            var rows = new List<eCustomerLastPrice>();
            foreach (var card in Stock(company).Cards)
                foreach (var sales in new[] { true, false })
                    rows.AddRange(LastPrices(company, card.LOGICALREF, sales).GroupBy(x => x.CUSTOMER_ID).SelectMany(g => g.Take(10)));
            LocalSchema.Write(db, rows);
        }

        /// <summary>yyyy-MM-dd (as documents are stored) as the app shows dates: dd-MM-yyyy.</summary>
        private static string ScreenDate(string date)
        {
            var parts = (date ?? "").Split('-');
            return parts.Length == 3 && parts[0].Length == 4 ? parts[2] + "-" + parts[1] + "-" + parts[0] : date ?? "";
        }

        /// <summary>
        /// The serial and lot numbers as the stored documents moved them, in the order they were stored: what comes in
        /// (purchase, sales return) adds to the number's remaining amount in the line's warehouse (a number not held
        /// yet gets a row of its own), what goes out (sale, purchase return) takes from it.
        /// </summary>
        private List<eSerial> MovedByDocuments(eCompanyInfo company, List<eSerial> rows, Dictionary<eSerial, eTempFiche> cameIn)
        {
            foreach (var m in SerialMoves(company))
            {
                var held = rows.Where(r => r.ITEMREF == m.Item && string.Equals(r.CODE, m.Code, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(r => r.INVENNO == m.Warehouse).FirstOrDefault();
                if (held == null)
                {
                    if (m.Output)
                        continue;
                    held = new eSerial
                    {
                        SLREF = rows.Select(r => r.SLREF).DefaultIfEmpty(0).Max() + 1,
                        ITEMREF = m.Item,
                        CODE = m.Code,
                        NAME = "",
                        FIRST_TRANS_DATE = m.Header.DATE ?? "",
                        EXPDATE = "",
                    };
                    rows.Add(held);
                }
                if (!m.Output)
                {
                    held.INVENNO = m.Warehouse;
                    held.INVEN_NAME = m.WarehouseName ?? held.INVEN_NAME;
                    if (cameIn != null)
                        cameIn[held] = m.Header;
                }
                held.REM_AMOUNT += m.Output ? -m.Amount : m.Amount;
                held.LAST_TRANS_DATE = m.Header.DATE ?? "";
            }
            return rows;
        }

        /// <summary>
        /// The item's serial and lot numbers the customer may return: those that went out to it on its stored sales (7, 8),
        /// less what it brought back on its sales returns (2, 3), each with what it still holds (REM_AMOUNT).
        /// </summary>
        public List<eSerial> ReturnableSerials(eCompanyInfo company, int itemRef, int customerId)
        {
            var held = Serials(company);
            return SerialMoves(company).Where(m => m.Item == itemRef && m.Header.CUSTOMER_ID == customerId && (IsSale(m.Header.TRCODE) || IsSalesReturn(m.Header.TRCODE)))
                .GroupBy(m => m.Code.ToUpperInvariant())
                .Select(g =>
                {
                    var row = Clone(held.FirstOrDefault(r => r.ITEMREF == itemRef && string.Equals(r.CODE, g.First().Code, StringComparison.OrdinalIgnoreCase))
                                    ?? new eSerial { ITEMREF = itemRef, CODE = g.First().Code, NAME = "", EXPDATE = "" });
                    row.REM_AMOUNT = g.Sum(m => IsSale(m.Header.TRCODE) ? m.Amount : -m.Amount);
                    return row;
                })
                .Where(r => r.REM_AMOUNT > 0).OrderBy(r => r.CODE).ToList();
        }

        /// <summary>Sales returns (retail 2, wholesale 3).</summary>
        private static bool IsSalesReturn(int trcode) => trcode == 2 || trcode == 3;

        /// <summary>One serial or lot number of a stored document's line.</summary>
        private sealed class SerialMove
        {
            public eTempFiche Header;
            public bool Output;
            public int Item, Warehouse;
            public string WarehouseName, Code;
            public double Amount;
        }

        /// <summary>
        /// The serial and lot numbers of the stored invoices and waybills, in the order they were stored, each with its
        /// line's item and warehouse and the document's direction. A serial number counts 1, a lot number its delivered amount.
        /// </summary>
        private IEnumerable<SerialMove> SerialMoves(eCompanyInfo company)
        {
            foreach (var h in Fiches(company).Where(x => x.SOURCE == FicheSources.Invoice || x.SOURCE == FicheSources.Waybill).OrderBy(x => x.ID))
            {
                var f = Fiche(company, h.SOURCE, h.LOGO_REC_REFNO);
                var output = IsOutput(f);
                foreach (var s in f.SerialNumbers)
                {
                    var line = f.FicheLines.FirstOrDefault(l => l.LINE_NUMBER == s.LINE_NUMBER);
                    yield return new SerialMove
                    {
                        Header = h,
                        Output = output,
                        Item = s.ITEMREF > 0 ? s.ITEMREF : line?.STOCKREF ?? 0,
                        Warehouse = line?.SOURCEINDEX ?? h.WAREHOUSE_NUMBER,
                        WarehouseName = line?.SOURCE_NAME,
                        Code = (s.CODE ?? "").Trim(),
                        Amount = line != null && line.TRACKTYPE == 1 && s.DELV_AMOUNT > 0 ? s.DELV_AMOUNT : 1,
                    };
                }
            }
        }
    }
}
