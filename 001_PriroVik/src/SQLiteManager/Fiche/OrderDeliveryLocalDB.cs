/*
 * Keeps delivery fiches in a local SQLite file as headers, item lines, general discounts and
 * serial or lot rows, tied together by the header ID that the other rows store as FICHE_ID.
 * CreateDeliveryFiche stamps and inserts a header, then inserts its lines and discounts.
 * PrepareTempLineForSave checks stock, serial, lot and variant rules and prices one line without
 * writing it. Each line insert, update or delete ends in UpdateItemListAndFiche, which spreads
 * general discounts over the lines and rewrites the header totals. SaveFiche sets STATUS 2, and
 * the transfer readers reload those fiches and reprice shipped quantities through
 * ReCalculateFiche.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Worker.Stock;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using MobileLanguages;
using SQLite;
using PriroVik.SQLiteManager.Customer;
using PriroVik.EntityMain.Customer.CARD;

namespace PriroVik.SQLiteManager.Fiche
{
    /// <summary>
    /// Each instance opens its own connection and makes sure its tables exist. Its lock only
    /// serializes calls made through that same instance.
    /// </summary>
    public class OrderDeliveryLocalDB : WorkerBase
    {
        /// <summary>
        /// Authorization of the active user, read once in the constructor. GetFicheList takes the
        /// sales and purchase TRCODE pairs from it, and PrepareTempLineForSave refuses to price a
        /// line without it.
        /// </summary>
        private eAuthorization _Auth;
        /// <summary>
        /// General settings of the active user, also captured at construction, so replacing
        /// sData.ActiveUser later does not reach an existing instance. They supply decimal places,
        /// e-document switches, negative balance rules, shelf ordering and the default currency.
        /// </summary>
        private eGeneralSettings _General;
        /// <summary>
        /// Connection to OrderDelivery.db3 in the company database folder, obtained from the
        /// platform implementation of ISqLiteConnection that Xamarin.Forms DependencyService
        /// resolves.
        /// </summary>
        private SQLiteConnection _sqLiteConnection;
        /// <summary>
        /// Monitor object held around every connection call. C# locks are reentrant, so methods
        /// that call GetLineList, InsertSerialNumbers or GetLineFromLineMumber while already
        /// holding it do not deadlock.
        /// </summary>
        private object locker = new object();

        public OrderDeliveryLocalDB()
        {
            // Reads sData.ActiveUser without a null check, so a user must be logged in before this
            // class is constructed.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            string DatabaseName = "OrderDelivery.db3";
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(PriroVik.Helper.sData.CompanyDBPath(), DatabaseName);
            // Creates the four tables that the rest of the class reads and writes. sqlite-net's
            // CreateTable leaves an existing table and its rows in place, so constructing a second
            // instance loses no data.
            lock (locker)
                {
                    _sqLiteConnection.CreateTable<eTempFiche>();
                    _sqLiteConnection.CreateTable<eTempItemLine>();
                    _sqLiteConnection.CreateTable<eGeneralDiscount>();
                    _sqLiteConnection.CreateTable<eStockSerialNumber>();
                }
        }

        /// <summary>
        /// Yeni teslimat fişi oluştur
        /// </summary>
        public void CreateDeliveryFiche(FICHE Fiche, out eOperationResult<FICHE> Result)
        {
            // Rejects a null fiche, a missing header or an empty line list before anything is
            // written, so a fiche with no lines never reaches the database.
            if (Fiche == null)
            {
                Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", Language.Fiche.lngFicheMessage.FicheNotFound);
                return;
            }

            if (Fiche.FicheHeader == null)
            {
                Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", Language.Fiche.lngFicheMessage.FicheNotFound);
                return;
            }

            if (Fiche.FicheLines == null || Fiche.FicheLines.Count == 0)
            {
                Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                return;
            }

            eOperationResult<eTempFiche> eResult;
            // PrepareTempFiche changes the passed header in place, resetting ID, status, date,
            // time, warehouse and e-document fields. It returns null with a failed result when no
            // user is logged in or any step throws.
            var PreparedTempFiche = PrepareTempFiche(Fiche.FicheHeader, out eResult);
            if (!eResult.IsSucceeded)
            {
                Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", eResult.Message);
                return;
            }

            // The header is inserted before any line, because every line and discount below needs
            // its ID as FICHE_ID.
            InsertFiche(PreparedTempFiche, out eResult);

            if (!eResult.IsSucceeded)
            {
                Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", eResult.Message);
                return;
            }
            
            // FicheHeader now refers to the inserted header, and the discount loop below reads its
            // ID from here.
            Fiche.FicheHeader = PreparedTempFiche;

            var LineList = Fiche.FicheLines;
            eOperationResult<eTempItemLine> eLineResult = null;
            for (int i = 0; i < LineList.Count; i++)
            {
                var l = LineList[i];
                // Each line starts unshipped. An order line with AMOUNT_TOBE_DELIVERED 5 is stored
                // with AMOUNT 5 and SHIPPED_AMOUNT 0, and the shipped quantity is filled later
                // through PrepareTempLineForSave.
                l.FICHE_ID = PreparedTempFiche.ID;
                l.SHIPPED_AMOUNT = 0;
                l.AMOUNT = l.AMOUNT_TOBE_DELIVERED;
                
                // With isUpdate false, AddOrUpdateItemLine gives the line the next LINE_NUMBER of
                // this fiche and inserts it. The insert also recalculates the header totals for
                // that FICHE_ID. A failure returns at once, and the rows already written stay in
                // the database.
                AddOrUpdateItemLine(l, null, false, out eLineResult);
                if (!eLineResult.IsSucceeded)
                {
                    Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", eLineResult.Message);
                    return;
                }
            }

            // InsertDiscount reports an empty list as a failure, so discounts are written only
            // when there is at least one. Each discount is first tied to the new header ID.
            if (Fiche.GeneralDiscounts != null && Fiche.GeneralDiscounts.Count > 0)
            {
                eOperationResult<eGeneralDiscount> DisResult;
                for (int i = 0; i < Fiche.GeneralDiscounts.Count; i++)
                {
                    Fiche.GeneralDiscounts[i].FICHE_ID = Fiche.FicheHeader.ID;                    
                }
                
                InsertDiscount(Fiche.GeneralDiscounts, out DisResult);
                if (!DisResult.IsSucceeded)
                {
                    Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", DisResult.Message);
                    return;
                }
            }

            Result = new eOperationResult<FICHE>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.OK);
        }

        /// <summary>
        /// Fills a header for a new delivery. RetFiche is the same object as Fiche, so every
        /// assignment here also changes the caller's header.
        /// </summary>
        private eTempFiche PrepareTempFiche(eTempFiche Fiche, out eOperationResult<eTempFiche> Result)
        {
            // Fails before changing anything when no user is logged in.
            if (sData.ActiveUser == null)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, Language.Common.lngCommon.ActiveUserNotFound);
                return null;
            }

            var User = sData.ActiveUser;
            try
            {
                eTempFiche RetFiche = Fiche;
                // ID is cleared before InsertFiche, and CreateDeliveryFiche reads it again after
                // the insert. STATUS 0 is the value isExistActiveFiche searches for and SaveFiche
                // later moves to 2.
                RetFiche.ID = 0;
                // A salesman already set on the header is kept. Only 0 falls back to the
                // LOGICALREF of the active user's salesman, which throws if that user has no
                // salesman detail.
                RetFiche.SALESMAN_ID = Fiche.SALESMAN_ID == 0 ? PriroVik.Helper.sData.ActiveUser.UserDetail.Salesman.LOGICALREF : Fiche.SALESMAN_ID;
                RetFiche.STATUS = 0;               
                RetFiche.LOGO_REC_REFNO = 0;
                RetFiche.GUID = sData.GUID();
                // DATE is stored as a string in the database date format, and GetFicheList
                // compares it against BeginDate and EndDate.
                RetFiche.DATE = DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
                // The warehouse number, name and cost group always come from the logged-in user,
                // whatever the incoming order carried.
                RetFiche.WAREHOUSE_NUMBER = User.UserDetail.Warehouse.NR;
                RetFiche.WAREHOUSE_CODE = User.UserDetail.Warehouse.NAME;
                RetFiche.WAREHOUSE_COST_GROUP = User.UserDetail.Warehouse.COSTGRP;
                // Hour and minute are zero-padded to two digits, so 9:05 becomes "09:05" and 14:30
                // stays "14:30".
                var dataHour = DateTime.Now.Hour.ToString().Length > 1 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
                var dataMinute = DateTime.Now.Minute.ToString().Length > 1 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();
                RetFiche.TIME = dataHour + ":" + dataMinute;
                RetFiche.GEN_EXPL2 = sData.ActiveUser.SysUser.Name + sData.ActiveUser.SysUser.Surname; 
                RetFiche.SHIPPED_TYPE = 0;
                RetFiche.DOCUMENT_NUMBER = Fiche.DOCUMENT_NUMBER;
                Fiche.DOCUMENT_NUMBER = "";

                // The customer card is looked up by both ID and code. When no card is found, the
                // e-document, transporter and driver fields keep whatever the incoming header had.
                using (CustomerLocalDB db = new CustomerLocalDB())
                {
                    eCustomerCard Customer = db.customerCardDetail(RetFiche.CUSTOMER_ID,RetFiche.CUSTOMERCODE);
                    if (Customer != null)
                    {
                        eCustomerCardDefination Defination = Customer.CardDefination;
                        int _efatCst = Defination.IS_EINVOCE_CUSTOMER;
                        int _ewaybillCst = Defination.IS_EWAYBILL_CUSTOMER;

                        // With e-invoicing on, a customer flag of 1 marks an e-invoice customer
                        // and a flag of 0 an e-archive one. Any other flag value, or e-invoicing
                        // off, leaves both at 0. The two e-waybill flags follow the same pattern
                        // with UsingEWaybill.
                        RetFiche.IS_EINVOCE_CUSTOMER = _General.UsingEinvoice == true && _efatCst == 1 ? 1 : 0;
                        RetFiche.IS_EARCHIVE_CUSTOMER = _General.UsingEinvoice == true && _efatCst == 0 ? 1 : 0;
                        RetFiche.IS_EWAYBILL_CUSTOMER = _General.UsingEWaybill == true && _ewaybillCst == 1 ? 1 : 0;
                        RetFiche.IS_EWAYBILL_ARCHIVE_CUSTOMER = _General.UsingEWaybill == true && _ewaybillCst == 0 ? 1 : 0;
                        RetFiche.INSTEADOF_DESP = Defination.INSTEADOFDESP;

                        if (_General.UsingEinvoice == true)
                        {
                            // An e-invoice customer takes its own profile, or the default scenario
                            // when its profile is 0. Every other customer gets 1.
                            RetFiche.E_INVOICE_SENARYO = RetFiche.IS_EINVOCE_CUSTOMER == 1 ? (Defination.EINVOCE_PROFIL == 0 ? _General.DefaultEInvoiceSenaryo : Defination.EINVOCE_PROFIL) : 1;
                        }
                        else
                        {
                            RetFiche.E_INVOICE = 0;
                            RetFiche.E_INVOICE_SENARYO = 0;
                            RetFiche.E_WAYBILL = 0;
                            RetFiche.E_WAYBILL_SENARYO = 0;
                        }

                        // This block runs after the e-invoice one and overwrites its fields. With
                        // e-waybill off, all four e-document fields end at 0 even when e-invoicing
                        // is on. With it on, a non-e-invoice customer gets E_INVOICE 2 and 1 in
                        // the other three fields.
                        if (_General.UsingEWaybill == true)
                        {
                            if (RetFiche.IS_EINVOCE_CUSTOMER == 1)
                            {
                                // For an e-invoice customer the scenario is recomputed as above
                                // and the waybill scenario set to 1. E_INVOICE and E_WAYBILL keep
                                // their incoming values.
                                RetFiche.E_INVOICE_SENARYO = Defination.EINVOCE_PROFIL == 0 ? _General.DefaultEInvoiceSenaryo : Defination.EINVOCE_PROFIL;
                                RetFiche.E_WAYBILL_SENARYO = 1;
                            }
                            else
                            {
                                RetFiche.E_INVOICE = 2;
                                RetFiche.E_INVOICE_SENARYO = 1;
                                RetFiche.E_WAYBILL = 1;
                                RetFiche.E_WAYBILL_SENARYO = 1;
                            }
                        }
                        else
                        {
                            RetFiche.E_INVOICE = 0;
                            RetFiche.E_INVOICE_SENARYO = 0;
                            RetFiche.E_WAYBILL = 0;
                            RetFiche.E_WAYBILL_SENARYO = 0;
                        }

                        RetFiche.TRANSPORTER_CODE = Fiche.TRANSPORTER_CODE;
                        // Driver name, identity number and plate come from the active user's
                        // detail, not from the order.
                        RetFiche.DRV_NAME = User.UserDetail.DRV_NAME;
                        RetFiche.DRV_SURNAME = User.UserDetail.DRV_SURNAME;
                        RetFiche.DRV_TCK = User.UserDetail.DRV_TCK;
                        RetFiche.DRV_PLATENO = User.UserDetail.DRV_PLATENO;
                    }
                }

                Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "PrepareTempInvoice", Language.Common.lngCommon.OperationCompletedMessage);
                return RetFiche;
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "PrepareTempFiche", ex.ToString());
                return null;
            }
        }
      
        /// <summary>
        /// Writes the header as a new row. An exception becomes a failed result with the exception
        /// text instead of propagating.
        /// </summary>
        public void InsertFiche(eTempFiche s, out eOperationResult<eTempFiche> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Insert(s);
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Overwrites the stored header row that has the same ID. UpdateItemListAndFiche uses it to
        /// persist recomputed totals.
        /// </summary>
        public void UpdateFiche(eTempFiche s, out eOperationResult<eTempFiche> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Update(s);
                }
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Deletes the header row first, then all its lines with their serial rows, then its
        /// general discounts. A failure in a later step turns Result into Failed, but the header
        /// row stays deleted.
        /// </summary>
        public void DeleteFiche(eTempFiche s, out eOperationResult<eTempFiche> Result)
        {
            // ID is read outside the try block, so a null argument throws to the caller rather
            // than giving a failed result.
            int ID = s.ID;
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Delete<eTempFiche>(ID);
                }

                Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.DeleteSuccessMessage);

                eOperationResult<eTempItemLine> eLineResult;

                // DeleteAllLine also removes the serial and lot rows of each line, matched by
                // FICHE_ID and LINE_NUMBER.
                DeleteAllLine(ID, out eLineResult);

                if (!eLineResult.IsSucceeded)
                {
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "Stok kalemleri Silme", eLineResult.Message);
                    return;
                }

                eOperationResult<eGeneralDiscount> eDiscResult;

                DeleteAllDiscount(ID, out eDiscResult);

                if (!eDiscResult.IsSucceeded)
                {
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "Fiş Genel İndirim", eDiscResult.Message);
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Finishes a fiche. It needs at least one line, sets STATUS 2 (the value
        /// FicheListWilBeSavedForTransfer collects) and then writes a new balance to the customer
        /// card.
        /// </summary>
        public void SaveFiche(eTempFiche s, out eOperationResult<eTempFiche> Result)
        {
            try
            {
                var LineList = GetLineList(s.ID);
                if (LineList != null && LineList.Count > 0)
                {
                    lock (locker)
                    {
                        // The status is saved before the balance step, so an exception in the
                        // customer part returns Failed while the fiche is already in STATUS 2.
                        s.STATUS = 2;
                        _sqLiteConnection.Update(s);
                    }

                    using (CustomerLocalDB Db = new CustomerLocalDB())
                    {
                        // Balance starts as the card's current value, so the write below leaves it
                        // unchanged unless SHIPPED_TYPE is 1.
                        double Balance = 0;
                        eCustomerCard Customer = Db.customerCardDetail(s.CUSTOMER_ID,s.CUSTOMERCODE) ;
                        if (Customer != null)
                        {
                            eCustomerCardDefination Defination = Customer.CardDefination;
                            Balance = Defination.BALANCE;
                            if (s.SHIPPED_TYPE == 1)
                            {
                                // With SHIPPED_TYPE 1, the net total is added when the active
                                // fiche's InputOutput is 4 and subtracted otherwise. A balance of
                                // 500 and NET_TOTAL 120 give 620 or 380. This reads
                                // sData.ActiveFiche, so an active fiche must be set in that case.
                                if (sData.ActiveFiche.InputOutput == 4)
                                {
                                    Balance = Defination.BALANCE + (s.NET_TOTAL);
                                }
                                else
                                {
                                    Balance = Defination.BALANCE - (s.NET_TOTAL);
                                }
                            }
                            Db.UpdateCustomerCardBalance(s.CUSTOMERCODE, Balance);
                        }
                    }

                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
                }
                else
                {
                    // A fiche without lines keeps its status, and the customer balance is not
                    // touched.
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Fiche.lngFicheMessage.EmptyProductListMessage);
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Builds a parameterized query. Values go into Props in the same order as the ?
        /// placeholders: begin date, end date, status, then one or two TRCODE values.
        /// </summary>
        public List<eTempFiche> GetFicheList(eTempFicheParameters Parameters)
        {
            List<object> Props = new List<object>();

            Props.Add(Parameters.BeginDate);
            Props.Add(Parameters.EndDate);
            Props.Add(Parameters.Status);

            string TRStr = "";
            // Status 1 filters on the single TRCODE passed in. Otherwise Parameters.TRCODE picks a
            // pair of document types from the user's authorization: 1 selects the sales invoice
            // and waybill types, and any other value the purchase ones.
            if (Parameters.Status == 1)
            {
                Props.Add(Parameters.TRCODE);
                TRStr = "AND TRCODE=? ";
            }
            else if (Parameters.TRCODE == 1)
            {
                var v1 = _Auth.SalesInvoiceType;
                var v2 = _Auth.SalesWaybillType;

                Props.Add(v1);
                Props.Add(v2);
                TRStr = "AND ( TRCODE=? OR TRCODE=? )";
            }
            else
            {
                var v1 = _Auth.PurchInvoiceType;
                var v2 = _Auth.PurchWaybillType;

                Props.Add(v1);
                Props.Add(v2);
                TRStr = "AND ( TRCODE=? OR TRCODE=? )";
            }

            // DATE is compared as text against the two date parameters, so they must use the same
            // string format that PrepareTempFiche writes.
            string sql = "SELECT * FROM eTempFiche  WHERE DATE >=? AND DATE <=? AND STATUS=? " + TRStr + " ";
            
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Query<eTempFiche>(sql, Props.ToArray());
                }
            }
            catch (Exception ex)
            {
                // A query error yields null rather than an empty list, so callers must check for
                // null.
                return null;
            }
        }

        /// <summary>
        /// Returns the first header of this TRCODE still in STATUS 0, together with its lines. It
        /// returns null when there is no such header or the read fails. FicheLines is null if only
        /// the line read fails.
        /// </summary>
        public FICHE isExistActiveFiche(int TRCODE)
        {
            try
            {
                eTempFiche Header = null;
                lock (locker)
                {
                     Header = _sqLiteConnection.Table<eTempFiche>().Where(f => f.TRCODE == TRCODE && f.STATUS == 0).FirstOrDefault();

                    if (Header == null)
                        return null;

                    FICHE RetFiche = new FICHE();
                    RetFiche.FicheHeader = Header;
                    RetFiche.FicheLines = GetLineList(RetFiche.FicheHeader.ID);

                    return RetFiche;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same shape as isExistActiveFiche, but looks the header up by ID and also attaches the
        /// active user. A missing header gives null.
        /// </summary>
        public FICHE GetFicheFromLocalDB(int ID)
        {
            try
            {
                eTempFiche Header = null;
                lock (locker)
                {
                    Header = _sqLiteConnection.Table<eTempFiche>().Where(f => f.ID == ID).FirstOrDefault();

                    if (Header == null) return null;

                    FICHE RetFiche = new FICHE();
                    RetFiche.User = sData.ActiveUser;
                    RetFiche.FicheHeader = Header;
                    RetFiche.FicheLines = GetLineList(RetFiche.FicheHeader.ID);
                    return RetFiche;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// sqlite-net's Get throws when no row matches, so the catch turns a missing header into
        /// null. UpdateItemListAndFiche and GetFICHEForSave rely on that null.
        /// </summary>
        public eTempFiche GetFicheLocalDB(int ID)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempFiche>(s => s.ID == ID);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Collects every STATUS 2 fiche for transfer, loading lines, serials and discounts and
        /// repricing each through ReCalculateFiche. Returns null, not an empty list, when there are
        /// no such fiches or the header read fails.
        /// </summary>
        public List<FICHE> FicheListWilBeSavedForTransfer()
        {
            List<FICHE> ListRet = null;
            List<eTempFiche> HeaderList = null;
            try
            {
                lock (locker)
                {
                    HeaderList = _sqLiteConnection.Table<eTempFiche>().Where(s => s.STATUS == 2).ToList();
                }
                
            }
            catch (Exception ex)
            {
                HeaderList = null;
            }

            if (HeaderList != null && HeaderList.Count > 0)
            {
                ListRet = new List<FICHE>();

                for (int i = 0; i < HeaderList.Count; i++)
                {
                    FICHE _Fiche = new FICHE();
                    // Each fiche is tagged with the currently active user, not with a user stored
                    // on the header.
                    _Fiche.User = sData.ActiveUser;
                    _Fiche.FicheHeader = HeaderList[i];
                    if (_Fiche.FicheHeader != null)
                    {
                        var LineList = GetLineList(_Fiche.FicheHeader.ID);
                        if (LineList != null && LineList.Count > 0)
                        {
                            // Only lines with something shipped are kept, and AMOUNT is replaced
                            // by SHIPPED_AMOUNT in memory so the recalculation prices what was
                            // actually shipped: ordered 10 and shipped 4 gives AMOUNT 4. Nothing
                            // here is written back to the database.
                            var TempList = LineList.Where(d => d.SHIPPED_AMOUNT > 0).ToList();

                            // With OrderByShelfCode on, the shipped lines are sorted by SHELFCODE.
                            // Otherwise they keep the table order from GetLineList.
                            if (_General.OrderByShelfCode)
                            {
                                _Fiche.FicheLines = TempList.OrderBy(z => z.SHELFCODE).ToList();
                            }
                            else
                            {
                                _Fiche.FicheLines = TempList;
                            }

                            if (_Fiche.FicheLines != null && _Fiche.FicheLines.Count > 0)
                            {
                                for (int z = 0; z < _Fiche.FicheLines.Count; z++)
                                {
                                    _Fiche.FicheLines[z].AMOUNT = _Fiche.FicheLines[z].SHIPPED_AMOUNT;
                                }
                            }
                        }

                        // Serial and lot rows are attached for the whole fiche, including rows of
                        // lines that were filtered out for having nothing shipped.
                        _Fiche.SerialNumbers = GetAllSerialNumbers(_Fiche.FicheHeader.ID);
                        _Fiche.GeneralDiscounts = GetAllDiscount(_Fiche.FicheHeader.ID);                        
                        // ReCalculateFiche returns null when no shipped line is left, and such a
                        // fiche is then left out of the list.
                        _Fiche = ReCalculateFiche(_Fiche);
                    }
                    
                    if (_Fiche != null)
                        ListRet.Add(_Fiche);
                }
            }

            return ListRet;
        }

        /// <summary>
        /// Single-fiche version of the transfer reader. A missing header gives a FICHE whose header
        /// is null. A header without any shipped line makes ReCalculateFiche return null.
        /// </summary>
        public FICHE GetFICHEForSave(int ID)
        {
            FICHE _Fiche = new FICHE();
            _Fiche.User = sData.ActiveUser;
            _Fiche.FicheHeader = GetFicheLocalDB(ID);
            if (_Fiche.FicheHeader != null)
            {
                var LineList = GetLineList(ID);
                if (LineList != null && LineList.Count > 0 )
                {
                    var TempList = LineList.Where(d => d.SHIPPED_AMOUNT > 0).ToList();

                    if (_General.OrderByShelfCode)
                    {
                        _Fiche.FicheLines = TempList.OrderBy(z => z.SHELFCODE).ToList();
                    }
                    else
                    {
                        _Fiche.FicheLines = TempList;
                    }
                    
                    if (_Fiche.FicheLines != null && _Fiche.FicheLines.Count > 0)
                    {
                        for (int z = 0; z < _Fiche.FicheLines.Count; z++)
                        {
                            _Fiche.FicheLines[z].AMOUNT = _Fiche.FicheLines[z].SHIPPED_AMOUNT;
                        }
                    }
                }

                // As in the list reader, serials and discounts are loaded by ID and the quantities
                // priced are the shipped ones.
                _Fiche.SerialNumbers = GetAllSerialNumbers(ID);
                _Fiche.GeneralDiscounts = GetAllDiscount(ID);                
                _Fiche = ReCalculateFiche(_Fiche);
            }

            return _Fiche;
        }

        /// <summary>
        /// Reprices every line and then the header in memory from PRICE, AMOUNT, VAT and discount
        /// rates, without touching the database. The returned FICHE is new but holds the same
        /// header, line and discount objects, so the input fiche sees the changes too. Returns null
        /// if the header or lines are missing or empty.
        /// </summary>
        public FICHE ReCalculateFiche(FICHE Fiche)
        {
            if (Fiche == null || Fiche.FicheHeader == null || Fiche.FicheLines == null || Fiche.FicheLines.Count == 0) return null;
            var _Fiche = new FICHE();
            _Fiche.Company = Fiche.Company;
            _Fiche.User = Fiche.User;
            _Fiche.SerialNumbers = Fiche.SerialNumbers;

            var FicheHeader = Fiche.FicheHeader;
            var FicheLines = Fiche.FicheLines;
            var GenDiscList = Fiche.GeneralDiscounts;

            for (int i = 0; i < FicheLines.Count; i++)
            {
                var Price = (double)0;
                var Amount = (double)0;
                var LineTotal = (double)0;
                var Vat = (double)0;
                var Disc1Total = (double)0;
                var Disc2Total = (double)0;
                var Disc3Total = (double)0;
                var Disc4Total = (double)0;
                var Disc5Total = (double)0;
                var Disc6Total = (double)0;
                var Disc1Rate = (double)0;
                var Disc2Rate = (double)0;
                var Disc3Rate = (double)0;
                var Disc4Rate = (double)0;
                var Disc5Rate = (double)0;
                var Disc6Rate = (double)0;
                var SubTotal = (double)0;
                var VolumeAmount = (double)0;
                var LineGrandTotal = (double)0;
                var PriceForCalculate = (double)0;
                var LineDiscountTotal = (double)0;
                var GenDiscountTotal = (double)0;

                var Line = FicheLines[i];
                Amount = Line.AMOUNT;
                Vat = Line.VAT;
                Disc1Rate = Line.DISC1_RATE;
                Disc2Rate = Line.DISC2_RATE;
                Disc3Rate = Line.DISC3_RATE;
                Disc4Rate = Line.DISC4_RATE;
                Disc5Rate = Line.DISC5_RATE;
                Disc6Rate = Line.DISC6_RATE;
                Price = Line.PRICE;
                PriceForCalculate = Line.PRICE;

                // For TRCODE 2 or 7, PRICE ends up VAT-inclusive. An inclusive price keeps its
                // value and only the calculation base drops VAT, so 118 at 18% gives a base of
                // 100. An exclusive price and PRPRICE get VAT added, so 100 becomes 118. For other
                // TRCODEs, an inclusive price is made net, so 118 becomes 100 and that is also the
                // base.
                if (FicheHeader.TRCODE == 2 || FicheHeader.TRCODE == 7)
                {
                    if (Line.VAT_INC == 1)
                    {
                        PriceForCalculate = Price / (1 + Vat / 100);
                    }
                    else
                    {
                        Price = Math.Round(Price + (Price * Vat / 100), _General.PriceDecimal);
                        Line.PRPRICE = Math.Round(Line.PRPRICE + (Line.PRPRICE * Vat / 100), _General.PriceDecimal);
                    }
                }
                else
                {
                    if (Line.VAT_INC == 1)
                    {
                        Price = Math.Round(Price / (1 + Vat / 100), _General.PriceDecimal);
                        Line.PRPRICE = Math.Round(Line.PRPRICE / (1 + Vat / 100), _General.PriceDecimal);
                        PriceForCalculate = Price;
                    }
                }

                // TOTAL is price times quantity using the displayed PRICE, which may include VAT.
                // T_TOTAL below uses the VAT-free base instead.
                LineTotal = Math.Round(Price * Amount, _General.TotalDecimal);

                // Discounts chain on the remaining price, not on the list price. A base of 100
                // with 10% then 5% gives 10, then 4.5 on 90, leaving 85.5.
                var TempPrice = PriceForCalculate;
                Disc1Total = PriceForCalculate * Disc1Rate / 100;
                TempPrice = TempPrice - Disc1Total;

                Disc2Total = TempPrice * Disc2Rate / 100;
                TempPrice = TempPrice - Disc2Total;

                Disc3Total = TempPrice * Disc3Rate / 100;
                TempPrice = TempPrice - Disc3Total;

                Disc4Total = TempPrice * Disc4Rate / 100;
                TempPrice = TempPrice - Disc4Total;

                Disc5Total = TempPrice * Disc5Rate / 100;
                TempPrice = TempPrice - Disc5Total;

                Disc6Total = TempPrice * Disc6Rate / 100;
                TempPrice = TempPrice - Disc6Total;

                // Per-unit discounts are multiplied by the amount and rounded to 5 places, so 14.5
                // per unit times 3 gives LineDiscountTotal 43.5. Each DISCn_TOTAL is scaled the
                // same way.
                LineDiscountTotal = Math.Round((Disc1Total + Disc2Total + Disc3Total + Disc4Total + Disc5Total + Disc6Total) * Amount, 5);

                Disc1Total = Math.Round(Disc1Total * Amount, 5);
                Disc2Total = Math.Round(Disc2Total * Amount, 5);
                Disc3Total = Math.Round(Disc3Total * Amount, 5);
                Disc4Total = Math.Round(Disc4Total * Amount, 5);
                Disc5Total = Math.Round(Disc5Total * Amount, 5);
                Disc6Total = Math.Round(Disc6Total * Amount, 5);

                var LineTotal2 = Math.Round(PriceForCalculate * Amount, 5);
                var lineTotalTemp = LineTotal2 - LineDiscountTotal;
                // General discounts chain on what is left of this line after its own discounts.
                // 300 with 10% then 5% gives 30 and 13.5, so GEN_DISC_TOTAL becomes 43.5. Rows
                // with DISCPER 0 or less are skipped.
                if (GenDiscList != null && GenDiscList.Count > 0)
                {
                    for (int g = 0; g < GenDiscList.Count; g++)
                    {
                        var GenLine = GenDiscList[g];
                        if (GenLine.DISCPER > 0)
                        {
                            var GenLineDiscount = lineTotalTemp * GenLine.DISCPER / 100;
                            lineTotalTemp = lineTotalTemp - GenLineDiscount;
                            GenDiscountTotal = GenDiscountTotal + GenLineDiscount;
                        }
                    }
                }

                Line.PRICE = Price;
                Line.VAT = Vat;
                Line.TOTAL = LineTotal;
                Line.T_TOTAL = LineTotal2;
                Line.DISC1_RATE = Disc1Rate;
                Line.DISC2_RATE = Disc2Rate;
                Line.DISC3_RATE = Disc3Rate;
                Line.DISC4_RATE = Disc4Rate;
                Line.DISC5_RATE = Disc5Rate;
                Line.DISC6_RATE = Disc6Rate;
                Line.DISC1_TOTAL = Disc1Total;
                Line.DISC2_TOTAL = Disc2Total;
                Line.DISC3_TOTAL = Disc3Total;
                Line.DISC4_TOTAL = Disc4Total;
                Line.DISC5_TOTAL = Disc5Total;
                Line.DISC6_TOTAL = Disc6Total;
                Line.GEN_DISC_TOTAL = Math.Round(GenDiscountTotal,5);
                // DISC_TOTAL is line discounts plus this line's share of general discounts, and
                // the subtotal computed next subtracts it from T_TOTAL.
                Line.DISC_TOTAL = Math.Round(LineDiscountTotal + GenDiscountTotal, 5);

                //Satır toplamları
                SubTotal = Math.Round(Line.T_TOTAL - Line.DISC_TOTAL, _General.TotalDecimal);
                // Net unit price divides the subtotal by the amount and is 0 for a zero amount,
                // which avoids dividing by zero.
                VolumeAmount = Line.AMOUNT == 0 ? 0 :  Math.Round(SubTotal / Line.AMOUNT, 5);
                // LineGrandTotal here is only the VAT on the subtotal and goes to VATAMNT.
                // LINE_TOTAL and NET_TOTAL both receive the subtotal without VAT.
                LineGrandTotal = Math.Round(SubTotal * Vat / 100, _General.TotalDecimal);

                Line.VATMATRAH = SubTotal;
                Line.VATAMNT = LineGrandTotal;
                Line.LINE_TOTAL = SubTotal;
                Line.NET_TOTAL = SubTotal;
                Line.NET_PRICE = VolumeAmount;
            }

            // Header sums leave out lines with LINETYPE 7. UpdateItemListAndFiche includes every
            // line type.
            var _grossTotal = FicheLines.Where(v => v.LINETYPE != 7).Sum(g => g.T_TOTAL);
            var _disc1Total = FicheLines.Where(v => v.LINETYPE != 7).Sum(g => g.DISC1_TOTAL);
            var _disc2Total = FicheLines.Where(v => v.LINETYPE != 7).Sum(g => g.DISC2_TOTAL);
            var _disc3Total = FicheLines.Where(v => v.LINETYPE != 7).Sum(g => g.DISC3_TOTAL);
            var _disc4Total = FicheLines.Where(v => v.LINETYPE != 7).Sum(g => g.DISC4_TOTAL);
            var _disc5Total = FicheLines.Where(v => v.LINETYPE != 7).Sum(g => g.DISC5_TOTAL);
            var _disc6Total = FicheLines.Where(v => v.LINETYPE != 7).Sum(g => g.DISC6_TOTAL);
            var _genDiscTotal = FicheLines.Where(v => v.LINETYPE != 7).Sum(g => g.GEN_DISC_TOTAL);
            var _vatTtatal = FicheLines.Where(v => v.LINETYPE != 7).Sum(g => g.VATAMNT);
            

            FicheHeader.GROSS_TOTAL = Math.Round(_grossTotal, 5);

            FicheHeader.LINE_DISCOUNTS = Math.Round(_disc1Total + _disc2Total + _disc3Total + _disc4Total + _disc5Total + _disc6Total, 5);
            FicheHeader.TOTAL_DISCOUNTED = Math.Round(FicheHeader.GROSS_TOTAL - FicheHeader.LINE_DISCOUNTS, 5);
            FicheHeader.ADD_DISCONTS = Math.Round(_genDiscTotal,5);
            FicheHeader.TOTAL_DISCOUNTS = Math.Round(FicheHeader.LINE_DISCOUNTS + FicheHeader.ADD_DISCONTS, 5);
            FicheHeader.SUBTOTAL = Math.Round(FicheHeader.GROSS_TOTAL - FicheHeader.TOTAL_DISCOUNTS, 5);

            FicheHeader.VAT_TOTAL = Math.Round(_vatTtatal, _General.TotalDecimal);
            FicheHeader.NET_TOTAL = Math.Round(FicheHeader.SUBTOTAL + FicheHeader.VAT_TOTAL, _General.TotalDecimal);

            // TRNET is NET_TOTAL divided by a positive TRRATE, so 972 at rate 2 gives 486. A
            // currency of 0 or the default currency then overwrites it with NET_TOTAL, whatever
            // the rate.
            if (FicheHeader.TRRATE > 0)
            {
                FicheHeader.TRNET = Math.Round(FicheHeader.NET_TOTAL / FicheHeader.TRRATE, _General.TotalDecimal);
            }
            if (FicheHeader.TRCURR == 0 || FicheHeader.TRCURR == _General.DefaultCurrencyNo)
            {
                FicheHeader.TRNET = FicheHeader.NET_TOTAL;
            }

            // Each general discount row's TOTAL is recomputed at fiche level, chaining on the
            // amount left after earlier rows and rounded to TotalDecimal. Rows with DISCPER 0 or
            // less get 0.
            if (GenDiscList != null && GenDiscList.Count > 0)
            {
                var lineDisc = _disc1Total + _disc2Total + _disc3Total + _disc4Total + _disc5Total + _disc6Total;
                var ficheTotal = _grossTotal - lineDisc;
                double GenDiscTotal = 0;
                for (int g = 0; g < GenDiscList.Count; g++)
                {
                    var GenLine = GenDiscList[g];
                    if (GenLine.DISCPER > 0)
                    {
                        GenDiscTotal = ficheTotal * GenLine.DISCPER / 100;
                        ficheTotal = ficheTotal - GenDiscTotal;
                        GenLine.TOTAL = Math.Round(GenDiscTotal, _General.TotalDecimal);
                    }
                    else
                    {
                        GenLine.TOTAL = 0;
                    }
                }
            }

            _Fiche.FicheHeader = FicheHeader;
            _Fiche.FicheLines = FicheLines;
            _Fiche.GeneralDiscounts = GenDiscList;
            return _Fiche;
        }

        /// <summary>
        /// Validates and prices one line for the active fiche and returns it in ReturnData without
        /// writing it. A failed result carries a caption, a message and null data. A shortfall in
        /// warning mode still returns success, with IsWarning set and the messages collected.
        /// </summary>
        public async Task<eOperationResult<eTempItemLine>> PrepareTempLineForSave(eStockCard Card, eTempItemLine e, bool _isUpdate, int lineType, List<eStockSerialNumber> SerialNumbers)
        {
            // Starts as a failed result with empty texts. Every exit below returns its own result
            // object instead.
            var ret = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", "");
            var Price = (double)0;
            var ShippedAmount = (double)0;
            var LineTotal = (double)0;
            var Vat = (double)0;
            var Disc1Total = (double)0;
            var Disc2Total = (double)0;
            var Disc3Total = (double)0;
            var Disc4Total = (double)0;
            var Disc5Total = (double)0;
            var Disc6Total = (double)0;
            var Disc1Rate = (double)0;
            var Disc2Rate = (double)0;
            var Disc3Rate = (double)0;
            var Disc4Rate = (double)0;
            var Disc5Rate = (double)0;
            var Disc6Rate = (double)0;
            var SubTotal = (double)0;
            var LineDiscountTotal = (double)0;
            var VolumeAmount = (double)0;
            var LineGrandTotal = (double)0;
            var GrandTotal = (double)0;
            var PriceForCalculate = (double)0;
            bool isWarning = false;
            string WarningMessage = "";

            var general = _General;
            var auth = _Auth;

            // General settings, authorization and an active fiche are all required, and each
            // missing one gives its own failed result.
            if (general == null)
            {
                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Genel Ayarlar", Language.Common.lngCommon.GeneralSettingsNotFound) { ReturnData = null };
            }

            if (auth == null)
            {
                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Kullanıcı yetkileri", Language.Common.lngCommon.UserAuthorizeNotFound) { ReturnData = null };
            }

            var activeFiche = sData.ActiveFiche;
            if (activeFiche == null)
            {
                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Aktif Fiş", Language.Fiche.lngFicheMessage.FicheNotFound) { ReturnData = null };
            }

            // The line's unit must match one of the card's units on both conversion factors. The
            // match is looked up before zero factors are replaced.
            var shippedUnit = Card.Units.FirstOrDefault(x => x.UINFO1 == e.UINFO1 && x.UINFO2 == e.UINFO2);
            if (shippedUnit == null)
            {
                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Stok Birimi", Language.Fiche.lngFicheMessage.StockUnitsNotFoundMessage) { ReturnData = null };
            }
            // A zero factor on the matched unit is replaced by 1. This changes that entry in
            // Card.Units itself and keeps the conversions below from dividing by zero.
            shippedUnit.UINFO1 = shippedUnit.UINFO1 == 0 ? 1 : shippedUnit.UINFO1;
            shippedUnit.UINFO2 = shippedUnit.UINFO2 == 0 ? 1 : shippedUnit.UINFO2;

            // SHIPPED_AMOUNT is the quantity priced and checked. AMOUNT_TOBE_DELIVERED only feeds
            // AMOUNT and REMAINED_AMOUNT of the new line.
            ShippedAmount = e.SHIPPED_AMOUNT;
            Price = e.PRICE;

            int IOCODE = 0;
            // Stock, serial, lot and variant checks run only for lineType 0. IOCODE stays 0 for
            // every other line type.
            if (lineType == 0)
            {
                IOCODE = activeFiche.InputOutput;
                // Converts the shipped quantity to the base unit: 2 of a unit with UINFO1 1 and
                // UINFO2 12 give 24.
                var deliveryAmount = ShippedAmount * shippedUnit.UINFO2 / shippedUnit.UINFO1;
                #region Negatif Bakiye Kontrolü
                //Negatif Bakiye kontrolü yap
                if (IOCODE == 4)
                {
                    // The balance check applies only when the active fiche's InputOutput is 4.
                    // NegativeBalCont 1 blocks a shortfall, 2 only warns, and other values skip
                    // the check.
                    if (general.NegativeBalCont == 1 || general.NegativeBalCont == 2)
                    {
                        // Running total of base units already on the active fiche for this stock
                        // code, including the stored version of the line being edited.
                        var TotalAmont = totalAmountInList(e.STOCK_CODE);
                        var total = (double)0;
                        var DelAmount = (double)0;
                        using (wStockManager stockManager = new wStockManager())
                        {

                            // When a saved line is edited, its old base quantity is taken out of
                            // the running total so it is not counted twice. A list total of 10
                            // that includes the old 4, plus a new 6, gives 10 - 4 + 6 = 12 to
                            // compare with the balance.
                            if (e.ID > 0)
                            {
                                var ExistLine = GetLine(activeFiche.FicheID, e.ID);
                                if (ExistLine != null)
                                {
                                    DelAmount = (ExistLine.SHIPPED_AMOUNT * ExistLine.UINFO2) / ExistLine.UINFO1;
                                }
                            }
                            TotalAmont = TotalAmont - DelAmount;

                            total = TotalAmont + deliveryAmount;
                            var eStockBalance = new eStockBalanceSP();
                            eStockBalance.StockRef = e.STOCKREF;
                            // With NegativeBalanceControlArea 0, the request sends -1 as the
                            // warehouse number instead of the line's SOURCEINDEX.
                            eStockBalance.WarehouseNumber = general.NegativeBalanceControlArea == 0 ? -1 : e.SOURCEINDEX;
                            eStockBalance.NegativeBalanceControlType = 0; ;
                            var Balance = await stockManager.StockBalance(eStockBalance);

                            // A total of 0 skips the comparison. A balance of 11 against a total
                            // of 12 fails or warns, and the message shows 11 as available and 1 as
                            // the missing quantity.
                            if (total != 0)
                            {
                                if (Balance < total)
                                {
                                    string msg = Language.Stock.lngStockMessage.QuantityIsnotEnough + "\n" + "(" + Language.Main.lngMain.Available + " : " + Balance.ToString() + ") " + "\n" + "(" + Language.Stock.lngStock.MoreQuantity + " : " + (total - Balance).ToString() + ")";
                                    switch (general.NegativeBalCont)
                                    {
                                        case 1:
                                            return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ürün Bakiyesi", msg) { ReturnData = null };
                                        case 2:
                                            {
                                                isWarning = true;
                                                WarningMessage += msg;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                            //Eğer Variantlı stok ise hesaplamayı kişiye özel yapıyorsa aynı işlemi yap
                            if (Card.CANCONFIGURE == 1 && general.ApplyBalanceForVariant)
                            {
                                // For a configurable card with ApplyBalanceForVariant, the same
                                // check repeats for this variant alone, using the settings'
                                // NegativeBalanceControlType. Unlike the stock check, it also runs
                                // when the total is 0.
                                TotalAmont = totalVariantAmountInList(e.STOCK_CODE, e.VARIANTREF);
                                DelAmount = 0;

                                if (e.ID > 0)
                                {
                                    var ExistLine = GetLine(activeFiche.FicheID, e.ID);
                                    if (ExistLine != null)
                                    {
                                        DelAmount = (ExistLine.SHIPPED_AMOUNT * ExistLine.UINFO2) / ExistLine.UINFO1; ;
                                    }
                                }
                                TotalAmont = TotalAmont - DelAmount;
                                total = TotalAmont + deliveryAmount;
                                var eVariantBalance = new eStockVariantSP();
                                eVariantBalance.StockRef = e.STOCKREF;
                                eVariantBalance.VariantRef = e.VARIANTREF;
                                eVariantBalance.WarehouseNumber = general.NegativeBalanceControlArea == 0 ? -1 : e.SOURCEINDEX;
                                eVariantBalance.NegativeBalanceControlType = general.NegativeBalanceControlType; ;

                                var variantBalance = await stockManager.VariantBalance(eVariantBalance);

                                if (variantBalance < total)
                                {
                                    string msg = Language.Stock.lngStockMessage.VariantQuantityIsnotEnough + "\n" + "(" + Language.Main.lngMain.Available + " : " + variantBalance.ToString() + ") " + "\n" + "(" + Language.Stock.lngStock.MoreQuantity + " : " + (total - variantBalance).ToString() + ")" + "\n";
                                    switch (general.NegativeBalCont)
                                    {
                                        case 1:
                                            return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Ürün Bakiyesi", msg) { ReturnData = null };
                                        case 2:
                                            {
                                                isWarning = true;
                                                WarningMessage += msg;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Seri & Lot somutları
                // A serial-tracked line with a non-zero quantity needs exactly one serial per base
                // unit, so 24 base units need 24 serials. A missing or empty list fails with the
                // same message.
                if (e.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial && deliveryAmount != 0) //Seri
                {
                    if (SerialNumbers != null && SerialNumbers.Count > 0 && deliveryAmount != 0)
                    {
                        if (deliveryAmount != SerialNumbers.Count)
                            return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Seri No", Language.Stock.lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };

                        for (int s = 0; s < SerialNumbers.Count; s++)
                        {
                            // A serial may not appear on any other line of the same fiche. The
                            // line's own LINE_NUMBER is excluded, so editing a line does not clash
                            // with its stored serials.
                            if (isSerialNumberUsed(sData.ActiveFiche.FicheID, e.LINE_NUMBER, SerialNumbers[s]))
                                return new eOperationResult<eTempItemLine>(eOperationResultType.Failed,
                                    "Seri No",
                                    Language.Stock.lngStockMessage.SerialNumberUsedInSameDocument + " [ " + SerialNumbers[s].CODE + " ] ")
                                { ReturnData = null };
                        }
                    }
                    else
                    {
                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Seri No", Language.Stock.lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };
                    }
                }

                // A lot-tracked line with a non-zero quantity needs lot rows whose DELV_AMOUNT
                // values add up to the base quantity. A missing or empty list fails.
                if (e.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Lot && deliveryAmount != 0) //Lot
                {
                    if (SerialNumbers != null && SerialNumbers.Count > 0)
                    {
                        var serialAmount = SerialNumbers.Sum(v => v.DELV_AMOUNT);

                        if (deliveryAmount != serialAmount)
                            return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Lot No", Language.Stock.lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };

                        for (int l = 0; l < SerialNumbers.Count; l++)
                        {
                            // Unless the fiche's InputOutput is 1, what this lot already gives on
                            // other lines plus this line's share may not exceed REM_AMOUNT. With
                            // 10 remaining, 7 used elsewhere and 4 here, the sum of 11 fails.
                            var OrginalAmount = SerialNumbers[l].REM_AMOUNT;
                            var UsedAmount = SerialNumbers[l].DELV_AMOUNT;
                            var CurrentUsedAmount = LotNumberAmountTotal(sData.ActiveFiche.FicheID, SerialNumbers[l], e.LINE_NUMBER) + UsedAmount;

                            if (activeFiche.InputOutput != 1)
                            {
                                if (CurrentUsedAmount > OrginalAmount)
                                    return new eOperationResult<eTempItemLine>(eOperationResultType.Failed,
                                        "Lot No",
                                        Language.Stock.lngStockMessage.LotNumberUsedInSameDocument + Language.Fiche.lngFicheMessage.MoreDeliveryErrorMessage + " [ " + SerialNumbers[l].CODE + " ] ")
                                    { ReturnData = null };
                            }
                        }
                    }
                    else
                    {
                        return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Lot No", Language.Stock.lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };
                    }
                }
                #endregion

                #region Variant Kontrolle
                // A configurable card needs a variant (VARIANTREF of 1 or more) whenever the base
                // quantity is not 0.
                if (Card.CANCONFIGURE == 1 && e.VARIANTREF < 1 && deliveryAmount != 0)
                {
                    return new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "Variant", Language.Stock.lngStockMessage.VariantCannotBlank) { ReturnData = null };
                }
                #endregion


            }


            #region Stok Miktarı X Hacim
            // Weight and volume are filled only when CalculateItemSize is on and the card has a
            // base unit with both factors 1. Otherwise the values already on e are kept.
            if (general.CalculateItemSize == true)
            {
                var OneUnit = Card.Units.FirstOrDefault(x => x.UINFO1 == 1 && x.UINFO2 == 1);
                if (OneUnit != null)
                {
                    var _selectedAmount = ShippedAmount * shippedUnit.UINFO2 / shippedUnit.UINFO1;

                    // With UseItemUnitArea on, per-unit figures come from the base unit; otherwise
                    // they come from the card. Both are multiplied by the base quantity.
                    if (general.UseItemUnitArea == true)
                    {
                        e.ITEM_WEIGHT = OneUnit.WEIGHT * _selectedAmount;
                        e.ITEM_GROSS_WEIGHT = OneUnit.GROSS_WEIGHT * _selectedAmount;
                        e.ITEM_SIZE = OneUnit.VOLUME * _selectedAmount;
                        e.ITEM_GROSS_SIZE = OneUnit.GROSS_VOLUME * _selectedAmount;
                    }
                    else
                    {
                        e.ITEM_WEIGHT = Card.WEIGHT * _selectedAmount;
                        e.ITEM_GROSS_WEIGHT = Card.GROSS_WEIGHT * _selectedAmount;
                        e.ITEM_SIZE = Card.VOLUME * _selectedAmount;
                        e.ITEM_GROSS_SIZE = Card.GROSS_VOLUME * _selectedAmount;
                    }

                }
            }
            #endregion

            Vat = e.VAT;

            Disc1Rate = e.DISC1_RATE;
            Disc2Rate = e.DISC2_RATE;
            Disc3Rate = e.DISC3_RATE;
            Disc4Rate = e.DISC4_RATE;
            Disc5Rate = e.DISC5_RATE;
            Disc6Rate = e.DISC6_RATE;


            // TOTAL uses the price as entered. The discount base below drops VAT from a
            // VAT-inclusive price, so 118 at 18% gives 100.
            LineTotal = Math.Round(Price * ShippedAmount, general.TotalDecimal);
            PriceForCalculate = Price;

            if (e.VAT_INC == 1)
            {
                PriceForCalculate = Price / (1 + Vat / 100);
            }

            var TempPrice = PriceForCalculate;

            Disc1Total = TempPrice * Disc1Rate / 100;
            TempPrice = TempPrice - Disc1Total;

            Disc2Total = TempPrice * Disc2Rate / 100;
            TempPrice = TempPrice - Disc2Total;

            Disc3Total = TempPrice * Disc3Rate / 100;
            TempPrice = TempPrice - Disc3Total;

            Disc4Total = TempPrice * Disc4Rate / 100;
            TempPrice = TempPrice - Disc4Total;

            Disc5Total = TempPrice * Disc5Rate / 100;
            TempPrice = TempPrice - Disc5Total;

            Disc6Total = TempPrice * Disc6Rate / 100;
            TempPrice = TempPrice - Disc6Total;

            // Unlike ReCalculateFiche, the per-unit discount is rounded to TotalDecimal before
            // being multiplied, and the net unit price is rounded to PriceDecimal. A base of 100
            // with 10% then 5% gives 14.5 per unit and NET_PRICE 85.5, and 3 units give DISC_TOTAL
            // 43.5.
            LineDiscountTotal = Math.Round((Disc1Total + Disc2Total + Disc3Total + Disc4Total + Disc5Total + Disc6Total), general.TotalDecimal);
            VolumeAmount = Math.Round(PriceForCalculate - LineDiscountTotal, general.PriceDecimal);

            LineDiscountTotal = Math.Round(LineDiscountTotal * ShippedAmount, general.TotalDecimal);

            Disc1Total = Math.Round(Disc1Total * ShippedAmount, general.TotalDecimal);
            Disc2Total = Math.Round(Disc2Total * ShippedAmount, general.TotalDecimal);
            Disc3Total = Math.Round(Disc3Total * ShippedAmount, general.TotalDecimal);
            Disc4Total = Math.Round(Disc4Total * ShippedAmount, general.TotalDecimal);
            Disc5Total = Math.Round(Disc5Total * ShippedAmount, general.TotalDecimal);
            Disc6Total = Math.Round(Disc6Total * ShippedAmount, general.TotalDecimal);

            // The subtotal is net unit price times quantity, so the rounding of NET_PRICE carries
            // into VATMATRAH. With two decimals, 85.5 times 3 gives 256.5, VAT at 18% gives 46.17,
            // and GrandTotal is 302.67.
            SubTotal = Math.Round(VolumeAmount * ShippedAmount, general.TotalDecimal);
            LineGrandTotal = Math.Round(SubTotal * Vat / 100, general.TotalDecimal);
            GrandTotal = Math.Round(SubTotal + LineGrandTotal, general.TotalDecimal);

            // T_TOTAL is the VAT-free gross, such as 300 for 3 times 100, and the header sums it
            // as GROSS_TOTAL.
            var TotalPrice = Math.Round(PriceForCalculate * ShippedAmount, general.TotalDecimal);

            // The line takes FICHE_ID and SOURCE_ from the active fiche, whatever e carried.
            // BARCODE and SPECODE1 are cut to 17 characters and SPECODE2 to 38, and a null value
            // in any of them throws. GEN_DISC_TOTAL starts at 0 and LINE_TOTAL holds the
            // VAT-inclusive total. UpdateItemListAndFiche replaces both whenever general discounts
            // are in play.
            var TempLine = new eTempItemLine
            {
                ID = e.ID,
                LOGICALREF = e.LOGICALREF,
                LINETYPE = lineType,
                LINE_NUMBER = e.LINE_NUMBER,
                FICHE_ID = activeFiche.FicheID,
                SOURCE_ = activeFiche.Source,
                STOCKREF = e.STOCKREF,
                STOCK_CODE = e.STOCK_CODE,
                STOCK_NAME = e.STOCK_NAME,
                CARDTYPE = e.CARDTYPE,
                IO_CODE = IOCODE,
                UOMREF = e.UOMREF,
                USREF = e.USREF,
                UNIT_NAME = e.UNIT_NAME,
                UINFO1 = e.UINFO1,
                UINFO2 = e.UINFO2,
                BARCODE = e.BARCODE.Length >= 17 ? e.BARCODE.Substring(0, 17) : e.BARCODE,
                SPECODE1 = e.SPECODE1.Length >= 17 ? e.SPECODE1.Substring(0, 17) : e.SPECODE1,
                SPECODE2 = e.SPECODE2.Length >= 38 ? e.SPECODE2.Substring(0, 38) : e.SPECODE2,
                AMOUNT = e.AMOUNT_TOBE_DELIVERED,
                SHIPPED_AMOUNT = ShippedAmount,
                REMAINED_AMOUNT = e.AMOUNT_TOBE_DELIVERED - ShippedAmount,
                PRICE = Price,
                TOTAL = LineTotal,
                T_TOTAL = TotalPrice,
                LINEEXP = e.LINEEXP,
                VAT = Vat,
                DISC1_RATE = Disc1Rate,
                DISC2_RATE = Disc2Rate,
                DISC3_RATE = Disc3Rate,
                DISC4_RATE = Disc4Rate,
                DISC5_RATE = Disc5Rate,
                DISC6_RATE = Disc6Rate,
                DISC1_TOTAL = Disc1Total,
                DISC2_TOTAL = Disc2Total,
                DISC3_TOTAL = Disc3Total,
                DISC4_TOTAL = Disc4Total,
                DISC5_TOTAL = Disc5Total,
                DISC6_TOTAL = Disc6Total,
                GEN_DISC_TOTAL = 0,
                DISC_TOTAL = LineDiscountTotal,
                VATMATRAH = SubTotal,
                VATAMNT = LineGrandTotal,
                LINE_TOTAL = GrandTotal,
                NET_TOTAL = SubTotal,
                NET_PRICE = VolumeAmount,
                SOURCEINDEX = e.SOURCEINDEX,
                SOURCECOSTGRP = e.SOURCECOSTGRP,
                SOURCE_NAME = e.SOURCE_NAME,
                TRACKTYPE = e.TRACKTYPE,
                DELIVERY_CODE = e.DELIVERY_CODE,
                DELIVERY_DATE = e.DELIVERY_DATE,
                SERIAL_NUMBERS = e.SERIAL_NUMBERS,
                ITEM_SIZE = e.ITEM_SIZE,
                ITEM_GROSS_SIZE = e.ITEM_GROSS_SIZE,
                ITEM_WEIGHT = e.ITEM_WEIGHT,
                ITEM_GROSS_WEIGHT = e.ITEM_GROSS_WEIGHT,
                TRCURR = e.TRCURR,
                TRRATE = e.TRRATE,
                PRCURR = e.PRCURR,
                PRRATE = e.PRRATE,
                PRPRICE = e.PRPRICE,
                PRCURRCODE = e.PRCURRCODE,
                SHIPPED_LOGICALREF = e.LOGICALREF,
                SHIPPED_FICHEREF = e.SHIPPED_FICHEREF,
                AMOUNT_TOBE_DELIVERED = e.AMOUNT_TOBE_DELIVERED,
                SHELFCODE = e.SHELFCODE,
                SALESMAN_REF = e.SALESMAN_REF,
                SECOND_UINFO1 = e.SECOND_UINFO1,
                SECOND_UINFO2 = e.SECOND_UINFO2,
                SECOND_UNIT_NAME = e.SECOND_UNIT_NAME,
                VAT_INC = e.VAT_INC,
                VARIANTREF = e.VARIANTREF,
                VARIANTCODE = e.VARIANTCODE,
                PROM_LINE_NUMBER = e.PROM_LINE_NUMBER,
            };

            return new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "TempLine", Language.Common.lngCommon.OK) { ReturnData = TempLine, IsWarning = isWarning, WarningMessage = WarningMessage };

        }

        /// <summary>
        /// Sends updates to UpdateLine and inserts to InsertLine. Only inserts get a fresh
        /// LINE_NUMBER, so an updated line keeps its number and its serial rows stay matched to it.
        /// </summary>
        public void AddOrUpdateItemLine(eTempItemLine e, List<eStockSerialNumber> SerialNumbers, bool isUpdate, out eOperationResult<eTempItemLine> Result)
        {
            var s = e;
            if (isUpdate == true)
            {
                UpdateLine(s, SerialNumbers, out Result);
                return;
            }
            // The new number is one past the highest LINE_NUMBER among lines with the same
            // FICHE_ID and SOURCE_.
            s.LINE_NUMBER = MaxOrderNumber(s.SOURCE_, s.FICHE_ID);
            InsertLine(s, SerialNumbers, out Result);
        }

        /// <summary>
        /// Inserts the line, its serial or lot rows and any promotion link under one lock. It then
        /// rebuilds the totals of the line's own fiche.
        /// </summary>
        private void InsertLine(eTempItemLine s, List<eStockSerialNumber> SerialNumbers, out eOperationResult<eTempItemLine> Result)
        {
            try
            {
                eOperationResult<eTempFiche> HResult;
                lock (locker)
                {
                    _sqLiteConnection.Insert(s);

                    #region Seri ve Lot No Kaydet

                    // Serial and lot rows are tied to the line by FICHE_ID and LINE_NUMBER, which
                    // is how GetSerialNumbers and DeleteSerialNumbers find them later.
                    if (s.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial || s.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Lot)
                    {
                        if (SerialNumbers != null && SerialNumbers.Count > 0)
                        {
                            for (int i = 0; i < SerialNumbers.Count; i++)
                            {
                                SerialNumbers[i].FICHE_ID = s.FICHE_ID;
                                SerialNumbers[i].LINE_NUMBER = s.LINE_NUMBER;
                            }

                            eOperationResult<eStockSerialNumber> SResult;
                            InsertSerialNumbers(SerialNumbers, out SResult);
                        }
                    }

                    #endregion

                    // A LINETYPE 1 line points through PROM_LINE_NUMBER at another line of the
                    // fiche, and that line gets its own LINE_NUMBER as PROM_LINE_NUMBER. A target
                    // that does not exist is skipped, because GetLineFromLineMumber returns null.
                    if (s.LINETYPE == 1)
                    {
                        var HeaderLine = GetLineFromLineMumber(s.FICHE_ID, s.PROM_LINE_NUMBER);
                        if (HeaderLine != null)
                        {
                            HeaderLine.PROM_LINE_NUMBER = HeaderLine.LINE_NUMBER;
                            try
                            {
                                _sqLiteConnection.Update(HeaderLine);

                            }
                            catch (Exception)
                            {
                                //Promosyon teslimatı kısmi yapılabiliyor bu yüzden hata mesajı gösterme
                            }
                        }
                    }
                }

                // Runs after the lock is released. Passing FICHE_ID rebuilds the totals of this
                // line's fiche without needing sData.ActiveFiche.
                UpdateItemListAndFiche(out HResult, s.FICHE_ID);

                

                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Overwrites the line, replaces its serial or lot rows, then rebuilds the totals of the
        /// active fiche. sData.ActiveFiche must therefore be the fiche this line belongs to.
        /// </summary>
        private void UpdateLine(eTempItemLine s, List<eStockSerialNumber> SerialNumbers, out eOperationResult<eTempItemLine> Result)
        {
            try
            {
                eOperationResult<eTempFiche> HResult;
                lock (locker)
                {
                    _sqLiteConnection.Update(s);

                    eOperationResult<eStockSerialNumber> SResult;
                    // The old serial rows for this FICHE_ID and LINE_NUMBER are deleted first. New
                    // ones are written only when that delete succeeds, so a failed delete keeps
                    // the old rows and skips the new ones.
                    DeleteSerialNumbers(s.FICHE_ID, s.LINE_NUMBER, out SResult);

                    if (SResult.IsSucceeded)
                    {
                        if (s.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial || s.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Lot)
                        {
                            if (SerialNumbers != null && SerialNumbers.Count > 0)
                            {
                                for (int i = 0; i < SerialNumbers.Count; i++)
                                {
                                    SerialNumbers[i].FICHE_ID = s.FICHE_ID;
                                    SerialNumbers[i].LINE_NUMBER = s.LINE_NUMBER;
                                }

                                eOperationResult<eStockSerialNumber> s2Result;
                                InsertSerialNumbers(SerialNumbers, out s2Result);
                            }
                        }
                    }
                }
                UpdateItemListAndFiche(out HResult);
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Plain row update with no total recalculation. This lets UpdateItemListAndFiche save each
        /// line from inside its own loop.
        /// </summary>
        public void UpdateLineForDiscount(eTempItemLine s, out eOperationResult<eTempItemLine> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Update(s);
                }
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Removes the line and its serial rows together, then recomputes the active fiche's
        /// totals. A null line gives RecordNotFound.
        /// </summary>
        public void DeleteLine(eTempItemLine TempLine, out eOperationResult<eTempItemLine> Result)
        {

            try
            {
                if (TempLine != null)
                {
                    eOperationResult<eTempFiche> HResult;
                    lock (locker)
                    {
                        _sqLiteConnection.Delete<eTempItemLine>(TempLine.ID);

                        eOperationResult<eStockSerialNumber> SResult;
                        DeleteSerialNumbers(TempLine.FICHE_ID, TempLine.LINE_NUMBER, out SResult);
                    }
                    UpdateItemListAndFiche(out HResult);
                    Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.DeleteSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.RecordNotFound);
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Deletes each line of the fiche with its serial rows, taking the lock per line. No header
        /// totals are recomputed, and an empty or unreadable line list still counts as success.
        /// </summary>
        public void DeleteAllLine(int FicheID, out eOperationResult<eTempItemLine> Result)
        {
            try
            {
                var LineList = GetLineList(FicheID);
                if (LineList != null && LineList.Count > 0)
                {
                    for (int d = 0; d < LineList.Count; d++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Delete<eTempItemLine>(LineList[d].ID);

                            eOperationResult<eStockSerialNumber> SResult;
                            DeleteSerialNumbers(LineList[d].FICHE_ID, LineList[d].LINE_NUMBER, out SResult);
                        }
                    }
                }

                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", "");
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Returns all lines of a fiche in table order, or null when the read fails.
        /// </summary>
        public List<eTempItemLine> GetLineList(int FicheID)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eTempItemLine>().Where(s => s.FICHE_ID == FicheID).ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the line of the fiche with this stock code. Get throws when none matches, and
        /// the catch turns that into null.
        /// </summary>
        public eTempItemLine GetLine(int FicheID, string ItemCode)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempItemLine>(s => s.FICHE_ID == FicheID && s.STOCK_CODE == ItemCode);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks a line up by fiche and row ID. PrepareTempLineForSave uses it to read a line's
        /// stored quantity before that line is edited.
        /// </summary>
        public eTempItemLine GetLine(int FicheID, int LineID)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempItemLine>(s => s.FICHE_ID == FicheID && s.ID == LineID);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks a line up by its LINE_NUMBER within the fiche, or returns null. InsertLine uses it
        /// to reach a promotion's target line.
        /// </summary>
        private eTempItemLine GetLineFromLineMumber(int FicheID, int LineNumber)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempItemLine>(s => s.FICHE_ID == FicheID && s.LINE_NUMBER == LineNumber);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the base-unit quantity already on the active fiche for this stock code, summing
        /// SHIPPED_AMOUNT times UINFO2 divided by UINFO1 per line. 2 boxes of 12 plus 5 singles
        /// give 29. Any error yields 0.
        /// </summary>
        public double totalAmountInList(string ItemCode)
        {
            try
            {
                List<eTempItemLine> ItemList = null;
                lock (locker)
                {
                    ItemList = _sqLiteConnection.Table<eTempItemLine>().Where(s => s.FICHE_ID == sData.ActiveFiche.FicheID && s.STOCK_CODE == ItemCode).ToList();
                }

                if (ItemList != null && ItemList.Count > 0)
                {
                    return ItemList.Sum(s => (s.SHIPPED_AMOUNT * s.UINFO2) / s.UINFO1);
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Same sum restricted to one VARIANTREF, used for the per-variant balance check.
        /// </summary>
        public double totalVariantAmountInList(string ItemCode, int VariantRef)
        {
            try
            {
                List<eTempItemLine> ItemList = null;
                lock (locker)
                {
                    ItemList = _sqLiteConnection.Table<eTempItemLine>().Where(s => s.FICHE_ID == sData.ActiveFiche.FicheID && s.STOCK_CODE == ItemCode && s.VARIANTREF == VariantRef).ToList();
                }

                if (ItemList != null && ItemList.Count > 0)
                {
                    return ItemList.Sum(s => (s.SHIPPED_AMOUNT * s.UINFO2) / s.UINFO1);
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        private int MaxOrderNumber(int Source, int RefNo)
        {
            List<eTempItemLine> LineList = null;
            lock (locker)
            {
                LineList = _sqLiteConnection.Table<eTempItemLine>().Where(f => f.FICHE_ID == RefNo && f.SOURCE_ == Source).ToList();
            }
            if (LineList != null && LineList.Count > 0)
            {
                return LineList.Max(f => f.LINE_NUMBER) + 1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Inserts each row under its own lock. A null or empty list is reported as Failed with an
        /// empty message. Rows inserted before an exception stay in the table.
        /// </summary>
        public void InsertDiscount(List<eGeneralDiscount> DiscList, out eOperationResult<eGeneralDiscount> Result)
        {
            try
            {
                if (DiscList != null && DiscList.Count > 0)
                {
                    for (int i = 0; i < DiscList.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Insert(DiscList[i]);
                        }
                    }

                    Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", "");
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Updates each row under its own lock. UpdateItemListAndFiche and CalcGeneralDiscountTotal
        /// use it to store recomputed TOTAL values.
        /// </summary>
        public void UpdateDiscount(List<eGeneralDiscount> DiscList, out eOperationResult<eGeneralDiscount> Result)
        {
            try
            {
                if (DiscList != null && DiscList.Count > 0)
                {
                    for (int i = 0; i < DiscList.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Update(DiscList[i]);
                        }
                    }

                    Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", "");
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Deletes the fiche's discount rows one by one. Finding none still counts as success.
        /// </summary>
        public void DeleteAllDiscount(int FicheID, out eOperationResult<eGeneralDiscount> Result)
        {
            try
            {
                var _DiscList = GetAllDiscount(FicheID);
                if (_DiscList != null && _DiscList.Count > 0)
                {
                    for (int d = 0; d < _DiscList.Count; d++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Delete<eGeneralDiscount>(_DiscList[d].ID);
                        }
                    }
                }

                Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Succeeded, "", "");
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Has no try block, so a database error propagates to the caller. No rows give an empty
        /// list.
        /// </summary>
        public List<eGeneralDiscount> GetAllDiscount(int FicheID)
        {
            lock (locker)
            {
                return _sqLiteConnection.Table<eGeneralDiscount>().Where(f => f.FICHE_ID == FicheID).ToList();
            }
        }

        /// <summary>
        /// An empty list fails with SerialNumberListEmpty. InsertLine and UpdateLine only call it
        /// with a non-empty list.
        /// </summary>
        public void InsertSerialNumbers(List<eStockSerialNumber> SerialList, out eOperationResult<eStockSerialNumber> Result)
        {
            try
            {
                if (SerialList != null && SerialList.Count > 0)
                {
                    for (int i = 0; i < SerialList.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Insert(SerialList[i]);
                        }
                    }
                    Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Failed, "", Language.Stock.lngStockMessage.SerialNumberListEmpty);
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Removes every serial or lot row of one line, matched by FICHE_ID and LINE_NUMBER. A read
        /// error from GetSerialNumbers is caught and reported as Failed.
        /// </summary>
        public void DeleteSerialNumbers(int FicheID, int LineNumber, out eOperationResult<eStockSerialNumber> Result)
        {
            try
            {
                var _SerialList = GetSerialNumbers(FicheID, LineNumber);
                if (_SerialList != null && _SerialList.Count > 0)
                {
                    for (int d = 0; d < _SerialList.Count; d++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Delete<eStockSerialNumber>(_SerialList[d].ID);
                        }
                    }
                }

                Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Succeeded, "", "");
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Has no try block, so a read error reaches the caller.
        /// </summary>
        public List<eStockSerialNumber> GetSerialNumbers(int FicheID, int RowNumber)
        {
            lock (locker)
            {
                return _sqLiteConnection.Table<eStockSerialNumber>().Where(f => f.FICHE_ID == FicheID && f.LINE_NUMBER == RowNumber).ToList();
            }
        }

        /// <summary>
        /// Returns all serial and lot rows of a fiche, whatever line they belong to. The transfer
        /// readers attach them to the fiche.
        /// </summary>
        public List<eStockSerialNumber> GetAllSerialNumbers(int FicheID)
        {
            lock (locker)
            {
                return _sqLiteConnection.Table<eStockSerialNumber>().Where(f => f.FICHE_ID == FicheID).ToList();
            }
        }

        /// <summary>
        /// Returns true when the same code and item appear on another line of the fiche. Get throws
        /// when nothing matches, so the catch returns false in the normal unused case. Any other
        /// error also reads as unused.
        /// </summary>
        public bool isSerialNumberUsed(int FicheID, int LineNumber, eStockSerialNumber SerialNumber)
        {
            try
            {
                lock (locker)
                {
                    var Retval = _sqLiteConnection.Get<eStockSerialNumber>(s => s.FICHE_ID == FicheID && s.CODE == SerialNumber.CODE && s.ITEMREF == SerialNumber.ITEMREF && s.LINE_NUMBER != LineNumber);

                    return Retval != null;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the quantity this lot already gives on the fiche's other lines. A row counts
        /// only when code, item, SLREF and REM_AMOUNT all match, and errors give 0.
        /// </summary>
        public double LotNumberAmountTotal(int FicheID, eStockSerialNumber SerialNumber, int LineNumber)
        {
            try
            {
                lock (locker)
                {
                    var Retval = _sqLiteConnection.Table<eStockSerialNumber>().Where(s => s.FICHE_ID == FicheID && s.CODE == SerialNumber.CODE && s.ITEMREF == SerialNumber.ITEMREF && s.SLREF == SerialNumber.SLREF && s.REM_AMOUNT == SerialNumber.REM_AMOUNT && s.LINE_NUMBER != LineNumber).ToList();

                    return Retval.Sum(x => x.DELV_AMOUNT);
                }
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds line and header totals from the stored lines of one fiche. It spreads the
        /// chained general discounts over the lines in proportion to their discounted totals, saves
        /// each line, then sums the lines into the header. A FicheID of 0 means the active fiche.
        /// </summary>
        public void UpdateItemListAndFiche(out eOperationResult<eTempFiche> Result, int FicheID = 0)
        {
            if (FicheID == 0 && sData.ActiveFiche == null)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "Active Fiche", Language.Fiche.lngFicheMessage.FicheNotFound);
                return;
            }

            eOperationResult<eTempFiche> eResult;

            var _FID = FicheID == 0 ? sData.ActiveFiche.FicheID : FicheID;

            var Ficheheader = GetFicheLocalDB(_FID);
            if (Ficheheader == null)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "Active Fiche", Language.Fiche.lngFicheMessage.FicheNotFound);
                return;
            }

            var GenDiscList = GetAllDiscount(_FID);

            var LineList = GetLineList(_FID);
            // A fiche with no lines gets all header totals and discount TOTALs set to 0 and saved.
            // The method still reports Failed with FicheLinesNotFound.
            if (LineList == null || LineList.Count == 0)
            {
                Ficheheader.GROSS_TOTAL = 0;
                Ficheheader.TOTAL_DISCOUNTED = 0;
                Ficheheader.LINE_DISCOUNTS = 0;
                Ficheheader.ADD_DISCONTS = 0;
                Ficheheader.TOTAL_DISCOUNTS = 0;
                Ficheheader.SUBTOTAL = 0;
                Ficheheader.VAT_TOTAL = 0;
                Ficheheader.NET_TOTAL = 0;
                Ficheheader.TRNET = 0;
                for (int i = 0; i < GenDiscList.Count; i++)
                {
                    GenDiscList[i].TOTAL = 0;
                }
                eOperationResult<eGeneralDiscount> DisResult;

                UpdateDiscount(GenDiscList, out DisResult);

                UpdateFiche(Ficheheader, out eResult);

                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "Fiş Kalemleri", Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                return;
            }

            // Unlike ReCalculateFiche, these sums include every LINETYPE and are not rounded.
            var grossTotal = LineList.Sum(f => f.T_TOTAL);
            var disc1Total = LineList.Sum(s => s.DISC1_TOTAL);
            var disc2Total = LineList.Sum(s => s.DISC2_TOTAL);
            var disc3Total = LineList.Sum(s => s.DISC3_TOTAL);
            var disc4Total = LineList.Sum(s => s.DISC4_TOTAL);
            var disc5Total = LineList.Sum(s => s.DISC5_TOTAL);
            var disc6Total = LineList.Sum(s => s.DISC6_TOTAL);

            var totalLineDiscount = disc1Total + disc2Total + disc3Total + disc4Total + disc5Total + disc6Total;
            var totalDiscounted = grossTotal - totalLineDiscount;

            // CalcGeneralDiscountTotal also writes each discount row's TOTAL. 1000 with 10% then
            // 5% gives 100 and 45, so it returns 145.
            var total = CalcGeneralDiscountTotal(totalDiscounted, GenDiscList, Ficheheader);

            var LineDiscTotal = (double)0;
            var d1 = (double)0;
            var d2 = (double)0;
            var d3 = (double)0;
            var d4 = (double)0;
            var d5 = (double)0;
            var d6 = (double)0;
            var vat = (double)0;
            var amount = (double)0;
            var lineTotal = (double)0;
            var TLineDiscTotal = (double)0;
            var LineTotal = (double)0;
            var SubTotal = (double)0;
            var LineGrandTotal = (double)0;
            var NetPrice = (double)0;

            var genDiscTotal = LineList.Sum(s => s.GEN_DISC_TOTAL);
            // The lines are also rewritten when the new general discount is 0 but lines still
            // carry an old share. Removing all discounts therefore sets deger to 0 and clears
            // GEN_DISC_TOTAL on every line.
            if (total > 0 || genDiscTotal > 0)
            {
                var deger = (double)0;
                try
                {
                    // deger is the fraction of each discounted line total that goes to general
                    // discounts. With 145 / 1000 = 0.145, a line with T_TOTAL 400 and no line
                    // discounts gets GEN_DISC_TOTAL 58 and VATMATRAH 342.
                    deger = totalDiscounted == 0 ? 0 : (total / totalDiscounted);
                }
                catch (Exception)
                {
                    deger = 0;
                }

                for (int i = 0; i < LineList.Count; i = i + 1)
                {
                    var Line = LineList[i];
                    d1 = Line.DISC1_TOTAL;
                    d2 = Line.DISC2_TOTAL;
                    d3 = Line.DISC3_TOTAL;
                    d4 = Line.DISC4_TOTAL;
                    d5 = Line.DISC5_TOTAL;
                    d6 = Line.DISC6_TOTAL;
                    vat = Line.VAT;
                    amount = Line.AMOUNT;

                    lineTotal = Line.T_TOTAL;
                    LineDiscTotal = d1 + d2 + d3 + d4 + d5 + d6;
                    TLineDiscTotal = (lineTotal - LineDiscTotal) * deger;
                    LineTotal = TLineDiscTotal + LineDiscTotal;

                    // SubTotal is gross minus line and general discounts. VAT and net price follow
                    // from it, with net price 0 for a zero amount.
                    SubTotal = lineTotal - LineTotal;
                    LineGrandTotal = SubTotal * vat / 100;
                    NetPrice = amount == 0 ? 0 : SubTotal / amount;

                    Line.GEN_DISC_TOTAL = TLineDiscTotal;
                    Line.DISC_TOTAL = LineTotal;

                    Line.VATMATRAH = SubTotal;
                    Line.VATAMNT = LineGrandTotal;
                    Line.LINE_TOTAL = SubTotal;
                    Line.NET_TOTAL = SubTotal;
                    Line.NET_PRICE = NetPrice;

                    eOperationResult<eTempItemLine> oResult;
                    UpdateLineForDiscount(Line, out oResult);
                }

            }

            //Tekrar Satır listesini al. Daha sonra fişi bilgileri ile doldur
            LineList = GetLineList(_FID);
            // Lines are read again so the header sums what was just saved. If no lines remain, the
            // header totals are zeroed instead.
            if (LineList != null && LineList.Count > 0)
            {
                var ficheGrossTotal = LineList.Sum(g => g.T_TOTAL);
                var ficheLineDisc1Total = LineList.Sum(g => g.DISC1_TOTAL);
                var ficheLineDisc2Total = LineList.Sum(g => g.DISC2_TOTAL);
                var ficheLineDisc3Total = LineList.Sum(g => g.DISC3_TOTAL);
                var ficheLineDisc4Total = LineList.Sum(g => g.DISC4_TOTAL);
                var ficheLineDisc5Total = LineList.Sum(g => g.DISC5_TOTAL);
                var ficheLineDisc6Total = LineList.Sum(g => g.DISC6_TOTAL);
                var ficheGenDiscTotal = LineList.Sum(g => g.GEN_DISC_TOTAL);
                var ficheVatTtatal = LineList.Sum(g => g.VATAMNT);

                Ficheheader.GROSS_TOTAL = ficheGrossTotal;
                Ficheheader.LINE_DISCOUNTS = ficheLineDisc1Total + ficheLineDisc2Total + ficheLineDisc3Total + ficheLineDisc4Total + ficheLineDisc5Total + ficheLineDisc6Total;
                Ficheheader.TOTAL_DISCOUNTED = Ficheheader.GROSS_TOTAL - Ficheheader.LINE_DISCOUNTS;
                Ficheheader.ADD_DISCONTS = ficheGenDiscTotal;
                Ficheheader.TOTAL_DISCOUNTS = Ficheheader.LINE_DISCOUNTS + Ficheheader.ADD_DISCONTS;
                Ficheheader.SUBTOTAL = Ficheheader.GROSS_TOTAL - Ficheheader.TOTAL_DISCOUNTS;

                Ficheheader.VAT_TOTAL = ficheVatTtatal;
                Ficheheader.NET_TOTAL = Ficheheader.SUBTOTAL + Ficheheader.VAT_TOTAL;
                // TRNET is NET_TOTAL divided by a positive TRRATE, then overwritten with NET_TOTAL
                // for currency 0 or the default currency, without the rounding ReCalculateFiche
                // applies.
                if (Ficheheader.TRRATE > 0)
                {
                    Ficheheader.TRNET = Ficheheader.NET_TOTAL / Ficheheader.TRRATE;
                }
                if (Ficheheader.TRCURR == 0 || Ficheheader.TRCURR == _General.DefaultCurrencyNo)
                {
                    Ficheheader.TRNET = Ficheheader.NET_TOTAL;
                }

                UpdateFiche(Ficheheader, out eResult);
            }
            else
            {
                Ficheheader.GROSS_TOTAL = 0;
                Ficheheader.TOTAL_DISCOUNTED = 0;
                Ficheheader.LINE_DISCOUNTS = 0;
                Ficheheader.ADD_DISCONTS = 0;
                Ficheheader.TOTAL_DISCOUNTS = 0;
                Ficheheader.SUBTOTAL = 0;
                Ficheheader.VAT_TOTAL = 0;
                Ficheheader.NET_TOTAL = 0;
                Ficheheader.TRNET = 0;

                UpdateFiche(Ficheheader, out eResult);
            }

            // Only the header update's result decides the outcome reported here.
            if (eResult.IsSucceeded == false)
            {
                Result = eResult;
                return;
            }

            Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.OK);
        }

        /// <summary>
        /// Chains the general discounts on the line-discounted total, stores each row's amount in
        /// TOTAL through UpdateDiscount and returns their sum. Rows with DISCPER 0 or less get
        /// TOTAL 0 and leave the base unchanged. A null or empty list returns 0 without writing.
        /// </summary>
        private double CalcGeneralDiscountTotal(double subTotal, List<eGeneralDiscount> genDiscList, eTempFiche Fiche)
        {
            double retVal = 0;
            if (genDiscList != null && genDiscList.Count > 0)
            {
                double total = subTotal;
                double discTotal = 0;

                for (int i = 0; i < genDiscList.Count; i++)
                {
                    var dList = genDiscList[i];
                    if (dList.DISCPER > 0)
                    {
                        discTotal = (total * dList.DISCPER) / 100;

                        total = total - discTotal;
                        retVal = retVal + discTotal;

                        dList.TOTAL = discTotal;
                    }
                    else
                    {
                        dList.TOTAL = 0;
                    }
                }

                eOperationResult<eGeneralDiscount> eResult;
                UpdateDiscount(genDiscList, out eResult);
            }
            else
            {
                return 0;
            }
            return retVal;
        }

    }
}
