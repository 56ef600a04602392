// The PriroVik service replacement: the sales and purchase document calls (Fiche/SaveFiche, Fiche/PrepareTempFiche).
using System;
using System.Collections.Generic;
using System.Linq;
using MobileLanguages;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.User;
using PriroVik.Model;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Fiche

        /// <summary>
        /// Fiche/SaveFiche ({_Fiche: FICHE, UpdateStatus}): stores an invoice, waybill or order of a customer the company
        /// has, with at least one line of an item or service card it has and a document number no other document of its type
        /// carries; with APPLY_CAMPAIGN the campaigns that fit applied (ApplyCampaign); numbers it (LOGO_REC_REFNO, and DOCUMENT_NUMBER
        /// when it comes without one) and makes its effects (Store.AddFiche: customer balance, stock balances, reserves); a new
        /// document made on a route stop (ROOT_ENABLE) marks the stop done.
        /// Answers the stored header (the app reads LOGO_REC_REFNO, DOCUMENT_NUMBER and TIME from it).
        /// </summary>
        [Call("Fiche/SaveFiche")]
        private eOperationResult<object> SaveFiche(string body)
        {
            var o = JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            var company = CompanyOf(o["_Fiche"]?.ToString() ?? "{}", out FICHE f);
            var lang = LanguageOf(body);
            if (f?.FicheHeader == null)
                return Failed(Messages.BadRequest(lang));
            var h = f.FicheHeader;
            if (h.SOURCE != FicheSources.Invoice && h.SOURCE != FicheSources.Waybill && h.SOURCE != FicheSources.Order)
                return Failed(Messages.BadRequest(lang));

            var customers = _store.Customers(company).Cards;
            var customer = customers.FirstOrDefault(x => x.LOGICALREF == h.CUSTOMER_ID && x.CODE == h.CUSTOMERCODE)
                           ?? customers.FirstOrDefault(x => x.CODE == h.CUSTOMERCODE);
            if (customer == null)
                return Failed(FicheMessages.CustomerNotFound(lang, h.CUSTOMERCODE));
            h.CUSTOMER_ID = customer.LOGICALREF;

            var lines = f.FicheLines ?? new List<PriroVik.Model.lorlarixProcess.ItemLine.eTempItemLine>();
            if (lines.Count == 0)
                return Failed(FicheMessages.NoLines(lang));
            var stock = _store.Stock(company);
            var known = new HashSet<string>(stock.Cards.Concat(stock.ServiceCards).Select(c => c.CODE));
            var unknown = lines.FirstOrDefault(l => l.LINETYPE != 2 && !known.Contains(l.STOCK_CODE));
            if (unknown != null)
                return Failed(FicheMessages.ItemNotFound(lang, unknown.STOCK_CODE));
            if (lines.Any(l => l.LINETYPE != 2 && l.AMOUNT <= 0))
                return Failed(FicheMessages.AmountNotPositive(lang));

            var number = (h.DOCUMENT_NUMBER ?? "").Trim();
            if (number.Length > 0 && _store.Fiches(company).Any(x => x.SOURCE == h.SOURCE && x.TRCODE == h.TRCODE && x.DOCUMENT_NUMBER == number
                                                                && x.GUID != h.GUID && (h.LOGO_REC_REFNO <= 0 || x.LOGO_REC_REFNO != h.LOGO_REC_REFNO)))
                return Failed(FicheMessages.DocumentNumberUsed(lang, number));

            if (h.APPLY_CAMPAIGN)
                ApplyCampaign(company, f, lang); // the campaigns that fit, as Fiche/ShowCampaign shows them
            var saved = _store.AddFiche(company, f, out var isNew);
            // the route stop the document was made on is done (as a collection's)
            if (isNew && h.ROOT_ENABLE)
                _store.MarkRouteStop(company, h.ROOT_USERCODE, h.DATE, h.ROOT_ORDER_NUMBER, h.CUSTOMERCODE);
            return Ok(saved.FicheHeader, "OK");
        }

        /// <summary>
        /// Fiche/PrepareTempFiche ({Parameters: eTempFicheParameters, User: eUser}): the new document's header as the app's
        /// own FicheLocalDB.PrepareTempFiche makes it off-line, from the service's data: the customer card (by CustomerID, else
        /// CustomerCode) and its ship address (AddressID, else the first), the user's branch, factory, department, warehouse
        /// and salesman and the company's general settings (VAT, line currency type, e-invoice / e-waybill).
        /// </summary>
        [Call("Fiche/PrepareTempFiche")]
        private eOperationResult<object> PrepareTempFiche(string body)
        {
            var o = JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            var company = CompanyOf(o["Parameters"]?.ToString() ?? "{}", out PriroVik.Model.lorlarixProcess.Fiche.eTempFicheParameters p);
            var lang = LanguageOf(body);
            var code = o["User"]?["SysUser"]?["Code"]?.ToString();
            var user = string.IsNullOrEmpty(code) ? null : _store.UserInCompany(company, code);
            if (p == null || user == null)
                return Failed(Messages.UserNotAuthorizedForCompany(lang));

            var customers = _store.Customers(company);
            var c = customers.Cards.FirstOrDefault(x => x.LOGICALREF == p.CustomerID) ?? customers.Cards.FirstOrDefault(x => x.CODE == p.CustomerCode);
            if (c == null)
                return Failed(FicheMessages.CustomerNotFound(lang, p.CustomerCode));
            var addresses = customers.Addresses.Where(a => a.CLIENTREF == c.LOGICALREF).OrderBy(a => a.LOGICALREF).ToList();
            var a0 = addresses.FirstOrDefault(a => a.LOGICALREF == p.AddressID) ?? addresses.FirstOrDefault();
            var d = user.UserDetail;
            var g = user.GeneralSettings ?? new eGeneralSettings();
            var now = DateTime.Now;

            var f = new PriroVik.Model.lorlarixProcess.Fiche.eTempFiche
            {
                SHIP_ADDRESS_ID = a0 == null ? 0 : a0.LOGICALREF,
                SALESMAN_ID = d.Salesman == null ? 0 : d.Salesman.LOGICALREF,
                TRADING_GRP = c.TRADINGGRP,
                SOURCE = p.FicheSource,
                TRCODE = p.TRCODE,
                STATUS = (int)eTempFicheStatus.Active,
                ADDRESS1 = a0 == null ? "" : a0.ADDR1,
                ADDRESS2 = a0 == null ? "" : a0.ADDR2,
                ADDRESS_CODE_NAME = a0 == null ? "" : a0.CODE + " - " + a0.NAME,
                CUSTOMER_ID = c.LOGICALREF,
                CUSTOMERCODE = c.CODE,
                CUSTOMERNAME = c.DEFINITION_,
                CUSTOMERSPECODE = c.SPECODE,
                CITY = a0 == null ? "" : a0.CITY,
                TOWN = a0 == null ? "" : a0.TOWN,
                DISTRIC = a0 == null ? "" : a0.DISTRICT,
                COUNTRY = a0 == null ? "" : a0.COUNTRY,
                TAXOFFICE = c.TAXOFFICE,
                TAXNUMBER = c.TAXNR,
                TCKNUMBER = c.TCKNO,
                GUID = code + "_" + Guid.NewGuid().ToString("N"),
                GEN_DISC_RATE = c.DISCRATE,
                DISC_TYPE = c.DISCTYPE,
                PAYMENT_REF = c.PAYMENTREF,
                EMAIL = a0 == null ? "" : a0.EMAILADDR,
                DATE = now.ToString("yyyy-MM-dd"),
                TIME = now.ToString("HH:mm"),
                BRANCH_NR = d.Branch == null ? 0 : d.Branch.NR,
                BRANCH_CODE = d.Branch == null ? "" : d.Branch.NAME,
                FACTORY_NR = d.Factory == null ? 0 : d.Factory.NR,
                DEPARTMENT_NR = d.Department == null ? 0 : d.Department.NR,
                WAREHOUSE_NUMBER = d.Warehouse == null ? 0 : d.Warehouse.NR,
                WAREHOUSE_CODE = d.Warehouse == null ? "" : d.Warehouse.NAME,
                WAREHOUSE_COST_GROUP = d.Warehouse == null ? 0 : d.Warehouse.COSTGRP,
                VAT_RATE = g.GeneralVat,
                LINEEXCTYP = g.LineExchangeType,
                ROOT_ENABLE = p.RootEnabled,
                ROOT_ORDER_ENABLE = p.RootOrderEnabled,
                ROOT_ORDER_NUMBER = p.RootOrderNumber,
                ROOT_USERCODE = code,
                PREPAYMENT_TOTAL = p.PrePaymentTotal,
                PREPAYMENT_REMAINED = p.PrePaymentRemained,
                PREPAYMENT_ACTIVE = p.PrePaymentActive,
                IS_EINVOCE_CUSTOMER = g.UsingEinvoice && c.IS_EINVOCE_CUSTOMER == 1 ? 1 : 0,
                IS_EARCHIVE_CUSTOMER = g.UsingEinvoice && c.IS_EINVOCE_CUSTOMER == 0 ? 1 : 0,
                IS_EWAYBILL_CUSTOMER = g.UsingEWaybill && c.IS_EWAYBILL_CUSTOMER == 1 ? 1 : 0,
                IS_EWAYBILL_ARCHIVE_CUSTOMER = g.UsingEWaybill && c.IS_EWAYBILL_CUSTOMER == 0 ? 1 : 0,
                INSTEADOF_DESP = c.INSTEADOFDESP,
                TRANSPORTER_CODE = d.TRANSPORTER_CODE,
                DRV_NAME = d.DRV_NAME,
                DRV_SURNAME = d.DRV_SURNAME,
                DRV_TCK = d.DRV_TCK,
                DRV_PLATENO = d.DRV_PLATENO,
            };
            if (f.LINEEXCTYP == 2)
            {
                f.TRCURRCODE = c.CURRENCY_NAME;
                f.TRCURR = c.CURRENCY;
            }
            // e-fatura / e-irsaliye: as the app decides it off-line
            var einvoice = f.IS_EINVOCE_CUSTOMER == 1;
            if (f.SOURCE == FicheSources.Invoice || f.SOURCE == FicheSources.Order || !g.UsingEWaybill)
            {
                if ((f.SOURCE == FicheSources.Invoice || f.SOURCE == FicheSources.Order) && g.UsingEinvoice)
                {
                    f.E_INVOICE = (int)(einvoice ? eDocumentGenerationTransactionType.eInvoice : eDocumentGenerationTransactionType.eArchiveInvoice);
                    f.E_INVOICE_SENARYO = einvoice ? (c.EINVOCE_PROFIL == 0 ? g.DefaultEInvoiceSenaryo : c.EINVOCE_PROFIL) : (int)eEinvoice.eEInovice_Temmeluname;
                }
            }
            else
            {
                f.E_INVOICE = (int)(einvoice ? eDocumentGenerationTransactionType.eInvoice : eDocumentGenerationTransactionType.eArchiveInvoice);
                f.E_INVOICE_SENARYO = einvoice ? (c.EINVOCE_PROFIL == 0 ? g.DefaultEInvoiceSenaryo : c.EINVOCE_PROFIL) : (int)eEInvoice_WayBill.eArchiveInvoice;
                f.E_WAYBILL = (int)eDocumentGenerationTransactionType.eWaybill;
                f.E_WAYBILL_SENARYO = einvoice ? (int)eEinvoice.eEInovice_Temmeluname : (int)eEWayBill._Despatch;
            }
            return Ok(f, "OK");
        }

        #endregion
    }

    /// <summary>The document calls' own messages, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class FicheMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string CustomerNotFound(Languages l, string code) => Pick(l, "Cari kart bulunamadı: ", "Customer card not found: ") + code;
        public static string NoLines(Languages l) => Pick(l, "Fişte satır yok.", "The document has no lines");
        public static string ItemNotFound(Languages l, string code) => Pick(l, "Malzeme kartı bulunamadı: ", "Item card not found: ") + code;
        public static string DocumentNumberUsed(Languages l, string number) => Pick(l, "Bu belge numarası daha önce kullanılmış: ", "This document number is already in use: ") + number;
        public static string AmountNotPositive(Languages l) => Pick(l, "Satır miktarı sıfırdan büyük olmalıdır.", "The line amount must be greater than zero");
    }
}
