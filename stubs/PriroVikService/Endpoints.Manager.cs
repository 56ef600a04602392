// The PriroVik service replacement: the manager dashboard calls (Report/ManagerMainReport and its drill-downs: cash,
// bank, checks, bonds, purchase and sales analysis) and the daily summary (Report/GetDailySummary), computed from the
// collections and documents the service holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MobileLanguages;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Report;
using PriroVik.EntityMain.Report.DailySummary;
using PriroVik.Model;
using PriroVik.Model.Report.Bank;
using PriroVik.Model.Report.Cash;
using PriroVik.Model.Report.Customer.CheckBond;
using PriroVik.Model.Report.Manager;
using BillSource = Tiger.Transactions.BillSource;
using DocType = Tiger.Transactions.CreditCheck.DocType;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;
using eCollection = PriroVik.Model.lorlarixProcess.Collection.eCollection;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Manager

        /// <summary>
        /// Report/ManagerMainReport (eReportParameter Date1..Date2): the dashboard's totals of the period.
        ///   cash: in = cash collections (38), out = cash payments (40); balance = the cash cards' balances at Date2;
        ///   bank: in = credit card collections (39), out = none; balance = the bank cards' balances at Date2;
        ///   checks / bonds: in = the customers' checks / bonds taken (5, DOC_TYPE 1 / 2), out = none given;
        ///   invoices / orders: in = purchase documents' NET_TOTAL, out = sales documents' NET_TOTAL.
        /// </summary>
        [Call("Report/ManagerMainReport")]
        private eOperationResult<object> ManagerMainReport(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var from = Day(p.Date1);
            var to = Day(p.Date2);
            var period = Collections(company, from, to);
            var r = new eManagerMainReport
            {
                CashInputTotal = period.Where(c => c.SOURCE == BillSource.Collection).Sum(c => c.TOTAL),
                CashOutputTotal = period.Where(c => c.SOURCE == BillSource.Payment).Sum(c => c.TOTAL),
                CashBalance = CashCardsAt(company, to).Sum(c => c.BALANCE),
                BankInputTotal = period.Where(c => c.SOURCE == BillSource.P_CARD).Sum(c => c.TOTAL),
                BankOutputTotal = 0,
                BankBalance = BankCardsAt(company, to).Sum(c => c.BALANCE),
                CheckInputTotal = period.Where(c => c.SOURCE == BillSource.Bank && c.DOC_TYPE == DocType.CheckReceipt).Sum(c => c.TOTAL),
                BondInputTotal = period.Where(c => c.SOURCE == BillSource.Bank && c.DOC_TYPE == DocType.BondReceipt).Sum(c => c.TOTAL),
            };
            foreach (var f in Documents(company, from, to))
            {
                var output = Store.IsOutput(f);
                var total = f.FicheHeader.NET_TOTAL;
                if (f.FicheHeader.SOURCE == FicheSources.Invoice)
                {
                    if (output) r.InvoiceOutputTotal += total; else r.InvoiceInputTotal += total;
                }
                else if (f.FicheHeader.SOURCE == FicheSources.Order)
                {
                    if (output) r.OrderOutputTotal += total; else r.OrderInputTotal += total;
                }
            }
            return Ok(r, "OK");
        }

        /// <summary>Report/CashCardList (eReportParameter Date2): the company's cash cards with their balances at Date2 (opening balance + collections - payments).</summary>
        [Call("Report/CashCardList")]
        private eOperationResult<object> CashCardList(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            return Ok(CashCardsAt(company, Day(p.Date2)), "OK");
        }

        /// <summary>Report/CashLineDetail (eReportParameter GeneralCode = cash card code, Date1..Date2): the card's movements of the period, by date; a collection is a debit, a payment a credit.</summary>
        [Call("Report/CashLineDetail")]
        private eOperationResult<object> CashLineDetail(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var lang = LanguageOf(body);
            if (!_store.CashCards(company).Any(c => c.CODE == p.GeneralCode))
                return Failed(ManagerMessages.CashCardNotFound(lang, p.GeneralCode));
            var lines = Collections(company, Day(p.Date1), Day(p.Date2))
                .Where(c => (c.SOURCE == BillSource.Collection || c.SOURCE == BillSource.Payment) && c.CARD_CODE == p.GeneralCode)
                .Select(c => new eCashLine
                {
                    Tarih = Date(c.DATE),
                    FisTipi = c.SOURCE == BillSource.Collection ? ManagerMessages.CashCollection(lang) : ManagerMessages.CashPayment(lang),
                    EvrakNo = c.DOCUMENT_NUMBER,
                    Aciklama = Explain(c),
                    Borc = c.SOURCE == BillSource.Collection ? c.TOTAL : 0,
                    Alacak = c.SOURCE == BillSource.Payment ? c.TOTAL : 0,
                }).ToList();
            return Ok(lines, "OK");
        }

        /// <summary>Report/BankCardList (eReportParameter Date2): the company's bank cards with their balances at Date2 (opening balance + credit card collections).</summary>
        [Call("Report/BankCardList")]
        private eOperationResult<object> BankCardList(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            return Ok(BankCardsAt(company, Day(p.Date2)), "OK");
        }

        /// <summary>Report/BankLineDetail (eReportParameter GeneralCode = bank card code, Date1..Date2): the card's credit card collections of the period (debits).</summary>
        [Call("Report/BankLineDetail")]
        private eOperationResult<object> BankLineDetail(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var lang = LanguageOf(body);
            if (!_store.BankCards(company).Any(c => c.CODE == p.GeneralCode))
                return Failed(ManagerMessages.BankCardNotFound(lang, p.GeneralCode));
            var lines = Collections(company, Day(p.Date1), Day(p.Date2))
                .Where(c => c.SOURCE == BillSource.P_CARD && c.CARD_CODE == p.GeneralCode)
                .Select(c => new eBankLine
                {
                    Tarih = Date(c.DATE),
                    FisTipi = ManagerMessages.CreditCardCollection(lang),
                    EvrakNo = c.DOCUMENT_NUMBER,
                    Aciklama = Explain(c),
                    Borc = c.TOTAL,
                    Alacak = 0,
                }).ToList();
            return Ok(lines, "OK");
        }

        /// <summary>Report/CheckSummary (eReportParameter Date1..Date2): the customers' checks taken in the period, by status (all in the portfolio here: status 1).</summary>
        [Call("Report/CheckSummary")]
        private eOperationResult<object> CheckSummary(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            return Ok(CheckBondSummary(company, p, DocType.CheckReceipt, LanguageOf(body)), "OK");
        }

        /// <summary>Report/BondSummary (eReportParameter Date1..Date2): the customers' bonds taken in the period, by status.</summary>
        [Call("Report/BondSummary")]
        private eOperationResult<object> BondSummary(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            return Ok(CheckBondSummary(company, p, DocType.BondReceipt, LanguageOf(body)), "OK");
        }

        /// <summary>
        /// Report/CheckBondDetail (eReportParameter FicheRefNo = module (1 check, 2 bond), CollectionRefNo = status, Date1..Date2):
        /// one eCCheckBondReport whose Hareketler are the checks or bonds of that status, by expiry date.
        /// </summary>
        [Call("Report/CheckBondDetail")]
        private eOperationResult<object> CheckBondDetail(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var lang = LanguageOf(body);
            var status = p.CollectionRefNo;
            var lines = Collections(company, Day(p.Date1), Day(p.Date2))
                .Where(c => c.SOURCE == BillSource.Bank && c.DOC_TYPE == p.FicheRefNo && status == PortfolioStatus)
                .Select(c => new eCCheckBondLines
                {
                    VadeTarihi = Date(string.IsNullOrWhiteSpace(c.EXPIRY_DATE) ? c.DATE : c.EXPIRY_DATE),
                    CariKodu = c.CUSTOMER_CODE,
                    CariUnvan = c.CUSTOMER_NAME,
                    BelgeTipi = c.DOC_TYPE == DocType.CheckReceipt ? ManagerMessages.Check(lang) : ManagerMessages.Bond(lang),
                    PortfoyNo = c.DOCUMENT_NUMBER,
                    SeriNo = c.CHECK_BOND_NUMBER,
                    Durum = ManagerMessages.InPortfolio(lang),
                    Tutar = c.TOTAL,
                }).OrderBy(l => l.VadeTarihi).ToList();
            var report = new eCCheckBondReport
            {
                FisBaslik = new eCCheckBondHeader { BaslangicTarihi = p.Date1, BitisTarihi = p.Date2, CariKodu = "", CariUnvan = "" },
                Hareketler = lines,
            };
            return Ok(new List<eCCheckBondReport> { report }, "OK");
        }

        /// <summary>
        /// Report/GeneralAnalyses (eReportParameter Date1..Date2, a year): one eManagerAnalysis: the year's totals (FisBaslik) and a
        /// line a month (Hareketler) with the same month of the year before, from the stored invoices: sales (output) and
        /// purchases (input) without VAT, their VAT, their net totals; returns apart; cash and bank balances at the year's end; the stock on hand's value.
        /// </summary>
        [Call("Report/GeneralAnalyses")]
        private eOperationResult<object> GeneralAnalyses(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var from = Day(p.Date1);
            var to = Day(p.Date2);
            var year = p.Date1.Year;
            var stock = _store.Stock(company);
            var invoices = Documents(company, "", "9999-99-99").Where(f => f.FicheHeader.SOURCE == FicheSources.Invoice).ToList();
            var lines = new List<eManagerAnalysisLines>();
            for (var month = 1; month <= 12; month++)
            {
                var l = new eManagerAnalysisLines
                {
                    Ay = month, Yil = year, Ay_Yil = month.ToString("00") + "-" + year,
                    Ay_GecenYil = month, Yil_GecenYil = year - 1, Ay_Yil_GecenYil = month.ToString("00") + "-" + (year - 1),
                    IslemKodu = month, IslemAdi = CultureInfo.GetCultureInfo("tr-TR").DateTimeFormat.GetMonthName(month),
                };
                foreach (var f in invoices)
                {
                    var d = Date(f.FicheHeader.DATE);
                    if (d.Month != month || (d.Year != year && d.Year != year - 1))
                        continue;
                    var h = f.FicheHeader;
                    var ret = IsReturn(h.TRCODE);
                    var output = Store.IsOutput(f);
                    var net = h.NET_TOTAL - h.VAT_TOTAL;
                    if (d.Year == year)
                    {
                        if (output && !ret) { l.SatisToplamKdvHaric += net; l.SatisKdvTutar += h.VAT_TOTAL; l.SatisToplam += h.NET_TOTAL; l.MaliyetToplam += Cost(stock, f); }
                        if (!output && ret) l.SatisIadeToplam += h.NET_TOTAL;
                        if (!output && !ret) { l.AlisToplamKdvHaric += net; l.AlisKdvTutar += h.VAT_TOTAL; l.AlisToplam += h.NET_TOTAL; }
                        if (output && ret) l.AlisIadeToplam += h.NET_TOTAL;
                    }
                    else
                    {
                        if (output && !ret) { l.SatisToplamKdvHaric_GecenYil += net; l.SatisKdvTutar_GecenYil += h.VAT_TOTAL; l.SatisToplam_GecenYil += h.NET_TOTAL; l.MaliyetToplam_GecenYil += Cost(stock, f); }
                        if (!output && ret) l.SatisIadeToplam_GecenYil += h.NET_TOTAL;
                        if (!output && !ret) { l.AlisToplamKdvHaric_GecenYil += net; l.AlisKdvTutar_GecenYil += h.VAT_TOTAL; l.AlisToplam_GecenYil += h.NET_TOTAL; }
                        if (output && ret) l.AlisIadeToplam_GecenYil += h.NET_TOTAL;
                    }
                }
                l.KazancToplam = l.SatisToplamKdvHaric - l.MaliyetToplam;
                l.KazancYuzdesi = l.SatisToplamKdvHaric > 0 ? Math.Round(l.KazancToplam * 100 / l.SatisToplamKdvHaric, 2) : 0;
                l.KazancToplam_GecenYil = l.SatisToplamKdvHaric_GecenYil - l.MaliyetToplam_GecenYil;
                l.KazancYuzdesi_GecenYil = l.SatisToplamKdvHaric_GecenYil > 0 ? Math.Round(l.KazancToplam_GecenYil * 100 / l.SatisToplamKdvHaric_GecenYil, 2) : 0;
                lines.Add(l);
            }
            var customers = _store.Customers(company).Cards;
            // the stock on hand valued as a document's line is costed (LineCost: the main unit's purchase price)
            var inventory = stock.Cards.Select(c => LineCost(stock, new eTempItemLine { STOCKREF = c.LOGICALREF, AMOUNT = Balance(stock, c.LOGICALREF, -1).BALANCE })).ToList();
            var header = new eManagerAnalysisHeader
            {
                SatisToplamKdvHaric = lines.Sum(l => l.SatisToplamKdvHaric),
                SatisKdvTutar = lines.Sum(l => l.SatisKdvTutar),
                SatisToplam = lines.Sum(l => l.SatisToplam),
                SatisIadeToplam = lines.Sum(l => l.SatisIadeToplam),
                AlisToplamKdvHaric = lines.Sum(l => l.AlisToplamKdvHaric),
                AlisKdvTutar = lines.Sum(l => l.AlisKdvTutar),
                AlisToplam = lines.Sum(l => l.AlisToplam),
                AlisIadeToplam = lines.Sum(l => l.AlisIadeToplam),
                MaliyetToplam = lines.Sum(l => l.MaliyetToplam),
                KazancToplam = lines.Sum(l => l.KazancToplam),
                CariBorcToplam = customers.Where(c => c.BALANCE > 0).Sum(c => c.BALANCE),
                CariAlacakToplam = -customers.Where(c => c.BALANCE < 0).Sum(c => c.BALANCE),
                CariBakiyeToplam = customers.Sum(c => c.BALANCE),
                EnvanterToplamArti = Math.Round(inventory.Where(v => v > 0).Sum(), 2),
                EnvanterToplamEksi = -Math.Round(inventory.Where(v => v < 0).Sum(), 2),
                EnvanterToplamGenel = Math.Round(inventory.Sum(), 2),
                MusteriCekRisk = Collections(company, "", to).Where(c => c.SOURCE == BillSource.Bank).Sum(c => c.TOTAL),
                KasaToplam = CashCardsAt(company, to).Sum(c => c.BALANCE),
                BankaToplam = BankCardsAt(company, to).Sum(c => c.BALANCE),
            };
            return Ok(new List<eManagerAnalysis> { new eManagerAnalysis { FisBaslik = header, Hareketler = lines } }, "OK");
        }

        /// <summary>
        /// Report/GenelAnaliz: the analysis under its design name, as SendEmail/Email asks for the rows of mPurchaseSalesAnalysis's
        /// e-mail and share (the page sends no dates then: the current year).
        /// </summary>
        [Call("Report/GenelAnaliz")]
        private eOperationResult<object> GeneralAnalysisReport(string body)
        {
            var o = Newtonsoft.Json.Linq.JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            var p = o.ToObject<eReportParameter>();
            if (p.Date1.Year <= 1)
            {
                o["Date1"] = new DateTime(DateTime.Today.Year, 1, 1);
                o["Date2"] = new DateTime(DateTime.Today.Year, 12, 31);
            }
            return GeneralAnalyses(o.ToString());
        }

        #endregion

        #region DailySummary

        /// <summary>
        /// Report/GetDailySummary (eDailySummarySP: BranchNr, WarehouseNr, Date): the day's money in (IOCODE 1) and out (IOCODE 2)
        /// of the branch, as DailyImport, DailyExport and DailySummary sum them by PROCESS:
        ///   in:  F sales invoices (of the warehouse), KK credit card collections, N cash collections;
        ///   out: F2 purchase invoices, F1 purchased services, F3 sales returns (of the warehouse), N cash payments.
        /// Checks and bonds move no cash and are not in it.
        /// </summary>
        [Call("Report/GetDailySummary")]
        private eOperationResult<object> GetDailySummary(string body)
        {
            var company = CompanyOf(body, out eDailySummarySP p);
            var lang = LanguageOf(body);
            var day = Day(p.Date);
            var rows = new List<eDailySummary>();
            foreach (var f in Documents(company, day, day).Where(f => f.FicheHeader.SOURCE == FicheSources.Invoice))
            {
                var h = f.FicheHeader;
                if (h.BRANCH_NR != p.BranchNr || h.WAREHOUSE_NUMBER != p.WarehouseNr)
                    continue;
                var output = Store.IsOutput(f);
                string process;
                if (output && !IsReturn(h.TRCODE)) process = "F";
                else if (h.TRCODE == 3) process = "F3";
                else if (h.TRCODE == 4) process = "F1";
                else if (!output && !IsReturn(h.TRCODE)) process = "F2";
                else continue;
                rows.Add(new eDailySummary
                {
                    IOCODE = process == "F" ? 1 : 2,
                    PROCESS = process,
                    DOCODE = h.DOCUMENT_NUMBER,
                    CUSTOMERNAME = h.CUSTOMERNAME,
                    EXPLAIN = ManagerMessages.DailyProcess(lang, process, 0),
                    LINEEXP = h.GEN_EXPL1 ?? "",
                    TOTAL = h.NET_TOTAL,
                });
            }
            foreach (var c in Collections(company, day, day).Where(c => c.BRANCH_NR == p.BranchNr))
            {
                string process;
                if (c.SOURCE == BillSource.Collection || c.SOURCE == BillSource.Payment) process = "N";
                else if (c.SOURCE == BillSource.P_CARD) process = "KK";
                else continue;
                rows.Add(new eDailySummary
                {
                    IOCODE = c.SOURCE == BillSource.Payment ? 2 : 1,
                    PROCESS = process,
                    DOCODE = c.DOCUMENT_NUMBER,
                    CUSTOMERNAME = c.CUSTOMER_NAME,
                    EXPLAIN = ManagerMessages.DailyProcess(lang, process, c.SOURCE),
                    LINEEXP = c.EXPLAIN1 ?? "",
                    TOTAL = c.TOTAL,
                });
            }
            return Ok(rows, "OK");
        }

        #endregion

        #region Helpers of the manager reports

        private const int PortfolioStatus = 1;

        /// <summary>A date as the stored rows keep it (yyyy-MM-dd), for ordinal comparison.</summary>
        private static string Day(DateTime d)
        {
            return d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>A stored date (yyyy-MM-dd, maybe with a time after it) as a DateTime.</summary>
        private static DateTime Date(string s)
        {
            if (!string.IsNullOrEmpty(s) && s.Length >= 10 && DateTime.TryParseExact(s.Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d))
                return d;
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }

        private static bool Within(string date, string from, string to)
        {
            var d = Day(Date(date));
            return string.CompareOrdinal(d, from) >= 0 && string.CompareOrdinal(d, to) <= 0;
        }

        /// <summary>Return invoices: sales return (3), purchase return (6).</summary>
        private static bool IsReturn(int trcode)
        {
            return trcode == 3 || trcode == 6;
        }

        private List<eCollection> Collections(eCompanyInfo company, string from, string to)
        {
            return _store.Collections(company).Where(c => Within(c.DATE, from, to))
                .OrderBy(c => c.DATE).ThenBy(c => c.TIME).ThenBy(c => c.LOGOREC_REFNO).ToList();
        }

        /// <summary>The stored documents dated from..to, whole (the lines tell a sale from a purchase).</summary>
        private List<FICHE> Documents(eCompanyInfo company, string from, string to)
        {
            return _store.Fiches(company).Where(h => Within(h.DATE, from, to))
                .OrderBy(h => h.DATE).ThenBy(h => h.LOGO_REC_REFNO)
                .Select(h => _store.Fiche(company, h.SOURCE, h.LOGO_REC_REFNO)).Where(f => f != null).ToList();
        }

        private static string Explain(eCollection c)
        {
            return string.Join(" ", new[] { c.CUSTOMER_NAME, c.EXPLAIN1 }.Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        /// <summary>The cash cards with BALANCE at the day: the card's own (opening) balance + its cash collections - its cash payments up to then.</summary>
        private List<PriroVik.EntityMain.Cash.CashCard.eCashCard> CashCardsAt(eCompanyInfo company, string to)
        {
            var moves = Collections(company, "", to);
            var cards = _store.CashCards(company);
            foreach (var card in cards)
            {
                card.BALANCE += moves.Where(c => c.CARD_CODE == card.CODE && c.SOURCE == BillSource.Collection).Sum(c => c.TOTAL)
                              - moves.Where(c => c.CARD_CODE == card.CODE && c.SOURCE == BillSource.Payment).Sum(c => c.TOTAL);
                card.TOTAL_BALANCE = card.BALANCE;
                card.CURRENCY_BALANCE = card.BALANCE;
                card.ALL_BALANCE = card.BALANCE.ToString("N2", CultureInfo.GetCultureInfo("tr-TR"));
            }
            return cards;
        }

        /// <summary>The bank cards with BALANCE at the day: the card's own (opening) balance + its credit card collections up to then.</summary>
        private List<PriroVik.EntityMain.Bank.BankCard.eBankCard> BankCardsAt(eCompanyInfo company, string to)
        {
            var moves = Collections(company, "", to);
            var cards = _store.BankCards(company);
            foreach (var card in cards)
                card.BALANCE += moves.Where(c => c.CARD_CODE == card.CODE && c.SOURCE == BillSource.P_CARD).Sum(c => c.TOTAL);
            return cards;
        }

        private List<eManagerCheckBondSummary> CheckBondSummary(eCompanyInfo company, eReportParameter p, int docType, Languages lang)
        {
            var taken = Collections(company, Day(p.Date1), Day(p.Date2)).Where(c => c.SOURCE == BillSource.Bank && c.DOC_TYPE == docType).ToList();
            return new List<eManagerCheckBondSummary>
            {
                new eManagerCheckBondSummary
                {
                    Module = docType,
                    Status = PortfolioStatus,
                    ShortName = ManagerMessages.InPortfolio(lang),
                    Name = (docType == DocType.CheckReceipt ? ManagerMessages.Check(lang) : ManagerMessages.Bond(lang)) + " - " + ManagerMessages.InPortfolio(lang),
                    Total = taken.Sum(c => c.TOTAL),
                    Amonut = taken.Count,
                },
            };
        }

        #endregion
    }

    /// <summary>The manager reports' own texts, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class ManagerMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string CashCardNotFound(Languages l, string code) => Pick(l, "Kasa kartı bulunamadı: ", "Cash card not found: ") + code;
        public static string BankCardNotFound(Languages l, string code) => Pick(l, "Banka kartı bulunamadı: ", "Bank card not found: ") + code;
        public static string CashCollection(Languages l) => Pick(l, "Nakit Tahsilat", "Cash collection");
        public static string CashPayment(Languages l) => Pick(l, "Nakit Ödeme", "Cash payment");
        public static string CreditCardCollection(Languages l) => Pick(l, "Kredi Kartı Tahsilatı", "Credit card collection");
        public static string Check(Languages l) => Pick(l, "Müşteri Çeki", "Customer check");
        public static string Bond(Languages l) => Pick(l, "Müşteri Senedi", "Customer bond");
        public static string InPortfolio(Languages l) => Pick(l, "Portföyde", "In portfolio");

        public static string DailyProcess(Languages l, string process, int source)
        {
            switch (process)
            {
                case "F": return Pick(l, "Satış Faturası", "Sales invoice");
                case "F1": return Pick(l, "Alınan Hizmet Faturası", "Purchased service invoice");
                case "F2": return Pick(l, "Alış Faturası", "Purchase invoice");
                case "F3": return Pick(l, "Satış İade Faturası", "Sales return invoice");
                case "KK": return CreditCardCollection(l);
                default: return source == BillSource.Payment ? CashPayment(l) : CashCollection(l);
            }
        }
    }
}
