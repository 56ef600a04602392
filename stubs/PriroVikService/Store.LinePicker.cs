// The PriroVik service replacement: what a document line picks from (last prices, serial and lot numbers), read from the stored documents.
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;
using eSerial = PriroVik.EntityMain.i2bProcess.eStockSerialNumber;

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
        /// yet gets a row of its own), what goes out (sale, purchase return) takes from it. A serial number counts 1,
        /// a lot number its delivered amount.
        /// </summary>
        private List<eSerial> MovedByDocuments(eCompanyInfo company, List<eSerial> rows, Dictionary<eSerial, PriroVik.Model.lorlarixProcess.Fiche.eTempFiche> cameIn)
        {
            foreach (var h in Fiches(company).Where(x => x.SOURCE == FicheSources.Invoice || x.SOURCE == FicheSources.Waybill).OrderBy(x => x.ID))
            {
                var f = Fiche(company, h.SOURCE, h.LOGO_REC_REFNO);
                var output = IsOutput(f);
                foreach (var s in f.SerialNumbers)
                {
                    var line = f.FicheLines.FirstOrDefault(l => l.LINE_NUMBER == s.LINE_NUMBER);
                    var item = s.ITEMREF > 0 ? s.ITEMREF : line?.STOCKREF ?? 0;
                    var warehouse = line?.SOURCEINDEX ?? h.WAREHOUSE_NUMBER;
                    var amount = line != null && line.TRACKTYPE == 1 && s.DELV_AMOUNT > 0 ? s.DELV_AMOUNT : 1;
                    var code = (s.CODE ?? "").Trim();
                    var held = rows.Where(r => r.ITEMREF == item && string.Equals(r.CODE, code, StringComparison.OrdinalIgnoreCase))
                        .OrderByDescending(r => r.INVENNO == warehouse).FirstOrDefault();
                    if (held == null)
                    {
                        if (output)
                            continue;
                        held = new eSerial
                        {
                            SLREF = rows.Select(r => r.SLREF).DefaultIfEmpty(0).Max() + 1,
                            ITEMREF = item,
                            CODE = code,
                            NAME = "",
                            FIRST_TRANS_DATE = h.DATE ?? "",
                            EXPDATE = "",
                        };
                        rows.Add(held);
                    }
                    if (!output)
                    {
                        held.INVENNO = warehouse;
                        held.INVEN_NAME = line?.SOURCE_NAME ?? held.INVEN_NAME;
                        if (cameIn != null)
                            cameIn[held] = h;
                    }
                    held.REM_AMOUNT += output ? -amount : amount;
                    held.LAST_TRANS_DATE = h.DATE ?? "";
                }
            }
            return rows;
        }
    }
}
