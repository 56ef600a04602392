/*
 * Stores visit records in the company's Visit.db3 SQLite file and builds a new active visit for
 * the current user and an optional customer. The constructor opens the connection and creates the
 * eVisit table if needed. PrepareVisit looks up the customer and an address, fills the salesman,
 * date, time and route fields from the session data in sData, and saves the visit through Insert.
 * Every database call runs under the static locker, which all instances of this class share, so
 * concurrent callers run one at a time. Failures come back as a Failed eOperationResult carrying
 * the exception text, or as null from the readers.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.Visit;
using PriroVik.SQLiteManager.Customer;
using PriroVik.SQLiteManager.General;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.User;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Visit
{
    public class VisitLocalDB : WorkerBase
    {
        /// <summary>
        /// Connection to Visit.db3 under the company's database path, opened once per instance.
        /// Every table method below uses it except the customer lookups in PrepareVisit.
        /// </summary>
        SQLiteConnection _sqLiteConnection;
        /// <summary>
        /// Static, so one lock guards every VisitLocalDB instance. It is also held around the
        /// Customer.db3 queries in PrepareVisit.
        /// </summary>
        private static object locker = new object();

        public VisitLocalDB()
        {
            string DBName = "Visit.db3";
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), DBName);
            lock (locker)
            {
                // Creates the eVisit table if it does not exist yet, so constructing an instance
                // is enough before calling any other method.
                _sqLiteConnection.CreateTable<eVisit>();
            }

        }

        #region Public Methods

        /// <summary>
        /// Returns a Succeeded result whose ReturnData is the saved visit, or a Failed result with
        /// null ReturnData. A blank CustomerCode skips the customer block and gives a visit with no
        /// customer or address fields. If a non-blank code's customer is found by neither lookup,
        /// the method ends early with the not-found message and the code in brackets.
        /// </summary>
        public eOperationResult<eVisit> PrepareVisit(eVisitSP Parameters)
        {
            using (CustomerCard _lCustomerCard = new CustomerCard())
            {
                eVisit _Visit = null;
                eCustomerCardDefination _Customer = null;
                eCustomerAddress _Address = null;
                try
                {
                    if (!string.IsNullOrWhiteSpace(Parameters.CustomerCode))
                    {
                        string DBCustomerName = "Customer.db3";
                        // This local connection shadows the field and points at Customer.db3. Both
                        // the card query and the address Get below read the customer database, not
                        // Visit.db3.
                        SQLiteConnection _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), DBCustomerName);


                        string _Query = "SELECT * FROM eCustomerCardDefination WHERE LOGICALREF= ?";
                        lock (locker)
                        {
                            // The card is matched by CustomerID against LOGICALREF, not by the
                            // code. The code-based lookup through CustomerCard runs only when this
                            // finds nothing.
                            _Customer = _sqLiteConnection.Query<eCustomerCardDefination>(_Query, Parameters.CustomerID).FirstOrDefault();

                        }

                        if (_Customer == null)
                        {
                            _Customer = _lCustomerCard.GetCustomer(Parameters.CustomerCode);
                        }

                        //Müşteri Kartıyla Birlikte Adresi Çekiliyor
                        if (_Customer != null)
                        {
                            try
                            {
                                lock (locker)
                                {
                                    // Get throws when no address row matches both the customer and
                                    // AddressID. The catch turns that miss into null so the
                                    // fallback below runs.
                                    _Address = _sqLiteConnection.Get<eCustomerAddress>(f => f.CLIENTREF == Parameters.CustomerID && f.LOGICALREF == Parameters.AddressID);
                                }
                            }
                            catch (Exception)
                            {
                                _Address = null;
                            }

                            //Adres bulunamamış ise bir adet adres çekiliyor.
                            if (_Address == null)
                            {
                                var AddressList = _lCustomerCard.GetCustomerCardAddress(Parameters.CustomerCode);

                                if (AddressList != null && AddressList.Count > 0)
                                {
                                    // Fallback is the first address CustomerCard returns for the
                                    // code. If there is none, the address fields below become
                                    // empty strings.
                                    _Address = AddressList[0];
                                }
                            }
                        }
                        else
                        {
                            return new eOperationResult<eVisit>(eOperationResultType.Failed, "", MobileLanguages.Language.Customer.lngCustomerMessage.CustomerNotFoundMessage + "[ " + Parameters.CustomerCode + " ]")
                            {
                                ReturnData = null
                            };
                        }

                    }



                    using (GeneralLocalDB _lGeneralLocalDB = new GeneralLocalDB())
                    {
                        _Visit = new eVisit();
                        // Same test as above, so _Customer is non-null here, because the earlier
                        // branch returned when it was not found.
                        if (!string.IsNullOrWhiteSpace(Parameters.CustomerCode))
                        {

                            _Visit.CustomerCode = _Customer.CODE;
                            _Visit.CustomerName = _Customer.DEFINITION_;
                            _Visit.Town = (_Address == null ? "" : _Address.TOWN);
                            _Visit.City = (_Address == null ? "" : _Address.CITY);
                            _Visit.Country = (_Address == null ? "" : _Address.COUNTRY);
                            // With no address this gives a single space: both halves are empty and
                            // only the separator remains.
                            _Visit.Address = (_Address == null ? "" : _Address.ADDR1) + " " + (_Address == null ? "" : _Address.ADDR2);
                        }
                        _Visit.Notes = "";
                        _Visit.VisitType = "";
                        _Visit.Department = "";
                        _Visit.CompanyID = sData.Company.ID;
                        _Visit.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                        // SalesmanName stays unset when the salesman is not in the general
                        // database.
                        eSalesman lSalesmanTemp = _lGeneralLocalDB.GetSalesman(_Visit.SalesmanID);

                        if (lSalesmanTemp != null)
                        {
                            _Visit.SalesmanName = lSalesmanTemp.DEFINITION_;
                        }

                        //Visit Parameters
                        _Visit.StartDate = DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());
                        // Pads to two digits: hour 9 gives "09" and hour 14 stays "14". A start at
                        // 9:05 therefore becomes StartTime "09:05".
                        string _Hours = DateTime.Now.Hour.ToString().Length <= 1 ? "0" + DateTime.Now.Hour.ToString() : DateTime.Now.Hour.ToString();
                        string _Minutes = DateTime.Now.Minute.ToString().Length <= 1 ? "0" + DateTime.Now.Minute.ToString() : DateTime.Now.Minute.ToString();
                        _Visit.StartTime = _Hours + ":" + _Minutes;
                        // New visits start Active, which is the status isExistActiveVisit searches
                        // for.
                        _Visit.Status = (short)EVisitStatus.Active;
                        _Visit.RootEnable = sData.ActiveUser.AuthorizationDetail.RootTracking;

                        //Sipariş bağlantılı rota
                        _Visit.RootOrderEnable = sData.ActiveUser.AuthorizationDetail.OrderRootTracking;
                        _Visit.RootOrderNumber = Parameters.RootOrderNumber;

                        _Visit.RootUserCode = sData.ActiveUser.SysUser.Code;

                        eOperationResult<eVisit> _Result_;


                        // The visit is returned only once the insert succeeded. On failure,
                        // Insert's result and its error message are passed on with ReturnData
                        // cleared.
                        Insert(_Visit, out _Result_);

                        if (_Result_.IsSucceeded)
                        {
                            return new eOperationResult<eVisit>(eOperationResultType.Succeeded, "PrepareVisit", MobileLanguages.Language.Common.lngCommon.OK)
                            {
                                ReturnData = _Visit
                            };
                        }
                        else
                        {
                            _Result_.ReturnData = null;
                            return _Result_;
                        }
                    }



                }
                catch (Exception _Ex)
                {
                    // Any exception, including one from the session data in sData or from the
                    // salesman lookup, becomes a Failed result with the full exception text.
                    return new eOperationResult<eVisit>(eOperationResultType.Failed, "PrepareVisit", _Ex.ToString())
                    {
                        ReturnData = null
                    };
                }
            }
        }

        /// <summary>
        /// Returns the first Active visit of the current company, or null when there is none or the
        /// query throws.
        /// </summary>
        public eVisit isExistActiveVisit()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eVisit>().Where(f => f.Status == (short)EVisitStatus.Active && f.CompanyID == sData.Company.ID).FirstOrDefault();
                }
            }

            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Result reports success, or a failure message with the exception text. The exception
        /// itself is not rethrown.
        /// </summary>
        public void Insert(eVisit s, out eOperationResult<eVisit> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Insert(s);
                    Result = new eOperationResult<eVisit>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eVisit>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Update matches the row by its primary key. The success result is built after the lock is
        /// released.
        /// </summary>
        public void Update(eVisit s, out eOperationResult<eVisit> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Update(s);

                }

                Result = new eOperationResult<eVisit>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.UpdateSuccessMessage);
            }

            catch (Exception ex)
            {
                Result = new eOperationResult<eVisit>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Only the ID of the passed visit is used, and the row is deleted by that primary key
        /// value.
        /// </summary>
        public void Delete(eVisit s, out eOperationResult<eVisit> Result)
        {


            var Id = s.ID;


            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Delete<eVisit>(Id);
                }

                Result = new eOperationResult<eVisit>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
            }


            catch (Exception ex)
            {
                Result = new eOperationResult<eVisit>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// The ? placeholders bind in list order, so the Add calls must keep the query's order:
        /// Status, CompanyID, start bound, end bound.
        /// </summary>
        public List<eVisit> GetList(eVisitSP Parameters)
        {
            List<object> _parameters = new List<object>();
            _parameters.Add(Parameters.Status); //0
            _parameters.Add(Parameters.CompanyID); //1
            // Dates use the same format PrepareVisit uses for StartDate, so the range compares
            // stored text with text. Both bounds are inclusive.
            string date1 = Parameters.Date1.ToString(sData.DateStringFormatForDatabase());
            string date2 = Parameters.Date2.ToString(sData.DateStringFormatForDatabase());

            _parameters.Add(date1); //2

            _parameters.Add(date2); //3


            string SQLquery = "SELECT * FROM eVisit "
                + " WHERE Status=? " + //Status
                 " AND " +
                 " CompanyID=? " + //Firma
                 "AND StartDate >=? AND StartDate <=? "; //Tarih Aralığı



            try
            {
                lock (locker)
                {
                    // Returns null, not an empty list, when the query throws.
                    return _sqLiteConnection.Query<eVisit>(SQLquery, _parameters.ToArray());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public eVisit GetVisit(eVisitSP Parameters)
        {
            try
            {
                lock (locker)
                {
                    // Get throws when no visit has this ID in this company, and the catch turns
                    // that into null.
                    return _sqLiteConnection.Get<eVisit>(s => s.ID == Parameters.VisitID && s.CompanyID == Parameters.CompanyID);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<eVisit> VisitListWilBeSaved()
        {
            try
            {
                lock (locker)
                {
                    // Selects visits waiting to be saved across all companies, with no CompanyID
                    // filter.
                    var _VisitList = _sqLiteConnection.Table<eVisit>().Where(s => s.Status == (short)EVisitStatus.WaitingToSave).ToList();

                    return _VisitList;
                }
            }

            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
