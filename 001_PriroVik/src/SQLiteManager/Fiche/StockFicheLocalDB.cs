/*
 * Keeps stock fiches (a header, its item lines and the serial or lot numbers of those lines) in a
 * per-company local SQLite database, and builds, edits, totals and reads them back. A header is
 * built in memory by PrepareStockFiche and stored with InsertFiche. Lines then go through
 * AddOrUpdateStockFicheLine, and every line insert, update or delete ends by calling
 * UpdateItemListAndFiche, which recomputes the totals of the fiche named by sData.ActiveFiche.
 * SaveFiche copies warehouse data onto the lines and marks the fiche WillBeSaved. GetStockFICHE
 * and FicheListWilBeSaved then assemble complete STOCKFICHE objects, merging lines per item when
 * the user's CombineSerials_Lots flag is set. Every call on the shared connection runs inside this
 * instance's locker, and most methods report failure through an out eOperationResult or a null,
 * false or 0 return instead of throwing.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Worker.Fiche;
using PriroVik.EntityMain.User;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Fiche
{
    /// <summary>
    /// Data-access object for the three local tables. The constructor reads the active user, so it
    /// needs sData.ActiveUser to be set. User settings are captured once at construction, so later
    /// changes to them are not seen by an existing instance.
    /// </summary>
    public class StockFicheLocalDB : WorkerBase
    {
        #region Singleton
        /// <summary>
        /// Connection obtained in the constructor from the platform implementation of
        /// ISqLiteConnection. It is shared by every method of this instance and is only used inside
        /// lock (locker).
        /// </summary>
        private SQLite.SQLiteConnection _sqLiteConnection;

        /// <summary>
        /// Authorization details of the user active at construction. Its CombineSerials_Lots flag
        /// decides whether GetStockFICHE and FicheListWilBeSaved merge lines per item.
        /// </summary>
        private eAuthorization _Auth;

        /// <summary>
        /// General settings of the user active at construction. Here they supply only the e-waybill
        /// document type for Sevk fiches.
        /// </summary>
        private eGeneralSettings _General;

        /// <summary>
        /// Per-instance lock object, so it only serializes calls made through the same instance. C#
        /// lock is re-entrant on one thread, which is why GetLineList can call GetAllSerialNumbers
        /// while already holding it.
        /// </summary>
        private object locker = new object();

        public StockFicheLocalDB()
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;

            _General = sData.ActiveUser.GeneralSettings;

            string DatabaseName = "StockFiche.db3";

            // Opens the company-specific database file through Xamarin.Forms DependencyService, so
            // each company path gets its own StockFiche.db3.
            _sqLiteConnection = DependencyService.Get<PriroVik.Helper.ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), DatabaseName);

            lock (locker)
            {
                // Each table is created only if it does not exist yet, so existing rows survive
                // every new construction of this class.
                _sqLiteConnection.CreateTable<eTempStockFiche>();
                _sqLiteConnection.CreateTable<eTempStockLine>();
                _sqLiteConnection.CreateTable<eStockSerialNumber>();
            }
        }

        #endregion

        #region Fisi listesi ile ilgili metotlar

        /// <summary>
        /// Builds a new, unsaved header with defaults taken from the parameters and the active
        /// user. Nothing is written to the database, and ID stays at its default until InsertFiche
        /// stores the object. The returned Result is always Succeeded.
        /// </summary>
        public eTempStockFiche PrepareStockFiche(eTempFicheParameters Parameters, out eOperationResult<eTempStockFiche> Result)
        {
            eTempStockFiche Fiche = new eTempStockFiche();

            eUser ActiveUser = sData.ActiveUser;

            Fiche.SALESMAN_ID = Parameters.SalesmanID;
            // The display name comes from the active user's own salesman record, not from a lookup
            // of Parameters.SalesmanID.
            Fiche.SALESMANNAME = ActiveUser.UserDetail.Salesman.CODE + " " + ActiveUser.UserDetail.Salesman.USERNAME;

            Fiche.TRCODE = Parameters.TRCODE;
            Fiche.STATUS = 0;
            Fiche.LOGO_REC_REFNO = 0;
            // DATE is kept as a string in the database date format. GetStockFicheList filters it
            // by comparing against BeginDate and EndDate as those values are passed in.
            Fiche.DATE = DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());

            Fiche.E_WAYBILL = 0;
            Fiche.TRANSPORTER_CODE = ActiveUser.UserDetail.TRANSPORTER_CODE;

            // Only Sevk fiches get the e-waybill type from settings and the driver and plate data
            // of the user. Other types keep E_WAYBILL at 0 and leave the driver fields unset.
            if (Fiche.TRCODE == (int)eWarehouseFicheType.Sevk)
            {
                Fiche.E_WAYBILL = _General.WarehouseDocumentType;
                Fiche.DRV_NAME = ActiveUser.UserDetail.DRV_NAME;
                Fiche.DRV_SURNAME = ActiveUser.UserDetail.DRV_SURNAME;
                Fiche.DRV_TCK = ActiveUser.UserDetail.DRV_TCK;
                Fiche.DRV_PLATENO = ActiveUser.UserDetail.DRV_PLATENO;
            }

            // Pads single-digit hours and minutes with a leading zero, so 9:05 becomes "09" and
            // "05" and TIME becomes "09:05".
            string Hours = DateTime.Now.Hour.ToString().Length <= 1 ? "0" + DateTime.Now.Hour.ToString() : DateTime.Now.Hour.ToString();
            string Minutes = DateTime.Now.Minute.ToString().Length <= 1 ? "0" + DateTime.Now.Minute.ToString() : DateTime.Now.Minute.ToString();

            Fiche.TIME = Hours + ":" + Minutes;

            Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Succeeded, "PrepareTempStockFiche", Language.Common.lngCommon.OK);

            return Fiche;
        }

        /// <summary>
        /// Stok fiş kaydını oluşturur.
        /// </summary>
        public void InsertFiche(eTempStockFiche s, out eOperationResult<eTempStockFiche> Result)
        {
            // Inserts the header as given. Any exception is caught and its full text is appended
            // to the failure message, so this method does not throw.
            try
            {
                //Fiş Kaydı INSERT Edilecek 
                lock (locker) { _sqLiteConnection.Insert(s); }

                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes every column of s back to the row with the same primary key.
        /// UpdateItemListAndFiche relies on this method to persist recomputed totals.
        /// </summary>
        public void UpdateFiche(eTempStockFiche s, out eOperationResult<eTempStockFiche> Result)
        {
            try
            {
                lock (locker) { _sqLiteConnection.Update(s); }

                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Deletes the header first and then, through DeleteAllLine, its lines and their serial
        /// rows. If the line cleanup fails, the header is already gone but Result is replaced with
        /// a failure carrying the line error message.
        /// </summary>
        public void DeleteFiche(eTempStockFiche s, out eOperationResult<eTempStockFiche> Result)
        {
            // The ID is read before the delete so the same value drives both the header delete and
            // DeleteAllLine.
            int FicheID = s.ID;
            try
            {
                lock (locker) { _sqLiteConnection.Delete<eTempStockFiche>(FicheID); }

                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.DeleteSuccessMessage);

                eOperationResult<eTempStockLine> Result2;

                DeleteAllLine(FicheID, out Result2);

                if (!Result2.IsSucceeded)
                {
                    Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Failed, "Stok kalemleri Silme", Result2.Message);
                }
            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Finalizes a fiche. Each line gets LINETYPE 0 and the source and target warehouse number,
        /// code and cost group of the header, and then the header status becomes WillBeSaved. A
        /// fiche with no lines fails with EmptyProductListMessage and keeps its status.
        /// </summary>
        public void SaveFiche(eTempStockFiche s, out eOperationResult<eTempStockFiche> Result)
        {
            try
            {
                // GetLineList returns null on a read error, and null is handled the same way as an
                // empty fiche.
                List<eTempStockLine> Lines = GetLineList(s.ID);

                if (Lines != null && Lines.Count > 0)
                {
                    // All line updates and the status change run under one lock, so no other call
                    // on this instance interleaves between them.
                    lock (locker)
                    {
                        for (int i = 0; i < Lines.Count; i++)
                        {
                            eTempStockLine Line = Lines[i];
                            Line.LINETYPE = 0;
                            Line.SOURCEINDEX = s.MAIN_WAREHOUSE_NUMBER;
                            Line.SOURCE_NAME = s.MAIN_WAREHOUSE_CODE;
                            Line.SOURCECOSTGRP = s.MAIN_WAREHOUSE_COST_GROUP;
                            Line.DESTINDEX = s.TARGET_WAREHOUSE_NUMBER;
                            Line.DEST_NAME = s.TARGET_WAREHOUSE_CODE;
                            Line.DESTCOSTGRP = s.TARGET_WAREHOUSE_COST_GROUP;

                            _sqLiteConnection.Update(Line);
                        }

                        s.STATUS = (int)eFicheStatus.WillBeSaved;
                        _sqLiteConnection.Update(s);
                    }

                    Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Failed, "", Language.Fiche.lngFicheMessage.EmptyProductListMessage);
                }
            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Returns headers of one type and status whose DATE string lies between the two bounds,
        /// inclusive. It returns an empty list when nothing matches and null when the query throws.
        /// </summary>
        public List<eTempStockFiche> GetStockFicheList(eTempFicheParameters Parameters)
        {
            List<object> listParams = new List<object>();
            listParams.Add(Parameters.TRCODE);
            listParams.Add(Parameters.BeginDate);
            listParams.Add(Parameters.EndDate);
            listParams.Add(Parameters.Status);


            // The four ? placeholders bind positionally to listParams, so the Add order above must
            // stay TRCODE, BeginDate, EndDate, Status.
            string HeaderCMD = "SELECT * FROM eTempStockFiche " +
                               " WHERE TRCODE=? " +
                               " AND DATE >=? AND DATE <=? " +
                               " AND STATUS=? ";
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Query<eTempStockFiche>(HeaderCMD, listParams.ToArray());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Acik Tarihli Fis Parametresine Gore Geliyor.
        /// </summary>
        /// <returns></returns>
        public eTempStockFiche isExistActiveStockFiche(eTempFicheParameters Parameters)
        {
            // Returns the first Open header for this type and salesman, or null when there is none
            // or the query fails.
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eTempStockFiche>().Where(f => f.TRCODE == Parameters.TRCODE && f.SALESMAN_ID == Parameters.SalesmanID && f.STATUS == (int)eFicheStatus.Open).FirstOrDefault();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get with a predicate throws when no row matches, and the catch turns that into null.
        /// Callers therefore cannot tell "missing" apart from "read error".
        /// </summary>
        public eTempStockFiche GetStockFiche(int ID)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempStockFiche>(s => s.ID == ID);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Assembles the header, its display-ready lines and its serial rows into one STOCKFICHE.
        /// When the header is missing, the returned object has only User set and a null StockFiche.
        /// </summary>
        public STOCKFICHE GetStockFICHE(int ID)
        {
            STOCKFICHE Fiche = new STOCKFICHE();
            Fiche.User = sData.ActiveUser;
            Fiche.StockFiche = GetStockFiche(ID);
            if (Fiche.StockFiche != null)
            {
                Fiche.StockLine = GetLineList(ID);
                Fiche.SerialNumbers = GetAllSerialNumbers(ID);
                // With combining on, lines are collapsed to one per item and the header totals are
                // recomputed from the merged lines. These changes exist only in the returned
                // object and are not written to the database.
                if (_Auth.CombineSerials_Lots)
                {
                    Fiche.StockLine = MergeStockLineForSerialsLots(Fiche.StockLine, Fiche.SerialNumbers);
                    Fiche.SerialNumbers = MergeSerialLotNumbers(Fiche.StockLine, Fiche.SerialNumbers);
                    if (Fiche.StockLine != null && Fiche.StockLine.Count > 0)
                    {
                        // For example, merged line totals of 10 and 15.5 set both GROSS_TOTAL and
                        // NET_TOTAL to 25.5.
                        double SummLines = Fiche.StockLine.Sum(g => g.TOTAL);
                        Fiche.StockFiche.GROSS_TOTAL = SummLines;
                        Fiche.StockFiche.NET_TOTAL = SummLines;
                    }
                }
            }
            return Fiche;
        }

        /// <summary>
        /// Builds a full STOCKFICHE, assembled the same way as GetStockFICHE, for each fiche of the
        /// given type waiting in WillBeSaved. It returns null, not an empty list, when there are
        /// none or the query fails.
        /// </summary>
        public List<STOCKFICHE> FicheListWilBeSaved(int TRCODE)
        {
            List<STOCKFICHE> wholeFiche = null;
            List<eTempStockFiche> tmpFiche = null;
            try
            {
                lock (locker)
                {
                    tmpFiche = _sqLiteConnection.Table<eTempStockFiche>().Where(s => s.TRCODE == TRCODE && s.STATUS == (int)eFicheStatus.WillBeSaved).ToList();
                }
            }
            catch (Exception)
            {
                tmpFiche = null;
            }

            if (tmpFiche != null && tmpFiche.Count > 0)
            {
                wholeFiche = new List<STOCKFICHE>();
                for (int i = 0; i < tmpFiche.Count; i++)
                {
                    STOCKFICHE stockWholeFiche = new STOCKFICHE();
                    stockWholeFiche.User = sData.ActiveUser;
                    stockWholeFiche.StockFiche = tmpFiche[i];
                    stockWholeFiche.StockLine = GetLineList(stockWholeFiche.StockFiche.ID);
                    stockWholeFiche.SerialNumbers = GetAllSerialNumbers(stockWholeFiche.StockFiche.ID);
                    // Merging here also changes only the in-memory objects. The stored lines,
                    // serial rows and totals stay as they were.
                    if (_Auth.CombineSerials_Lots)
                    {
                        stockWholeFiche.StockLine = MergeStockLineForSerialsLots(stockWholeFiche.StockLine, stockWholeFiche.SerialNumbers);
                        stockWholeFiche.SerialNumbers = MergeSerialLotNumbers(stockWholeFiche.StockLine, stockWholeFiche.SerialNumbers);
                        if (stockWholeFiche.StockLine != null && stockWholeFiche.StockLine.Count > 0)
                        {
                            double SummLines = stockWholeFiche.StockLine.Sum(g => g.TOTAL);
                            stockWholeFiche.StockFiche.GROSS_TOTAL = SummLines;
                            stockWholeFiche.StockFiche.NET_TOTAL = SummLines;
                        }
                    }

                    wholeFiche.Add(stockWholeFiche);
                }
            }
            return wholeFiche;
        }

        #endregion

        #region Malzeme Kalemleri ile ilgili metotlar

        /// <summary>
        /// Entry point for line edits. An update keeps the existing LINE_NUMBER, which links the
        /// line to its serial rows. An insert first gets the next free number for the fiche and
        /// SOURCE_ pair.
        /// </summary>
        public void AddOrUpdateStockFicheLine(eTempStockLine e, List<eStockSerialNumber> SerialNumbers, bool isUpdate, out eOperationResult<eTempStockLine> Result)
        {
            eTempStockLine Temp = e;

            if (isUpdate)
            {
                UpdateLine(Temp, SerialNumbers, out Result);
            }
            else
            {
                // For example, existing lines numbered 1, 2 and 5 give 6, and no lines give 1.
                // This call runs outside InsertLine's try, so an exception here reaches the
                // caller.
                Temp.LINE_NUMBER = MaxOrderNumber(Temp.SOURCE_, Temp.FICHE_ID);

                InsertLine(Temp, SerialNumbers, out Result);
            }
        }

        /// <summary>
        /// Inserts the line and, for serial- or lot-tracked lines, its serial rows. It then
        /// recomputes the active fiche totals. The outcomes of the serial insert and of the totals
        /// refresh do not change Result.
        /// </summary>
        private void InsertLine(eTempStockLine s, List<eStockSerialNumber> SerialNumbers, out eOperationResult<eTempStockLine> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Insert(s);

                    if (s.TRACKTYPE == (int)eTrackingType.Serials || s.TRACKTYPE == (int)eTrackingType.Lots)
                    {
                        if (SerialNumbers != null && SerialNumbers.Count > 0)
                        {
                            for (int i = 0; i < SerialNumbers.Count; i++)
                            {
                                // Serial rows are tied to a line by FICHE_ID and LINE_NUMBER, not
                                // by line ID, so both are stamped on every row before insertion.
                                SerialNumbers[i].FICHE_ID = s.FICHE_ID;
                                SerialNumbers[i].LINE_NUMBER = s.LINE_NUMBER;
                            }

                            eOperationResult<eStockSerialNumber> Result2;

                            InsertSerialNumbers(SerialNumbers, out Result2);
                        }
                    }
                }

                eOperationResult<eTempStockFiche> Result3;

                // Totals are recomputed for sData.ActiveFiche, not for s.FICHE_ID, so the line is
                // expected to belong to the active fiche.
                UpdateItemListAndFiche(out Result3);

                Result = new eOperationResult<eTempStockLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Updates the line and replaces its serial rows wholesale: every row for this FICHE_ID and
        /// LINE_NUMBER is deleted, then the given list is inserted. Passing a null or empty list
        /// for a tracked line leaves it with no serial rows.
        /// </summary>
        private void UpdateLine(eTempStockLine s, List<eStockSerialNumber> SerialNumbers, out eOperationResult<eTempStockLine> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Update(s);

                    eOperationResult<eStockSerialNumber> Result2;

                    DeleteSerialNumbers(s.FICHE_ID, s.LINE_NUMBER, out Result2);

                    // If the delete of old rows reports failure, the new list is not inserted and
                    // the old rows remain, yet Result still reports success.
                    if (Result2.IsSucceeded)
                    {
                        if (s.TRACKTYPE == (int)eTrackingType.Serials || s.TRACKTYPE == (int)eTrackingType.Lots)
                        {
                            if (SerialNumbers != null && SerialNumbers.Count > 0)
                            {
                                for (int i = 0; i < SerialNumbers.Count; i++)
                                {
                                    SerialNumbers[i].FICHE_ID = s.FICHE_ID;
                                    SerialNumbers[i].LINE_NUMBER = s.LINE_NUMBER;
                                }

                                eOperationResult<eStockSerialNumber> Result3;

                                InsertSerialNumbers(SerialNumbers, out Result3);
                            }
                        }
                    }
                }

                eOperationResult<eTempStockFiche> Result4;

                UpdateItemListAndFiche(out Result4);

                Result = new eOperationResult<eTempStockLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Removes one line by its ID, plus its serial rows matched by FICHE_ID and LINE_NUMBER,
        /// and then refreshes the active fiche totals. A null line gives a RecordNotFound failure.
        /// </summary>
        public void DeleteLine(eTempStockLine TempLine, out eOperationResult<eTempStockLine> Result)
        {
            try
            {
                if (TempLine != null)
                {
                    lock (locker)
                    {
                        _sqLiteConnection.Delete<eTempStockLine>(TempLine.ID);

                        eOperationResult<eStockSerialNumber> Result3;

                        DeleteSerialNumbers(TempLine.FICHE_ID, TempLine.LINE_NUMBER, out Result3);
                    }

                    eOperationResult<eTempStockFiche> Result2;

                    UpdateItemListAndFiche(out Result2);

                    Result = new eOperationResult<eTempStockLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.DeleteSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.RecordNotFound);
                }
            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Deletes every line of a fiche together with its serial rows and does not touch the
        /// header totals. Each line is removed under its own lock, so other calls may run between
        /// them. A fiche without lines succeeds with an empty message.
        /// </summary>
        public void DeleteAllLine(int FicheID, out eOperationResult<eTempStockLine> Result)
        {
            try
            {
                // A read error here returns null, which is handled like an empty fiche: nothing is
                // deleted and the result is still success.
                List<eTempStockLine> LineList = GetLineList(FicheID);

                if (LineList != null && LineList.Count > 0)
                {
                    for (int i = 0; i < LineList.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Delete<eTempStockLine>(LineList[i].ID);

                            eOperationResult<eStockSerialNumber> Result3;

                            DeleteSerialNumbers(LineList[i].FICHE_ID, LineList[i].LINE_NUMBER, out Result3);
                        }
                    }
                }

                Result = new eOperationResult<eTempStockLine>(eOperationResultType.Succeeded, "", "");
            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Loads the lines of a fiche and fills two display fields on each. The fiche's serial rows
        /// are read once and then filtered per line by LINE_NUMBER. Any exception, including a null
        /// UNIT_NAME hitting ToUpper, makes the whole method return null.
        /// </summary>
        public List<eTempStockLine> GetLineList(int FicheID)
        {
            try
            {
                lock (locker)
                {
                    List<eTempStockLine> LineList = _sqLiteConnection.Table<eTempStockLine>().Where(s => s.FICHE_ID == FicheID).ToList();

                    if (LineList != null && LineList.Count > 0)
                    {
                        // This call takes locker again while it is already held, which the
                        // re-entrant lock allows.
                        List<eStockSerialNumber> AllSerialList = GetAllSerialNumbers(FicheID);

                        List<eStockSerialNumber> SerialNumbers = null;

                        for (int i = 0; i < LineList.Count; i++)
                        {
                            eTempStockLine Temp = LineList[i];

                            // Builds the quantity label, for example AMOUNT 2.5 with unit "kg"
                            // gives the upper-cased Quantity label, " : ", 2.5 formatted with
                            // UnitDecimal decimals, then " KG ".
                            Temp.DetailForScreen = Language.Stock.lngStock.Quantity.ToUpper() + " : " + sData.convertStringFromDouble(sData.UnitDecimal(), Temp.AMOUNT) + " " + Temp.UNIT_NAME.ToUpper() + " ";


                            if (AllSerialList != null && AllSerialList.Count > 0)
                            {
                                SerialNumbers = AllSerialList.Where(z => z.LINE_NUMBER == Temp.LINE_NUMBER).ToList();
                                if (SerialNumbers != null && SerialNumbers.Count > 0)
                                {
                                    // Each serial or lot code is followed by two spaces, so codes
                                    // A1 and A2 give "A1  A2  ".
                                    string SerialCode = "";
                                    for (int k = 0; k < SerialNumbers.Count; k++)
                                    {
                                        SerialCode += SerialNumbers[k].CODE + "  ";
                                    }
                                    Temp.SERIAL_NUMBERS = SerialCode;
                                }
                            }
                        }
                    }

                    return LineList;
                }

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Listede var mı yok mu kontrolü için kullanılıyor.
        /// </summary>
        /// <returns></returns>
        public eTempStockLine GetLine(int FicheID, string ItemCode)
        {
            try
            {
                lock (locker)
                {
                    // Returns the first line of the fiche with this stock code. Get throws when
                    // none exists, and that is returned as null.
                    return _sqLiteConnection.Get<eTempStockLine>(s => s.FICHE_ID == FicheID && s.STOCK_CODE == ItemCode);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup as the code overload, keyed on STOCKREF instead of STOCK_CODE.
        /// </summary>
        public eTempStockLine GetLine(int FicheID, int ItemRef)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempStockLine>(s => s.FICHE_ID == FicheID && s.STOCKREF == ItemRef);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sadece bir ürün toplamı bulunur.
        /// </summary>
        /// <returns></returns>
        public double totalAmountInList(string ItemCode)
        {
            // Sums the quantity of one item over the lines of sData.ActiveFiche, converting each
            // line by UINFO2 / UINFO1. For example, AMOUNT 3 with UINFO1 1 and UINFO2 12 counts as
            // 36, and a second line of 5 at 1/1 brings the total to 41. It returns 0 when there
            // are no lines or on error.
            try
            {
                List<eTempStockLine> LineList = null;

                lock (locker) { LineList = _sqLiteConnection.Table<eTempStockLine>().Where(s => s.FICHE_ID == sData.ActiveFiche.FicheID && s.STOCK_CODE == ItemCode).ToList(); }

                if (LineList != null && LineList.Count > 0)
                {
                    return LineList.Sum(s => (s.AMOUNT * s.UINFO2) / s.UINFO1);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Same conversion and sum as totalAmountInList, limited to lines that also carry the given
        /// VARIANTREF.
        /// </summary>
        public double totalVariantAmountInList(string ItemCode, int VariantRef)
        {
            try
            {
                List<eTempStockLine> LineList = null;

                lock (locker) { LineList = _sqLiteConnection.Table<eTempStockLine>().Where(s => s.FICHE_ID == sData.ActiveFiche.FicheID && s.STOCK_CODE == ItemCode && s.VARIANTREF == VariantRef).ToList(); }

                if (LineList != null && LineList.Count > 0)
                {
                    return LineList.Sum(s => (s.AMOUNT * s.UINFO2) / s.UINFO1);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns one more than the highest LINE_NUMBER among lines of this fiche with this
        /// SOURCE_, or 1 when there are none. There is no try here, so query errors propagate.
        /// </summary>
        private int MaxOrderNumber(int Source, int RefNo)
        {
            List<eTempStockLine> FicheList = null;

            lock (locker) { FicheList = _sqLiteConnection.Table<eTempStockLine>().Where(f => f.FICHE_ID == RefNo && f.SOURCE_ == Source).ToList(); }

            if (FicheList != null && FicheList.Count > 0)
            {
                return FicheList.Max(f => f.LINE_NUMBER) + 1;
            }

            return 1;
        }

        #endregion

        #region LOT/NUMARA ekranları

        /// <summary>
        /// Inserts each row under its own lock. If one insert throws, the rows before it stay
        /// stored and the result is a failure. A null or empty list fails with
        /// SerialNumberListEmpty.
        /// </summary>
        public void InsertSerialNumbers(List<eStockSerialNumber> SerialList, out eOperationResult<eStockSerialNumber> Result)
        {
            try
            {

                if (SerialList != null && SerialList.Count > 0)
                {
                    for (int i = 0; i < SerialList.Count; i++)
                    {
                        lock (locker) { _sqLiteConnection.Insert(SerialList[i]); }
                    }

                    Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Failed, "", Language.Stock.lngStockMessage.SerialNumberListEmpty);
                }

            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }

        }

        /// <summary>
        /// Deletes each serial row of one line by ID. Having no rows counts as success with an
        /// empty message.
        /// </summary>
        public void DeleteSerialNumbers(int FicheID, int LineNumber, out eOperationResult<eStockSerialNumber> Result)
        {
            try
            {
                List<eStockSerialNumber> SerialNumbers = GetSerialNumbers(FicheID, LineNumber);

                if (SerialNumbers != null && SerialNumbers.Count > 0)
                {
                    for (int i = 0; i < SerialNumbers.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Delete<eStockSerialNumber>(SerialNumbers[i].ID);
                        }
                    }
                }

                Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Succeeded, "", "");

            }
            catch (Exception Ex)
            {
                Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + Ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Returns the rows of one line. There is no catch, so query errors reach the caller.
        /// </summary>
        public List<eStockSerialNumber> GetSerialNumbers(int FicheID, int RowNumber)
        {
            lock (locker)
            {
                return _sqLiteConnection.Table<eStockSerialNumber>().Where(f => f.FICHE_ID == FicheID && f.LINE_NUMBER == RowNumber).ToList();
            }
        }

        /// <summary>
        /// Returns every serial row of a fiche, across all of its lines. Query errors propagate.
        /// </summary>
        public List<eStockSerialNumber> GetAllSerialNumbers(int FicheID)
        {
            lock (locker)
            {
                return _sqLiteConnection.Table<eStockSerialNumber>().Where(f => f.FICHE_ID == FicheID).ToList();
            }
        }

        /// <summary>
        /// True when the same code for the same item already sits on a different line of this
        /// fiche. Get throws when nothing matches, and the catch turns that into false.
        /// </summary>
        public bool isSerialNumberUsed(int FicheID, int LineNumber, eStockSerialNumber SerialNumber)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eStockSerialNumber>(s => s.FICHE_ID == FicheID && s.CODE == SerialNumber.CODE && s.ITEMREF == SerialNumber.ITEMREF && s.LINE_NUMBER != LineNumber) != null;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public double LotNumberAmountTotal(int FicheID, eStockSerialNumber SerialNumber, int LineNumber)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eStockSerialNumber>().Where(s => s.FICHE_ID == FicheID && s.CODE == SerialNumber.CODE && s.ITEMREF == SerialNumber.ITEMREF && s.SLREF == SerialNumber.SLREF && s.REM_AMOUNT == SerialNumber.REM_AMOUNT && s.LINE_NUMBER != LineNumber).ToList().Sum(x => x.DELV_AMOUNT);
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #endregion

        /// <summary>
        /// Recomputes GROSS_TOTAL and NET_TOTAL of the active fiche as the sum of its line TOTAL
        /// values, for example 12.5 and 7.5 give 20, and saves the header. With no active fiche or
        /// no stored header, it fails without writing anything.
        /// </summary>
        public void UpdateItemListAndFiche(out eOperationResult<eTempStockFiche> Result)
        {
            if (sData.ActiveFiche == null)
            {
                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Failed, "Active Fiche", Language.Fiche.lngFicheMessage.FicheNotFound);
                return;
            }

            eOperationResult<eTempStockFiche> UpdateFicheResult;

            int FicheID = sData.ActiveFiche.FicheID;

            eTempStockFiche FicheNow = GetStockFiche(FicheID);

            if (FicheNow == null)
            {
                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Failed, "Active Fiche", Language.Fiche.lngFicheMessage.FicheNotFound);
                return;
            }

            List<eTempStockLine> Lines = GetLineList(FicheID);

            //MALZEME LİSTESİ VE FİŞ GÜNCELLENİYOR
            if (Lines == null || Lines.Count == 0)
            {
                // With no lines, the zeroed totals are still saved, but Result reports
                // FicheLinesNotFound as a failure, so callers see a failure for an empty fiche.
                FicheNow.GROSS_TOTAL = 0;
                FicheNow.NET_TOTAL = 0;
                UpdateFiche(FicheNow, out UpdateFicheResult);
                Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Failed, "Fiş Kalemleri", Language.Fiche.lngFicheMessage.FicheLinesNotFound);

                return;
            }

            double Summary = 0;

            if (Lines != null && Lines.Count > 0)
            {
                Summary = Lines.Sum(g => g.TOTAL);
                //Fiş mal/hizmet nin toplamı alınıyor. Buna göre satır toplamı ve brüt toplam mal/hizmet miktarı ortak alan .

                FicheNow.GROSS_TOTAL = Summary;
                FicheNow.NET_TOTAL = Summary;

                UpdateFiche(FicheNow, out UpdateFicheResult);
            }
            else
            {
                FicheNow.GROSS_TOTAL = 0;
                FicheNow.NET_TOTAL = 0;

                UpdateFiche(FicheNow, out UpdateFicheResult);
            }

            // A failed header save is passed through unchanged as this method's result.
            if (!UpdateFicheResult.IsSucceeded)
            {
                Result = UpdateFicheResult;
                return;
            }

            Result = new eOperationResult<eTempStockFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.OK);
        }

        #region Barkodlu toplama ekranı için kullanılacak metotlar

        /// <summary>
        /// Collapses the lines of serial- or lot-tracked items into one line per STOCKREF. AMOUNT
        /// becomes the count of the item's serial rows for Serials, or the sum of their DELV_AMOUNT
        /// for Lots, and then the line is repriced. Untracked lines, and tracked lines without
        /// serial rows, pass through as they are. The passed-in lists are modified, and the result
        /// is renumbered 1..n.
        /// </summary>
        private List<eTempStockLine> MergeStockLineForSerialsLots(List<eTempStockLine> lines, List<eStockSerialNumber> allSerialList)
        {
            List<eTempStockLine> mergedLines = null;

            if (lines != null && lines.Count > 0 && allSerialList != null && allSerialList.Count > 0)
            {
                using (wStockFicheManager _SFEnum = new wStockFicheManager())
                {
                    mergedLines = new List<eTempStockLine>();

                    for (int i = 0; i < lines.Count; i++)
                    {
                        eTempStockLine item = lines[i];
                        if (item.TRACKTYPE == (int)eTrackingType.Serials || item.TRACKTYPE == (int)eTrackingType.Lots)
                        {
                            // Serial rows are matched to the item by ITEMREF across the whole
                            // fiche, not by line number. For example, two lines of a Serials item
                            // with 3 rows in total become one line with AMOUNT 3, which at PRICE
                            // 10 gives TOTAL 30.
                            List<eStockSerialNumber> serialList = allSerialList.Where(c => c.ITEMREF == item.STOCKREF).ToList();
                            if (serialList != null && serialList.Count > 0)
                            {
                                if (item.TRACKTYPE == (int)eTrackingType.Serials)
                                {
                                    item.AMOUNT = serialList.Count;
                                }
                                else
                                {
                                    item.AMOUNT = serialList.Sum(z => z.DELV_AMOUNT);
                                }

                                // RecalculateLine returns a new object. The original item stays in
                                // lines at this index, so the loop advances past it normally.
                                item = RecalculateLine(item);

                                mergedLines.Add(item);

                                allSerialList.RemoveAll(x => x.SLREF == item.STOCKREF);

                                // Drops the item's other lines from the input so they are not
                                // merged a second time.
                                lines.RemoveAll(x => x.STOCKREF == item.STOCKREF && x.LINE_NUMBER != item.LINE_NUMBER);
                            }
                            else
                            {
                                mergedLines.Add(item);
                                lines.Remove(item);
                                // The current element was just removed, so the index steps back to
                                // avoid skipping the element that moved into its place.
                                --i;
                            }
                        }
                        else
                        {
                            mergedLines.Add(item);
                            lines.Remove(item);
                            --i;
                        }
                    }
                }
            }
            else
            {
                // When either list is null or empty, the lines come back as given: not renumbered
                // and with DetailForScreen not rebuilt.
                return lines;
            }

            if (mergedLines != null)
            {
                for (int i = 0; i < mergedLines.Count; i++)
                {
                    eTempStockLine item = mergedLines[i];

                    item.DetailForScreen = Language.Stock.lngStock.Quantity.ToUpper() + " : " + sData.convertStringFromDouble(sData.UnitDecimal(), item.AMOUNT) + " " + item.UNIT_NAME.ToUpper() + " ";

                    // Line numbers are reassigned in merged order starting at 1.
                    // MergeSerialLotNumbers, called next, relies on these new numbers.
                    item.LINE_NUMBER = i + 1;
                }
            }

            return mergedLines;
        }

        /// <summary>
        /// Points every serial row of an item at the LINE_NUMBER of the first line with the same
        /// STOCKREF, changing the rows in place. The returned list is the same instance that was
        /// passed in, and nothing is saved.
        /// </summary>
        private List<eStockSerialNumber> MergeSerialLotNumbers(List<eTempStockLine> lines, List<eStockSerialNumber> allSerialList)
        {
            if (lines != null && lines.Count > 0 && allSerialList != null && allSerialList.Count > 0)
            {
                for (int i = 0; i < allSerialList.Count; i++)
                {
                    eStockSerialNumber item = allSerialList[i];
                    eTempStockLine findLine = lines.FirstOrDefault(x => x.STOCKREF == item.ITEMREF);
                    if (findLine != null)
                    {

                        List<eStockSerialNumber> oldList = allSerialList.Where(x => x.ITEMREF == findLine.STOCKREF).ToList();

                        if (oldList != null)
                        {
                            foreach (eStockSerialNumber number in oldList)
                            {
                                number.LINE_NUMBER = findLine.LINE_NUMBER;
                            }
                        }
                    }
                }
            }
            return allSerialList;
        }

        /// <summary>
        /// Returns a copy of the line with TOTAL = PRICE * AMOUNT and VATMATRAH equal to TOTAL, for
        /// example PRICE 2.5 and AMOUNT 4 give 10. The input object is not changed.
        /// </summary>
        public eTempStockLine RecalculateLine(eTempStockLine e)
        {
            double Price = 0;
            double Quantity = 0;
            double Total = 0;


            Quantity = e.AMOUNT;
            Price = e.PRICE;

            Total = Price * Quantity;

            // The copy gets LINETYPE 0 and a BARCODE cut to its first 17 characters, so a null
            // BARCODE throws. Properties not listed below, such as DESTINDEX, DEST_NAME,
            // DESTCOSTGRP and DetailForScreen, take their default values.
            return new eTempStockLine
            {
                ID = e.ID,
                LINETYPE = 0,
                LINE_NUMBER = e.LINE_NUMBER,
                FICHE_ID = e.FICHE_ID,
                SOURCE_ = e.SOURCE_,
                STOCKREF = e.STOCKREF,
                STOCK_CODE = e.STOCK_CODE,
                STOCK_NAME = e.STOCK_NAME,
                CARDTYPE = e.CARDTYPE,
                IO_CODE = e.IO_CODE,
                UOMREF = e.UOMREF,
                USREF = e.USREF,
                UNIT_NAME = e.UNIT_NAME,
                UINFO1 = e.UINFO1,
                UINFO2 = e.UINFO2,
                BARCODE = e.BARCODE.Length >= 17 ? e.BARCODE.Substring(0, 17) : e.BARCODE,
                AMOUNT = Quantity,
                PRICE = Price,
                TOTAL = Total,
                LINEEXP = e.LINEEXP,
                VATMATRAH = Total,
                SOURCEINDEX = e.SOURCEINDEX,
                SOURCECOSTGRP = e.SOURCECOSTGRP,
                SOURCE_NAME = e.SOURCE_NAME,
                TRACKTYPE = e.TRACKTYPE,
                SERIAL_NUMBERS = e.SERIAL_NUMBERS,
                ITEM_SIZE = e.ITEM_SIZE,
                ITEM_GROSS_SIZE = e.ITEM_GROSS_SIZE,
                ITEM_WEIGHT = e.ITEM_WEIGHT,
                ITEM_GROSS_WEIGHT = e.ITEM_GROSS_WEIGHT,
                SECOND_AMOUNT = e.SECOND_AMOUNT,
                SECOND_UINFO1 = e.SECOND_UINFO1,
                SECOND_UINFO2 = e.SECOND_UINFO2,
                SECOND_UNIT_NAME = e.SECOND_UNIT_NAME,
                VARIANTREF = e.VARIANTREF,
                VARIANTCODE = e.VARIANTCODE,
            };
        }

        #endregion

    }
}
