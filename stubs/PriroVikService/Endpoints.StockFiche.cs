// The PriroVik service replacement: the warehouse fiche calls (Fiche/SaveStockFiche, Fiche/SaveCountFicheToPriroVik, Fiche/StockFicheList, Fiche/GetStockFiche).
using System;
using System.Collections.Generic;
using System.Linq;
using MobileLanguages;
using PriroVik.EntityMain.Common.Company;
using PriroVik.Model;
using eTempFicheParameters = PriroVik.Model.lorlarixProcess.Fiche.eTempFicheParameters;
using eTempStockLine = PriroVik.Model.lorlarixProcess.Stock.eTempStockLine;
using STOCKFICHE = PriroVik.Model.lorlarixProcess.Stock.STOCKFICHE;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region StockFiche

        /// <summary>
        /// Fiche/SaveStockFiche (STOCKFICHE): stores a transfer (25), consumption (12), production (13) or fast production
        /// (200) fiche whose warehouses the company has (a transfer's two differ), with at least one line of an item card
        /// it has and every amount above zero; numbers it and moves the warehouse balances (Store.AddStockFiche).
        /// Answers the stored header (the app reads LOGO_REC_REFNO and DOCUMENT_NUMBER from it).
        /// </summary>
        [Call("Fiche/SaveStockFiche")]
        private eOperationResult<object> SaveStockFiche(string body)
        {
            var company = CompanyOf(body, out STOCKFICHE f);
            var t = f?.StockFiche?.TRCODE ?? 0;
            if (t != StockFicheTypes.Transfer && t != StockFicheTypes.Consumption && t != StockFicheTypes.Production && t != StockFicheTypes.FastProduction)
                return Failed(Messages.BadRequest(LanguageOf(body)));
            return StoreStockFiche(company, f, LanguageOf(body));
        }

        /// <summary>
        /// Fiche/SaveCountFicheToPriroVik (STOCKFICHE, TRCODE 50): stores a count fiche of a warehouse the company has, with
        /// at least one line of an item card it has; moves no balance; each line keeps the warehouse's balance and the
        /// difference counted minus balance (Store.AddStockFiche). Answers the stored header.
        /// </summary>
        [Call("Fiche/SaveCountFicheToPriroVik")]
        private eOperationResult<object> SaveCountFiche(string body)
        {
            var company = CompanyOf(body, out STOCKFICHE f);
            if (f?.StockFiche?.TRCODE != StockFicheTypes.Count)
                return Failed(Messages.BadRequest(LanguageOf(body)));
            return StoreStockFiche(company, f, LanguageOf(body));
        }

        private eOperationResult<object> StoreStockFiche(eCompanyInfo company, STOCKFICHE f, Languages lang)
        {
            var h = f.StockFiche;
            var warehouses = _store.Warehouses(company);
            if (!warehouses.Any(w => w.NR == h.MAIN_WAREHOUSE_NUMBER))
                return Failed(StockFicheMessages.WarehouseNotFound(lang, h.MAIN_WAREHOUSE_NUMBER));
            if (h.TRCODE == StockFicheTypes.Transfer)
            {
                if (!warehouses.Any(w => w.NR == h.TARGET_WAREHOUSE_NUMBER))
                    return Failed(StockFicheMessages.WarehouseNotFound(lang, h.TARGET_WAREHOUSE_NUMBER));
                if (h.TARGET_WAREHOUSE_NUMBER == h.MAIN_WAREHOUSE_NUMBER)
                    return Failed(StockFicheMessages.SameWarehouse(lang));
            }
            var lines = f.StockLine ?? new List<eTempStockLine>();
            if (lines.Count == 0)
                return Failed(StockFicheMessages.NoLines(lang));
            var cards = _store.Stock(company).Cards;
            var unknown = lines.FirstOrDefault(l => !cards.Any(c => c.CODE == l.STOCK_CODE));
            if (unknown != null)
                return Failed(StockFicheMessages.ItemNotFound(lang, unknown.STOCK_CODE));
            if (lines.Any(l => l.AMOUNT <= 0))
                return Failed(StockFicheMessages.AmountNotPositive(lang));
            foreach (var l in lines)
                l.STOCKREF = cards.First(c => c.CODE == l.STOCK_CODE).LOGICALREF;

            var saved = _store.AddStockFiche(company, f, out _);
            return Ok(saved.StockFiche, "OK");
        }

        /// <summary>
        /// Fiche/StockFicheList (eTempFicheParameters): the stored warehouse fiches of the type asked (TRCODE; -1 all) dated
        /// BeginDate..EndDate (yyyy-MM-dd), the salesman's own when OnlyOwnFiches; newest first.
        /// </summary>
        [Call("Fiche/StockFicheList")]
        private eOperationResult<object> StockFicheList(string body)
        {
            var company = CompanyOf(body, out eTempFicheParameters p);
            var begin = string.IsNullOrWhiteSpace(p.BeginDate) ? "" : p.BeginDate;
            var end = string.IsNullOrWhiteSpace(p.EndDate) ? "9999-12-31" : p.EndDate;
            var list = _store.StockFiches(company)
                .Where(f => p.TRCODE <= 0 || f.TRCODE == p.TRCODE)
                .Where(f => string.CompareOrdinal(f.DATE, begin) >= 0 && string.CompareOrdinal(f.DATE, end) <= 0)
                .Where(f => !p.OnlyOwnFiches || f.SALESMAN_ID == p.SalesmanID)
                .OrderByDescending(f => f.DATE).ThenByDescending(f => f.TIME).ThenByDescending(f => f.LOGO_REC_REFNO)
                .ToList();
            return Ok(list);
        }

        /// <summary>Fiche/GetStockFiche (eTempFicheParameters: TRCODE, LogoRecRefNo): a stored warehouse fiche with its lines.</summary>
        [Call("Fiche/GetStockFiche")]
        private eOperationResult<object> GetStockFiche(string body)
        {
            var company = CompanyOf(body, out eTempFicheParameters p);
            var f = _store.StockFiche(company, p.TRCODE, p.LogoRecRefNo);
            if (f == null)
                return Failed(StockFicheMessages.FicheNotFound(LanguageOf(body)));
            return Ok(f);
        }

        #endregion
    }

    /// <summary>The warehouse fiche calls' own messages, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class StockFicheMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string WarehouseNotFound(Languages l, int nr) => Pick(l, "Ambar bulunamadı: ", "Warehouse not found: ") + nr;
        public static string SameWarehouse(Languages l) => Pick(l, "Çıkış ve giriş ambarı aynı olamaz.", "The source and target warehouses cannot be the same");
        public static string NoLines(Languages l) => Pick(l, "Fişte satır yok.", "The fiche has no lines");
        public static string ItemNotFound(Languages l, string code) => Pick(l, "Malzeme kartı bulunamadı: ", "Item card not found: ") + code;
        public static string AmountNotPositive(Languages l) => Pick(l, "Satır miktarı sıfırdan büyük olmalıdır.", "The line amount must be greater than zero");
        public static string FicheNotFound(Languages l) => Pick(l, "Fiş bulunamadı.", "Fiche not found");
    }
}
