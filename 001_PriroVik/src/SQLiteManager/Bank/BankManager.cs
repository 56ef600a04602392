/*
 * Reads bank card records from the company's Bank.db3 SQLite file and reports whether a bank code
 * is stored there. The constructor opens one connection, and both methods share it. Each database
 * call runs inside a lock held by the instance. bankCardList keeps only the cards whose CODE
 * appears in the active user's comma-separated BankCodes, and it runs that query on a background
 * task.
 */
using PriroVik.EntityMain.Bank.BankCard;
using PriroVik.Helper;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Bank
{
    public class BankLocalDB : WorkerBase
    {
        #region Variables
        private SQLiteConnection _sqLiteConnection;        
        #endregion

        #region Locker
        /// <summary>
        /// This lock belongs to one instance, so it only serializes calls made through the same
        /// BankLocalDB object.
        /// </summary>
        private object locker = new object();
        #endregion

        #region Constructors
        public BankLocalDB()
        {
            string fileName = "Bank.db3";
            // The platform implementation registered with DependencyService builds the connection
            // from the company folder and the file name.
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), fileName);
        }
        #endregion

        #region Main Functions
        /// <summary>
        /// Returns null, not an empty list, when there is no active user, when BankCodes is null,
        /// or when the query throws.
        /// </summary>
        public Task<IList<eBankCard>> bankCardList()
        {
            return Task.Run(() =>
            {
                if (sData.ActiveUser == null)
                {
                    return null;
                }
                if (sData.ActiveUser.UserDetail.BankCodes == null)
                {
                    return null;
                }
                // The codes are split on commas without trimming, so "A,B" matches A and B, while
                // "A, B" looks for " B" with its leading space.
                string[] tempCodes = sData.ActiveUser.UserDetail.BankCodes.Split(',');
                IList<eBankCard> tempBankCardDetail = null;
                try
                {
                    List<eBankCard> ListBankCard = null;
                    if (tempCodes != null)
                    {
                        lock (locker)
                        {
                            // Keeps rows whose CODE equals one of the split codes. Duplicate codes
                            // in the user's list add no extra rows.
                            ListBankCard = _sqLiteConnection.Table<eBankCard>().Where(s => tempCodes.Contains(s.CODE)).ToList();
                            tempBankCardDetail = ListBankCard;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }

                return tempBankCardDetail;
            });
        }

        public bool isExistBankCode(string Code)
        {
            bool returnData = false;
            try
            {
                eBankCard Card = null;
                lock (locker)
                {
                    // Get with a predicate throws when no row matches. A missing code therefore
                    // reaches the catch and yields false.
                    Card = _sqLiteConnection.Get<eBankCard>(s => s.CODE == Code);
                }
                if (Card != null)
                {
                    returnData = true;
                }
                else
                {
                    returnData = false;
                }
            }
            catch (Exception)
            {
                returnData = false;
            }
            return returnData;
        }
        #endregion

        #region Services

        #endregion
    }
}
