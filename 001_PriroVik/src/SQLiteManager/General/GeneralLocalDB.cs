/*
 * Reads the current company's reference data from the local General.db3 SQLite file and hands it
 * to callers as entity objects or lists. Queries go through one connection opened in the
 * constructor and taken under a per-instance lock. The one exception is stock prices, which
 * GetServiceCard reads through a second connection to Stock.db3. The two card methods run on the
 * thread pool and return tasks; the other readers run on the caller's thread and catch their own
 * exceptions, returning null or a single default entry. The order, invoice and waybill type
 * readers replace the stored NAME with a label picked from sData.DefaultLanguage, and two string
 * helpers build a per-module CyphCode and a quoted comma list from the active user's data.
 */
using MobileLanguages;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.Helper;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Project;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Invoice;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.Report.Customer.GPSReport;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.Waybill;
using PriroVik.Model.lorlarixProcess;
using Xamarin.Forms;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.Root_VisitEntity.Visit;
using PriroVik.EntityMain.User;
using CyphCodes = PriroVik.EntityMain.User.CyphCodes;
using PriroVik.EntityMain.Common.TradingGroup;

namespace PriroVik.SQLiteManager.General
{
    public class GeneralLocalDB : WorkerBase
    {

        /// <summary>
        /// Opened once in the constructor and used by every query method here. The only other
        /// connection is the Stock.db3 one that GetServiceCard opens for prices.
        /// </summary>
        private SQLiteConnection _sqLiteConnection;
        /// <summary>
        /// Serializes use of the connection within one instance. The lock belongs to the instance,
        /// so two GeneralLocalDB objects do not block each other. The card methods take it from
        /// thread-pool threads and the other readers take it from the caller's thread.
        /// </summary>
        private object locker = new object();

        public GeneralLocalDB()
        {
            var dbName = "General.db3";
            // The company path is read only here, so an instance keeps reading the database of
            // whichever company was current when it was created.
            var path = sData.CompanyDBPath();

            // The platform implementation of ISqLiteConnection, resolved through the Xamarin.Forms
            // DependencyService, builds the connection from the folder and the file name.
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(path, dbName);
        }

