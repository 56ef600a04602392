/*
 * Reads stock data for the active user and company from a local SQLite file named Stock.db3: card
 * searches, single-card lookups by id, code or barcode, balances, sales conditions, units, package
 * breakdowns and variants. Most public lookups run on Task.Run and turn any exception into null or
 * 0 rather than letting it reach the caller. The search and lookup methods share one price-type
 * rule taken from the active fiche, apply the user's special-code and cypher-code filters, and
 * then enrich the loaded cards with prices, balances, units and sizes in separate queries.
 * Barcodes and customer last prices come from a second file, General.db3, opened per call. Queries
 * on the shared stock connection are mostly wrapped in a lock on one shared object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.SalesCondition;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.General;

namespace PriroVik.SQLiteManager.Stock
{
    /// <summary>
    /// Each instance owns one connection to the company's Stock.db3 and one lock object, so callers
    /// that need the same lock must share an instance.
    /// </summary>
    public class StockLocalDB : WorkerBase
    {
        /// <summary>
        /// The active user's authorization and general settings are read once, at construction.
        /// Settings read through _General (warehouse price type, price and total decimals) stay
        /// fixed for this instance even if the user's settings later change.
        /// </summary>
        private eAuthorization _Auth;
        private eGeneralSettings _General;

        /// <summary>
        /// Connection to Stock.db3 used by every method here except the barcode and
        /// customer-last-price lookups, which go to General.db3.
        /// </summary>
        SQLite.SQLiteConnection _sqLiteConnection;

        /// <summary>
        /// Guards queries on _sqLiteConnection. C# locks are reentrant on the same thread, so a
        /// method that holds it, such as VariantBalance, can call another that takes it again, such
        /// as StockVariantList, without blocking.
        /// </summary>
        object locker = new object();

        /// <summary>
        /// Requires sData.ActiveUser to be set, because its AuthorizationDetail and GeneralSettings
        /// are dereferenced here. The connection comes from the platform implementation of
        /// ISqLiteConnection resolved through the Xamarin.Forms DependencyService.
        /// </summary>
        public StockLocalDB()
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;

            string fileName = "Stock.db3";
            string path = sData.CompanyDBPath();

            _sqLiteConnection = Xamarin.Forms.DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(path, fileName);
        }

        /// <summary>
        /// Searches active stock cards whose NAME or CODE contains Code, then adds balances and, if
        /// allowed, prices. Returns a list sorted by NAME, or null when nothing matches or any
        /// query fails. It never returns an empty list. The user's special codes and cypher codes
        /// narrow the match further.
        /// </summary>
        public Task<List<eStockCard>> stockCardList(string Code, bool fromAutoComplete)
        {
            return Task.Run(() =>
            {
                eActiveFiche activeFiche = sData.ActiveFiche == null ? null : sData.ActiveFiche;

                eUser activeUser = Equals(sData.ActiveUser, null) ? null : sData.ActiveUser;

                // Price type defaults to 2 and becomes 1 for a fiche whose InputOutput is 1. For
                // transaction codes 25, 12, 13 and 200, a nonzero WarehousePrice setting replaces
                // it. For example, InputOutput 0, TRCODE 12 and WarehousePrice 4 give 4. The same
                // rule is repeated in stockCardListByGroup and in all three single-card lookups.
                var PriceType = 2;

                if (activeFiche != null)
                {
                    PriceType = activeFiche.InputOutput == 1 ? 1 : 2;

                    if (activeFiche.TRCODE == 25 || activeFiche.TRCODE == 12 || activeFiche.TRCODE == 13 || activeFiche.TRCODE == 200)
                    {
                        if (this._General.WarehousePrice != 0)
                        {
                            PriceType = this._General.WarehousePrice;
                        }
                    }

                }

                // ToUpper and ToLower use the current culture. SQLite's NOCASE collation folds
                // only ASCII letters, so the search text is expanded into spellings with and
                // without Turkish letters. For input "cig", upperUpperCorrect is "CIG",
                // upperLowerCorrect "ÇİĞ", lowerLowerCorrect "cıg" and lowerUpperCorrect "çiğ".
                var divideText = Code;
                var upperUpperCorrect = divideText.ToUpper().Replace('Ü', 'U').Replace('İ', 'I').Replace('Ö', 'O').Replace('Ç', 'C').Replace('Ş', 'S').Replace('Ğ', 'G');
                var upperLowerCorrect = divideText.ToUpper().Replace('U', 'Ü').Replace('I', 'İ').Replace('O', 'Ö').Replace('C', 'Ç').Replace('S', 'Ş').Replace('G', 'Ğ');
                var lowerLowerCorrect = divideText.ToLower().Replace('ü', 'u').Replace('i', 'ı').Replace('ö', 'o').Replace('ç', 'c').Replace('ş', 's').Replace('ğ', 'g');
                var lowerUpperCorrect = divideText.ToLower().Replace('u', 'ü').Replace('ı', 'i').Replace('o', 'ö').Replace('c', 'ç').Replace('s', 'ş').Replace('g', 'ğ');
                var ToUpper = divideText.ToUpper();
                var ToLower = divideText.ToLower();

                // These fourteen values fill the fourteen LIKE placeholders strictly by position.
                // In order they are: raw text for NAME then CODE, the four variants for NAME, the
                // same four for CODE, upper then lower for CODE, and upper then lower for NAME.
                // Adding a LIKE clause without an argument at the matching position shifts every
                // later binding.
                List<Object> args = new List<object>();

                args.Add("%" + divideText + "%");
                args.Add("%" + divideText + "%");
                args.Add("%" + upperUpperCorrect + "%");
                args.Add("%" + upperLowerCorrect + "%");
                args.Add("%" + lowerLowerCorrect + "%");
                args.Add("%" + lowerUpperCorrect + "%");
                args.Add("%" + upperUpperCorrect + "%");
                args.Add("%" + upperLowerCorrect + "%");
                args.Add("%" + lowerLowerCorrect + "%");
                args.Add("%" + lowerUpperCorrect + "%");
                args.Add("%" + ToUpper + "%");
                args.Add("%" + ToLower + "%");
                args.Add("%" + ToUpper + "%");
                args.Add("%" + ToLower + "%");

                // An empty or blank search returns at most 50 rows and a real search at most 500.
                // Autocomplete callers always get up to 500, even for blank input.
                string limit = string.IsNullOrWhiteSpace(Code) ? " LIMIT 50" : " LIMIT 500";

                if (fromAutoComplete) { limit = " LIMIT 500 "; }

                // Special-code filters are added only for the user's nonblank SSpecode values.
                // Each appends one "AND column = ?" clause and its value to args, in the same
                // order, after the fourteen LIKE arguments, because spesCode follows the LIKE
                // group in the SQL.
                string spesCode = "";

                if (activeUser.UserDetail.isActiveSSpecodes)
                {
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode1))
                    {
                        spesCode += " AND SPECODE= ?";
                        args.Add(activeUser.UserDetail.SSpecode1);
                    }
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode2))
                    {
                        spesCode += " AND SPECODE2= ?";
                        args.Add(activeUser.UserDetail.SSpecode2);
                    }
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode3))
                    {
                        spesCode += " AND SPECODE3= ?";
                        args.Add(activeUser.UserDetail.SSpecode3);
                    }
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode4))
                    {
                        spesCode += " AND SPECODE4= ?";
                        args.Add(activeUser.UserDetail.SSpecode4);
                    }
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode5))
                    {
                        spesCode += " AND SPECODE5= ?";
                        args.Add(activeUser.UserDetail.SSpecode5);
                    }
                }

                // When cypher codes are enabled, GeneralLocalDB supplies the user's allowed codes
                // for stock cards. EditCyphCodes turns them into text that is placed directly
                // inside an IN (...) clause, so it adds no bound arguments. An empty code set adds
                // no restriction.
                if (activeUser.UserDetail.isActiveCyphCodes)
                {

                    using (GeneralLocalDB GenDB = new GeneralLocalDB())
                    {
                        string userCyphCodes = GenDB.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                        if (!string.IsNullOrWhiteSpace(userCyphCodes))
                        {
                            string CypchCodeLine = GenDB.EditCyphCodes(userCyphCodes);
                            spesCode += " AND CYPHCODE IN (" + CypchCodeLine + ") ";
                        }
                    }
                }

                // Only tracking types 0 to 3 are listed. Together with SPECODE5 != '-1' and ACTIVE
                // = 0 in the WHERE clause, this excludes some cards from every search here.
                string trackType = " AND TRACKTYPE IN (0,1,2,3) ";

                // Final clause order is: fixed filters, the OR group of LIKE tests, special and
                // cypher codes, tracking types, then LIMIT. Positional arguments must follow this
                // order.
                string sqlQ = "SELECT * FROM eStockCard " +
                              " WHERE SPECODE5!='-1' AND ACTIVE=0 AND (NAME LIKE ?  COLLATE NOCASE" +
                              " OR  CODE LIKE ?  COLLATE NOCASE" +
                              " OR NAME LIKE ?  COLLATE NOCASE" +
                              " OR NAME LIKE ?  COLLATE NOCASE" +
                              " OR NAME LIKE ?  COLLATE NOCASE" +
                              " OR NAME LIKE ?  COLLATE NOCASE" +
                              " OR  CODE LIKE ?  COLLATE NOCASE" +
                              " OR  CODE LIKE ?  COLLATE NOCASE" +
                              " OR  CODE LIKE ?  COLLATE NOCASE" +
                              " OR  CODE LIKE ? COLLATE NOCASE " +
                              " OR  CODE LIKE ?  COLLATE NOCASE" +
                              " OR  CODE LIKE ? COLLATE NOCASE " +
                              " OR NAME LIKE ?  COLLATE NOCASE" +
                              " OR NAME LIKE ?  COLLATE NOCASE ) " + spesCode + " " + trackType + " " + limit;

                List<eStockCard> Card = null;

                try
                {
                    //-----------------------------------------
                    string generalDBPath = sData.CompanyDBPath();
                    ISqLiteConnection sqlConnection = Xamarin.Forms.DependencyService.Get<ISqLiteConnection>();
                    var generalConnection = sqlConnection.GetSqLiteConnection(generalDBPath, "General.db3");

                    List<eStockCard> foundCards = null;

                    // Only this query runs under the lock. The price and balance reads below use
                    // the same connection without it.
                    lock (locker)
                    {
                        foundCards = _sqLiteConnection.Query<eStockCard>(sqlQ, args.ToArray());
                    }



                    if (foundCards != null && foundCards.Count > 0)
                    {
                        List<eStockPrice> Prices = null;
                        // Prices of the chosen type are read in one query for all cards and
                        // filtered per card in memory, instead of one query per card. This happens
                        // only when the user may see sales prices in card lists.
                        if (activeUser.AuthorizationDetail.ShowSalesPriceInCardList)
                        {
                             Prices = _sqLiteConnection.Table<eStockPrice>().Where(v => v.TYPE == PriceType).ToList();
                        }

                        var itemsRef = new List<int>();
                        for (int i = 0; i < foundCards.Count; i++)
                        {
                            var eCard = foundCards[i];
                            eCard.Price = null;
                            if (activeUser.AuthorizationDetail.ShowSalesPriceInCardList && Prices != null && Prices.Count > 0)
                            {
                                eCard.Price = Prices.Where(z => z.STOCKREF == eCard.LOGICALREF).ToList();
                            }

                            // List entries are returned without units and with an empty picture.
                            // Each card's LOGICALREF is collected for the single balance query
                            // that follows.
                            eCard.Units = null;
                            eCard.PICTURE = "";
                            itemsRef.Add(eCard.LOGICALREF);

                        }
                        // With the general warehouse balance setting, balances come from the row
                        // whose warehouse number is -1, which WareHouseBalance labels as the
                        // all-warehouse total. Otherwise they come from the user's own warehouse
                        // number.
                        var WareHouseNR = activeUser.GeneralSettings.UseGeneralWarehouseBalance ? -1 : activeUser.UserDetail.Warehouse.NR;
                        // itemsRef.Contains in the LINQ predicate lets all found cards' balances
                        // load in one query rather than one per card.
                        var Balances = _sqLiteConnection.Table<eStockBalance>().Where(v => itemsRef.Contains(v.STOCKREF) && v.WAREHOUESE_NR == WareHouseNR).ToList();

                        Card = new List<eStockCard>();

                        if (Balances != null && Balances.Count > 0)
                        {
                            // A card with no balance row keeps whatever balance values it was
                            // loaded with. For a matching row, available balance is balance minus
                            // reserved: BALANCE 10 and RESERVED 3 give AVAILABLE_BALANCE 7.
                            for (int i = 0; i < foundCards.Count; i++)
                            {
                                var eCard = foundCards[i];
                                var balance = Balances.FirstOrDefault(f => f.STOCKREF == eCard.LOGICALREF);
                                if (balance != null)
                                {
                                    eCard.BALANCE = balance.BALANCE;
                                    eCard.RESERVED = balance.RESERVED;
                                    eCard.AVAILABLE_BALANCE = eCard.BALANCE - eCard.RESERVED;
                                }
                            }
                        }

                        Card = foundCards.ToList();
                    }

                    // Card stays null when the query found nothing, so callers must handle null as
                    // "no results".
                    if (Card != null)
                    {
                        Card = Card.OrderBy(f => f.NAME).ToList();
                    }

                    return Card;
                }
                catch (Exception)
                {
                    return null;
                }
            });
        }


        /// <summary>
        /// Lists active stock cards whose group column equals GroupCode. Prices, balances, ordering
        /// and the null-on-empty or error result follow stockCardList exactly. There is no text
        /// search and no LIMIT.
        /// </summary>
        public Task<List<eStockCard>> stockCardListByGroup(string GroupCode, string GroupCodeArea)
        {
            return Task.Run(() =>
            {
                eActiveFiche activeFiche = sData.ActiveFiche == null ? null : sData.ActiveFiche;

                eUser activeUser = Equals(sData.ActiveUser, null) ? null : sData.ActiveUser;

                var PriceType = 2;

                if (activeFiche != null)
                {
                    PriceType = activeFiche.InputOutput == 1 ? 1 : 2;

                    if (activeFiche.TRCODE == 25 || activeFiche.TRCODE == 12 || activeFiche.TRCODE == 13 || activeFiche.TRCODE == 200)
                    {
                        if (this._General.WarehousePrice != 0)
                        {
                            PriceType = this._General.WarehousePrice;
                        }
                    }

                }


                // The column tested defaults to STGRPCODE. A caller-given column name replaces it
                // only when its trimmed text is made solely of letters, digits and underscores;
                // otherwise the default is kept silently. The name is concatenated into the SQL,
                // while GroupCode itself is bound as a parameter.
                var GroupCodeAreaName = " STGRPCODE= ? ";

                if (!string.IsNullOrWhiteSpace(GroupCodeArea) && GroupCodeArea.Trim().All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                {
                    GroupCodeAreaName = GroupCodeArea + "= ? ";
                }
                List<Object> args = new List<object>();

                // GroupCode must be the first argument because its placeholder comes before the
                // special-code placeholders in the SQL built below.
                args.Add(GroupCode);

                string spesCode = "";

                if (activeUser.UserDetail.isActiveSSpecodes)
                {
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode1))
                    {
                        spesCode += " AND SPECODE= ?";
                        args.Add(activeUser.UserDetail.SSpecode1);
                    }
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode2))
                    {
                        spesCode += " AND SPECODE2= ?";
                        args.Add(activeUser.UserDetail.SSpecode2);
                    }
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode3))
                    {
                        spesCode += " AND SPECODE3= ?";
                        args.Add(activeUser.UserDetail.SSpecode3);
                    }
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode4))
                    {
                        spesCode += " AND SPECODE4= ?";
                        args.Add(activeUser.UserDetail.SSpecode4);
                    }
                    if (!string.IsNullOrWhiteSpace(activeUser.UserDetail.SSpecode5))
                    {
                        spesCode += " AND SPECODE5= ?";
                        args.Add(activeUser.UserDetail.SSpecode5);
                    }
                }

                if (activeUser.UserDetail.isActiveCyphCodes)
                {

                    using (GeneralLocalDB GenDB = new GeneralLocalDB())
                    {
                        string userCyphCodes = GenDB.CyphCode(new eCyphCode() { ModuleName = CyphCodes.StockCard }, true);
                        if (!string.IsNullOrWhiteSpace(userCyphCodes))
                        {
                            string CypchCodeLine = GenDB.EditCyphCodes(userCyphCodes);
                            spesCode += " AND CYPHCODE IN (" + CypchCodeLine + ") ";
                        }
                    }
                }

                string trackType = " AND TRACKTYPE IN (0,1,2,3) ";

                // Clause order is: fixed filters, tracking types, group column test, then special
                // and cypher codes. Argument order follows it.
                string sqlQ = "SELECT * FROM eStockCard " +
                              " WHERE SPECODE5!='-1' AND ACTIVE=0  " + trackType + " AND " + GroupCodeAreaName + " " + spesCode + " ";

                List<eStockCard> Card = null;

                try
                {
                    //-----------------------------------------
                    string generalDBPath = sData.CompanyDBPath();
                    ISqLiteConnection sqlConnection = Xamarin.Forms.DependencyService.Get<ISqLiteConnection>();
                    var generalConnection = sqlConnection.GetSqLiteConnection(generalDBPath, "General.db3");

                    List<eStockCard> foundCards = null;

                    lock (locker)
                    {
                        foundCards = _sqLiteConnection.Query<eStockCard>(sqlQ, args.ToArray());
                    }



                    if (foundCards != null && foundCards.Count > 0)
                    {
                        List<eStockPrice> Prices = null;
                        if (activeUser.AuthorizationDetail.ShowSalesPriceInCardList)
                        {
                            Prices = _sqLiteConnection.Table<eStockPrice>().Where(v => v.TYPE == PriceType).ToList();
                        }

                        var itemsRef = new List<int>();
                        for (int i = 0; i < foundCards.Count; i++)
                        {
                            var eCard = foundCards[i];
                            eCard.Price = null;
                            if (activeUser.AuthorizationDetail.ShowSalesPriceInCardList && Prices != null && Prices.Count > 0)
                            {
                                eCard.Price = Prices.Where(z => z.STOCKREF == eCard.LOGICALREF).ToList();
                            }

                            eCard.Units = null;
                            eCard.PICTURE = "";
                            itemsRef.Add(eCard.LOGICALREF);

                        }
                        var WareHouseNR = activeUser.GeneralSettings.UseGeneralWarehouseBalance ? -1 : activeUser.UserDetail.Warehouse.NR;
                        var Balances = _sqLiteConnection.Table<eStockBalance>().Where(v => itemsRef.Contains(v.STOCKREF) && v.WAREHOUESE_NR == WareHouseNR).ToList();

                        Card = new List<eStockCard>();

                        if (Balances != null && Balances.Count > 0)
                        {
                            for (int i = 0; i < foundCards.Count; i++)
                            {
                                var eCard = foundCards[i];
                                var balance = Balances.FirstOrDefault(f => f.STOCKREF == eCard.LOGICALREF);
                                if (balance != null)
                                {
                                    eCard.BALANCE = balance.BALANCE;
                                    eCard.RESERVED = balance.RESERVED;
                                    eCard.AVAILABLE_BALANCE = eCard.BALANCE - eCard.RESERVED;
                                }
                            }
                        }

                        Card = foundCards.ToList();
                    }

                    if (Card != null)
                    {
                        Card = Card.OrderBy(f => f.NAME).ToList();
                    }

                    return Card;
                }
                catch (Exception)
                {
                    return null;
                }
            });
        }

        /// <summary>
        /// Loads one active card by LOGICALREF with full detail: balance, prices of the current
        /// price type, units, the customer's last prices, variants, a minimum cost price and
        /// defined-area sizes. Returns null when no active card exists or when any outer step
        /// throws.
        /// </summary>
        public Task<eStockCard> GetStockCard(int ItemRef, int? CustomerID)
        {
            return Task.Run(async () =>
            {
                eStockCard card = null;

                eActiveFiche activeFiche = sData.ActiveFiche == null ? null : sData.ActiveFiche;

                eUser activeUser = Equals(sData.ActiveUser, null) ? null : sData.ActiveUser;

                var PriceType = 2;

                if (activeFiche != null)
                {
                    PriceType = activeFiche.InputOutput == 1 ? 1 : 2;

                    if (activeFiche.TRCODE == 25 || activeFiche.TRCODE == 12 || activeFiche.TRCODE == 13 || activeFiche.TRCODE == 200)
                    {
                        if (this._General.WarehousePrice != 0)
                        {
                            PriceType = this._General.WarehousePrice;
                        }
                    }

                }

                try
                {
                    string generalDBPath = sData.CompanyDBPath();
                    ISqLiteConnection sqlConnection = Xamarin.Forms.DependencyService.Get<ISqLiteConnection>();
                    var generalConnection = sqlConnection.GetSqLiteConnection(generalDBPath, "General.db3");

                    lock (locker)
                    {

                        // sqlite-net's Get throws when no row matches, so a missing or inactive
                        // card becomes null here instead of aborting the whole lookup.
                        try
                        {
                            card = _sqLiteConnection.Get<eStockCard>(s => s.LOGICALREF == ItemRef && s.ACTIVE == 0);
                        }
                        catch (Exception)
                        {
                            card = null;
                        }

                    }

                    if (card != null)
                    {
                        // The balance source follows the same rule as the list methods: row -1 for
                        // the general balance, otherwise the user's warehouse. The
                        // negative-balance control type decides whether StockBalance returns the
                        // raw or the available balance.
                        var WareHouseNR = activeUser.GeneralSettings.UseGeneralWarehouseBalance ? -1 : activeUser.UserDetail.Warehouse.NR;

                        var Parameters = new eStockBalanceSP()
                        {
                            StockRef = card.LOGICALREF,
                            WarehouseNumber = WareHouseNR,
                            NegativeBalanceControlType = activeUser.GeneralSettings.NegativeBalanceControlType
                        };

                        // StockBalance takes the lock itself and runs on its own task, so it is
                        // awaited before and outside the locked blocks below.
                        card.BALANCE = await StockBalance(Parameters);
                        //-----------
                        List<eStockPrice> Prices;
                        List<eStockUnit> Unit;
                        List<eCustomerLastPrice> CustomerLastPrice = null;
                        //-----------
                        lock (locker)
                        {
                            Prices = _sqLiteConnection.Table<eStockPrice>().Where(v => v.STOCKREF == ItemRef && v.TYPE == PriceType).ToList();
                        }
                        //-----------
                        lock (locker)
                        {
                            Unit = _sqLiteConnection.Table<eStockUnit>().Where(v => v.ITEMREF == ItemRef).ToList();
                        }
                        //-----------
                        if (CustomerID != null && CustomerID > 0)
                        {
                            lock (locker)
                            {
                                CustomerLastPrice = generalConnection.Table<eCustomerLastPrice>().Where(v => v.ITEM_ID == ItemRef && v.CUSTOMER_ID == CustomerID).ToList();
                            }
                        }
                        //-----------
                        if (card.CANCONFIGURE == 1)
                        {
                            card.Variants = StockVariantList(card.LOGICALREF);
                        }
                        //-----------
                        card.Price = Prices;
                        card.Units = Unit;
                        card.CustomerLastPrice = CustomerLastPrice;
                        card.Top10PurchasePrice = null;

                        try
                        {
                            // With minimum price control on, COST_PRICE is taken from the type-1
                            // price with the highest PRIORITY, raised by MinPriceRate percent and
                            // rounded to PriceDecimal. For example, price 100, rate 15 and 2
                            // decimals give 100 + 15 = 115. A nonpositive price or rate leaves it
                            // unraised.
                            if (activeUser.AuthorizationDetail.MinPriceControl)
                            {
                                lock (locker)
                                {
                                    List<eStockPrice> Price1 = _sqLiteConnection.Table<eStockPrice>().Where(v => v.STOCKREF == ItemRef && v.TYPE == 1).ToList();

                                    if (Price1 != null && Price1.Count > 0)
                                    {
                                        Price1 = Price1.OrderByDescending(v => v.PRIORITY).ToList();
                                        card.COST_PRICE = Price1[0].PRICE;

                                        if (card.COST_PRICE > 0)
                                        {
                                            if (activeUser.AuthorizationDetail.MinPriceRate > 0)
                                            {
                                                var minPrice = Math.Round(card.COST_PRICE * activeUser.AuthorizationDetail.MinPriceRate / 100, this._General.PriceDecimal);
                                                card.COST_PRICE = card.COST_PRICE + minPrice;
                                            }


                                        }

                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }

                        //-----------
                        if (activeUser.GeneralSettings.CalculateItemSize && activeUser.GeneralSettings.UseDefinedArea)
                        {
                            // When item sizes are calculated from defined areas, volume and weight
                            // values are copied from the item's eStockDefinedArea row. If no such
                            // row exists, the card keeps its own values.
                            var eDefinedArea = GetDefinedArea(card.LOGICALREF);
                            if (eDefinedArea != null)
                            {
                                card.VOLUME = eDefinedArea.VOLUME;
                                card.GROSS_VOLUME = eDefinedArea.GROSS_VOLUME;
                                card.WEIGHT = eDefinedArea.WEIGHT;
                                card.GROSS_WEIGHT = eDefinedArea.GROSS_WEIGHT;
                            }
                        }

                    }

                    return card;
                }
                catch (Exception)
                {
                    return null;
                }
            });
        }

        /// <summary>
        /// Same lookup as the id overload, but matched on CODE. This overload does not compute
        /// COST_PRICE and does not clear Top10PurchasePrice. Once the card is found, later queries
        /// key on its LOGICALREF, because the id is not known in advance.
        /// </summary>
        public Task<eStockCard> GetStockCard(string ItemCode, int? CustomerID)
        {
            return Task.Run(async () =>
            {
                eStockCard card = null;
                eActiveFiche activeFiche = sData.ActiveFiche == null ? null : sData.ActiveFiche;

                eUser activeUser = Equals(sData.ActiveUser, null) ? null : sData.ActiveUser;

                var PriceType = 2;

                if (activeFiche != null)
                {
                    PriceType = activeFiche.InputOutput == 1 ? 1 : 2;

                    if (activeFiche.TRCODE == 25 || activeFiche.TRCODE == 12 || activeFiche.TRCODE == 13 || activeFiche.TRCODE == 200)
                    {
                        if (this._General.WarehousePrice != 0)
                        {
                            PriceType = this._General.WarehousePrice;
                        }
                    }

                }

                try
                {
                    string generalDBPath = sData.CompanyDBPath();
                    ISqLiteConnection sqlConnection = Xamarin.Forms.DependencyService.Get<ISqLiteConnection>();
                    var generalConnection = sqlConnection.GetSqLiteConnection(generalDBPath, "General.db3");

                    lock (locker)
                    {

                        try
                        {
                            // An exact CODE match is required, unlike the LIKE search in
                            // stockCardList. A missing or inactive code makes Get throw, and the
                            // catch turns that into null.
                            card = _sqLiteConnection.Get<eStockCard>(s => s.CODE == ItemCode && s.ACTIVE == 0);
                        }
                        catch (Exception)
                        {
                            card = null;
                        }

                    }

                    if (card != null)
                    {
                        var WareHouseNR = activeUser.GeneralSettings.UseGeneralWarehouseBalance ? -1 : activeUser.UserDetail.Warehouse.NR;

                        var Parameters = new eStockBalanceSP()
                        {
                            StockRef = card.LOGICALREF,
                            WarehouseNumber = WareHouseNR,
                            NegativeBalanceControlType = activeUser.GeneralSettings.NegativeBalanceControlType
                        };

                        card.BALANCE = await StockBalance(Parameters);
                        //-----------
                        List<eStockPrice> Prices;
                        List<eStockUnit> Unit;
                        List<eCustomerLastPrice> CustomerLastPrice = null;
                        //-----------
                        lock (locker)
                        {
                            Prices = _sqLiteConnection.Table<eStockPrice>().Where(v => v.STOCKREF == card.LOGICALREF && v.TYPE == PriceType).ToList();
                        }
                        //-----------
                        lock (locker)
                        {
                            Unit = _sqLiteConnection.Table<eStockUnit>().Where(v => v.ITEMREF == card.LOGICALREF).ToList();
                        }
                        //-----------
                        if (CustomerID != null && CustomerID > 0)
                        {
                            lock (locker)
                            {
                                CustomerLastPrice = generalConnection.Table<eCustomerLastPrice>().Where(v => v.ITEM_ID == card.LOGICALREF && v.CUSTOMER_ID == CustomerID).ToList();
                            }
                        }
                        //-----------
                        if (card.CANCONFIGURE == 1)
                        {
                            card.Variants = StockVariantList(card.LOGICALREF);
                        }
                        //-----------
                        card.Price = Prices;
                        card.Units = Unit;
                        card.CustomerLastPrice = CustomerLastPrice;
                        //-----------
                        if (activeUser.GeneralSettings.CalculateItemSize && activeUser.GeneralSettings.UseDefinedArea)
                        {
                            var eDefinedArea = GetDefinedArea(card.LOGICALREF);
                            if (eDefinedArea != null)
                            {
                                card.VOLUME = eDefinedArea.VOLUME;
                                card.GROSS_VOLUME = eDefinedArea.GROSS_VOLUME;
                                card.WEIGHT = eDefinedArea.WEIGHT;
                                card.GROSS_WEIGHT = eDefinedArea.GROSS_WEIGHT;
                            }
                        }
                    }

                    return card;
                }
                catch (Exception)
                {
                    return null;
                }
            });
        }

        /// <summary>
        /// Resolves a barcode to a full card through General.db3 barcode rows. It first tries an
        /// exact type-0 barcode. If that fails, it tries a weighed or priced type-1 barcode whose
        /// prefix identifies the item and whose following digits encode a quantity. The card itself
        /// is then loaded by id through GetStockCard.
        /// </summary>
        public Task<eStockCard> GetStockCardByBarcode(string Barcode, int? CustomerID)
        {
            return Task.Run(async () =>
            {
                bool isUnitlyBarcodeUsed = false;

                eStockCard card = null;

                eActiveFiche activeFiche = sData.ActiveFiche == null ? null : sData.ActiveFiche;

                eUser activeUser = Equals(sData.ActiveUser, null) ? null : sData.ActiveUser;

                var PriceType = 2;

                if (activeFiche != null)
                {
                    PriceType = activeFiche.InputOutput == 1 ? 1 : 2;

                    if (activeFiche.TRCODE == 25 || activeFiche.TRCODE == 12 || activeFiche.TRCODE == 13 || activeFiche.TRCODE == 200)
                    {
                        if (this._General.WarehousePrice != 0)
                        {
                            PriceType = this._General.WarehousePrice;
                        }
                    }

                }

                try
                {
                    string generalDBPath = sData.CompanyDBPath();
                    ISqLiteConnection sqlConnection = Xamarin.Forms.DependencyService.Get<ISqLiteConnection>();
                    var generalConnection = sqlConnection.GetSqLiteConnection(generalDBPath, "General.db3");

                    eStockBarcode barcode = null;

                    try
                    {
                        // Type-0 rows are whole barcodes matched exactly. When none matches, Get
                        // throws and barcode is set to null.
                        barcode = generalConnection.Get<eStockBarcode>(s => s.BARCODE == Barcode && s.TYP == 0);
                    }
                    catch (Exception)
                    {
                        barcode = null;
                    }

                    // The type-1 fallback runs only when enabled in settings and only for
                    // 13-character barcodes starting with "2". Its first 7 characters are looked
                    // up as a type-1 barcode. isUnitlyBarcodeUsed is set only after that Get
                    // succeeds.
                    if (barcode == null && activeUser.GeneralSettings.UnitlyBarcodeActive)
                    {
                        if (Barcode.Length == 13)
                        {
                            try
                            {
                                if (Barcode.Substring(0, 1) == "2")
                                {
                                    string UnitlyBarcode = Barcode.Substring(0, 7);

                                    barcode = generalConnection.Get<eStockBarcode>(s => s.BARCODE == UnitlyBarcode && s.TYP == 1);
                                    isUnitlyBarcodeUsed = true;
                                }

                            }
                            catch (Exception)
                            {
                                barcode = null;
                            }
                        }
                    }

                    // The card is loaded by the barcode's ITEMREF. The barcode's variant reference
                    // is copied onto it, and the unit named by the barcode is moved to the front
                    // of Units so that it becomes the default unit.
                    if (barcode != null)
                    {
                        card = await GetStockCard(barcode.ITEMREF, CustomerID);

                        if (card != null)
                        {

                            card.VARIANTREF = barcode.VARIANTREF;

                            //------------------

                            if (card.Units != null)
                            {
                                var lastUnit = card.Units.FirstOrDefault(f => f.UOMREF == barcode.UNITLINEREF);
                                if (lastUnit != null)
                                {
                                    card.Units.Remove(lastUnit);
                                    card.Units.Insert(0, lastUnit);
                                }
                            }

                            //------------------

                            if (isUnitlyBarcodeUsed && barcode.TYP == 1)
                            {
                                try
                                {
                                    string wholeNumber = Barcode.Substring(7, 5 - barcode.DECIML);
                                    string decimalNumber = Barcode.Substring(7 + wholeNumber.Length, barcode.DECIML);
                                    card.UNITLY_AMOUNT = wholeNumber + "," + decimalNumber;
                                }
                                catch (Exception)
                                {
                                    card.UNITLY_AMOUNT = "";
                                }
                            }

                            //-----------
                        }
                    }

                    return card;
                }
                catch (Exception)
                {
                    return null;
                }
            });
        }

        /// <summary>
        /// Returns sales conditions of the requested use type that are in force today, or null when
        /// the query throws. This method runs synchronously on the caller's thread.
        /// </summary>
        public List<eSalesCondition> SalesCondition(eSalesConditionSP Parameters)
        {
            // Today's date is formatted as yyyy-MM-dd and bound twice. SQLite compares the date
            // columns as text, which agrees with date order only when they are stored in the same
            // yyyy-MM-dd form.
            string dates = DateTime.Now.Date.ToString("yyyy-MM-dd");

            List<Object> args = new List<object>();

            args.Add(Parameters.TYPE);
            args.Add(dates);
            args.Add(dates);

            string sqlQ = "SELECT * FROM eSalesCondition " +
                          " WHERE USETYPE=?  AND  BEGDATE<=?  AND ENDDATE>=?  ";

            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Query<eSalesCondition>(sqlQ, args.ToArray());
                }

            }
            catch (Exception)
            {
                return null;
            }
        }

        #region Stock Balance

        /// <summary>
        /// Returns one item's balance in one warehouse as a double, or 0 when no balance row exists
        /// or the query throws.
        /// </summary>
        public Task<double> StockBalance(eStockBalanceSP Parameters)
        {
            return Task.Run(() =>
            {
                var balance = 0.00;

                try
                {
                    lock (locker)
                    {
                        // Get throws when no row matches, and the catch turns that into 0. This
                        // makes a missing balance row read the same as an empty stock.
                        var eBalance = _sqLiteConnection.Get<eStockBalance>(s => s.STOCKREF == Parameters.StockRef && s.WAREHOUESE_NR == Parameters.WarehouseNumber);

                        if (eBalance != null)
                        {
                            // Blocking on available balance returns balance minus reserved, so
                            // BALANCE 20 and RESERVED 5 give 15. Every other control type returns
                            // the raw BALANCE.
                            switch (Parameters.NegativeBalanceControlType)
                            {
                                case NegativeBalanceControlTypes.BlockNegativeBalance:
                                    balance = eBalance.BALANCE;
                                    break;
                                case NegativeBalanceControlTypes.BlockIfNotAvailableBalance:
                                    balance = eBalance.BALANCE - eBalance.RESERVED;
                                    break;
                                default:
                                    balance = eBalance.BALANCE;
                                    break;
                            }

                        }
                    }

                }
                catch (Exception)
                {
                    return 0.00;
                }

                return balance;
            });
        }

        /// <summary>
        /// Returns the whole balance row, including reserved quantity, for one item and warehouse.
        /// It returns null when there is no row or the query fails.
        /// </summary>
        public Task<eStockBalance> GetFullBalance(eStockBalanceSP Parameters)
        {
            return Task.Run(() =>
            {
                try
                {
                    lock (locker)
                    {
                        return _sqLiteConnection.Get<eStockBalance>(s => s.STOCKREF == Parameters.StockRef && s.WAREHOUESE_NR == Parameters.WarehouseNumber);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            });
        }

        #endregion

        #region Stock Card Detail

        /// <summary>
        /// Builds the detail view of a card. It starts from GetStockCard by id, then replaces the
        /// price list with prices of every type and adds the per-warehouse balances. If the card is
        /// not found, the result is null.
        /// </summary>
        public Task<eStockCard> GetStockCardDetail(int ItemRef, int? CustomerID)
        {
            return Task.Run(async () =>
            {
                using (GeneralLocalDB GenConnection = new GeneralLocalDB())
                {
                    var card = await GetStockCard(ItemRef, CustomerID);

                    if (card != null)
                    {
                        // Unlike GetStockCard, no TYPE filter is applied here, so all price types
                        // for the item are returned.
                        card.Price = _sqLiteConnection.Table<eStockPrice>().Where(v => v.STOCKREF == ItemRef).ToList();
                        //-----------
                        card.WarehouseBalance = WareHouseBalance(ItemRef);

                        // These statistics lists are always returned as null by this method.
                        card.Top10SalesPrice = null;
                        card.Top10PurchasePrice = null;
                        card.PrefferedTop5Customer = null;
                        card.MonthlySalesAmount = null;
                    }

                    return card;
                }

            });
        }



        /// <summary>
        /// Returns the item's unit with the given NAME, or null when none matches, since Get throws
        /// on no match.
        /// </summary>
        public eStockUnit GetStockUnit(int ItemRef, string UnitName)
        {
            try
            {
                return _sqLiteConnection.Get<eStockUnit>(v => v.ITEMREF == ItemRef && v.NAME == UnitName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns every unit row whose LINENR equals UnitNumber, across all items, or null on
        /// failure.
        /// </summary>
        public List<eStockUnit> GetAllStockUnits(int UnitNumber)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eStockUnit>().Where(s => s.LINENR == UnitNumber).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Returns all balance rows of an item with a display name filled in for each, or null if
        /// the query fails. When there are no rows, the empty list is returned unchanged.
        /// </summary>
        public List<eStockBalance> WareHouseBalance(int ItemRef)
        {
            using (GeneralLocalDB GenConnection = new GeneralLocalDB())
            {
                try
                {
                    var eBalance = _sqLiteConnection.Table<eStockBalance>().Where(v => v.STOCKREF == ItemRef).ToList();

                    if (eBalance != null && eBalance.Count > 0)
                    {
                        var WareHouses = GenConnection.GetWareHouseList(null, null);

                        if (WareHouses != null)
                        {
                            for (int i = 0; i < eBalance.Count; i++)
                            {
                                var balance = eBalance[i];

                                // The warehouse -1 row is labelled with the upper-cased localized
                                // text for all warehouse totals. The warehouse lookup runs after
                                // this, so a listed warehouse whose NR is -1 would replace that
                                // label with its own name.
                                if (balance.WAREHOUESE_NR == -1)
                                {
                                    balance.WAREHOUSE_NAME = MobileLanguages.Language.Stock.lngStock.AllWarehouseTotals.ToUpper();
                                }

                                var warehouse = WareHouses.FirstOrDefault(f => f.NR == balance.WAREHOUESE_NR);
                                if (warehouse != null)
                                {
                                    balance.WAREHOUSE_NAME = warehouse.NAME;
                                }
                            }
                        }
                    }

                    return eBalance;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the item's defined-area row holding volume and weight, or null when none exists.
        /// </summary>
        private eStockDefinedArea GetDefinedArea(int ItemRef)
        {
            try
            {
                return _sqLiteConnection.Get<eStockDefinedArea>(v => v.ITEMREF == ItemRef);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Stock Package

        /// <summary>
        /// Splits a package item line into one priced line per component. Each component gets its
        /// share of the line price, is converted to a VAT-excluded price, and has the line's six
        /// discounts and then the general discounts applied in cascade. Totals and VAT are computed
        /// at the end. It returns null when the component list could not be read, and an empty list
        /// when there are no components.
        /// </summary>
        public List<ePackageLine> GetPackageLines(eTempItemLine _Line, List<eGeneralDiscount> GeneralDiscount)
        {
            List<ePackageLine> lines = null;
            var package = GetPackageList(_Line.STOCKREF);
            if (package != null)
            {
                lines = new List<ePackageLine>();
                ePackageLine _lstPackage = null;
                eStockCard eStock = null;
                for (int i = 0; i < package.Count; i++)
                {
                    _lstPackage = new ePackageLine();
                    var ePackage = package[i];

                    // Components whose card is missing or inactive are skipped, so the result can
                    // have fewer lines than the package has components.
                    eStock = GetStockCardForPackage(ePackage.STCREF);
                    if (eStock != null)
                    {
                        // The component's first unit is used, if it has any units.
                        var eUnit = eStock.Units == null ? null : eStock.Units.FirstOrDefault();

                        double netPrice = 0;
                        double amount = 0;
                        double grossTotal = 0;
                        double _vatRate = 0;
                        double NetTotal = 0;
                        double VatMatrah = 0;
                        double VatAmount = 0;

                        _vatRate = eStock.sVAT;

                        // A component's unit price is its PERC percent share of the line price,
                        // divided by its AMNT per package and rounded to 5 places. For example,
                        // PRICE 200, PERC 30 and AMNT 2 give 60 / 2 = 30.
                        try
                        {
                            netPrice = Math.Round(((_Line.PRICE * ePackage.PERC) / 100) / ePackage.AMNT, 5);
                        }
                        catch (Exception)
                        {
                            netPrice = 0;
                        }

                        // The component quantity is its per-package amount times the number of
                        // packages on the line. AMNT 2 and line AMOUNT 5 give 10, and grossTotal
                        // is 30 × 10 = 300.
                        amount = ePackage.AMNT * _Line.AMOUNT;
                        grossTotal = netPrice * amount;

                        double vatExcludedPrice = 0;
                        // When the line price includes VAT, the component's own VAT rate is taken
                        // out. With rate 20, 30 / 1.2 = 25. Otherwise the price is only rounded.
                        // totalPrice is then 25 × 10 = 250.
                        if (_Line.VAT_INC == 1)
                        {
                            vatExcludedPrice = Math.Round(netPrice / (1 + _vatRate / 100), 5);
                        }
                        else
                        {
                            vatExcludedPrice = Math.Round(netPrice, 5);
                        }

                        var totalPrice = Math.Round(vatExcludedPrice * amount, 5);

                        double line = 0;
                        double Discount = 0;
                        double GeneralDiscountTotal = 0;

                        // Each discount applies to the price already reduced by the previous ones,
                        // not to the original price. Continuing the example, DISC1 10% takes 2.5,
                        // leaving 22.5 with Discont1Total 25. DISC2 10% then takes 2.25, leaving
                        // 20.25 with Discont2Total 22.5. Discount sums the per-unit cuts, here
                        // 4.75.
                        if (_Line.DISC1_RATE > 0)
                        {
                            line = vatExcludedPrice * _Line.DISC1_RATE / 100;
                            vatExcludedPrice = vatExcludedPrice - line;
                            Discount += line;
                            _lstPackage.Discont1Total = (line * amount);
                        }
                        if (_Line.DISC2_RATE > 0)
                        {
                            line = vatExcludedPrice * _Line.DISC2_RATE / 100;
                            vatExcludedPrice = vatExcludedPrice - line;
                            Discount += line;
                            _lstPackage.Discont2Total = (line * amount);
                        }
                        if (_Line.DISC3_RATE > 0)
                        {
                            line = vatExcludedPrice * _Line.DISC3_RATE / 100;
                            vatExcludedPrice = vatExcludedPrice - line;
                            Discount += line;
                            _lstPackage.Discont3Total = (line * amount);
                        }
                        if (_Line.DISC4_RATE > 0)
                        {
                            line = vatExcludedPrice * _Line.DISC4_RATE / 100;
                            vatExcludedPrice = vatExcludedPrice - line;
                            Discount += line;
                            _lstPackage.Discont4Total = (line * amount);
                        }
                        if (_Line.DISC5_RATE > 0)
                        {
                            line = vatExcludedPrice * _Line.DISC5_RATE / 100;
                            vatExcludedPrice = vatExcludedPrice - line;
                            Discount += line;
                            _lstPackage.Discont5Total = (line * amount);
                        }
                        if (_Line.DISC6_RATE > 0)
                        {
                            line = vatExcludedPrice * _Line.DISC6_RATE / 100;
                            vatExcludedPrice = vatExcludedPrice - line;
                            Discount += line;
                            _lstPackage.Discont6Total = (line * amount);
                        }
                        // General discounts cascade the same way after all line discounts,
                        // skipping any with a nonpositive rate. They are summed separately, so
                        // they are reported apart from line discounts.
                        if (GeneralDiscount != null && GeneralDiscount.Count > 0)
                        {
                            for (int i1 = 0; i1 < GeneralDiscount.Count; i1++)
                            {
                                var gdisc = GeneralDiscount[i1];

                                if (gdisc.DISCPER > 0)
                                {
                                    line = vatExcludedPrice * gdisc.DISCPER / 100;
                                    vatExcludedPrice = vatExcludedPrice - line;
                                    GeneralDiscountTotal += line;
                                }
                            }

                        }

                        // The per-unit results are rounded to 5 places, while the VAT base and VAT
                        // use TotalDecimal. With no general discount, NetTotal 20.25 gives a VAT
                        // base of 202.5 and VAT at 20% of 40.5, so LineNetTotal becomes 243.
                        Discount = Math.Round(Discount, 5);
                        GeneralDiscountTotal = Math.Round(GeneralDiscountTotal, 5);
                        NetTotal = Math.Round(vatExcludedPrice, 5);
                        VatMatrah = Math.Round(NetTotal * amount, _General.TotalDecimal);
                        VatAmount = Math.Round((VatMatrah * _vatRate) / 100, _General.TotalDecimal);

                        _lstPackage.StockRef = ePackage.STCREF;
                        _lstPackage.StockCode = eStock.CODE;
                        _lstPackage.StockName = eStock.NAME;
                        _lstPackage.Amount = amount;
                        // Price holds the unit share before VAT removal, and Total that share
                        // times quantity. GrossTotal holds the VAT-excluded total before
                        // discounts, while NetTotal and VatMatrah both hold the discounted VAT
                        // base.
                        _lstPackage.Price = netPrice;
                        _lstPackage.Total = grossTotal;
                        _lstPackage.GrossTotal = totalPrice;
                        _lstPackage.NetPrice = NetTotal;
                        _lstPackage.NetTotal = VatMatrah;
                        _lstPackage.VatRate = _vatRate;
                        _lstPackage.VatMatrah = VatMatrah;
                        _lstPackage.VatAmount = VatAmount;
                        // Discount totals are per-unit sums times quantity. In the example the
                        // line discount total is 4.75 × 10 = 47.5.
                        _lstPackage.LineDiscountTotal = Discount * amount;
                        _lstPackage.GeneralDiscountTotal = GeneralDiscountTotal * amount;
                        _lstPackage.AllDiscountTotal = _lstPackage.LineDiscountTotal + _lstPackage.GeneralDiscountTotal;
                        _lstPackage.LineNetTotal = _lstPackage.VatAmount + _lstPackage.VatMatrah;

                        if (eUnit != null)
                        {
                            _lstPackage.UnitCode = eUnit.NAME;
                            _lstPackage.UomRef = eUnit.UOMREF;
                            _lstPackage.UsRef = eUnit.USREF;
                            _lstPackage.Uinfo1 = eUnit.UINFO1;
                            _lstPackage.Uinfo2 = eUnit.UINFO2;
                        }

                        lines.Add(_lstPackage);

                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// Component rows of a package are those whose MAINCREF is the package item's reference.
        /// Returns null if the query throws.
        /// </summary>
        private List<ePackageCard> GetPackageList(int ItemRef)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<ePackageCard>().Where(s => s.MAINCREF == ItemRef).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads an active component card with all its units. A missing or inactive card makes Get
        /// throw, and that becomes null.
        /// </summary>
        private eStockCard GetStockCardForPackage(int ItemRef)
        {
            try
            {
                var stock = _sqLiteConnection.Get<eStockCard>(v => v.LOGICALREF == ItemRef && v.ACTIVE == 0);

                stock.Units = _sqLiteConnection.Table<eStockUnit>().Where(v => v.ITEMREF == ItemRef).ToList();
                return stock;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Variant

        /// <summary>
        /// Returns one variant by its LOGICALREF, or null when it does not exist.
        /// </summary>
        public eStockVariant GetVariant(int VariantRef)
        {
            try
            {
                return _sqLiteConnection.Get<eStockVariant>(v => v.LOGICALREF == VariantRef);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns an item's variants, each with a DETAIL text built from its variant-detail rows,
        /// or null when a query throws.
        /// </summary>
        public List<eStockVariant> StockVariantList(int ItemRef)
        {
            try
            {
                lock (locker)
                {
                    var l = _sqLiteConnection.Table<eStockVariant>().Where(s => s.ITEMREF == ItemRef).ToList();
                    if (l != null && l.Count > 0)
                    {
                        for (int i = 0; i < l.Count; i++)
                        {
                            // GetVariantDetail takes the same lock while this method already holds
                            // it. That works because the lock is reentrant on one thread.
                            l[i].DETAIL = GetDetailString(GetVariantDetail(l[i].ITEMREF, l[i].LOGICALREF));
                        }
                    }

                    return l;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private List<eStockVariantDetail> GetVariantDetail(int ItemRef, int Variantref)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eStockVariantDetail>().Where(s => s.ITEMREF == ItemRef && s.VARIANTREF == Variantref).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Joins detail texts, each followed by two spaces, so "Red" and "XL" give "Red  XL  " with
        /// trailing spaces. A null or empty list gives "".
        /// </summary>
        private string GetDetailString(List<eStockVariantDetail> vDetail)
        {
            string result = "";
            if (vDetail != null && vDetail.Count > 0)
            {
                for (int i = 0; i < vDetail.Count; i++)
                {
                    result = result + vDetail[i].DETAIL + "  ";
                }
            }
            return result;
        }

        #endregion

        #region Variant Balance

        /// <summary>
        /// Returns one variant's balance, picked from its item's variant list. It returns 0 when
        /// the list can't be read, the variant is not in it, or anything throws.
        /// </summary>
        public Task<double> VariantBalance(eStockVariantSP Parameters)
        {
            return Task.Run(() =>
            {
                var balance = 0.00;

                try
                {
                    lock (locker)
                    {
                        var eVariant = StockVariantList(Parameters.StockRef);
                        if (eVariant == null)
                        {
                            return 0.00;
                        }

                        var eItem = eVariant.FirstOrDefault(v => v.LOGICALREF == Parameters.VariantRef);
                        if (eItem == null)
                        {
                            return 0.00;
                        }

                        // As in StockBalance, blocking on available balance uses the variant's
                        // available figure, and every other control type uses its raw balance.
                        // Here both values are read from the variant row as stored, not computed
                        // from a reserved amount.
                        switch (Parameters.NegativeBalanceControlType)
                        {
                            case NegativeBalanceControlTypes.BlockNegativeBalance:
                                balance = eItem.BALANCE;
                                break;
                            case NegativeBalanceControlTypes.BlockIfNotAvailableBalance:
                                balance = eItem.AVAILABLE_BALANCE;
                                break;
                            default:
                                balance = eItem.BALANCE;
                                break;
                        }
                    }

                }
                catch (Exception)
                {
                    return 0.00;
                }

                return balance;
            });
        }

        #endregion
    }
}
