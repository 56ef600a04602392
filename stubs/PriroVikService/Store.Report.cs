// The PriroVik service replacement: the movements its reports are computed from (customer and stock movements of the stored documents and collections), and the kept report designs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;
using eCollection = PriroVik.Model.lorlarixProcess.Collection.eCollection;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;

namespace PriroVikService
{
    /// <summary>One movement of a customer's account: an invoice (sale: debit, purchase: credit) or a collection (credit; a payment: debit).</summary>
    public class CustomerMove
    {
        public DateTime Date;
        public string Time = "";
        public int CustomerId;
        public string CustomerCode = "";
        public string CustomerName = "";
        /// <summary>Invoice (its document source and record number) or collection (SOURCE of eCollection, DOC_TYPE).</summary>
        public bool IsInvoice;
        public int Source;
        public int TrCode;
        public int DocType;
        public bool Output;
        public string TrName = "";
        public string DocumentNumber = "";
        public string Explanation = "";
        public double Debit;
        public double Credit;
        public int RefNo;
        public int FicheId;
        public string DueDate = "";
        public string SerialNumber = "";
        public int SalesmanId;
        /// <summary>The invoice's own currency (TRCURR, TRCURRCODE) and rate (TRRATE); a collection has none.</summary>
        public int CurrencyNr;
        public string CurrencyCode = "";
        public double Rate;
    }

    /// <summary>One stock line of a stored invoice or waybill, in the item's main unit (In: comes into the warehouse).</summary>
    public class StockMove
    {
        public DateTime Date;
        public string Time = "";
        public eTempFiche Header;
        public eTempItemLine Line;
        public bool In;
        public double MainAmount;
    }

    public partial class Store
    {
        #region Movements

        /// <summary>The stored documents' headers and lines, read once (Fiche.db3).</summary>
        private void ReadFiches(eCompanyInfo company, out List<eTempFiche> headers, out List<eTempItemLine> lines)
        {
            lock (_lock)
                using (var db = OpenCompany(company, FicheModule))
                {
                    headers = LocalSchema.Read<eTempFiche>(db);
                    lines = LocalSchema.Read<eTempItemLine>(db);
                }
        }

        /// <summary>Whether the document goes out (sale, purchase return), as Store.IsOutput reckons it.</summary>
        private static bool Output(eTempFiche h, List<eTempItemLine> lines)
        {
            return IsOutput(new PriroVik.Model.lorlarixProcess.Fiche.FICHE { FicheHeader = h, FicheLines = lines });
        }

        public static DateTime DateOf(string text)
        {
            DateTime d;
            if (DateTime.TryParseExact((text ?? "").Trim(), new[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "dd.MM.yyyy", "dd-MM-yyyy" },
                    System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d))
                return d.Date;
            return DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d) ? d.Date : DateTime.MinValue;
        }

        /// <summary>
        /// Every movement of the customers' accounts the service holds, oldest first: the stored invoices (a sale is
        /// the customer's debit, a purchase its credit, by NET_TOTAL) and collections (credit; a cash payment, debit).
        /// </summary>
        public List<CustomerMove> CustomerMoves(eCompanyInfo company)
        {
            ReadFiches(company, out var headers, out var lines);
            var byFiche = lines.GroupBy(l => l.FICHE_ID).ToDictionary(g => g.Key, g => g.ToList());
            var moves = new List<CustomerMove>();
            foreach (var h in headers.Where(x => x.SOURCE == FicheSources.Invoice))
            {
                var output = Output(h, byFiche.TryGetValue(h.ID, out var l) ? l : new List<eTempItemLine>());
                moves.Add(new CustomerMove
                {
                    Date = DateOf(h.DATE),
                    Time = h.TIME ?? "",
                    CustomerId = h.CUSTOMER_ID,
                    CustomerCode = h.CUSTOMERCODE ?? "",
                    CustomerName = h.CUSTOMERNAME ?? "",
                    IsInvoice = true,
                    Source = h.SOURCE,
                    TrCode = h.TRCODE,
                    Output = output,
                    TrName = h.TRNAME ?? "",
                    DocumentNumber = h.DOCUMENT_NUMBER ?? "",
                    Explanation = h.GEN_EXPL1 ?? "",
                    Debit = output ? h.NET_TOTAL : 0,
                    Credit = output ? 0 : h.NET_TOTAL,
                    RefNo = h.LOGO_REC_REFNO,
                    FicheId = h.ID,
                    SalesmanId = h.SALESMAN_ID,
                    CurrencyNr = h.TRCURR,
                    CurrencyCode = h.TRCURRCODE ?? "",
                    Rate = h.TRRATE,
                });
            }
            foreach (var c in Collections(company))
            {
                var payment = c.SOURCE == Tiger.Transactions.BillSource.Payment;
                moves.Add(new CustomerMove
                {
                    Date = DateOf(c.DATE),
                    Time = c.TIME ?? "",
                    CustomerId = c.CUSTOMER_ID,
                    CustomerCode = c.CUSTOMER_CODE ?? "",
                    CustomerName = c.CUSTOMER_NAME ?? "",
                    Source = c.SOURCE,
                    TrCode = c.TRCODE,
                    DocType = c.DOC_TYPE,
                    DocumentNumber = c.DOCUMENT_NUMBER ?? "",
                    Explanation = c.EXPLAIN1 ?? "",
                    Debit = payment ? c.TOTAL : 0,
                    Credit = payment ? 0 : c.TOTAL,
                    RefNo = c.LOGOREC_REFNO,
                    DueDate = c.EXPIRY_DATE ?? "",
                    SerialNumber = c.CHECK_BOND_NUMBER ?? "",
                    SalesmanId = c.SALESMAN_ID,
                });
            }
            return moves.OrderBy(m => m.Date).ThenBy(m => m.Time, StringComparer.Ordinal).ThenBy(m => m.IsInvoice ? 0 : 1).ThenBy(m => m.RefNo).ToList();
        }