        /// <summary>
        /// Searches stock cards whose NAME or CODE contains Code, in several spellings, and keeps
        /// only cards of the movement type implied by the active fiche. The task yields null when
        /// there is no active fiche, no row matches, or the query throws. Otherwise it yields the
        /// list sorted by NAME, with prices, units and picture stripped from each card.
        /// </summary>
        public Task<List<eStockCard>> ServicesCardList(string Code)
        {
            return Task.Run(() =>
            {
                eActiveFiche ActiveFiche = sData.ActiveFiche != null ? sData.ActiveFiche : null;

                if (ActiveFiche == null)
                {
                    return null;
                }

                // Maps the fiche direction to the CARDTYPE filter: InputOutput 0 or 1 gives 1, and
                // any other value, for example 2, gives 2.
                int StockMovementType = (ActiveFiche.InputOutput == 1 || ActiveFiche.InputOutput == 0) ? 1 : 2;

                string aranacakKelime = Code;

                // Code must not be null, because ToUpper runs before the try block and a null
                // would fault the returned task. This variant upper-cases the text and folds the
                // Turkish letters Ü, İ, Ö, Ç, Ş and Ğ to their plain Latin forms.
                string aranacakKelime1 = aranacakKelime.ToUpper().Replace('Ü', 'U').Replace('İ', 'I').Replace('Ö', 'O').Replace('Ç', 'C').Replace('Ş', 'S').Replace('Ğ', 'G');
                //TÜM HARFLERİ BÜYÜK HARFE ÇEVİRDİĞİMİZDE BAŞINA SONUNA % KOYARAK LİKE KOMUTU İLE Lİ KELİME İÇİNDE BULUNDUĞUNU İLE KONROL EDİYORUM

                string aranacakKelime2 = aranacakKelime.ToUpper().Replace('U', 'Ü').Replace('I', 'İ').Replace('O', 'Ö').Replace('C', 'Ç').Replace('S', 'Ş').Replace('G', 'Ğ');
                //TÜM HARFLERİ BÜYÜK HARFE ÇEVİRDİĞİMİZDE BAŞINA SONUNA % KOYARAK LİKE KOMUTU İLE Lİ KELİME İÇİNDE BULUNDUĞUNU İLE KONROL EDİYORUM

                string aranacakKelime3 = aranacakKelime.ToLower().Replace('ü', 'u').Replace('i', 'ı').Replace('ö', 'o').Replace('ç', 'c').Replace('ş', 's').Replace('ğ', 'g');
                // With Code "sut" the four variants come out as "SUT", "ŞÜT", "sut" and "şüt".
                // Variants 2 and 4 are the reverse folds of 1 and 3, so a search typed without
                // Turkish letters still finds names stored with them.
                string aranacakKelime4 = aranacakKelime.ToLower().Replace('u', 'ü').Replace('ı', 'i').Replace('o', 'ö').Replace('c', 'ç').Replace('s', 'ş').Replace('g', 'ğ');

                // The parameters bind positionally to the eleven placeholders of the query below.
                // Their order must match: the raw text for NAME and then CODE, variants 1 to 4 for
                // NAME, variants 1 to 4 for CODE, and the card type last.
                List<object> query_parameters = new List<object>();
                query_parameters.Add("%" + aranacakKelime + "%");
                query_parameters.Add("%" + aranacakKelime + "%");
                query_parameters.Add("%" + aranacakKelime1 + "%");
                query_parameters.Add("%" + aranacakKelime2 + "%");
                query_parameters.Add("%" + aranacakKelime3 + "%");
                query_parameters.Add("%" + aranacakKelime4 + "%");
                query_parameters.Add("%" + aranacakKelime1 + "%");
                query_parameters.Add("%" + aranacakKelime2 + "%");
                query_parameters.Add("%" + aranacakKelime3 + "%");
                query_parameters.Add("%" + aranacakKelime4 + "%");
                query_parameters.Add(StockMovementType);

                // A blank or whitespace Code becomes "%%" or "% %" patterns. "%%" matches every
                // row, so the smaller limit of 50 rows caps that browse case, and a real search
                // may return up to 500 rows.
                string maxList = string.IsNullOrWhiteSpace(Code) ? " LIMIT 50" : " LIMIT 500";
                // SQLite's built-in LIKE ignores case only for ASCII letters. That is why the
                // Turkish-letter variants are sent as separate patterns rather than relying on
                // LIKE to match them. The OR group is in parentheses so that the CARDTYPE
                // condition applies to every alternative.
                string sorgu = "SELECT * FROM eStockCard  WHERE  (NAME LIKE ?  OR  CODE LIKE ? OR NAME LIKE ? OR NAME LIKE ? OR NAME LIKE ? OR NAME LIKE ? OR  CODE LIKE ? OR  CODE LIKE ? OR  CODE LIKE ? OR  CODE LIKE ?  )  AND CARDTYPE= ? " + maxList;
                List<eStockCard> result = null;

                try
                {
                    List<eStockCard> card = null;
                    lock (locker)
                    {
                        // Query maps the result columns onto eStockCard properties by name and
                        // fills the list while the lock is held.
                        card = _sqLiteConnection.Query<eStockCard>(sorgu, query_parameters.ToArray());

                    }
                    if (card != null && card.Count > 0)
                    {
                        result = new List<eStockCard>();

                        // The list carries no prices, units or picture. GetServiceCard loads Price
                        // and Units for the single card a caller then selects.
                        for (int i = 0; i < card.Count; i++)
                        {
                            eStockCard carditem = card[i];
                            carditem.Price = null;
                            carditem.Units = null;
                            carditem.PICTURE = "";
                        }

                        result = card.ToList();
                    }

                    // Sorting happens in memory after LIMIT, so with more matches than the limit,
                    // only the rows SQLite returned first are sorted, not the best-named ones. An
                    // empty result stays null rather than becoming an empty list.
                    result = result != null ? result.OrderBy(f => f.NAME).ToList() : null;

                    return result;
                }
                catch (Exception ex)
                {
                    // Any query error is reported the same way as no match, as null from the task.
                    return null;
                }

            });
        }

