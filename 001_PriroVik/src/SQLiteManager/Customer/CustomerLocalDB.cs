/*
 * Loads customer cards, delivery addresses, balances and special-code lists from a per-company
 * SQLite file, and falls back to a CustomerCard source when the local tables return nothing. The
 * public card-list entry point picks one of two paths from the active user's authorization flags:
 * a free-text search or today's route list. Both paths run inside Task.Run and pass their matches
 * through AddBalance, which fills the balance fields from eCustomerBalance rows. Most queries on
 * the single shared connection are wrapped in a lock on one per-instance object, so UI-thread
 * callers and background tasks do not overlap. Many methods catch exceptions and return null or an
 * empty string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.Customer.CARD;
using SQLite;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.SQLiteManager.General;
using PriroVik.EntityMain.Common.Specodes;
using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Customer
{
    /// <summary>
    /// Holds one connection and one lock object per instance, so two instances do not serialize
    /// against each other. Because the constructor reads the active user, it must only be created
    /// after sData.ActiveUser is set.
    /// </summary>
    public class CustomerLocalDB : WorkerBase
    {

        /// <summary>
        /// Snapshot of the authorization flags taken at construction. RootTracking, OffRootProcess
        /// and OrderRootTracking decide which card-list path runs; later changes to the active user
        /// are not seen by this instance.
        /// </summary>
        private PriroVik.EntityMain.User.eAuthorization _Auth;
        private PriroVik.EntityMain.User.eGeneralSettings _General;
        /// <summary>
        /// Shared by every query in this class; access to it is guarded by locker in most methods.
        /// </summary>
        private SQLiteConnection _sqLiteConnection;

        /// <summary>
        /// Guards _sqLiteConnection, because customerCardList runs its queries on thread-pool tasks
        /// while other methods may be called from the caller's thread.
        /// </summary>
        private object locker = new object();

        public CustomerLocalDB()
        {
            // Both settings objects are read from the current user once; if ActiveUser or its
            // members are null here, construction throws.
            _Auth = PriroVik.Helper.sData.ActiveUser.AuthorizationDetail;
            _General = PriroVik.Helper.sData.ActiveUser.GeneralSettings;

            var dbFileName = "Customer.db3";
            // The platform-specific connection factory is resolved through DependencyService and
            // opens Customer.db3 under the company's database folder.
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), dbFileName);

        }

        #region Get Customer

        /// <summary>
        /// Get Customer Card List
        /// </summary>
        /// <param name="Code">Customer Code</param>
        /// <param name="fromAutoComplete">From Autocomplate? dif for limit </param>
        /// <returns></returns>
        public Task<IList<eCustomerCardDefination>> customerCardList(string Code, bool fromAutoComplete)
        {
            // Stays null until one branch assigns a Task; the method returns a Task that is not
            // yet awaited.
            Task<IList<eCustomerCardDefination>> sonuc = null;
            // For Sales / Service
            //Rota sıralaması açık mi?
            if (_Auth.RootTracking)
            {
                //Rota Kaydı var mı ?
                if (_Auth.OffRootProcess && !string.IsNullOrWhiteSpace(Code))
                {
                    // With off-route processing allowed, a non-blank search text bypasses the
                    // route and searches all cards.
                    sonuc = customerCardListNoRoot(Code, fromAutoComplete);
                }
                //Roota seçili arama kriteri yoksa
                if (sonuc == null)
                {
                    // The Task returned by the search is never itself null, so this route fallback
                    // runs only when the search branch was skipped, that is for blank text or when
                    // OffRootProcess is off. A search that finds nothing does not fall back.
                    sonuc = customerCardListWithRoot();
                }
            }
            else
            { sonuc = customerCardListNoRoot(Code, fromAutoComplete); }


            return sonuc;
        }

        /// <summary>
        /// Get Customer Card List (No root tracking option yes)
        /// </summary>
        /// <param name="Code">Customer Code</param>
        /// <param name="fromAutoComplete">From Autocomplate? dif for limit </param>
        /// <returns></returns>
        private Task<IList<eCustomerCardDefination>> customerCardListNoRoot(string Code, bool fromAutoComplete)
        {
            // All work, including the fallback source and AddBalance, runs on a thread-pool task;
            // the caller gets the result by awaiting.
            return Task.Run(() =>
            {
                var parameters = new eCustomerCardSP();
                parameters.CustomerCode = Code;
                // Specode filters and the custom SQL value are copied only when the user has
                // customer specode restrictions turned on; otherwise the specode fields stay empty
                // and add no condition below.
                if (PriroVik.Helper.sData.ActiveUser.UserDetail.isActiveCSpecodes)
                {
                    parameters.Specode1 = PriroVik.Helper.sData.ActiveUser.UserDetail.CSpecode1;
                    parameters.Specode2 = PriroVik.Helper.sData.ActiveUser.UserDetail.CSpecode2;
                    parameters.Specode3 = PriroVik.Helper.sData.ActiveUser.UserDetail.CSpecode3;
                    parameters.Specode4 = PriroVik.Helper.sData.ActiveUser.UserDetail.CSpecode4;
                    parameters.Specode5 = PriroVik.Helper.sData.ActiveUser.UserDetail.CSpecode5;
                    parameters.CustomerCustomSql = PriroVik.Helper.sData.ActiveUser.UserDetail.CustomerCustomSql;
                }

                // A null search text becomes empty, so every pattern below becomes "%%" and
                // matches any non-null value, which is why blank searches rely on the smaller
                // LIMIT.
                var oldCL = Code ?? "";
                // Upper-case form with Turkish letters folded to their ASCII look-alikes, for
                // example "şöç" becomes "ŞÖÇ" and then "SOC". ToUpper uses the current culture, so
                // the letters it produces depend on the device language.
                var oldCU = oldCL.ToUpper().Replace('Ü', 'U').Replace('İ', 'I').Replace('Ö', 'O').Replace('Ç', 'C').Replace('Ş', 'S').Replace('Ğ', 'G');
                // The reverse of the line above: upper-case ASCII letters are turned into their
                // Turkish forms, so a search for "soc" becomes "SOC" and then "ŞÖÇ", matching
                // names stored with Turkish letters.
                var CInb = oldCL.ToUpper().Replace('U', 'Ü').Replace('I', 'İ').Replace('O', 'Ö').Replace('C', 'Ç').Replace('G', 'Ğ').Replace('S', 'Ş');
                // Lower-case form folded to ASCII, except that dotted i is mapped to dotless ı,
                // exactly as written; "Çiğ" becomes "çiğ" and then "cıg".
                var oldCd = oldCL.ToLower().Replace('ü', 'u').Replace('i', 'ı').Replace('ö', 'o').Replace('ç', 'c').Replace('ş', 's').Replace('ğ', 'g');
                // Lower-case form with ASCII letters turned into Turkish ones, plus dotless ı
                // turned into dotted i; "cog" becomes "çöğ".
                var CLow = oldCL.ToLower().Replace('u', 'ü').Replace('ı', 'i').Replace('o', 'ö').Replace('c', 'ç').Replace('s', 'ş').Replace('g', 'ğ');
                var oldCl = oldCL.ToUpper();
                var oldClow = oldCL.ToLower();
                // Positional parameters for the fourteen LIKE placeholders, in query order. The
                // raw text is tested against name and code; the four Turkish variants are tested
                // against name, then against code; the plain upper and lower forms are tested
                // against code, then against name. Any reordering here must be mirrored in the
                // query text.
                var ss = new List<object>();
                ss.Add("%" + oldCL + "%");
                ss.Add("%" + oldCL + "%");
                ss.Add("%" + oldCU + "%");
                ss.Add("%" + CInb + "%");
                ss.Add("%" + oldCd + "%");
                ss.Add("%" + CLow + "%");
                ss.Add("%" + oldCU + "%");
                ss.Add("%" + CInb + "%");
                ss.Add("%" + oldCd + "%");
                ss.Add("%" + CLow + "%");
                ss.Add("%" + oldCl + "%");
                ss.Add("%" + oldClow + "%");
                ss.Add("%" + oldCl + "%");
                ss.Add("%" + oldClow + "%");

                // A blank search is capped at 50 rows and a non-blank one at 100; autocomplete
                // always gets 100. For example, an empty autocomplete query still returns up to
                // 100 rows.
                string limit = (string.IsNullOrWhiteSpace(parameters.CustomerCode)) ? " LIMIT 50" : " LIMIT 100";
                if (fromAutoComplete) { limit = " LIMIT 100 "; }
                var sqlS = "";
                // Each non-empty specode adds one AND condition and appends its value after the
                // fourteen LIKE values. The conditions follow the LIKE group in the SQL, so the
                // parameter order stays aligned.
                if (!string.IsNullOrWhiteSpace(parameters.Specode1)) { sqlS += " AND SPECODE= ?"; ss.Add(parameters.Specode1); }
                if (!string.IsNullOrWhiteSpace(parameters.Specode2)) { sqlS += " AND SPECODE2= ?"; ss.Add(parameters.Specode2); }
                if (!string.IsNullOrWhiteSpace(parameters.Specode3)) { sqlS += " AND SPECODE3= ?"; ss.Add(parameters.Specode3); }
                if (!string.IsNullOrWhiteSpace(parameters.Specode4)) { sqlS += " AND SPECODE4= ?"; ss.Add(parameters.Specode4); }
                if (!string.IsNullOrWhiteSpace(parameters.Specode5)) { sqlS += " AND SPECODE5= ?"; ss.Add(parameters.Specode5); }

                // When cypher codes are active for the user, cards are limited to the cypher codes
                // that GeneralLocalDB returns for the customer-card module.
                if (PriroVik.Helper.sData.ActiveUser.UserDetail.isActiveCyphCodes)
                {
                    using (var myDB = new GeneralLocalDB())
                    {
                        var CyphCodes = myDB.CyphCode(new PriroVik.EntityMain.User.eCyphCode() { ModuleName = PriroVik.EntityMain.User.CyphCodes.CustomerCard }, true);
                        if (!string.IsNullOrWhiteSpace(CyphCodes))
                        {
                            var CShips = myDB.EditCyphCodes(CyphCodes);
                            // The text from EditCyphCodes is placed verbatim inside IN ( ), so it
                            // must already be a comma-separated list of SQL literals.
                            sqlS = sqlS + " AND CYPHCODE IN (" + CShips + ") ";
                        }
                    }
                }

                // Rows whose SPECODE5 is '-1' are always excluded. SQLite's case folding covers
                // only ASCII letters, so non-ASCII Turkish letters match in either case only
                // through the variant strings supplied above.
                var query = "SELECT * FROM eCustomerCardDefination  WHERE SPECODE5!= '-1'  AND (DEFINITION_  LIKE ? COLLATE NOCASE " +
                    " OR  CODE LIKE ? COLLATE NOCASE " +
                    " OR DEFINITION_  LIKE ? COLLATE NOCASE " +
                    " OR DEFINITION_  LIKE ? COLLATE NOCASE " +
                    " OR DEFINITION_  LIKE ? COLLATE NOCASE " +
                    " OR DEFINITION_  LIKE ? COLLATE NOCASE " +
                    " OR  CODE LIKE ? COLLATE NOCASE " +
                    " OR  CODE LIKE ? COLLATE NOCASE " +
                    " OR  CODE LIKE ? COLLATE NOCASE " +
                    " OR  CODE LIKE ? COLLATE NOCASE " +
                    "OR  CODE LIKE ? COLLATE NOCASE " +
                    "OR  CODE LIKE ? COLLATE NOCASE " +
                     " OR DEFINITION_  LIKE ? COLLATE NOCASE " +
                    " OR DEFINITION_  LIKE ? COLLATE NOCASE "
                    + ") " + sqlS + " " + limit;

                IList<eCustomerCardDefination> sonuc = null;

                try
                {
                    List<eCustomerCardDefination> Lines = null;
                    // Only the SQL call is held under the lock; the in-memory merging below works
                    // on private lists.
                    lock (locker)
                    {
                        Lines = _sqLiteConnection.Query<eCustomerCardDefination>(query, ss.ToArray());
                    }

                    // When the local query found rows, matches from the CustomerCard source are
                    // appended to them. No de-duplication is done, so a card present in both
                    // sources appears twice in the result.
                    if (Lines!=null && Lines.Count>0)
                    {
                        sonuc = new System.Collections.ObjectModel.ObservableCollection<eCustomerCardDefination>();

                        List<eCustomerCardDefination> ll = null;
                        using (var Db = new CustomerCard())
                        {
                            
                            // In-memory filter over every card from the other source, testing
                            // lower, upper and exact-case containment on name and code. A null
                            // search text or a null name or code throws here; the catch then turns
                            // the whole fallback into no rows instead of failing the search.
                            try { ll = Db.GetAllCustomerCardDefination().Where(f => 
                            f.DEFINITION_.ToLower().Contains(Code.ToLower()) || 
                            f.CODE.ToLower().Contains(Code.ToLower()) || 
                            f.DEFINITION_.ToUpper().Contains(Code.ToUpper()) || 
                            f.CODE.ToUpper().Contains(Code.ToUpper()) || 
                            f.CODE.Contains(Code) || 
                            f.DEFINITION_.Contains(Code)).ToList(); } catch (Exception ex)
                            { ll = null; }
                            
                            if (ll != null && ll.Count>0)
                            {
                                for (int ii = 0; ii < ll.Count; ii++)
                                {
                                    eCustomerCardDefination dd = ll[ii];
                                    Lines.Add(dd);
                                }
                            }
                        }

                        // The result becomes a plain List copy of local plus fallback rows; the
                        // ObservableCollection created above is discarded.
                        sonuc = (Lines != null) ? Lines.ToList() : null;
                    }else
                    {
                        // No local hits: the result consists only of the CustomerCard matches. If
                        // the fallback yields nothing, Lines stays null and the method ends with
                        // null.
                        List<eCustomerCardDefination> ll = null;
                        using (var Db = new CustomerCard())
                        {
                            try { ll = Db.GetAllCustomerCardDefination().Where(f =>
                            f.DEFINITION_.ToLower().Contains(Code.ToLower()) ||
                            f.CODE.ToLower().Contains(Code.ToLower()) ||
                            f.DEFINITION_.ToUpper().Contains(Code.ToUpper()) ||
                            f.CODE.ToUpper().Contains(Code.ToUpper()) ||
                            f.CODE.Contains(Code) ||
                            f.DEFINITION_.Contains(Code)).ToList(); } catch (Exception ex) { ll = null; }
                            if (ll != null && ll.Count > 0)
                            {
                                Lines = new List<eCustomerCardDefination>();
                                for (int ii = 0; ii < ll.Count; ii++)
                                {
                                    eCustomerCardDefination dd = ll[ii];
                                    Lines.Add(dd);
                                }
                            }
                        }
                        sonuc = (Lines != null) ? Lines.ToList() : null;
                    }


                    // Whichever source filled the list, the rows are sorted by DEFINITION_ before
                    // balances are added.
                    sonuc = (sonuc != null)? sonuc.OrderBy(f => f.DEFINITION_).ToList():null;

                    if (sonuc != null && sonuc.Count>0)
                    {
                        // AddBalance updates the same card objects in place and returns the same
                        // list.
                        sonuc = AddBalance(sonuc);
                    }
                        return sonuc;
                }
                catch (Exception ex)
                {
                    // Any failure, including one raised inside AddBalance, gives null, the same
                    // value as "no match", so callers cannot tell the two apart.
                    return null;
                }
            });
        }

        /// <summary>
        /// Get Customer Card List (No root tracking option no)
        /// </summary>
        /// <returns></returns>
        private Task<IList<eCustomerCardDefination>> customerCardListWithRoot()
        {
            // Builds the list from today's route entries instead of free text; the route store is
            // opened here and used inside the task.
            using (var Db = new Rota.RotaLocalDB())
            {
                return Task.Run(() =>
                {
                    IList<eCustomerCardDefination> sonuc = null;

                    // DateTime.Now.Date limits the route to entries for the device's current local
                    // date.
                    var rootList = Db.GetRootList(DateTime.Now.Date);

                    // No route for today means a null result, not an empty list.
                    if (rootList == null || rootList.Count == 0) { return sonuc; }

                    // Sorting by OrderNumber makes both the code selection and ReOrderRootList
                    // follow the visit order.
                    rootList = rootList.OrderBy(f => f.OrderNumber).ToList();

                    List<string> CodeList = new List<string>();

                    #region Defination Code Select Operation

                    //Sıralama var mı ?
                    if (_Auth.OrderRootTracking)
                    {
                        // With ordered routes, the user sees the completed stops plus the next
                        // one. If stops 1 and 2 of five are completed, Path has 2 entries and the
                        // stop with OrderNumber 3 is added, so three codes are queried.
                        List<Model.Rota.eRoot> Path = rootList.Where(c => c.isCompleted).OrderBy(c => c.OrderNumber).ToList();
                        // When nothing is completed yet, only the stop numbered 1 is offered; with
                        // no such stop the result is null.
                        if (Path == null || Path.Count == 0)
                        {
                            //rota sıralamasının ilk treski
                            var firstOne = rootList.FirstOrDefault(z => z.OrderNumber == 1);
                            if (firstOne == null) { return sonuc; }
                            //arama kriterine ekle
                            CodeList.Add(firstOne.CustomerCode);
                        }
                        else
                        {
                            for (int i = 0; i < Path.Count; i++)
                            {
                                Model.Rota.eRoot item = Path[i];
                                CodeList.Add(item.CustomerCode);
                            }
                            //ordernumber bir artır

                            var xx = rootList.FirstOrDefault(z => z.OrderNumber == Path.Count + 1);
                            if (xx != null) { CodeList.Add(xx.CustomerCode); }
                        }
                    }
                    else
                    {
                        // Without ordering, every distinct customer code on today's route is
                        // offered, in order of first appearance.
                        var NoOrderCodeList = rootList.GroupBy(f => f.CustomerCode).ToArray();

                        if (NoOrderCodeList != null && NoOrderCodeList.Length > 0)
                        {
                            for (int i = 0; i < NoOrderCodeList.Length; i++)
                            {
                                CodeList.Add(NoOrderCodeList[i].Key);
                            }
                        }
                    }

                    // Guarantees at least one code, so the placeholder string below is never empty
                    // when it is trimmed.
                    if (CodeList == null || CodeList.Count == 0) { return sonuc; }
                    var all = "";

                    // Builds one "?" per code with a trailing comma, which Substring then drops;
                    // three codes give "?,?,?".
                    for (int i = 0; i < CodeList.Count; i++)
                    {
                        all += "?" + ",";
                    }
                    all = all.Substring(0, all.Length - 1);
                    var query = "SELECT * FROM eCustomerCardDefination  WHERE SPECODE5!='-1' AND CODE IN (" + all + ")";
                    lock (locker)
                    {
                        // The codes are cast to object so they can be passed as the positional
                        // parameter array.
                        sonuc = _sqLiteConnection.Query<eCustomerCardDefination>(query, CodeList.Cast<object>().ToArray());
                    }
                    if (sonuc != null && sonuc.Count > 0)
                    {
                        // Balances are added before reordering, so ReOrderRootList copies BALANCE
                        // and BALANCE_DETAIL into any cloned rows.
                        sonuc = AddBalance(sonuc);
                        if (_Auth.OrderRootTracking)
                        {
                            sonuc = ReOrderRootList(rootList, sonuc.ToList(), true);
                        }
                        else
                        {
                            sonuc = ReOrderRootList(rootList, sonuc.ToList(), false);
                        }
                    }


                    #endregion


                    return sonuc;
                });
            }
        }

        /// <summary>
        /// Turns the fetched cards into one row per route stop, in route order. The route's
        /// customer name, order number and address replace the card's own values. orderRoot limits
        /// the output to the completed stops plus one.
        /// </summary>
        private List<eCustomerCardDefination> ReOrderRootList(List<Model.Rota.eRoot> rootList, List<eCustomerCardDefination> customerList, bool orderRoot)
        {
            List<eCustomerCardDefination> sonuc = new List<eCustomerCardDefination>();

            if (rootList != null && rootList.Count > 0)
            {
                Model.Rota.eRoot rootSingle = null;
                eCustomerCardDefination dd = null;
                // Number of completed stops; in ordered mode the loop stops once this many plus
                // one rows have been produced.
                int OrderedRoot = rootList.Count(z => z.isCompleted == true);
                for (int i = 0; i < rootList.Count; i++)
                {
                    rootSingle = rootList[i];

                    // Card and stop are matched on CODE after trimming both sides, so padded codes
                    // from either table still pair up.
                    dd = customerList.FirstOrDefault(z => z.CODE.Trim() == rootSingle.CustomerCode.Trim());
                    if (dd != null)
                    {
                        // A non-zero ROOT_ORDERNUMBER means this card object was already placed
                        // for an earlier stop, or already carried a number. A copy is then made so
                        // the same customer can appear once per stop without overwriting the
                        // earlier row.
                        if (dd.ROOT_ORDERNUMBER != 0)
                        {
                            eCustomerCardDefination xx = new eCustomerCardDefination();
                            xx.LOGICALREF = dd.LOGICALREF;
                            xx.CODE = dd.CODE;
                            xx.DEFINITION_ = rootSingle.CustomerName;
                            xx.BALANCE = dd.BALANCE;
                            xx.BALANCE_DETAIL = dd.BALANCE_DETAIL;
                            xx.ROOT_ORDERNUMBER = rootSingle.OrderNumber;
                            xx.ADDRESS_ID = rootSingle.AddressID;
                            sonuc.Add(xx);
                        }
                        else
                        {
                            // The first stop for a card writes its values onto the fetched object
                            // itself, which is what marks it for the copy branch on later stops.
                            dd.DEFINITION_ = rootSingle.CustomerName;

                            dd.ROOT_ORDERNUMBER = rootSingle.OrderNumber;

                            dd.ADDRESS_ID = rootSingle.AddressID;

                            sonuc.Add(dd);

                        }
                    }
                    // In ordered mode, with 2 completed stops, the loop breaks after the third row
                    // is added. In unordered mode every stop is visited.
                    if (orderRoot == true)
                    { if (sonuc.Count == OrderedRoot + 1) { break; } }
                    else { continue; }
                }

            }

            return sonuc;
        }

        /// <summary>
        /// Customer Address List
        /// </summary>
        /// <param name="CustomerID">CustomerID</param>
        /// <param name="CustomerCode">Customer Code</param>
        /// <returns>Gelen parametrelere göre Default veya Tüm Adresleri getirir.</returns>
        public IList<eCustomerAddress> customerAddressList(int CustomerID, string CustomerCode)
        {
            // Returns null rather than an empty list when no address is found in either source.
            IList<eCustomerAddress> sonuc = null;

            //Eğer modette cypcode kontrolü aktif ise (kullanıcı bilmez.)
            PriroVik.EntityMain.User.eUser ActiveUser = PriroVik.Helper.sData.ActiveUser;
            var CyphCodes = "";
            // The cypher code is fetched for the delivery-address module only when cypher codes
            // are active for the user; otherwise it stays empty and the plain CLIENTREF filter is
            // used.
            if (ActiveUser.UserDetail.isActiveCyphCodes)
            {
                using (var myDB = new GeneralLocalDB())
                {
                    CyphCodes = myDB.CyphCode(new PriroVik.EntityMain.User.eCyphCode() { ModuleName = PriroVik.EntityMain.User.CyphCodes.DeliveryAddress }, true);
                }
            }
            try
            {
                List<eCustomerAddress> Lines = null;
                lock (locker)
                {
                    // With a cypher code, && binds tighter than ||, so rows match when they belong
                    // to the customer and have LOGICALREF 0, or when they belong to the customer
                    // and their CYPHCODE equals the whole cypher string. Without one, all of the
                    // customer's addresses are returned.
                    if(!string.IsNullOrWhiteSpace(CyphCodes)) { Lines = _sqLiteConnection.Table<eCustomerAddress>().Where(v => v.CLIENTREF == CustomerID && v.LOGICALREF == 0 || (v.CYPHCODE == CyphCodes && v.CLIENTREF == CustomerID)).ToList(); } else { Lines = _sqLiteConnection.Table<eCustomerAddress>().Where(v => v.CLIENTREF == CustomerID).ToList(); }
                }

                // The CustomerCard source is asked only when the local table has nothing for this
                // customer; it is looked up by code, not by id.
                if (Lines == null || Lines.Count == 0)
                {
                    using (var Db = new CustomerCard())
                    {
                        var ll = Db.GetCustomerCardAddress(CustomerCode);
                        if (ll != null)
                        {
                            // A non-null but empty fallback list leaves Lines empty, which still
                            // ends in a null result below.
                            Lines = new List<eCustomerAddress>();
                            for (int i = 0; i < ll.Count; i++)
                            {
                                eCustomerAddress dd = ll[i];
                                Lines.Add(dd);
                            }
                        }
                    }
                }

                if (Lines != null && Lines.Count > 0)
                {
                    sonuc = new System.Collections.ObjectModel.ObservableCollection<eCustomerAddress>();
                    // The collection created on the line above is replaced at once by a plain List
                    // copy, so callers receive a List.
                    sonuc = Lines.ToList();
                }

                return sonuc;

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Tüm adresleri cari bağımsız getirir.
        /// </summary>
        /// <returns></returns>
        public List<eCustomerAddress> GetAllAddress()
        {
            // Returns every stored address for all customers; any error gives null rather than an
            // empty list.
            try
            {
                
                lock (locker)
                {
                    return _sqLiteConnection.Table<eCustomerAddress>().ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Cari Kartı Detayını Getirir.
        /// </summary>
        /// <param name="CustomerID">CustomerID</param>
        /// <param name="CustomerCode">Customer Code</param>
        /// <returns></returns>
        public eCustomerCard customerCardDetail(int CustomerID, string CustomerCode)
        {

            // Stays null when the card is found in neither source, so callers get null both for
            // "not found" and for errors.
            eCustomerCard CardDetail = null;

            try
            {
                var query = "SELECT * FROM eCustomerCardDefination WHERE LOGICALREF= ?";
                eCustomerCardDefination CardInfo = null;
                // The local lookup uses CustomerID as LOGICALREF; a query error is treated like
                // "not found" so that the fallback below still runs.
                try { lock(locker) { CardInfo =  _sqLiteConnection.Query<eCustomerCardDefination>(query, CustomerID).FirstOrDefault(); } }
                catch (Exception ex)
                { CardInfo = null; }
                if (CardInfo == null)
                {
                    // The fallback is looked up by CustomerCode, so the returned card's LOGICALREF
                    // may differ from CustomerID.
                    using (var Db = new CustomerCard())
                    { CardInfo = Db.GetCustomer(CustomerCode); }
                }

                if (CardInfo != null)
                {
                    CardDetail = new eCustomerCard();
                    List<eCustomerAddress> Address = null;

                    try
                    {
                        try
                        {
                            lock (locker)
                            {
                                // Local addresses are read by CustomerID; if this throws, Address
                                // stays null and is replaced by an empty list below.
                                Address = _sqLiteConnection.Table<eCustomerAddress>().Where(v => v.CLIENTREF == CustomerID).ToList();
                            }
                        }
                        catch (Exception ex) { }

                        using (var Db = new CustomerCard())
                        {
                            List<eCustomerAddress> lineBanking = null;
                            // Both branches call the same source, so the result is always local
                            // addresses followed by CustomerCard addresses, and duplicates are
                            // kept.
                            if (Address == null)
                            {
                                Address = new List<eCustomerAddress>();

                                lineBanking = Db.GetCustomerCardAddress(CustomerCode);
                            }
                            else
                            { lineBanking = Db.GetCustomerCardAddress(CustomerCode); }

                            if (lineBanking != null && lineBanking.Count > 0)
                            {
                                Address.AddRange(lineBanking);
                            }
                        }
                    }
                    catch (Exception ex) { }

                    CardDetail.CardDefination = CardInfo;
                    CardDetail.Address = Address;
                    // The detail view's product and monthly-sales sections are never filled here.
                    CardDetail.Top5Products = null;
                    CardDetail.SalesPerMonth = null;

                    List<eCustomerBalance> Balance = null;
                    try
                    {
                        lock (locker)
                        {
                            // Balances are read by the card's own LOGICALREF, not by CustomerID,
                            // so a card from the fallback source uses its own id.
                            Balance = _sqLiteConnection.Table<eCustomerBalance>().Where(v => v.CUSTOMERID == CardDetail.CardDefination.LOGICALREF).ToList();
                        }
                    }
                    catch (Exception ex) { Balance = null; }
                    if (Balance != null && Balance.Count > 0)
                    {
                        // Expects a row with CURRENCYNR -1 holding the total balance; without one,
                        // the exception reaches the outer catch and the whole method returns null.
                        // That row is then removed, so only per-currency rows remain for the
                        // detail text.
                        CardDetail.CardDefination.BALANCE = Balance.FirstOrDefault(z => z.CURRENCYNR == -1).BALANCE;
                        Balance.RemoveAll(z => z.CURRENCYNR == -1);

                        for (int i = 0; i < Balance.Count; i++)
                        {
                            // A single remaining row with CURRENCYNR 0 produces no detail text.
                            // Otherwise each row adds "amount-CURRENCY  /  ", with N2 formatting
                            // per the current culture.
                            if (Balance.Count == 1 && Balance[i].CURRENCYNR == 0) { CardDetail.CardDefination.BALANCE_DETAIL = ""; }
                            else {
                                CardDetail.CardDefination.BALANCE_DETAIL += Balance[i].BALANCE.ToString("N2") + "-" + Balance[i].CURRENCYNAME.Trim() + "  /  ";
                            }
                        }
                        // Cuts the text at the last '/', so USD 100 and EUR 50 give "100.00-USD  /
                        // 50.00-EUR  " in an en-US culture.
                        if (CardDetail.CardDefination.BALANCE_DETAIL.Contains('/'))
                        {
                            CardDetail.CardDefination.BALANCE_DETAIL = CardDetail.CardDefination.BALANCE_DETAIL.Substring(0, CardDetail.CardDefination.BALANCE_DETAIL.LastIndexOf('/'));
                        }
                    }
                }
                return CardDetail;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Get Customer Defination Specode List
        /// </summary>
        /// <param name="Parameters">Sp parameters</param>
        /// <returns>Specode Collection</returns>
        public List<eSpecodes> SpecodeList(eSpecodeSP Parameters, bool fromAutoComplete)
        {
            // Returns null when nothing matches or when SpecodeNumber is outside 1 to 5.
            List<eSpecodes> sonuc = null;

            try
            {
                List<eSpecodes> Lines = null;
                lock (locker)
                {
                    // SpecodeNumber chooses which SPETYPn flag must equal 1 for the given
                    // SpecodeType. The non-autocomplete path and the blank-text autocomplete path
                    // run the same queries.
                    if (!fromAutoComplete)
                    {


                        switch (Parameters.SpecodeNumber)
                        {
                            case 1:
                                Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP1 == 1).ToList();
                                break;
                            case 2:
                                Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP2 == 1).ToList();
                                break;
                            case 3:
                                Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP3 == 1).ToList();
                                break;
                            case 4:
                                Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP4 == 1).ToList();
                                break;
                            case 5:
                                Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP5 == 1).ToList();
                                break;
                        }



                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(Parameters.Specode))
                        {
                            switch (Parameters.SpecodeNumber)
                            {
                                case 1:
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP1 == 1).ToList();
                                    break;
                                case 2:
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP2 == 1).ToList();
                                    break;
                                case 3:
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP3 == 1).ToList();
                                    break;
                                case 4:
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP4 == 1).ToList();
                                    break;
                                case 5:
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP5 == 1).ToList();
                                    break;
                            }

                        }
                        else
                        {
                            switch (Parameters.SpecodeNumber)
                            {
                                case 1:
                                    // The expression is translated into SQL by sqlite-net. It
                                    // matches when the search text appears in the code or the
                                    // description in upper, lower or exact case.
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP1 == 1 && (v.SPECODE.ToUpper().Contains(Parameters.Specode.ToUpper())
                                    || v.DEFINITION_.ToUpper().Contains(Parameters.Specode.ToUpper()) || v.SPECODE.ToLower().Contains(Parameters.Specode.ToLower()) || v.DEFINITION_.ToLower().Contains(Parameters.Specode.ToLower())
                                    || v.SPECODE.Contains(Parameters.Specode) || v.DEFINITION_.Contains(Parameters.Specode))).ToList();
                                    break;
                                case 2:
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP2 == 1 && (v.SPECODE.ToUpper().Contains(Parameters.Specode.ToUpper())
                                    || v.DEFINITION_.ToUpper().Contains(Parameters.Specode.ToUpper()) || v.SPECODE.ToLower().Contains(Parameters.Specode.ToLower()) || v.DEFINITION_.ToLower().Contains(Parameters.Specode.ToLower())
                                    || v.SPECODE.Contains(Parameters.Specode) || v.DEFINITION_.Contains(Parameters.Specode))).ToList();
                                    break;
                                case 3:
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP3 == 1 && (v.SPECODE.ToUpper().Contains(Parameters.Specode.ToUpper())
                                    || v.DEFINITION_.ToUpper().Contains(Parameters.Specode.ToUpper()) || v.SPECODE.ToLower().Contains(Parameters.Specode.ToLower()) || v.DEFINITION_.ToLower().Contains(Parameters.Specode.ToLower())
                                    || v.SPECODE.Contains(Parameters.Specode) || v.DEFINITION_.Contains(Parameters.Specode))).ToList();
                                    break;
                                case 4:
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP4 == 1 && (v.SPECODE.ToUpper().Contains(Parameters.Specode.ToUpper())
                                    || v.DEFINITION_.ToUpper().Contains(Parameters.Specode.ToUpper()) || v.SPECODE.ToLower().Contains(Parameters.Specode.ToLower()) || v.DEFINITION_.ToLower().Contains(Parameters.Specode.ToLower())
                                    || v.SPECODE.Contains(Parameters.Specode) || v.DEFINITION_.Contains(Parameters.Specode))).ToList();
                                    break;
                                case 5:
                                    Lines = _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == Parameters.SpecodeType && v.SPETYP5 == 1 && (v.SPECODE.ToUpper().Contains(Parameters.Specode.ToUpper())
                                    || v.DEFINITION_.ToUpper().Contains(Parameters.Specode.ToUpper()) || v.SPECODE.ToLower().Contains(Parameters.Specode.ToLower()) || v.DEFINITION_.ToLower().Contains(Parameters.Specode.ToLower())
                                    || v.SPECODE.Contains(Parameters.Specode) || v.DEFINITION_.Contains(Parameters.Specode))).ToList();
                                    break;
                            }

                        }
                    }
                }
                if (Lines != null && Lines.Count > 0)
                {
                    sonuc = Lines.ToList();
                }

                return sonuc;

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Picks a fixed SPECODETYPE from the active fiche's Source (1, 2 or 3) and InputOutput (1
        /// or 4). subject 1 selects a single type; subject 2 selects one of two by itemNumber 1 or
        /// 2. For example, Source 2, InputOutput 4, subject 2 and itemNumber 1 select type 21. Any
        /// other combination returns null, as does a missing fiche or an error.
        /// </summary>
        public List<eSpecodes> SpecodeList(int subject, int itemNumber)
        {
            try
            {
                PriroVik.Model.lorlarixProcess.eActiveFiche currFiche = sData.ActiveFiche;
                if (currFiche == null) { return null; }

                switch (currFiche.Source)
                {
                    case 1:
                        switch (currFiche.InputOutput)
                        {
                            case 1:
                                #region Subject
                                switch (subject)
                                {
                                    case 1:
                                        return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 22).ToList();

                                    case 2:
                                        #region Item
                                        switch (itemNumber)
                                        {
                                            case 1:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 24).ToList();

                                            case 2:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 54).ToList();

                                            default:
                                                break;

                                        }
                                        #endregion
                                        break;
                                }
                                #endregion
                                break;
                            case 4:

                                switch (subject)
                                {
                                    case 1:
                                        return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 23).ToList();

                                    case 2:
                                        #region Item
                                        switch (itemNumber)
                                        {
                                            case 1:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 25).ToList();

                                            case 2:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 55).ToList();

                                            default:
                                                break;

                                        }
                                        #endregion
                                        break;
                                }

                                break;
                            default:
                                break;
                        }
                        break;
                    case 2:
                        switch (currFiche.InputOutput)
                        {
                            case 1:
                                #region Subject
                                switch (subject)
                                {
                                    case 1:
                                        return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 18).ToList();

                                    case 2:
                                        #region Item
                                        switch (itemNumber)
                                        {
                                            case 1:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 20).ToList();

                                            case 2:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 57).ToList();

                                            default:
                                                break;

                                        }
                                        #endregion
                                        break;
                                }
                                #endregion
                                break;
                            case 4:

                                switch (subject)
                                {
                                    case 1:
                                        return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 19).ToList();

                                    case 2:
                                        #region Item
                                        switch (itemNumber)
                                        {
                                            case 1:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 21).ToList();

                                            case 2:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 58).ToList();

                                            default:
                                                break;

                                        }
                                        #endregion
                                        break;
                                }

                                break;
                            default:
                                break;
                        }
                        break;
                    case 3:
                        switch (currFiche.InputOutput)
                        {
                            case 1:
                                #region Subject
                                switch (subject)
                                {
                                    case 1:
                                        return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 15).ToList();

                                    case 2:
                                        #region Item
                                        switch (itemNumber)
                                        {
                                            case 1:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 17).ToList();

                                            case 2:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 53).ToList();

                                            default:
                                                break;

                                        }
                                        #endregion
                                        break;
                                }
                                #endregion
                                break;
                            case 4:

                                switch (subject)
                                {
                                    case 1:
                                        return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 14).ToList();

                                    case 2:
                                        #region Item
                                        switch (itemNumber)
                                        {
                                            case 1:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 16).ToList();

                                            case 2:
                                                return _sqLiteConnection.Table<eSpecodes>().Where(v => v.SPECODETYPE == 52).ToList();

                                            default:
                                                break;

                                        }
                                        #endregion
                                        break;
                                }

                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Cari Kart Listesi Bakiye Getirme
        /// </summary>
        /// <param name="Cards">Bakiyesi eklenecek cari kartlar</param>
        /// <returns></returns>
        private IList<eCustomerCardDefination> AddBalance(IList<eCustomerCardDefination> Cards)
        {
            // Fills BALANCE and BALANCE_DETAIL on the given cards in place and returns the same
            // list; a null or empty input gives null.
            IList<eCustomerCardDefination> sonuc = null;
            if (Cards != null && Cards.Count > 0)
            {
                sonuc = Cards;

                List<int> RefList = new List<int>();
                for (int i = 0; i < sonuc.Count; i++)
                {
                    RefList.Add(sonuc[i].LOGICALREF);
                }

                List<eCustomerBalance> LineBalances = null;
                try {
                    lock (locker)
                    {
                        // One query fetches the balance rows for all cards at once; sqlite-net
                        // turns the Contains over RefList into an IN condition.
                        LineBalances = _sqLiteConnection.Table<eCustomerBalance>().Where(v => RefList.Contains(v.CUSTOMERID)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    LineBalances = null;
                }

                // A failed or empty balance query leaves every card's balance fields unchanged.
                if (LineBalances != null && LineBalances.Count > 0)
                {
                    for (int ii = 0; ii < sonuc.Count; ii++)
                    {
                        eCustomerCardDefination c1 = sonuc[ii];
                        var Balnc = LineBalances.Where(c => c.CUSTOMERID == c1.LOGICALREF).ToList();
                        if (Balnc != null && Balnc.Count > 0)
                        {
                            // Each card that has balance rows must have a CURRENCYNR -1 total row.
                            // Without one, this line throws, and the exception is not caught
                            // inside this method but goes to the caller. The total row is then
                            // removed so only per-currency rows build the detail text.
                            c1.BALANCE = Balnc.FirstOrDefault(z => z.CURRENCYNR == -1).BALANCE;
                            Balnc.RemoveAll(z => z.CURRENCYNR == -1);

                            for (int j = 0; j < Balnc.Count; j++)
                            {
                                // The text is appended with +=, so this assumes BALANCE_DETAIL
                                // starts empty or null for each card. The formatting matches
                                // customerCardDetail: a lone CURRENCYNR 0 row gives "", and other
                                // rows give "amount-CURRENCY  /  " pieces cut at the last '/'.
                                if (Balnc.Count == 1 && Balnc[j].CURRENCYNR == 0) { c1.BALANCE_DETAIL = ""; }
                                else
                                { c1.BALANCE_DETAIL += Balnc[j].BALANCE.ToString("N2") + "-" + Balnc[j].CURRENCYNAME.Trim() + "  /  "; }
                            }
                            if (c1.BALANCE_DETAIL.Contains('/'))
                            {
                                c1.BALANCE_DETAIL = c1.BALANCE_DETAIL.Substring(0, c1.BALANCE_DETAIL.LastIndexOf('/'));
                            }
                        }
                    }
                }
            }

            return sonuc;
        }

        /// <summary>
        /// is Existing CusstomerCar TaxNumber
        /// 
        /// Mükkerrer Vergi Numarası Var mı
        /// </summary>
        /// <param name="TaxNumber"></param>
        /// <returns></returns>
        public string isExistTaxNumber(string TaxNumber)
        {
            // Returns "CODE _ DEFINITION_" of the first card whose TAXNR or TCKNO equals the
            // number, and "" when the number is blank or no card has it.
            try
            {
                lock (locker)
                {
                    if (!string.IsNullOrWhiteSpace(TaxNumber))
                    {
                        // sqlite-net's Get throws when no row matches, so a number that is not
                        // found reaches the catch and also yields "".
                        var cc = _sqLiteConnection.Get<eCustomerCardDefination>(f => f.TAXNR == TaxNumber || f.TCKNO == TaxNumber);
                        if (cc != null) { return cc.CODE + " _ " + cc.DEFINITION_; }
                    }
                    return "";
                }
            }
            catch (Exception ex)
            { return ""; }
        }

        /// <summary>
        /// Overwrites BALANCE on every card row with this code; any database error is swallowed, so
        /// a failed update is silent.
        /// </summary>
        public void UpdateCustomerCardBalance(string CustomerCode, Double NewBalance)
        {
            var ParamList = new List<object>();
            // The order of the values must match the placeholders: the new balance first, then the
            // code.
            ParamList.Add(NewBalance);
            ParamList.Add(CustomerCode);
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Execute("UPDATE eCustomerCardDefination SET BALANCE=? WHERE CODE= ? ", ParamList.ToArray());
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Listeler bakiyeyi eCustomerBalance satırlarından okur: toplam (-1) ve cari dövizi satırı yeni bakiyeye göre aynı farkla güncellenir.
        /// </summary>
        public void UpdateCustomerBalanceLines(string CustomerCode, Double NewBalance)
        {
            // Holding the lock across the read and the update keeps other locked calls in this
            // instance from changing the total in between.
            lock (locker)
            {
                var Card = _sqLiteConnection.Table<eCustomerCardDefination>().FirstOrDefault(c => c.CODE == CustomerCode);
                // Without a matching card or a CURRENCYNR -1 total row, nothing is updated.
                // Exceptions are not caught here and reach the caller.
                var Total = Card == null ? null : _sqLiteConnection.Table<eCustomerBalance>().FirstOrDefault(b => b.CUSTOMERID == Card.LOGICALREF && b.CURRENCYNR == -1);
                // The difference is added, not assigned: with a total of 500 and a new balance of
                // 650, both the total row and the row for the card's CURRENCY gain 150. If the
                // card's CURRENCY is -1, only the total row matches.
                if (Total != null)
                    _sqLiteConnection.Execute("UPDATE eCustomerBalance SET BALANCE=BALANCE+? WHERE CUSTOMERID=? AND (CURRENCYNR=-1 OR CURRENCYNR=?)", NewBalance - Total.BALANCE, Card.LOGICALREF, Card.CURRENCY);
            }
        }

        #endregion
    }
}