        /// <summary>
        /// Every stock line of the stored invoices and waybills, oldest first, in the item's main unit, as Store.Fiche
        /// moves the balances. Discount lines and lines of items the company has no stock card of move no stock.
        /// </summary>
        public List<StockMove> StockMoves(eCompanyInfo company)
        {
            ReadFiches(company, out var headers, out var lines);
            var stockRefs = new HashSet<int>(Stock(company).Cards.Select(c => c.LOGICALREF));
            var byFiche = lines.GroupBy(l => l.FICHE_ID).ToDictionary(g => g.Key, g => g.ToList());
            var moves = new List<StockMove>();
            foreach (var h in headers.Where(x => x.SOURCE == FicheSources.Invoice || x.SOURCE == FicheSources.Waybill))
            {
                if (!byFiche.TryGetValue(h.ID, out var l))
                    continue;
                var output = Output(h, l);
                foreach (var line in l.Where(x => x.LINETYPE != 2 && stockRefs.Contains(x.STOCKREF)))
                    moves.Add(new StockMove { Date = DateOf(h.DATE), Time = h.TIME ?? "", Header = h, Line = line, In = !output, MainAmount = MainAmount(line) });
            }
            return moves.OrderBy(m => m.Date).ThenBy(m => m.Time, StringComparer.Ordinal).ThenBy(m => m.Header.ID).ThenBy(m => m.Line.LINE_NUMBER).ToList();
        }

        /// <summary>The customer's opening balance: its balance now less the movements the service holds (what the seed brought).</summary>
        public static double OpeningBalance(PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination card, List<CustomerMove> moves)
        {
            return Math.Round(card.BALANCE - moves.Where(m => m.CustomerId == card.LOGICALREF).Sum(m => m.Debit - m.Credit), 2);
        }

        /// <summary>The rate the service holds of a currency (Currency.db3: its standing rate, else its latest dated one); 1 when it holds none (the company's own currency).</summary>
        public double CurrencyRate(eCompanyInfo company, string code)
        {
            List<PriroVik.Model.Currency.eCurrencyRate> rates;
            lock (_lock)
                using (var db = OpenCompany(company, "Currency"))
                    rates = LocalSchema.Read<PriroVik.Model.Currency.eCurrencyRate>(db);
            var rate = rates.Where(r => r.CURCODE == code && r.CURVALUE > 0)
                .OrderBy(r => string.IsNullOrEmpty(r.CURDATE) ? 0 : 1).ThenByDescending(r => r.CURDATE, StringComparer.Ordinal).FirstOrDefault();
            return rate != null ? rate.CURVALUE : 1;
        }

        #endregion

        #region Report designs

        /// <summary>ReportTemplates/{company folder}/{user}.zip: the zipped Reports folder a user backed up (Report/SaveReportTemplate).</summary>
        private string TemplateFile(eCompanyInfo company, string userCode)
        {
            var bad = Path.GetInvalidFileNameChars();
            var name = new string((userCode ?? "").Trim().Select(ch => bad.Contains(ch) ? '_' : ch).ToArray());
            return Path.Combine(DataFolder, "ReportTemplates", FolderName(company), name + ".zip");
        }

        public void SaveReportTemplate(eCompanyInfo company, string userCode, byte[] zip)
        {
            var file = TemplateFile(company, userCode);
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, zip);
            }
        }

        /// <summary>The zip a user backed up in the company, or null when there is none.</summary>
        public byte[] LoadReportTemplate(eCompanyInfo company, string userCode)
        {
            var file = TemplateFile(company, userCode);
            lock (_lock)
                return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        #endregion
    }
}