        /// <summary>
        /// Loads one stock card by LOGICALREF and attaches its prices and units. The task yields
        /// null when the card does not exist or any step throws.
        /// </summary>
        public Task<eStockCard> GetServiceCard(int ItemRef)
        {
            return Task.Run(() =>
            {
                eStockCard card = null;
                eActiveFiche ActiveFiche = sData.ActiveFiche != null ? sData.ActiveFiche : null;
                // Price type 4 is the default. An active fiche with InputOutput 1 switches it to
                // 3, so InputOutput 0 keeps 4, unlike ServicesCardList, which groups 0 with 1.
                int PriceType = 4;

                if (ActiveFiche != null)
                {
                    PriceType = ActiveFiche.InputOutput == 1 ? 3 : 4;
                }

                try
                {
                    // Prices are stored in Stock.db3 in the same company folder, so a second
                    // connection is opened for this call alone.
                    var StockDB = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), "Stock.db3");
                    lock (locker)
                    {
                        // With a predicate, sqlite-net's Get throws when no row matches, so a
                        // missing card ends in the catch and yields null rather than reaching the
                        // null check.
                        card = _sqLiteConnection.Get<eStockCard>(s => s.LOGICALREF == ItemRef);
                    }

                    if (card != null)
                    {
                        List<eStockPrice> price = null;
                        List<eStockUnit> unit = null;

                        lock (locker)
                        {
                            // Only prices of the chosen type are attached. A card with no price of
                            // that type gets an empty list, not null.
                            price = StockDB.Table<eStockPrice>().Where(v => v.STOCKREF == ItemRef && v.TYPE == PriceType).ToList();
                        }
                        lock (locker)
                        {
                            // Units are read from General.db3, the same database as the card
                            // itself.
                            unit = _sqLiteConnection.Table<eStockUnit>().Where(v => v.ITEMREF == ItemRef).ToList();
                        }
                        card.Price = price;
                        card.Units = unit;
                    }

                    return card;
                }
                catch (Exception ex)
                {
                    return null;
                }
            });
        }

        /// <summary>
        /// Returns the branches whose FIRMNR equals the current company number. An empty table
        /// gives an empty list. Only an exception, for example a company number that cannot be
        /// converted, gives the single default entry.
        /// </summary>
        public List<eBranch> GetBranchList()
        {
            int CompanyNumber = 0;
            try
            {
                // Convert.ToInt32 throws on a non-numeric value. In that case CompanyNumber stays
                // 0 and the default entry below carries FIRMNR 0.
                CompanyNumber = Convert.ToInt32(sData.Company.CompanyNumber);
                lock (locker)
                {
                    return _sqLiteConnection.Table<eBranch>().Where(s => s.FIRMNR == CompanyNumber).ToList();
                }
            }
            catch (Exception ex)
            {
                // The fallback is one entry with NR 0 and a fixed name, so pickers bound to this
                // list still have an item to show.
                var Default = new List<eBranch>() { new eBranch() { NR = 0, NAME = "Merkez", FIRMNR = CompanyNumber } };
                return Default;
            }
        }

        /// <summary>
        /// Works like GetBranchList for factories, including the single NR 0 fallback entry when an
        /// exception occurs.
        /// </summary>
        public List<eFactory> GetFactoryList()
        {
            int CompanyNumber = 0;
            try
            {
                CompanyNumber = Convert.ToInt32(sData.Company.CompanyNumber);
                lock (locker)
                {
                    return _sqLiteConnection.Table<eFactory>().Where(s => s.FIRMNR == CompanyNumber).ToList();
                }
            }
            catch (Exception ex)
            {

                var Defaulst = new List<eFactory>() { new eFactory() { NR = 0, NAME = "Merkez", FIRMNR = CompanyNumber } };
                return Defaulst;
            }
        }

        /// <summary>
        /// Works like GetBranchList for departments, with the same fallback entry on an exception.
        /// </summary>
        public List<eDepartment> GetDepartmentList()
        {
            int CompanyNumber = 0;
            try
            {
                CompanyNumber = Convert.ToInt32(sData.Company.CompanyNumber);
                lock (locker)
                {
                    return _sqLiteConnection.Table<eDepartment>().Where(s => s.FIRMNR == CompanyNumber).ToList();
                }
            }
            catch (Exception ex)
            {
                var Default = new List<eDepartment>() { new eDepartment() { NR = 0, NAME = "Merkez", FIRMNR = CompanyNumber } };
                return Default;
            }
        }

        /// <summary>
        /// Returns the company's warehouses, narrowed by branch and factory when either number is
        /// given.
        /// </summary>
        public List<eWareHouse> GetWareHouseList(int? BranchNumber, int? FactoryNumber)
        {
            int CompanyNumber = 0;
            try
            {
                CompanyNumber = Convert.ToInt32(sData.Company.CompanyNumber);
                lock (locker)
                {
                    List<eWareHouse> list = null;

                    // Only when both numbers are null are all of the company's warehouses
                    // returned.
                    if (BranchNumber == null && FactoryNumber == null)
                    {
                        list = _sqLiteConnection.Table<eWareHouse>().Where(s => s.FIRMNR == CompanyNumber).ToList();
                    }
                    else
                    {
                        // The first attempt needs both DIVISNR and FACTNR to match exactly.
                        list = _sqLiteConnection.Table<eWareHouse>().Where(s => s.FIRMNR == CompanyNumber && s.DIVISNR == BranchNumber && s.FACTNR == FactoryNumber).ToList();

                        if (list == null || list.Count == 0)
                        {
                            // If nothing matched, the factory condition is dropped. For example,
                            // branch 2 with factory 5 and no such warehouse returns every
                            // warehouse of branch 2. This fallback can also return an empty list.
                            list = _sqLiteConnection.Table<eWareHouse>().Where(s => s.FIRMNR == CompanyNumber && s.DIVISNR == BranchNumber).ToList();
                        }
                    }

                    return list;
                }
            }
            catch (Exception ex)
            {
                // On an exception the single default warehouse has every number set to 0,
                // including the cost group.
                var Default = new List<eWareHouse>() { new eWareHouse() { NR = 0, NAME = "Merkez", FIRMNR = CompanyNumber, FACTNR = 0, DIVISNR = 0, COSTGRP = 0 } };
                return Default;
            }
        }

        /// <summary>
        /// Loads an order type by TRCODE and, for codes 1 and 2, replaces NAME with a label in the
        /// default language. Other codes keep their stored name. A missing code or any error
        /// returns null.
        /// </summary>
        public eOrderType GetOrderType(int OrderTypeNo)
        {
            try
            {
                lock (locker)
                {
                    // Get throws when no type has this TRCODE, so that case returns null through
                    // the catch. The lock stays held while the label is chosen.
                    eOrderType result = _sqLiteConnection.Get<eOrderType>(s => s.TRCODE == OrderTypeNo);
                    if (result != null)
                    {
                        // The new NAME is set only on the returned object. Nothing is written back
                        // to the database here.
                        switch (result.TRCODE)
                        {
                            case 1:
                                {
                                    // A language missing from the cases falls back to the English
                                    // label.
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "SATIŞ"; break;
                                        case Languages.ENGLISH: result.NAME = "SALES"; break;
                                        case Languages.ARABIC: result.NAME = "مبيعات"; break;
                                        case Languages.SORANI: result.NAME = "فرؤشتن"; break;
                                        default: result.NAME = "SALES"; break;
                                    }
                                }
                                break;

                            case 2:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "ALIŞ"; break;
                                        case Languages.ENGLISH: result.NAME = "PURCHASE"; break;
                                        case Languages.ARABIC: result.NAME = "شراء"; break;
                                        case Languages.SORANI: result.NAME = "وەرگرتن"; break;
                                        default: result.NAME = "PURCHASE"; break;
                                    }
                                }
                                break;
                        }
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads an invoice type by TRCODE and localizes NAME for codes 1, 2, 3, 4, 6, 7, 8 and 26.
        /// Code 5, and any code not listed, keeps the name stored in the table. A missing code or
        /// any error returns null.
        /// </summary>
        public eInvoiceType GetInvoiceType(int InvoiceTypeNo)
        {

            try
            {
                lock (locker)
                {
                    eInvoiceType result = _sqLiteConnection.Get<eInvoiceType>(s => s.TRCODE == InvoiceTypeNo);
                    if (result != null)
                    {
                        // The "\n" inside several labels splits them over two lines wherever the
                        // text is displayed as is. Every language switch below falls back to
                        // English.
                        switch (result.TRCODE)
                        {
                            case 7:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "PERAKENDE \nSATIŞ"; break;
                                        case Languages.ENGLISH: result.NAME = "RETAIL \nSALE"; break;
                                        case Languages.ARABIC: result.NAME = "بيع\n بالتجزئة"; break;
                                        case Languages.SORANI: result.NAME = "پارچە سېتىش"; break;
                                        default: result.NAME = "RETAIL \nSALE"; break;
                                    }
                                }
                                break;
                            case 8:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "TOPTAN \nSATIŞ"; break;
                                        case Languages.ENGLISH: result.NAME = "WHOLESALE"; break;
                                        case Languages.ARABIC: result.NAME = "بالجملة"; break;
                                        case Languages.SORANI: result.NAME = "توپ تارقىتىش"; break;
                                        default: result.NAME = "WHOLESALE"; break;
                                    }
                                }
                                break;
                            case 2:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "PERAKDENDE \nSATIŞ İADE"; break;
                                        case Languages.ENGLISH: result.NAME = "RETAIL SALES \nRETURN"; break;
                                        case Languages.ARABIC: result.NAME = "مبيعات \nالتجزئة العائد"; break;
                                        case Languages.SORANI: result.NAME = "گەڕاندنەوەی \nفرۆشتن"; break;
                                        default: result.NAME = "RETAIL SALES \nRETURN"; break;
                                    }
                                }
                                break;
                            case 3:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "TOPTAN \nSATIŞ İADE"; break;
                                        case Languages.ENGLISH: result.NAME = "WHOLESALE \nRETURN"; break;
                                        case Languages.ARABIC: result.NAME = "العودة\n بالجملة"; break;
                                        case Languages.SORANI: result.NAME = "گەڕاندنەوەی \nفرۆشتن"; break;
                                        default: result.NAME = "WHOLESALE \nRETURN"; break;
                                    }
                                }
                                break;

                            case 1:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "SATIN \nALMA"; break;
                                        case Languages.ENGLISH: result.NAME = "PURCHASE"; break;
                                        case Languages.ARABIC: result.NAME = "شراء"; break;
                                        case Languages.SORANI: result.NAME = "وەرگرتن"; break;
                                        default: result.NAME = "PURCHASE"; break;
                                    }
                                }
                                break;
                            case 6:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "SATINALMA \nİADE"; break;
                                        case Languages.ENGLISH: result.NAME = "PURCHASING \nRETURN"; break;
                                        case Languages.ARABIC: result.NAME = "شراء \nالعودة"; break;
                                        case Languages.SORANI: result.NAME = "گەڕاندنەوەی \n وەرگرتن"; break;
                                        default: result.NAME = "PURCHASING \nRETURN"; break;
                                    }
                                }
                                break;
                            case 4:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "ALINAN \nHİZMET"; break;
                                        case Languages.ENGLISH: result.NAME = "PURCHASING \nSERVICES"; break;
                                        case Languages.ARABIC: result.NAME = "شراء\n الخدمة"; break;
                                        case Languages.SORANI: result.NAME = "خزمەتگوزاری"; break;
                                        default: result.NAME = "PURCHASING \nSERVICES"; break;
                                    }
                                }
                                break;
                            case 26:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "MÜSTAHSİL"; break;
                                        case Languages.ENGLISH: result.NAME = "PRODUCER \nRECEIPT"; break;
                                        case Languages.ARABIC: result.NAME = "إيصال\n  المنتج"; break;
                                        case Languages.SORANI: result.NAME = "إيصال\n المنتج"; break;
                                        default: result.NAME = "PRODUCER \nRECEIPT"; break;
                                    }
                                }
                                break;


                            // Code 5 has an explicit case that leaves the stored NAME unchanged,
                            // the same as an unlisted code.
                            case 5:
                                break;
                        }
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads a waybill type by TRCODE and localizes the same labels as GetInvoiceType, except
        /// code 4. Here code 4 joins code 5 in keeping the stored NAME. As with the other readers,
        /// the label is changed only on the returned object.
        /// </summary>
        public eWaybillType GetWaybillType(int WaybillTypeNo)
        {
            try
            {
                lock (locker)
                {
                    eWaybillType result = _sqLiteConnection.Get<eWaybillType>(s => s.TRCODE == WaybillTypeNo);
                    if (result != null)
                    {
                        // Codes 1, 2, 3, 6, 7, 8 and 26 receive labels identical to the
                        // invoice-type labels for the same codes.
                        switch (result.TRCODE)
                        {
                            case 7:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "PERAKENDE \nSATIŞ"; break;
                                        case Languages.ENGLISH: result.NAME = "RETAIL \nSALE"; break;
                                        case Languages.ARABIC: result.NAME = "بيع\n بالتجزئة"; break;
                                        case Languages.SORANI: result.NAME = "پارچە سېتىش"; break;
                                        default: result.NAME = "RETAIL \nSALE"; break;
                                    }
                                }
                                break;
                            case 8:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "TOPTAN \nSATIŞ"; break;
                                        case Languages.ENGLISH: result.NAME = "WHOLESALE"; break;
                                        case Languages.ARABIC: result.NAME = "بالجملة"; break;
                                        case Languages.SORANI: result.NAME = "توپ تارقىتىش"; break;
                                        default: result.NAME = "WHOLESALE"; break;
                                    }
                                }
                                break;
                            case 2:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "PERAKDENDE \nSATIŞ İADE"; break;
                                        case Languages.ENGLISH: result.NAME = "RETAIL SALES \nRETURN"; break;
                                        case Languages.ARABIC: result.NAME = "مبيعات \nالتجزئة العائد"; break;
                                        case Languages.SORANI: result.NAME = "گەڕاندنەوەی \nفرۆشتن"; break;
                                        default: result.NAME = "RETAIL SALES \nRETURN"; break;
                                    }
                                }
                                break;
                            case 3:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "TOPTAN \nSATIŞ İADE"; break;
                                        case Languages.ENGLISH: result.NAME = "WHOLESALE \nRETURN"; break;
                                        case Languages.ARABIC: result.NAME = "العودة\n بالجملة"; break;
                                        case Languages.SORANI: result.NAME = "گەڕاندنەوەی \nفرۆشتن"; break;
                                        default: result.NAME = "WHOLESALE \nRETURN"; break;
                                    }
                                }
                                break;

                            case 1:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "SATIN \nALMA"; break;
                                        case Languages.ENGLISH: result.NAME = "PURCHASE"; break;
                                        case Languages.ARABIC: result.NAME = "شراء"; break;
                                        case Languages.SORANI: result.NAME = "وەرگرتن"; break;
                                        default: result.NAME = "PURCHASE"; break;
                                    }
                                }
                                break;
                            case 6:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "SATINALMA \nİADE"; break;
                                        case Languages.ENGLISH: result.NAME = "PURCHASING \nRETURN"; break;
                                        case Languages.ARABIC: result.NAME = "شراء \nالعودة"; break;
                                        case Languages.SORANI: result.NAME = "گەڕاندنەوەی \n وەرگرتن"; break;
                                        default: result.NAME = "PURCHASING \nRETURN"; break;
                                    }
                                }
                                break;
                            case 26:
                                {
                                    switch (sData.DefaultLanguage)
                                    {
                                        case Languages.TURKISH: result.NAME = "MÜSTAHSİL"; break;
                                        case Languages.ENGLISH: result.NAME = "PRODUCER \nRECEIPT"; break;
                                        case Languages.ARABIC: result.NAME = "إيصال\n المنتج"; break;
                                        case Languages.SORANI: result.NAME = "إيصال\n المنتج"; break;
                                        default: result.NAME = "PRODUCER \nRECEIPT"; break;
                                    }
                                }
                                break;
                            // Codes 5 and 4 keep their stored names. An unlisted code behaves the
                            // same way.
                            case 5:
                                break;
                            case 4:
                                break;

                        }
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads the same eWaybillType table as GetWaybillType by TRCODE but returns the stored
        /// NAME without any language replacement. A missing code or any error returns null.
        /// </summary>
        public eWaybillType GetStockType(int WaybillTypeNo)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eWaybillType>(s => s.TRCODE == WaybillTypeNo);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns every eStockGroup row without filtering, or null if the read throws.
        /// </summary>
        public List<eStockGroup> StockMainGroup()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eStockGroup>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all pay plans, or null on any error. There is no company filter, unlike the
        /// branch, factory, department and warehouse readers.
        /// </summary>
        public List<ePayPlan> GetPayPlanList()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<ePayPlan>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up one pay plan by LOGICALREF. Get throws on no match, so a missing plan and a
        /// failed read both return null.
        /// </summary>
        public ePayPlan GetPayPlan(int PayPlanRef)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<ePayPlan>(s => s.LOGICALREF == PayPlanRef);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all salesmen, or null if the read throws.
        /// </summary>
        public List<eSalesman> GetSalesmanList()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eSalesman>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up one salesman by LOGICALREF, returning null when none matches or the read fails.
        /// </summary>
        public eSalesman GetSalesman(int SalesmanID)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eSalesman>(s => s.LOGICALREF == SalesmanID);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Only projects whose ACTIVE column equals 0 are listed. GetProject below applies no such
        /// filter.
        /// </summary>
        public List<eProject> GetProjectList()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eProject>().Where(x => x.ACTIVE == 0).ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up a project by LOGICALREF whatever its ACTIVE value, returning null on no match
        /// or an error.
        /// </summary>
        public eProject GetProject(int ProjectRef)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eProject>(s => s.LOGICALREF == ProjectRef);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all transporters, or null on any error.
        /// </summary>
        public List<eTransporter> GetTransporterList()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eTransporter>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns all trading groups, or null on any error.
        /// </summary>
        public List<eTradingGroup> GetTradingGroupList()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eTradingGroup>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Matches on CODE, not LOGICALREF, and returns the first match. No match, or a failed
        /// read, gives null.
        /// </summary>
        public eTransporter GetTransporter(string TransporterCode)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTransporter>(s => s.CODE == TransporterCode);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// This reader and the three visit-lookup readers after it return their whole table, or
        /// null when the read throws.
        /// </summary>
        public List<eVisitType> VisitTypeList()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eVisitType>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<eVisitDepartment> VisitDepartmentList()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eVisitDepartment>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<eVisitStatus> VisitStatusList()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eVisitStatus>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<eVisitCustomerType> VisitCustomerTypeList()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eVisitCustomerType>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns every eGpsOfCities row, or null on any error.
        /// </summary>
        public List<eGpsOfCities> GetGpsOfCities()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eGpsOfCities>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Derives the CyphCode to use for a module from the active user's list. It returns an
        /// empty string when there is no active user, the list is null or empty, or neither a
        /// module entry nor an AllProcess entry is active.
        /// </summary>
        public string CyphCode(eCyphCode Code, bool ForReport)
        {
            if (sData.ActiveUser == null)
            {
                return "";
            }

            // UserDetail is dereferenced without a check, so an active user is expected to carry a
            // UserDetail.
            var Codes = sData.ActiveUser.UserDetail.CyphCodes;

            if (Codes != null && Codes.Count > 0)
            {
                // Only active entries count, and the first active entry for the module wins when
                // there are duplicates.
                var CodeFind = Codes.FirstOrDefault(z => z.Active && z.ModuleName == Code.ModuleName);
                // The active AllProcess entry is the fallback when the module has no usable entry
                // of its own.
                var ModuleFind = Codes.FirstOrDefault(z => z.Active && z.ModuleName == CyphCodes.AllProcess);

                if (CodeFind != null)
                {

                    // For reports, the module's full CyphCode string is returned untouched, even
                    // when it is empty, and the AllProcess fallback is not consulted.
                    if (ForReport) { return CodeFind.CyphCode; }

                    // An empty module code skips straight to the AllProcess fallback below.
                    if (CodeFind.CyphCode.Length > 0)
                    {
                        // Only the first comma-separated part is used. For example,
                        // "ABCDEFGHIJKL,XY" gives "ABCDEFGHIJKL", which the cut below shortens to
                        // "ABCDEFGHIJ".
                        var CyphValue = CodeFind.CyphCode.Split(',');

                        // A first part of at most 10 characters is returned whole, and a longer
                        // one is cut to its first 10 characters.
                        if (CyphValue[0].Length <= 10)
                        {
                            return CyphValue[0];
                        }
                        else
                        {
                            return CyphValue[0].Substring(0, 10);
                        }
                    }
                }

                // The AllProcess code is returned in full, with no splitting or 10-character cut.
                if (ModuleFind != null)
                {
                    return ModuleFind.CyphCode;
                }
            }

            return "";
        }

        /// <summary>
        /// Turns a comma-separated list into single-quoted items joined by commas, doubling any
        /// single quote inside an item. For example, "A,B'C" becomes "'A','B''C'". Codes must not
        /// be null, because Contains would throw.
        /// </summary>
        public string EditCyphCodes(string Codes)
        {
            string Result = "";
            if (Codes.Contains(','))
            {
                // Items are not trimmed, so "A, B" becomes "'A',' B'". An empty item, as in
                // "A,,B", becomes ''.
                string[] CheckUnitcode = Codes.Split(',');
                for (int i = 0; i < CheckUnitcode.Length; i++)
                {
                    // Only the last item is written without a trailing comma, so the result never
                    // ends with a separator.
                    if (i == CheckUnitcode.Length - 1)
                    {
                        Result += $"'{CheckUnitcode[i].Replace("'", "''")}'" + "";
                    }
                    else
                    {
                        Result += $"'{CheckUnitcode[i].Replace("'", "''")}'" + ",";
                    }
                }
            }
            else
            {
                // Input without a comma becomes one quoted item. For example, "X" gives "'X'", and
                // an empty string gives "''".
                return $"'{Codes.Replace("'", "''")}'";
            }
            return Result;
        }
        /// <summary>
        /// Returns every eStockUnitSet row, or null if the read throws.
        /// </summary>
        public List<eStockUnitSet> GetStockUnitSet()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eStockUnitSet>().ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
