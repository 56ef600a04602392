// The PriroVik service replacement: the collection calls (Fiche/SaveCollection, Fiche/GetAllCollection).
using System;
using System.Linq;
using MobileLanguages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.lorlarixProcess.Collection;
using PriroVik.Model;
using eCollection = PriroVik.Model.lorlarixProcess.Collection.eCollection;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Collection

        /// <summary>
        /// Fiche/SaveCollection ({Collection: eCollection, Company}): stores a cash (SOURCE 38), credit card (39),
        /// check or bond (5, DOC_TYPE 1/2) collection or a cash payment (40) of a customer the company has, with a
        /// cash card (38, 40) or bank card (39) it has and a total above zero; numbers it (LOGOREC_REFNO, and
        /// DOCUMENT_NUMBER when it comes without one) and moves the customer's balance: a collection lowers it,
        /// a payment raises it. A collection sent again (same GUID) is answered as stored, without moving the
        /// balance twice.
        /// </summary>
        [Call("Fiche/SaveCollection")]
        private eOperationResult<object> SaveCollection(string body)
        {
            var company = CompanyOf(body, out JObject o);
            var lang = LanguageOf(body);
            var c = o["Collection"]?.ToObject<eCollection>();
            if (c == null)
                return Failed(Messages.BadRequest(lang));

            var customers = _store.Customers(company).Cards;
            var customer = customers.FirstOrDefault(x => x.LOGICALREF == c.CUSTOMER_ID && x.CODE == c.CUSTOMER_CODE)
                           ?? customers.FirstOrDefault(x => x.CODE == c.CUSTOMER_CODE);
            if (customer == null)
                return Failed(CollectionMessages.CustomerNotFound(lang, c.CUSTOMER_CODE));
            if (c.TOTAL <= 0)
                return Failed(CollectionMessages.TotalNotPositive(lang));
            switch (c.SOURCE)
            {
                case Tiger.Transactions.BillSource.Collection:
                case Tiger.Transactions.BillSource.Payment:
                    if (!_store.CashCards(company).Any(x => x.CODE == c.CARD_CODE))
                        return Failed(CollectionMessages.CashCardNotFound(lang, c.CARD_CODE));
                    break;
                case Tiger.Transactions.BillSource.P_CARD:
                    if (!_store.BankCards(company).Any(x => x.CODE == c.CARD_CODE))
                        return Failed(CollectionMessages.BankCardNotFound(lang, c.CARD_CODE));
                    break;
                case Tiger.Transactions.BillSource.Bank:
                    if (c.DOC_TYPE != Tiger.Transactions.CreditCheck.DocType.CheckReceipt && c.DOC_TYPE != Tiger.Transactions.CreditCheck.DocType.BondReceipt)
                        return Failed(Messages.BadRequest(lang));
                    if (string.IsNullOrWhiteSpace(c.CHECK_BOND_NUMBER))
                        return Failed(CollectionMessages.CheckBondNumberEmpty(lang));
                    break;
                default:
                    return Failed(Messages.BadRequest(lang));
            }

            c.CUSTOMER_ID = customer.LOGICALREF;
            var saved = _store.AddCollection(company, c, out var isNew);
            if (isNew)
            {
                var amount = c.SOURCE == Tiger.Transactions.BillSource.Payment ? c.TOTAL : -c.TOTAL;
                _store.AddToCustomerBalance(company, customer.LOGICALREF, customer.CURRENCY, customer.CURRENCY_NAME, amount);
                // the route stop of the collection is done (as a visit's)
                if (c.RootEnable)
                    _store.MarkRouteStop(company, c.RootUserCode, c.DATE, c.RootOrderNumber, c.CUSTOMER_CODE);
            }
            return Ok(saved, "OK");
        }

        /// <summary>
        /// Fiche/GetAllCollection (eCollectionSP): the stored collections dated BeginDate..EndDate (yyyy-MM-dd),
        /// of one customer when CustomerID or CustomerCode is given, of the salesman when OnlyOwnFiches; newest first.
        /// </summary>
        [Call("Fiche/GetAllCollection")]
        private eOperationResult<object> GetAllCollection(string body)
        {
            var company = CompanyOf(body, out eCollectionSP p);
            var begin = string.IsNullOrWhiteSpace(p.BeginDate) ? "" : p.BeginDate;
            var end = string.IsNullOrWhiteSpace(p.EndDate) ? "9999-12-31" : p.EndDate;
            var list = _store.Collections(company)
                .Where(c => string.CompareOrdinal(c.DATE, begin) >= 0 && string.CompareOrdinal(c.DATE, end) <= 0)
                .Where(c => p.CustomerID <= 0 || c.CUSTOMER_ID == p.CustomerID)
                .Where(c => string.IsNullOrWhiteSpace(p.CustomerCode) || c.CUSTOMER_CODE == p.CustomerCode)
                .Where(c => !p.OnlyOwnFiches || c.SALESMAN_ID == p.SalesmanID)
                .OrderByDescending(c => c.DATE).ThenByDescending(c => c.TIME).ThenByDescending(c => c.LOGOREC_REFNO)
                .ToList();
            return Ok(list);
        }

        #endregion
    }

    /// <summary>The collection calls' own messages, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class CollectionMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string CustomerNotFound(Languages l, string code) => Pick(l, "Cari kart bulunamadı: ", "Customer card not found: ") + code;
        public static string TotalNotPositive(Languages l) => Pick(l, "Tahsilat tutarı sıfırdan büyük olmalıdır.", "The amount must be greater than zero");
        public static string CashCardNotFound(Languages l, string code) => Pick(l, "Kasa kartı bulunamadı: ", "Cash card not found: ") + code;
        public static string BankCardNotFound(Languages l, string code) => Pick(l, "Banka hesabı bulunamadı: ", "Bank account not found: ") + code;
        public static string CheckBondNumberEmpty(Languages l) => Pick(l, "Çek / senet numarası boş olamaz.", "The check / bond number cannot be empty");
    }
}
