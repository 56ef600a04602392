/*
 * Stores collection records in the company's Collection.db3 SQLite file and keeps the customer's
 * balance in step when a record is added. The constructor makes sure the eCollection table exists.
 * Insert checks the record according to its SOURCE, writes it, and then recomputes the customer
 * card balance through CustomerLocalDB. The other methods update, delete and query rows by date
 * range and status, customer code, ID, or status. Mutating methods report their outcome through an
 * eOperationResult out parameter instead of throwing.
 */
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Collection;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Collection
{
    public class CollectionLocalDB : WorkerBase
    {
        #region Variables

        private SQLiteConnection _sqLiteConnection;
        #endregion

        #region Locker
        private object locker = new object();
        #endregion

        #region Constructors
        public CollectionLocalDB()
        {
            string fileName = "Collection.db3";
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), fileName);

            lock (locker)
            {
                // CreateTable creates the table when it is absent, so later queries need no
                // separate setup step.
                _sqLiteConnection.CreateTable<eCollection>();
            }
        }
        #endregion

        #region Main Functions
        /// <summary>
        /// Result is assigned on every path, including exceptions. The order is validate, insert,
        /// then adjust the balance. If the balance update throws after the insert, the row stays
        /// stored but Result reports failure.
        /// </summary>
        public void Insert(eCollection s, out eOperationResult<eCollection> Result)
        {
            try
            {
                using (Worker.Cash.wCashManager cashManager = new Worker.Cash.wCashManager())
                {
                    using (Worker.Bank.wBankManager bankManager = new Worker.Bank.wBankManager())
                    {
                        string CollType = "";
                        // This null check runs after both managers have been constructed, so their
                        // constructors run even for a null record.
                        if (s == null)
                        {
                            Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.CollectionInfoNotFound);
                            return;
                        }
                        // SOURCE 38 carries the cash collection label. It needs a non-blank
                        // CARD_CODE that exists as a cash code, and TOTAL must be above zero.
                        if (s.SOURCE == 38)
                        {
                            CollType = MobileLanguages.Language.Collection.lngCollection.CashCollection;
                            string CashCode = s.CARD_CODE;
                            if (string.IsNullOrWhiteSpace(CashCode))
                            {
                                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.CashCodeCannotBeEmpty);
                                return;
                            }
                            else
                            {
                                if (!cashManager.isExistCashCode(CashCode))
                                {
                                    Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.CashCodeNotFound + " [ " + CashCode + " ]");
                                    return;
                                }
                            }
                            // Zero or negative amounts are rejected. For example, TOTAL 0 or -5
                            // fails, while 0.01 passes.
                            if (s.TOTAL <= 0)
                            {
                                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.CollectionAmountEmptyError);
                                return;
                            }
                        }
                        else if (s.SOURCE == 40)
                        {
                            // SOURCE 40 carries the cash payment label and goes through the same
                            // cash code and amount checks as 38. It is the only source that later
                            // raises the customer balance.
                            CollType = MobileLanguages.Language.Collection.lngCollection.CashPayment;
                            string CashCode = s.CARD_CODE;
                            if (string.IsNullOrWhiteSpace(CashCode))
                            {
                                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.CashCodeCannotBeEmpty);
                                return;
                            }
                            else
                            {
                                if (!cashManager.isExistCashCode(CashCode))
                                {
                                    Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.CashCodeNotFound + " [ " + CashCode + " ]");
                                    return;
                                }
                            }
                            if (s.TOTAL <= 0)
                            {
                                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.CollectionAmountEmptyError);
                                return;
                            }
                        }
                        else if (s.SOURCE == 39)
                        {
                            // SOURCE 39 carries the credit card collection label and needs a bank
                            // code that wBankManager confirms exists.
                            CollType = MobileLanguages.Language.Collection.lngCollection.CreditCardCollection;
                            string BankCode = s.CARD_CODE;
                            if (string.IsNullOrWhiteSpace(BankCode))
                            {
                                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.BankCodeCannotBeEmpty);
                                return;
                            }
                            else
                            {
                                if (!bankManager.isExistBankCode(BankCode))
                                {
                                    Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.BankCodeNotFound + " [ " + BankCode + " ]");
                                    return;
                                }
                            }
                            if (s.TOTAL <= 0)
                            {
                                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.CollectionAmountEmptyError);
                                return;
                            }
                        }
                        else
                        {
                            // Any other SOURCE skips the card code check. DOC_TYPE 1 selects the
                            // check label and every other DOC_TYPE selects the bond label.
                            CollType = (s.DOC_TYPE == 1) ? MobileLanguages.Language.Collection.lngCollection.CheckCollection : MobileLanguages.Language.Collection.lngCollection.BondCollection;
                            if (s.TOTAL <= 0)
                            {
                                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Collection.lngCollection.CollectionAmountEmptyError);
                                return;
                            }
                        }
                        lock (locker)
                        {
                            // The row is written only after every check for its SOURCE has passed.
                            _sqLiteConnection.Insert(s);
                        }

                        using (Customer.CustomerLocalDB cus = new Customer.CustomerLocalDB())
                        {
                            double NewBalance = 0;
                            // The card is looked up by both customer ID and code. If none is
                            // found, no balance changes, yet Result still reports success.
                            eCustomerCard Card = cus.customerCardDetail(s.CUSTOMER_ID, s.CUSTOMER_CODE);
                            if (Card != null)
                            {
                                PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination CardDef = Card.CardDefination;
                                if (s.SOURCE == 40)
                                {
                                    // With BALANCE 100 and TOTAL 30, SOURCE 40 gives 130, and
                                    // every other source gives 70.
                                    NewBalance = CardDef.BALANCE + s.TOTAL;
                                }
                                else
                                {
                                    NewBalance = CardDef.BALANCE - s.TOTAL;
                                }
                                // The same new balance is written to the customer card and to the
                                // balance lines, keeping the two in agreement.
                                cus.UpdateCustomerCardBalance(s.CUSTOMER_CODE, NewBalance);
                                cus.UpdateCustomerBalanceLines(s.CUSTOMER_CODE, NewBalance);
                            }
                        }
                        // The success message is prefixed with the chosen type label in brackets.
                        Result = new eOperationResult<eCollection>(eOperationResultType.Succeeded, "", "[ " + CollType + " ] " + MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is appended to the failure message.
                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + $" ({ex.ToString()})");
            }
        }

        public void Update(eCollection s, out eOperationResult<eCollection> Result)
        {
            try
            {
                lock (locker)
                {
                    // Writes s over its stored row. Any exception becomes a Failed result.
                    _sqLiteConnection.Update(s);
                }
                Result = new eOperationResult<eCollection>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.OperationCompletedMessage);
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + $" ({ex.ToString()})");
            }
        }

        public void Delete(eCollection s, out eOperationResult<eCollection> Result)
        {
            try
            {
                lock(locker)
                {
                    // Only s.ID is used to delete the row. A null s throws here and is reported as
                    // a failure.
                    _sqLiteConnection.Delete<eCollection>(s.ID);
                }
                Result = new eOperationResult<eCollection>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eCollection>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.OperationErrorMessage + $" ({ex.ToString()})");
            }
        }
        #endregion

        #region LIST COLLECTION
        /// <summary>
        /// Returns rows with the given Status whose DATE falls between BeginDate and EndDate, both
        /// ends included. It returns null on error.
        /// </summary>
        public List<eCollection> GetAllCollection(eCollectionSP Parameters)
        {
            List<object> args = new List<object>();

            args.Add(Parameters.BeginDate);
            args.Add(Parameters.EndDate);
            args.Add(Parameters.Status);

            // The ? placeholders are bound in the order the values were added: begin date, end
            // date, then status. DATE is compared as text, so the range is chronological only when
            // the stored format sorts that way.
            string query = "SELECT * FROM eCollection  WHERE  DATE >=? AND DATE <=? AND STATUS=? ";

            try
            {
                return _sqLiteConnection.Query<eCollection>(query, args.ToArray());
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region LIST ALL COLLECTION FOR CUSTOMER CODE UPDATE
        public List<eCollection> GetAllColForCustCodeUpdate(eCollectionSP Parameters)
        {
            try
            {
                lock (locker)
                {
                    // Matches CUSTOMER_CODE exactly. A code with no rows gives an empty list.
                    var result = _sqLiteConnection.Table<eCollection>().Where(s => s.CUSTOMER_CODE == Parameters.CustomerCode);
                    return result.ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region GET COLLECTION
        public eCollection GetCollection(int FicheID)
        {
            try
            {
                lock (locker)
                {
                    // Get throws when no row has this ID, and the catch turns that into null.
                    return _sqLiteConnection.Get<eCollection>(s => s.ID == FicheID);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region COLLECTION LIST WHICH WILL BE SAVED
        public List<eCollection> CollectionListWilBeSaved()
        {
            try
            {
                lock (locker)
                {
                    // Picks the rows whose STATUS equals 1. Rows with any other status are left
                    // out.
                    var result = _sqLiteConnection.Table<eCollection>().Where(s => s.STATUS == 1);
                    return result.ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region LIST LAST COLLECTION DATE

        public string GetLastCollectionDate()
        {
            try
            {
                // Takes the row with the greatest DATE among rows whose STATUS is not 0. DATE is
                // ordered as text.
                string sql = "SELECT * FROM eCollection where STATUS<>0 order by DATE DESC LIMIT 1 ";
                var result = _sqLiteConnection.FindWithQuery<eCollection>(sql);
                // With no qualifying row, the method falls back to today's date, formatted the way
                // the database stores dates.
                return result != null ? result.DATE : DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());
            }
            catch (Exception)
            {
                return DateTime.Now.Date.ToString(sData.DateStringFormatForDatabase());
            }
        }
        #endregion
    }
}
