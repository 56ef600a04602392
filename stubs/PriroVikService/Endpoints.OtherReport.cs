// The PriroVik service replacement: the order, invoice and other report calls (Report/BekleyenSiparisler, Report/FisMaliyet,
// Report/GetSalesmanSummary, Report/SaticiRotaRapor), computed from the documents, collections and route the service holds.
using System;
using System.Collections.Generic;
using System.Linq;
using MobileLanguages;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Report;
using PriroVik.Model;
using PriroVik.Model.Report.Customer.FicheCost;
using PriroVik.Model.Report.Order.Pending;
using PriroVik.Model.Report.OtherReport.Salesman;
using PriroVik.Model.Report.Root;
using BillSource = Tiger.Transactions.BillSource;
using DocType = Tiger.Transactions.CreditCheck.DocType;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region OtherReport

        /// <summary>
        /// Report/BekleyenSiparisler (eReportParameter GCFlaq 1 sales / 2 purchase orders, Date1..Date2, CustomerCode..CustomerCode2):
        /// one eOrderPendingReport whose Hareketler are the stored orders' lines with something left to deliver (Store.OpenOrders),
        /// by date and document number: ordered, delivered and left amounts, the left amount's total, VAT and net total.
        /// </summary>
        [Call("Report/BekleyenSiparisler")]
        private eOperationResult<object> PendingOrders(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var from = Day(p.Date1);
            var to = Day(p.Date2);
            var lines = new List<eOrderPendingLines>();
            foreach (var f in _store.OpenOrders(company))
            {
                var h = f.FicheHeader;
                if ((p.GCFlaq > 0 && h.TRCODE != p.GCFlaq) || !Within(h.DATE, from, to) || !CustomerInRange(h.CUSTOMERCODE, p))
                    continue;
                foreach (var l in f.FicheLines.Where(x => x.LINETYPE != 2 && x.AMOUNT_TOBE_DELIVERED > 0))
                {
                    var total = Math.Round(l.AMOUNT_TOBE_DELIVERED * l.PRICE, 2);
                    var vat = Math.Round(total * l.VAT / 100, 2);
                    lines.Add(new eOrderPendingLines
                    {
                        Tarih = Date(h.DATE),
                        TeslimTarih = Date(string.IsNullOrWhiteSpace(l.DELIVERY_DATE) ? h.DATE : l.DELIVERY_DATE),
                        CariKodu = h.CUSTOMERCODE,
                        CariUnvan = h.CUSTOMERNAME,
                        EvrakNo = h.DOCUMENT_NUMBER,
                        StokKodu = l.STOCK_CODE,
                        StokCins = l.STOCK_NAME,
                        TeslimAmbar = l.SOURCE_NAME,
                        Birim = l.UNIT_NAME,
                        Miktar = l.AMOUNT,
                        TeslimMiktar = l.SHIPPED_AMOUNT,
                        KalanMiktar = l.AMOUNT_TOBE_DELIVERED,
                        Tutar = total,
                        KdvTutar = vat,
                        NetTutar = total + vat,
                        PlasiyerKodu = h.SALESMAN_NAME,
                        Aciklama = l.LINEEXP,
                    });
                }
            }
            var report = new eOrderPendingReport
            {
                FisBaslik = new eOrderPendingHeader { BaslangicTarihi = p.Date1, BitisTarihi = p.Date2, CariKodu = p.CustomerCode ?? "", CariUnvan = p.CustomerName ?? "" },
                Hareketler = lines.OrderBy(l => l.Tarih).ThenBy(l => l.EvrakNo).ToList(),
            };
            return Ok(new List<eOrderPendingReport> { report }, "OK");
        }

        /// <summary>
        /// Report/FisMaliyet (eReportParameter Date1..Date2, CustomerCode; FicheRefNo &gt; 0 with GeneralCode = its SOURCE: that one
        /// document): one eCFicheCostReport whose Hareketler are the sales invoices' item lines with their cost: the item's
        /// purchase price (price list TYPE 1, of the line's unit, else of its main unit on the main-unit amount) times the
        /// amount; profit = net line total (after discounts, without VAT) - cost, and its rate on the cost.
        /// </summary>
        [Call("Report/FisMaliyet")]
        private eOperationResult<object> FicheCost(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            List<FICHE> docs;
            if (p.FicheRefNo > 0)
            {
                int.TryParse(p.GeneralCode, out var source);
                var one = _store.Fiche(company, source > 0 ? source : FicheSources.Invoice, p.FicheRefNo);
                docs = one == null ? new List<FICHE>() : new List<FICHE> { one };
            }
            else
            {
                docs = Documents(company, Day(p.Date1), Day(p.Date2))
                    .Where(f => f.FicheHeader.SOURCE == FicheSources.Invoice && Store.IsOutput(f) && !IsReturn(f.FicheHeader.TRCODE)
                                && CustomerInRange(f.FicheHeader.CUSTOMERCODE, p)).ToList();
            }
            var stock = _store.Stock(company);
            var lines = new List<eCFicheCostLines>();
            foreach (var f in docs)
                foreach (var l in f.FicheLines.Where(x => x.LINETYPE != 2))
                {
                    var cost = Math.Round(LineCost(stock, l), 2);
                    var net = Math.Round(LineNet(l), 2);
                    lines.Add(new eCFicheCostLines
                    {
                        StokKodu = l.STOCK_CODE,
                        StokAdi = l.STOCK_NAME,
                        Miktar = l.AMOUNT,
                        Fiyat = l.PRICE,
                        Tutar = l.TOTAL,
                        ToplamIndirim = l.DISC_TOTAL,
                        NetFiyat = l.AMOUNT > 0 ? Math.Round(net / l.AMOUNT, 2) : 0,
                        NetTutar = net,
                        MaliyetFiyat = l.AMOUNT > 0 ? Math.Round(cost / l.AMOUNT, 2) : 0,
                        MaliyetTutar = cost,
                        KarZarar = Math.Round(net - cost, 2),
                        KarZararOran = cost > 0 ? Math.Round((net - cost) * 100 / cost, 2) : 0,
                        Tarih = Date(f.FicheHeader.DATE),
                        CariKodu = f.FicheHeader.CUSTOMERCODE,
                        CariUnvan = f.FicheHeader.CUSTOMERNAME,
                        FisNo = f.FicheHeader.DOCUMENT_NUMBER,
                    });
                }
            var report = new eCFicheCostReport
            {
                FisBaslik = new eCFicheCostHeader { BaslangicTarihi = p.Date1, BitisTarihi = p.Date2, CariKodu = p.CustomerCode ?? "", CariUnvan = p.CustomerName ?? "" },
                Hareketler = lines,
            };
            return Ok(new List<eCFicheCostReport> { report }, "OK");
        }

        /// <summary>
        /// Report/GetSalesmanSummary (eReportParameter SalesmanID / SalesmanCode, Date1..Date2): one eSalesmanSummaryReport whose
        /// Hareketler are the salesman's stored documents (invoices, waybills, orders: NET_TOTAL) and collections and payments
        /// of the period, by date: Module = the document's source (1, 2, 3) or the collection's (38, 39, 40, 5), RefNo its record number.
        /// </summary>
        [Call("Report/GetSalesmanSummary")]
        private eOperationResult<object> SalesmanSummary(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var lang = LanguageOf(body);
            if (string.IsNullOrWhiteSpace(p.SalesmanCode) && p.SalesmanID <= 0)
                return Failed(OtherReportMessages.SalesmanEmpty(lang));
            var from = Day(p.Date1);
            var to = Day(p.Date2);
            var lines = new List<eSalesmanSummaryLines>();
            foreach (var f in Documents(company, from, to).Where(f => p.SalesmanID > 0 && f.FicheHeader.SALESMAN_ID == p.SalesmanID))
            {
                var h = f.FicheHeader;
                lines.Add(new eSalesmanSummaryLines
                {
                    Tarih = Date(h.DATE),
                    IslemTipi = OtherReportMessages.DocumentType(lang, h.SOURCE, Store.IsOutput(f), IsReturn(h.TRCODE)),
                    CariKodu = h.CUSTOMERCODE,
                    CariUnvan = h.CUSTOMERNAME,
                    EvrakNo = h.DOCUMENT_NUMBER,
                    Tutar = h.NET_TOTAL,
                    RefNo = h.LOGO_REC_REFNO,
                    Module = h.SOURCE,
                    Plasiyer = p.SalesmanCode,
                });
            }
            foreach (var c in Collections(company, from, to).Where(c => (p.SalesmanID > 0 && c.SALESMAN_ID == p.SalesmanID)
                                                                        || (!string.IsNullOrWhiteSpace(p.SalesmanCode) && c.SALESMAN_CODE == p.SalesmanCode)))
            {
                lines.Add(new eSalesmanSummaryLines
                {
                    Tarih = Date(c.DATE),
                    IslemTipi = OtherReportMessages.CollectionType(lang, c.SOURCE, c.DOC_TYPE),
                    CariKodu = c.CUSTOMER_CODE,
                    CariUnvan = c.CUSTOMER_NAME,
                    EvrakNo = c.DOCUMENT_NUMBER,
                    Tutar = c.TOTAL,
                    RefNo = c.LOGOREC_REFNO,
                    Module = c.SOURCE,
                    Plasiyer = p.SalesmanCode,
                });
            }
            var report = new eSalesmanSummaryReport
            {
                FisBaslik = new eSalesmanSummaryHeader { Baslangic = p.Date1, Bitis = p.Date2, Plasiyer = p.SalesmanCode },
                Hareketler = lines.OrderBy(l => l.Tarih).ThenBy(l => l.Module).ThenBy(l => l.RefNo).ToList(),
            };
            return Ok(new List<eSalesmanSummaryReport> { report }, "OK");
        }

        /// <summary>
        /// Report/SaticiRotaRapor (eReportParameter CustomerCode = the user whose route, Date1..Date2): one eRootReport whose
        /// Hareketler are the user's route stops of each day of the period up to today (the day's own rows once worked, else
        /// the every-day rows, as Store.Route gives them), with whether each was completed.
        /// </summary>
        [Call("Report/SaticiRotaRapor")]
        private eOperationResult<object> SalesmanRoute(string body)
        {
            var company = CompanyOf(body, out eReportParameter p);
            var lang = LanguageOf(body);
            if (string.IsNullOrWhiteSpace(p.CustomerCode))
                return Failed(OtherReportMessages.UserEmpty(lang));
            var lines = new List<eRootLines>();
            var last = p.Date2.Date < DateTime.Today ? p.Date2.Date : DateTime.Today;
            for (var day = p.Date1.Date; day <= last; day = day.AddDays(1))
                foreach (var r in _store.Route(company, p.CustomerCode, day))
                    lines.Add(new eRootLines
                    {
                        Tarih = day,
                        SiraNo = r.OrderNumber,
                        PlasiyerKodu = r.UserCode,
                        PlasiyerAdi = r.UserName,
                        CariKodu = r.CustomerCode,
                        CariAdi = r.CustomerName,
                        TamamlandiMi = !string.IsNullOrEmpty(r.RootDate) && r.isCompleted,
                    });
            var report = new eRootReport
            {
                FisBaslik = new eRootHeader { PlasiyerKodu = p.CustomerCode, PlasiyerAdi = p.CustomerName ?? "" },
                Hareketler = lines,
            };
            return Ok(new List<eRootReport> { report }, "OK");
        }

        /// <summary>
        /// User/GpsTrackingList (eReportParameter SalesmanCode, Date1): the salesman's GPS trail of the day (the points User/SaveGPS
        /// kept, Store.GpsTracks), in time order, for the map of SalesmanGPSReport.
        /// </summary>
        [Call("User/GpsTrackingList")]
        private eOperationResult<object> GpsTrackingList(string body)
        {
            CompanyOf(body, out eReportParameter p);
            var lang = LanguageOf(body);
            if (string.IsNullOrWhiteSpace(p.SalesmanCode))
                return Failed(OtherReportMessages.SalesmanEmpty(lang));
            return Ok(_store.GpsTracks(p.SalesmanCode, p.Date1.Date), "OK");
        }

        #endregion

        #region Helpers of the other reports

        /// <summary>CustomerCode alone: that customer; with CustomerCode2: the codes between them; neither: every customer.</summary>
        private static bool CustomerInRange(string code, eReportParameter p)
        {
            var c1 = (p.CustomerCode ?? "").Trim();
            var c2 = (p.CustomerCode2 ?? "").Trim();
            if (c1.Length == 0 && c2.Length == 0)
                return true;
            if (c2.Length == 0)
                return code == c1;
            return (c1.Length == 0 || string.CompareOrdinal(code, c1) >= 0) && string.CompareOrdinal(code, c2) <= 0;
        }

        /// <summary>A line's cost: the item's purchase price (price list TYPE 1) of the line's unit times its amount, else of the main unit on the main-unit amount.</summary>
        private static double LineCost(StockData stock, eTempItemLine l)
        {
            var purchase = stock.Prices.Where(x => x.TYPE == 1 && x.STOCKREF == l.STOCKREF).ToList();
            var own = purchase.FirstOrDefault(x => x.UOMREF == l.UOMREF);
            return own != null ? l.AMOUNT * own.PRICE : Store.MainAmount(l) * purchase.Select(x => x.PRICE).DefaultIfEmpty(0).Min();
        }

        /// <summary>A document's cost: its item lines' costs (LineCost).</summary>
        private static double Cost(StockData stock, FICHE f)
        {
            return Math.Round((f.FicheLines ?? new List<eTempItemLine>()).Where(l => l.LINETYPE != 2).Sum(l => LineCost(stock, l)), 2);
        }

        /// <summary>A line's total after its discounts, without VAT (VATMATRAH when the app filled it).</summary>
        private static double LineNet(eTempItemLine l)
        {
            if (l.VATMATRAH > 0)
                return l.VATMATRAH;
            var total = l.TOTAL > 0 ? l.TOTAL : l.AMOUNT * l.PRICE;
            return total - l.DISC_TOTAL;
        }

        #endregion
    }

    /// <summary>The other reports' own texts, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class OtherReportMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string SalesmanEmpty(Languages l) => Pick(l, "Satış elemanı kodu boş olamaz.", "The salesman code cannot be empty");
        public static string UserEmpty(Languages l) => Pick(l, "Kullanıcı kodu boş olamaz.", "The user code cannot be empty");

        public static string DocumentType(Languages l, int source, bool output, bool isReturn)
        {
            string kind;
            switch (source)
            {
                case FicheSources.Invoice: kind = Pick(l, "Faturası", "invoice"); break;
                case FicheSources.Waybill: kind = Pick(l, "İrsaliyesi", "waybill"); break;
                default: kind = Pick(l, "Siparişi", "order"); break;
            }
            if (isReturn)
                return (output ? Pick(l, "Alış İade ", "Purchase return ") : Pick(l, "Satış İade ", "Sales return ")) + kind;
            return (output ? Pick(l, "Satış ", "Sales ") : Pick(l, "Alış ", "Purchase ")) + kind;
        }

        public static string CollectionType(Languages l, int source, int docType)
        {
            switch (source)
            {
                case BillSource.Collection: return ManagerMessages.CashCollection(l);
                case BillSource.Payment: return ManagerMessages.CashPayment(l);
                case BillSource.P_CARD: return ManagerMessages.CreditCardCollection(l);
                default: return docType == DocType.BondReceipt ? Pick(l, "Senet Tahsilatı", "Bond collection") : Pick(l, "Çek Tahsilatı", "Check collection");
            }
        }
    }
}
