// The PriroVik service replacement: the document lists and what they open (transferred documents, order deletion, shared
// drafts, campaigns, the customer's last general discounts).
using System;
using System.Collections.Generic;
using System.Linq;
using MobileLanguages;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Campaign;
using PriroVik.EntityMain.Common.Company;
using PriroVik.Model;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eGeneralDiscount = PriroVik.EntityMain.i2bProcess.Fiche.eGeneralDiscount;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;
using eTempFicheParameters = PriroVik.Model.lorlarixProcess.Fiche.eTempFicheParameters;
using eTempItemLine = PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Transferred documents

        /// <summary>
        /// Fiche/FicheList (eTempFicheParameters): the stored documents of the source (FicheSource) and type (TRCODE) dated
        /// BeginDate..EndDate, the salesman's own when OnlyOwnFiches, the branch's and warehouse's when OnlyOwnBranch (BranchID,
        /// WarehouseNR; -1 = all), one customer's (CustomerID) or a range of customer codes (CustomerCode..CustomerCode2, one
        /// code when CustomerCode2 is empty); invoices and waybills going out (InputOutput 3, 4) or coming in (1, 2); with
        /// NoInvoiceWaybill only waybills no stored invoice was made from; orders of one approval state when OrderStatus > 0
        /// (a stored 0 counts as 1, a suggestion). Newest first. Rows carry ID 0: a device id means nothing for the ERP's documents.
        /// </summary>
        [Call("Fiche/FicheList")]
        private eOperationResult<object> FicheList(string body)
        {
            var company = CompanyOf(body, out eTempFicheParameters p);
            var all = _store.Fiches(company);
            var lastCode = string.IsNullOrWhiteSpace(p.CustomerCode2) ? p.CustomerCode : p.CustomerCode2;
            var invoiced = new HashSet<int>(p.NoInvoiceWaybill ? Invoiced(company, all) : new int[0]);
            var list = Filter(all, p)
                .Where(f => !p.OnlyOwnBranch || p.BranchID < 0 || f.BRANCH_NR == p.BranchID)
                .Where(f => !p.OnlyOwnBranch || p.WarehouseNR < 0 || f.WAREHOUSE_NUMBER == p.WarehouseNR)
                .Where(f => p.CustomerID <= 0 || f.CUSTOMER_ID == p.CustomerID)
                .Where(f => string.IsNullOrWhiteSpace(p.CustomerCode) || string.CompareOrdinal(f.CUSTOMERCODE ?? "", p.CustomerCode) >= 0)
                .Where(f => string.IsNullOrWhiteSpace(lastCode) || string.CompareOrdinal(f.CUSTOMERCODE ?? "", lastCode) <= 0)
                .Where(f => p.InputOutput <= 0 || f.SOURCE == FicheSources.Order || Store.IsOutput(new FICHE { FicheHeader = f }) == (p.InputOutput >= 3))
                .Where(f => !p.NoInvoiceWaybill || f.SOURCE != FicheSources.Waybill || !invoiced.Contains(f.LOGO_REC_REFNO))
                .Where(f => p.OrderStatus <= 0 || f.SOURCE != FicheSources.Order || (f.ORDER_STATUS == 0 ? 1 : f.ORDER_STATUS) == p.OrderStatus)
                .OrderByDescending(f => f.DATE).ThenByDescending(f => f.LOGO_REC_REFNO)
                .ToList();
            foreach (var f in list)
                f.ID = 0;
            return Ok(WithSalesmen(company, list));
        }

        /// <summary>The headers with their salesman's name (SALESMAN_NAME: the name of the salesman card of SALESMAN_ID, as a visit names it).</summary>
        private List<eTempFiche> WithSalesmen(eCompanyInfo company, List<eTempFiche> list)
        {
            var names = _store.Salesmen(company).ToDictionary(s => s.LOGICALREF, s => s.DEFINITION_);
            foreach (var f in list)
                f.SALESMAN_NAME = names.TryGetValue(f.SALESMAN_ID, out var name) ? name : f.SALESMAN_NAME;
            return list;
        }

        /// <summary>The waybills (by LOGO_REC_REFNO) a stored invoice was made from: its lines name them by SOURCE_FICHEREF.</summary>
        private IEnumerable<int> Invoiced(eCompanyInfo company, List<eTempFiche> all)
        {
            foreach (var h in all.Where(x => x.SOURCE == FicheSources.Invoice))
                foreach (var l in _store.Fiche(company, h.SOURCE, h.LOGO_REC_REFNO)?.FicheLines ?? new List<eTempItemLine>())
                    if (l.SOURCE_FICHEREF > 0)
                        yield return l.SOURCE_FICHEREF;
        }

        /// <summary>The rows of the source, type, dates and salesman the parameters name.</summary>
        private static IEnumerable<eTempFiche> Filter(IEnumerable<eTempFiche> rows, eTempFicheParameters p)
        {
            var begin = string.IsNullOrWhiteSpace(p.BeginDate) ? "" : p.BeginDate;
            var end = string.IsNullOrWhiteSpace(p.EndDate) ? "9999-12-31" : p.EndDate;
            return rows
                .Where(f => p.FicheSource <= 0 || f.SOURCE == p.FicheSource)
                .Where(f => p.TRCODE <= 0 || f.TRCODE == p.TRCODE)
                .Where(f => string.CompareOrdinal(f.DATE ?? "", begin) >= 0 && string.CompareOrdinal(f.DATE ?? "", end) <= 0)
                .Where(f => !p.OnlyOwnFiches || f.SALESMAN_ID == p.SalesmanID);
        }

        /// <summary>
        /// Fiche/GetFiche (eTempFicheParameters FicheSource, LogoRecRefNo): a stored document whole, its salesman named. An
        /// order's lines tell how much was delivered against them in their own unit (SHIPPED_AMOUNT: the stored waybill and
        /// invoice lines naming them by SHIPPED_LOGICALREF) and how much is still open (REMAINED_AMOUNT, AMOUNT_TOBE_DELIVERED),
        /// as Store.Orders counts them.
        /// </summary>
        [Call("Fiche/GetFiche")]
        private eOperationResult<object> GetFiche(string body)
        {
            var company = CompanyOf(body, out eTempFicheParameters p);
            var f = p.FicheSource == FicheSources.Order
                ? _store.Orders(company).FirstOrDefault(x => x.FicheHeader.LOGO_REC_REFNO == p.LogoRecRefNo)
                : _store.Fiche(company, p.FicheSource, p.LogoRecRefNo);
            if (f == null)
                return Failed(FicheListMessages.FicheNotFound(LanguageOf(body)));
            WithSalesmen(company, new List<eTempFiche> { f.FicheHeader });
            f.FicheHeader.ID = 0;
            foreach (var l in f.FicheLines)
                l.ID = 0;
            return Ok(f);
        }

        /// <summary>
        /// Fiche/isFicheCancelled (eTempFicheParameters FicheSource, LogoRecRefNo): succeeds when the ERP no longer holds the
        /// document (so the device may drop its copy); fails while it is still there.
        /// </summary>
        [Call("Fiche/isFicheCancelled")]
        private eOperationResult<object> IsFicheCancelled(string body)
        {
            var company = CompanyOf(body, out eTempFicheParameters p);
            if (_store.Fiche(company, p.FicheSource, p.LogoRecRefNo) != null)
                return Failed(FicheListMessages.FicheStillInErp(LanguageOf(body)));
            return Ok(true, "OK");
        }

        /// <summary>
        /// Fiche/DeleteOrder ({Company, RefNO, UpdateStatus}): withdraws a stored order (its reservations are taken back).
        /// Refused when something was delivered against it (a delivered order stays), and for an approved order
        /// (ORDER_STATUS 4) unless UpdateStatus (the user may change confirmed orders).
        /// </summary>
        [Call("Fiche/DeleteOrder")]
        private eOperationResult<object> DeleteOrder(string body)
        {
            var company = CompanyOf(body, out JObject o);
            var lang = LanguageOf(body);
            var refNo = o.Value<int?>("RefNO") ?? 0;
            var order = _store.Orders(company).FirstOrDefault(x => x.FicheHeader.LOGO_REC_REFNO == refNo);
            if (order == null)
                return Failed(FicheListMessages.FicheNotFound(lang));
            if (order.FicheLines.Any(l => l.SHIPPED_AMOUNT > 0))
                return Failed(FicheListMessages.DeliveredOrderCannotBeDeleted(lang));
            if (order.FicheHeader.ORDER_STATUS == 4 && !(o.Value<bool?>("UpdateStatus") ?? false))
                return Failed(FicheListMessages.ApprovedOrderCannotBeDeleted(lang));
            _store.DeleteFiche(company, FicheSources.Order, refNo);
            return Ok(true, "OK");
        }

        #endregion

        #region Shared drafts

        /// <summary>Fiche/SaveCommonFiche (FICHE): keeps the draft for every device of the company (a draft named by COMMON_REFNO is replaced).</summary>
        [Call("Fiche/SaveCommonFiche")]
        private eOperationResult<object> SaveCommonFiche(string body)
        {
            var company = CompanyOf(body, out FICHE f);
            var lang = LanguageOf(body);
            if (f?.FicheHeader == null)
                return Failed(Messages.BadRequest(lang));
            if (f.FicheLines == null || f.FicheLines.Count == 0)
                return Failed(FicheMessages.NoLines(lang));
            if (!_store.Customers(company).Cards.Any(c => c.LOGICALREF == f.FicheHeader.CUSTOMER_ID || c.CODE == f.FicheHeader.CUSTOMERCODE))
                return Failed(FicheMessages.CustomerNotFound(lang, f.FicheHeader.CUSTOMERCODE));
            _store.SaveCommonFiche(company, f);
            return Ok(true, "OK");
        }

        /// <summary>
        /// Fiche/CommonFicheList (eTempFicheParameters): the company's free drafts (not taken for editing, not yet sent as a
        /// document) of the source, type and dates asked, the salesman's own when OnlyOwnFiches; headers with COMMON_REFNO.
        /// </summary>
        [Call("Fiche/CommonFicheList")]
        private eOperationResult<object> CommonFicheList(string body)
        {
            var company = CompanyOf(body, out eTempFicheParameters p);
            var sent = new HashSet<int>(_store.Fiches(company).Where(f => f.COMMON_REFNO > 0).Select(f => f.COMMON_REFNO));
            var headers = _store.CommonFiches(company)
                .Where(c => c.STATUS == 0 && !sent.Contains(c.ID))
                .Select(c =>
                {
                    var h = Store.CommonContent(c).FicheHeader;
                    h.ID = 0;
                    h.COMMON_REFNO = c.ID;
                    return h;
                });
            var list = Filter(headers, p).OrderByDescending(f => f.DATE).ThenByDescending(f => f.COMMON_REFNO).ToList();
            return Ok(WithSalesmen(company, list));
        }

        /// <summary>Fiche/GetCommonFiche ({_ID}): the draft whole (the app names it by its ID alone).</summary>
        [Call("Fiche/GetCommonFiche")]
        private eOperationResult<object> GetCommonFiche(string body)
        {
            var o = JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            var row = _store.CommonFiche(o.Value<int?>("_ID") ?? 0);
            if (row == null)
                return Failed(FicheListMessages.CommonFicheNotFound(LanguageOf(body)));
            var f = Store.CommonContent(row);
            f.FicheHeader.ID = 0;
            f.FicheHeader.COMMON_REFNO = row.ID;
            foreach (var l in f.FicheLines)
                l.ID = 0;
            return Ok(f);
        }

        /// <summary>Fiche/UpdateCommonStatus ({_ID, _Status, Language}): 1 takes the draft for editing, 0 frees it.</summary>
        [Call("Fiche/UpdateCommonStatus")]
        private eOperationResult<object> UpdateCommonStatus(string body)
        {
            var o = JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            if (!_store.UpdateCommonStatus(o.Value<int?>("_ID") ?? 0, o.Value<int?>("_Status") ?? 0))
                return Failed(FicheListMessages.CommonFicheNotFound(LanguageOf(body)));
            return Ok(true, "OK");
        }

        /// <summary>Fiche/DeleteCommonFiche ({_ID, Language}).</summary>
        [Call("Fiche/DeleteCommonFiche")]
        private eOperationResult<object> DeleteCommonFiche(string body)
        {
            var o = JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            if (!_store.DeleteCommonFiche(o.Value<int?>("_ID") ?? 0))
                return Failed(FicheListMessages.CommonFicheNotFound(LanguageOf(body)));
            return Ok(true, "OK");
        }

        #endregion

        #region Campaign and discounts

        /// <summary>
        /// Fiche/ShowCampaign ({Campaign: eCampaign}, the company in Campaign.Company): the campaigns of the company that fit
        /// the sales document (date, customer, an item line reaching the amount), applied: each line with its own discounts
        /// and the campaign's, the campaign's discount and free-item lines (isCAMPAIGNLINE), the general discounts on what
        /// remains, VAT, and the header's totals. Fails when none fits.
        /// </summary>
        [Call("Fiche/ShowCampaign")]
        private eOperationResult<object> ShowCampaign(string body)
        {
            var o = JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            var camp = o["Campaign"]?.ToObject<eCampaign>();
            var lang = LanguageOf(body);
            var company = FindCompany(camp?.Company) ?? throw new CompanyNotFound();
            if (camp.CampaignHeader == null || camp.CampaignLine == null)
                return Failed(Messages.BadRequest(lang));
            if (!ApplyCampaign(company, camp, lang))
                return Failed(FicheListMessages.CampaignNotFound(lang));
            camp.Company = null;
            return Ok(camp, "OK");
        }

        /// <summary>
        /// Applies the company's campaigns that fit the sales document to it in place (ShowCampaign, and SaveFiche with
        /// APPLY_CAMPAIGN): the lines become the item lines with their nets, the general discount lines and the campaign's
        /// discount and free-item lines (isCAMPAIGNLINE); the header gets the totals. False (nothing changed) when none fits.
        /// </summary>
        private bool ApplyCampaign(eCompanyInfo company, eCampaign camp, Languages lang)
        {
            var h = camp.CampaignHeader;
            var stock = _store.Stock(company);
            var date = h.Date.ToString("yyyy-MM-dd");
            var lines = camp.CampaignLine.Where(l => l.LINETYPE == 0).ToList();
            Func<eCampaignLine, double> main = l =>
            {
                var card = stock.Cards.FirstOrDefault(c => c.CODE == l.STOCKCODE);
                var unit = card == null ? null : stock.Units.FirstOrDefault(u => u.ITEMREF == card.LOGICALREF && u.NAME == l.UNITCODE);
                return unit != null && unit.UINFO1 > 0 ? l.AMOUNT * unit.UINFO2 / unit.UINFO1 : l.AMOUNT;
            };
            var rules = IsSale(h.TRSOURCE, h.TRCODE) ? _store.Campaigns(company)
                .Where(r => string.CompareOrdinal(date, r.BEGDATE ?? "") >= 0 && string.CompareOrdinal(date, string.IsNullOrEmpty(r.ENDDATE) ? "9999-12-31" : r.ENDDATE) <= 0)
                .Where(r => r.CLIENTREF == 0 || r.CLIENTREF == h.CLIENTREF)
                .Where(r => lines.Where(l => l.STOCKCODE == r.STOCKCODE).Sum(main) >= r.MINAMOUNT)
                .ToList() : new List<eCampaignRule>();
            if (rules.Count == 0)
                return false;

            var result = new List<eCampaignLine>();
            var campaignLines = new List<eCampaignLine>();
            double gross = 0, lineDisc = 0;
            var nets = new List<(eCampaignLine line, double net)>();
            foreach (var l in lines)
            {
                var total = l.AMOUNT * l.PRICE;
                var baseTotal = l.VATINC == 1 && l.VAT > 0 ? total / (1 + l.VAT / 100) : total;
                var net = baseTotal;
                foreach (var rate in new[] { l.DISC1_RATE, l.DISC2_RATE, l.DISC3_RATE, l.DISC4_RATE, l.DISC5_RATE, l.DISC6_RATE })
                    net -= net * rate / 100;
                foreach (var r in rules.Where(r => r.STOCKCODE == l.STOCKCODE && r.DISCRATE > 0))
                {
                    var d = net * r.DISCRATE / 100;
                    net -= d;
                    campaignLines.Add(new eCampaignLine { LINE_NO = l.LINE_NO, LINETYPE = 2, LINENAME = FicheListMessages.DiscountLine(lang), DISCOUNTNAME = r.NAME, DISCPER = r.DISCRATE, TOTAL = Math.Round(d, 2), STOCKCODE = l.STOCKCODE, isCAMPAIGNLINE = true });
                }
                var card = stock.Cards.FirstOrDefault(c => c.CODE == l.STOCKCODE);
                var line = new eCampaignLine
                {
                    LINE_NO = l.LINE_NO, LINETYPE = l.LINETYPE, LINENAME = FicheListMessages.ItemLine(lang), STOCKCODE = l.STOCKCODE,
                    STOCKNAME = card?.NAME ?? "", UNITCODE = l.UNITCODE, AMOUNT = l.AMOUNT, PRICE = l.PRICE, TOTAL = Math.Round(baseTotal, 2),
                    DISC1_RATE = l.DISC1_RATE, DISC2_RATE = l.DISC2_RATE, DISC3_RATE = l.DISC3_RATE, DISC4_RATE = l.DISC4_RATE,
                    DISC5_RATE = l.DISC5_RATE, DISC6_RATE = l.DISC6_RATE, DISCTOTALS = Math.Round(baseTotal - net, 2), VAT = l.VAT, VATINC = l.VATINC,
                };
                gross += baseTotal;
                lineDisc += baseTotal - net;
                nets.Add((line, net));
                result.Add(line);
            }
            foreach (var r in rules.Where(r => !string.IsNullOrWhiteSpace(r.FREESTOCKCODE) && r.FREEAMOUNT > 0))
            {
                var card = stock.Cards.FirstOrDefault(c => c.CODE == r.FREESTOCKCODE);
                var unit = card == null ? null : stock.Units.Where(u => u.ITEMREF == card.LOGICALREF).OrderBy(u => u.LINENR).FirstOrDefault();
                var price = card == null ? null : stock.Prices.Where(x => x.STOCKREF == card.LOGICALREF && x.TYPE == 2 && (unit == null || x.UOMREF == unit.UOMREF)).OrderBy(x => x.PRIORITY).FirstOrDefault();
                var value = (price?.PRICE ?? 0) * r.FREEAMOUNT;
                campaignLines.Add(new eCampaignLine
                {
                    LINETYPE = 1, LINENAME = FicheListMessages.FreeItemLine(lang), DISCOUNTNAME = r.NAME, STOCKCODE = r.FREESTOCKCODE, STOCKNAME = card?.NAME ?? "",
                    UNITCODE = unit?.NAME ?? "", AMOUNT = r.FREEAMOUNT, PRICE = price?.PRICE ?? 0, TOTAL = Math.Round(value, 2), DISCTOTALS = Math.Round(value, 2),
                    DISCPER = 100, LINENET = 0, VAT = card?.sVAT ?? 0, isCAMPAIGNLINE = true,
                });
            }

            // the general discounts, cascading on what the lines leave
            var sub = nets.Sum(x => x.net);
            var afterGeneral = sub;
            foreach (var g in camp.GenDiscount ?? new eGeneralDiscount[0])
            {
                if (g.DISCPER <= 0)
                    continue;
                var d = afterGeneral * g.DISCPER / 100;
                afterGeneral -= d;
                result.Add(new eCampaignLine { LINETYPE = 2, LINENAME = FicheListMessages.GeneralDiscountLine(lang), DISCPER = g.DISCPER, TOTAL = Math.Round(d, 2) });
            }
            var factor = sub > 0 ? afterGeneral / sub : 1;
            double vat = 0;
            foreach (var (line, net) in nets)
            {
                var lineNet = net * factor;
                line.SUBTOTALS = Math.Round(lineNet, 2);
                line.VATAMNT = Math.Round(lineNet * line.VAT / 100, 2);
                line.LINENET = Math.Round(lineNet + lineNet * line.VAT / 100, 2);
                vat += lineNet * line.VAT / 100;
            }
            result.AddRange(campaignLines);

            h.GROSSTOTAL = Math.Round(gross, 2);
            h.LINEDISCOUNT = Math.Round(lineDisc, 2);
            h.ADDDISCOUNTS = Math.Round(sub - afterGeneral, 2);
            h.TOTALDISCOUNTS = Math.Round(gross - afterGeneral, 2);
            h.SUBTOTAL = Math.Round(afterGeneral, 2);
            h.TOTALVAT = Math.Round(vat, 2);
            h.NETTOTAL = Math.Round(afterGeneral + vat, 2);
            h.TRNET = h.TRRATE > 0 ? Math.Round(h.NETTOTAL / h.TRRATE, 2) : h.NETTOTAL;
            camp.CampaignLine = result.ToArray();
            return true;
        }

        /// <summary>
        /// A document sent with APPLY_CAMPAIGN (Fiche/SaveFiche): the campaigns that fit it applied as ShowCampaign shows them
        /// (the document's lines and general discounts as the app's own FicheLocalDB.GetCampaignInfo hands them): the item lines
        /// get their nets, the campaign's discount lines (LINETYPE 2) and free-item lines (LINETYPE 1, they leave the warehouse
        /// of the item's own line, else the first) are added, the header gets the totals. Nothing changes when none fits.
        /// </summary>
        private void ApplyCampaign(eCompanyInfo company, FICHE f, Languages lang)
        {
            var h = f.FicheHeader;
            var items = f.FicheLines.Where(l => l.LINETYPE == 0).ToList();
            DateTime.TryParse(h.DATE, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date);
            var camp = new eCampaign
            {
                CampaignHeader = new eCampaignHeader
                {
                    TRSOURCE = h.SOURCE, TRCODE = h.TRCODE, CLIENTREF = h.CUSTOMER_ID, CYPHCODE = h.CYPHCODE, LINEEXCTYP = h.LINEEXCTYP,
                    PAYDEFREF = h.PAYMENT_REF, TRCURR = h.TRCURR, TRRATE = h.TRRATE, Date = date,
                },
                CampaignLine = f.FicheLines.Select(l => new eCampaignLine
                {
                    LINE_NO = l.LINE_NUMBER, LINETYPE = l.LINETYPE, STOCKCODE = l.STOCK_CODE, AMOUNT = l.AMOUNT, PRICE = l.PRICE, VAT = l.VAT, VATINC = l.VAT_INC,
                    UNITCODE = (l.UNIT_NAME ?? "").Contains("(") ? l.UNIT_NAME.Substring(0, l.UNIT_NAME.IndexOf('(')).Trim() : l.UNIT_NAME,
                    DISC1_RATE = l.DISC1_RATE, DISC2_RATE = l.DISC2_RATE, DISC3_RATE = l.DISC3_RATE, DISC4_RATE = l.DISC4_RATE, DISC5_RATE = l.DISC5_RATE, DISC6_RATE = l.DISC6_RATE,
                }).ToArray(),
                GenDiscount = (f.GeneralDiscounts ?? new List<PriroVik.Model.lorlarixProcess.Fiche.eGeneralDiscount>()).ToArray(),
            };
            if (items.Count == 0 || !ApplyCampaign(company, camp, lang))
                return;

            var stock = _store.Stock(company);
            foreach (var (l, c) in items.Zip(camp.CampaignLine.Where(c => !c.isCAMPAIGNLINE && c.LINETYPE == 0), (l, c) => (l, c)))
            {
                l.VATMATRAH = l.LINE_TOTAL = l.NET_TOTAL = c.SUBTOTALS;
                l.VATAMNT = c.VATAMNT;
                l.DISC_TOTAL = Math.Round(c.TOTAL - c.SUBTOTALS, 2);
            }
            foreach (var c in camp.CampaignLine.Where(c => c.isCAMPAIGNLINE))
            {
                var card = stock.Cards.FirstOrDefault(x => x.CODE == c.STOCKCODE);
                var unit = card == null ? null : stock.Units.FirstOrDefault(u => u.ITEMREF == card.LOGICALREF && u.NAME == c.UNITCODE);
                var main = items.FirstOrDefault(l => l.STOCK_CODE == c.STOCKCODE && (c.LINETYPE == 1 || l.LINE_NUMBER == c.LINE_NO)) ?? items[0];
                f.FicheLines.Add(c.LINETYPE == 2
                    ? new eTempItemLine { LINETYPE = 2, STOCK_CODE = "", STOCK_NAME = c.DISCOUNTNAME, LINEEXP = c.LINENAME, DISCPER = c.DISCPER, TOTAL = c.TOTAL, DISC_TOTAL = c.TOTAL, IO_CODE = main.IO_CODE, PROM_LINE_NUMBER = main.LINE_NUMBER }
                    : new eTempItemLine
                    {
                        LINETYPE = 1, STOCKREF = card?.LOGICALREF ?? 0, STOCK_CODE = c.STOCKCODE, STOCK_NAME = c.STOCKNAME, LINEEXP = c.DISCOUNTNAME, AMOUNT = c.AMOUNT, PRICE = c.PRICE,
                        TOTAL = c.TOTAL, DISC_TOTAL = c.DISCTOTALS, DISCPER = c.DISCPER, VAT = c.VAT, UNIT_NAME = c.UNITCODE, SECOND_UNIT_NAME = c.UNITCODE, UOMREF = unit?.UOMREF ?? 0,
                        UINFO1 = unit?.UINFO1 ?? 1, UINFO2 = unit?.UINFO2 ?? 1, IO_CODE = main.IO_CODE, SOURCEINDEX = main.SOURCEINDEX, SOURCE_NAME = main.SOURCE_NAME,
                        SOURCECOSTGRP = main.SOURCECOSTGRP, PROM_LINE_NUMBER = main.LINE_NUMBER,
                    });
            }
            var t = camp.CampaignHeader;
            h.GROSS_TOTAL = t.GROSSTOTAL;
            h.LINE_DISCOUNTS = t.LINEDISCOUNT;
            h.ADD_DISCONTS = t.ADDDISCOUNTS;
            h.TOTAL_DISCOUNTS = t.TOTALDISCOUNTS;
            h.SUBTOTAL = t.SUBTOTAL;
            h.VAT_TOTAL = t.TOTALVAT;
            h.NET_TOTAL = t.NETTOTAL;
            h.TRNET = t.TRNET;
        }

        /// <summary>A sales document: sales order (TRCODE 1), sales waybill or invoice (TRCODE 7, 8, 9; 14 proforma).</summary>
        private static bool IsSale(int source, int trcode)
        {
            if (source == FicheSources.Order)
                return trcode == 1;
            return trcode == 7 || trcode == 8 || trcode == 9 || trcode == 14;
        }

        /// <summary>
        /// Customer/CustomerLastDiscounts ({Company, CLIENT_CODE, Source}): the general discount rates of the customer's
        /// latest stored document of that source that had any, in order (trailing zero rates left off).
        /// </summary>
        [Call("Customer/CustomerLastDiscounts")]
        private eOperationResult<object> CustomerLastDiscounts(string body)
        {
            var company = CompanyOf(body, out JObject o);
            var lang = LanguageOf(body);
            var code = o.Value<string>("CLIENT_CODE") ?? "";
            var source = o.Value<int?>("Source") ?? 0;
            if (!_store.Customers(company).Cards.Any(c => c.CODE == code))
                return Failed(FicheMessages.CustomerNotFound(lang, code));
            foreach (var h in _store.Fiches(company).Where(f => f.CUSTOMERCODE == code && (source <= 0 || f.SOURCE == source))
                         .OrderByDescending(f => f.DATE).ThenByDescending(f => f.TIME).ThenByDescending(f => f.LOGO_REC_REFNO))
            {
                var rates = (_store.Fiche(company, h.SOURCE, h.LOGO_REC_REFNO)?.GeneralDiscounts ?? new List<PriroVik.Model.lorlarixProcess.Fiche.eGeneralDiscount>())
                    .Select(d => d.DISCPER).ToList();
                while (rates.Count > 0 && rates[rates.Count - 1] <= 0)
                    rates.RemoveAt(rates.Count - 1);
                if (rates.Count > 0)
                    return Ok(rates, "OK");
            }
            return Failed(FicheListMessages.NoLastDiscounts(lang, code));
        }

        #endregion
    }

    /// <summary>The document list calls' own messages, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class FicheListMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string FicheNotFound(Languages l) => Pick(l, "Belge bulunamadı.", "Document not found");
        public static string FicheStillInErp(Languages l) => Pick(l, "Belge programda kayıtlı; önce programdan iptal edilmelidir.", "The document is still recorded in the ERP; cancel it there first");
        public static string DeliveredOrderCannotBeDeleted(Languages l) => Pick(l, "Sevkiyatı yapılmış sipariş silinemez.", "An order with deliveries cannot be deleted");
        public static string ApprovedOrderCannotBeDeleted(Languages l) => Pick(l, "Onaylı sipariş silinemez.", "An approved order cannot be deleted");
        public static string CommonFicheNotFound(Languages l) => Pick(l, "Ortak fiş bulunamadı.", "Shared draft not found");
        public static string CampaignNotFound(Languages l) => Pick(l, "Uygun kampanya bulunamadı.", "No campaign fits the document");
        public static string NoLastDiscounts(Languages l, string code) => Pick(l, "Müşterinin genel iskontolu belgesi yok: ", "The customer has no document with general discounts: ") + code;
        public static string ItemLine(Languages l) => Pick(l, "Malzeme", "Item");
        public static string DiscountLine(Languages l) => Pick(l, "Kampanya İndirimi", "Campaign discount");
        public static string FreeItemLine(Languages l) => Pick(l, "Promosyon", "Free item");
        public static string GeneralDiscountLine(Languages l) => Pick(l, "Genel İndirim", "General discount");
    }
}
