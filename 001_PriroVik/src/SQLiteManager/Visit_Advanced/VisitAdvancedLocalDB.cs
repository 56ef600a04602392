/*
 * Keeps extended visit records in the company's VisitAdvanced.db3 file, storing each record both
 * as table columns and as a serialized copy of the whole object in its Content field.
 * PrepareAdvancedVisit follows a fixed lookup path: customer by ID, then by code; address by ID,
 * then the first listed one. It then fills the salesman, date, time and route fields and saves
 * through Insert. Insert and Update serialize the object with wXML before writing, and the readers
 * replace any row that has Content with the object deserialized from it. Callers therefore receive
 * the serialized state rather than only the columns, and a static locker guards every database
 * call.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.Visit;
using PriroVik.Model.Visit_Advanced;
using PriroVik.SQLiteManager.Customer;
using PriroVik.SQLiteManager.General;
using PriroVik.Worker.XML;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.User;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Visit_Advanced
{
    public class VisitAdvancedLocalDB : WorkerBase
    {
        /// <summary>
        /// Connection to VisitAdvanced.db3, opened per instance in the constructor.
        /// </summary>
        SQLiteConnection _sqLiteConnection;
        /// <summary>
        /// Static and separate from the lock in VisitLocalDB, so it serializes only
        /// VisitAdvancedLocalDB callers.
        /// </summary>
        private static object locker = new object();

        public VisitAdvancedLocalDB()
        {
            string DBName = "VisitAdvanced.db3";
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), DBName);
            lock (locker)
            {
                _sqLiteConnection.CreateTable<eAdvancedVisit>();
            }

        }

        #region Public Methods

        /// <summary>
        /// Returns the saved visit in ReturnData on success, or a Failed result with null data. A
        /// non-blank CustomerCode whose customer is found by neither lookup ends with the not-found
        /// message. A blank code gives a visit without customer or address.
        /// </summary>
        public eOperationResult<eVisit> PrepareAdvancedVisit(eVisitSP Parameters)
        {
            using (CustomerCard _lCustomerCard = new CustomerCard())
            {
                eAdvancedVisit _Visit = null;
                eCustomerCardDefination _Customer = null;
                eCustomerAddress _Address = null;
                try
                {
                    if (!string.IsNullOrWhiteSpace(Parameters.CustomerCode))
                    {
                        string DBCustomerName = "Customer.db3";
                        // Shadows the field: this connection opens Customer.db3. The card query
                        // and address Get below both run against it while holding this class's
                        // lock.
                        SQLiteConnection _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), DBCustomerName);


                        string _Query = "SELECT * FROM eCustomerCardDefination WHERE LOGICALREF= ?";
                        lock (locker)
                        {
                            // Looks the card up by CustomerID first. The CustomerCard lookup by
                            // code is only the fallback.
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
                                    // Get throws when no address matches both the customer and
                                    // AddressID. The catch makes that null so the first listed
                                    // address is tried instead.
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
                        _Visit = new eAdvancedVisit();
                        // _Customer is known to be non-null here, because the customer block
                        // returned early when it stayed null.
                        if (!string.IsNullOrWhiteSpace(Parameters.CustomerCode))
                        {
                            _Visit.CustomerCode = _Customer.CODE;
                            _Visit.CustomerName = _Customer.DEFINITION_;
                            // Builds two lines. For example, ADDR1 A, ADDR2 B, CITY C, TOWN T and
                            // COUNTRY K give "A B\r\nC / T / K". With no address the result is "
                            // \r\n /  / ".
                            _Visit.Address = (_Address == null ? "" : _Address.ADDR1) + " " + (_Address == null ? "" : _Address.ADDR2) + "\r\n";
                            _Visit.Address += (_Address == null ? "" : _Address.CITY) + " / " + (_Address == null ? "" : _Address.TOWN) + " / " + (_Address == null ? "" : _Address.COUNTRY);
                        }

                        _Visit.CompanyID = sData.Company.ID;
                        _Visit.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                        eSalesman lSalesmanTemp = _lGeneralLocalDB.GetSalesman(_Visit.SalesmanID);
                        if (lSalesmanTemp != null)
                        {
                            _Visit.SalesmanName = lSalesmanTemp.DEFINITION_;
                        }

                        //Visit Parameters
                        _Visit.StartDate = DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());
                        // Zero-pads hour and minute, so 7:03 becomes "07:03" and 16:45 stays
                        // "16:45".
                        string _Hours = DateTime.Now.Hour.ToString().Length <= 1 ? "0" + DateTime.Now.Hour.ToString() : DateTime.Now.Hour.ToString();
                        string _Minutes = DateTime.Now.Minute.ToString().Length <= 1 ? "0" + DateTime.Now.Minute.ToString() : DateTime.Now.Minute.ToString();
                        _Visit.StartTime = _Hours + ":" + _Minutes;
                        // Active is the status isExistActiveAdvancedVisit looks for.
                        _Visit.Status = (short)EVisitStatus.Active;
                        _Visit.RootEnable = sData.ActiveUser.AuthorizationDetail.RootTracking;

                        //Sipariş bağlantılı rota
                        _Visit.RootOrderEnable = sData.ActiveUser.AuthorizationDetail.OrderRootTracking;
                        _Visit.RootOrderNumber = Parameters.RootOrderNumber;

                        _Visit.RootUserCode = sData.ActiveUser.SysUser.Code;


                        eOperationResult<eVisit> _Result_;


                        // Insert serializes the object, so the Content saved here already holds
                        // every field set above.
                        Insert(_Visit, out _Result_);

                        if (_Result_.IsSucceeded)
                        {
                            return new eOperationResult<eVisit>(eOperationResultType.Succeeded, "PrepareAdvancedVisit", MobileLanguages.Language.Common.lngCommon.OK)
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
                    // Any exception, such as one from the session data in sData, becomes a Failed
                    // result carrying the exception text.
                    return new eOperationResult<eVisit>(eOperationResultType.Failed, "PrepareAdvancedVisit", _Ex.ToString())
                    {
                        ReturnData = null
                    };
                }
            }
        }

        /// <summary>
        /// Returns the first Active visit of the current company, replaced by its deserialized
        /// Content when that is present. Returns null when none exists or anything throws,
        /// including deserialization.
        /// </summary>
        public eAdvancedVisit isExistActiveAdvancedVisit()
        {
            try
            {
                // The wXML instance is disposed when the method returns, and deserialization runs
                // while the lock is held.
                using (wXML _lwXML = new wXML())
                {
                    lock (locker)
                    {
                        var result = _sqLiteConnection.Table<eAdvancedVisit>().Where(f => f.Status == (short)EVisitStatus.Active && f.CompanyID == sData.Company.ID).FirstOrDefault();
                        if (result != null)
                        {
                            if (result.Content != null)
                            {
                                result = _lwXML.DeSerialize<eAdvancedVisit>(_lwXML.ConvertFromBinaryData(result.Content));
                            }
                        }
                        return result;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Result reports success, or failure with the exception text, and exceptions are not
        /// rethrown. Both Content and the table columns are written, so readers can work from
        /// either.
        /// </summary>
        public void Insert(eAdvancedVisit s, out eOperationResult<eVisit> Result)
        {
            try
            {
                using (wXML _lwXML = new wXML())
                {
                    //Serileştir
                    s.Content = _lwXML.ConvertToBinaryData(_lwXML.Serialize(s));

                    lock (locker)
                    {
                        _sqLiteConnection.Insert(s);
                        // The first serialized copy was taken before the insert set the ID, so it
                        // is rebuilt and written again with Update. Readers that deserialize
                        // Content would otherwise get a visit without its ID.
                        s.Content = _lwXML.ConvertToBinaryData(_lwXML.Serialize(s)); _sqLiteConnection.Update(s); //ID verildikten sonra içerik yeniden
                        Result = new eOperationResult<eVisit>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eVisit>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Content is rebuilt from the current object before the write, so the serialized copy
        /// matches the columns. The row is matched by primary key.
        /// </summary>
        public void Update(eAdvancedVisit s, out eOperationResult<eVisit> Result)
        {
            try
            {
                using (wXML _lwXML = new wXML())
                {
                    //Serileştir
                    s.Content = _lwXML.ConvertToBinaryData(_lwXML.Serialize(s));

                    lock (locker)
                    {
                        _sqLiteConnection.Update(s);
                    }

                    Result = new eOperationResult<eVisit>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.UpdateSuccessMessage);
                }

            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eVisit>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Only the ID is used. Deleting the row also removes its serialized Content, since both
        /// live in the same row.
        /// </summary>
        public void Delete(eAdvancedVisit s, out eOperationResult<eVisit> Result)
        {


            var Id = s.ID;


            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Delete<eAdvancedVisit>(Id);
                }

                Result = new eOperationResult<eVisit>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
            }


            catch (Exception ex)
            {
                Result = new eOperationResult<eVisit>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Parameters bind by position to the ? placeholders, so the four Add calls must keep the
        /// order Status, CompanyID, start date, end date.
        /// </summary>
        public List<eAdvancedVisit> GetList(eVisitSP Parameters)
        {
            List<object> _parameters = new List<object>();
            _parameters.Add(Parameters.Status); //0
            _parameters.Add(Parameters.CompanyID); //1
            // Formatted like StartDate in PrepareAdvancedVisit, so the inclusive range compares
            // stored text with text.
            string date1 = Parameters.Date1.ToString(sData.DateStringFormatForDatabase());
            string date2 = Parameters.Date2.ToString(sData.DateStringFormatForDatabase());

            _parameters.Add(date1); //2

            _parameters.Add(date2); //3


            string SQLquery = "SELECT * FROM eAdvancedVisit "
                + " WHERE Status=? " + //Status
                 " AND " +
                 " CompanyID=? " + //Firma
                 "AND StartDate >=? AND StartDate <=? "; //Tarih Aralığı



            try
            {

                using (wXML _lwXML = new wXML())
                {
                    lock (locker)
                    {
                        // The filter runs on the columns. Each matching row that has Content is
                        // then swapped in place for its deserialized object.
                        var result = _sqLiteConnection.Query<eAdvancedVisit>(SQLquery, _parameters.ToArray());

                        if (result != null && result.Count > 0)
                        {
                            for (int i = 0; i < result.Count; i++)
                            {
                                if (result[i].Content != null)
                                {
                                    // A row without Content is kept as read from the columns.
                                    result[i] = _lwXML.DeSerialize<eAdvancedVisit>(_lwXML.ConvertFromBinaryData(result[i].Content));
                                }

                            }
                        }
                        return result;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including deserializing a single row, discards the whole list and
                // returns null.
                return null;
            }
        }

        public eAdvancedVisit GetVisit(eVisitSP Parameters)
        {
            try
            {
                using (wXML _lwXML = new wXML())
                {
                    lock (locker)
                    {
                        // Get throws when no visit matches the ID in this company, so a miss
                        // returns null through the catch.
                        var result = _sqLiteConnection.Get<eAdvancedVisit>(s => s.ID == Parameters.VisitID && s.CompanyID == Parameters.CompanyID);
                        if (result != null)
                        {
                            if (result.Content != null)
                            {
                                result = _lwXML.DeSerialize<eAdvancedVisit>(_lwXML.ConvertFromBinaryData(result.Content));
                            }
                        }
                        return result;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<eAdvancedVisit> VisitListWilBeSaved()
        {
            try
            {
                using (wXML _lwXML = new wXML())
                {
                    lock (locker)
                    {
                        // Picks visits waiting to be saved in every company, with no CompanyID
                        // filter, then deserializes each one that has Content.
                        var _VisitList = _sqLiteConnection.Table<eAdvancedVisit>().Where(s => s.Status == (short)EVisitStatus.WaitingToSave).ToList();
                        if (_VisitList != null && _VisitList.Count > 0)
                        {
                            for (int i = 0; i < _VisitList.Count; i++)
                            {
                                if (_VisitList[i].Content != null)
                                {
                                    _VisitList[i] = _lwXML.DeSerialize<eAdvancedVisit>(_lwXML.ConvertFromBinaryData(_VisitList[i].Content));
                                }
                            }
                        }
                        return _VisitList;
                    }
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
