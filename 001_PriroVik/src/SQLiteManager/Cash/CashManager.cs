/*
 * Reads cash card records from the company's Cash.db3 SQLite file and reports whether a cash code
 * is stored there. The constructor opens one connection, and both methods share it under an
 * instance lock. cashCardList filters the table by the active user's comma-separated CashCodes on
 * a background task. isExistCashCode looks up one code.
 */
using PriroVik.EntityMain.Cash.CashCard;
using PriroVik.Helper;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Cash
{
    public class CashLocalDB : WorkerBase
    {
        #region Variables
        private SQLiteConnection _sqLiteConnection;        
        #endregion

        #region Locker
        /// <summary>
        /// This lock belongs to one instance, so it does not serialize access through a second
        /// CashLocalDB opened on the same file.
        /// </summary>
        private object locker = new object();
        #endregion

        #region Constructors
        public CashLocalDB()
        {
            string fileName = "Cash.db3";
            // The connection comes from the platform's ISqLiteConnection service, using the
            // company database folder.
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), fileName);
        }
        #endregion

        #region Main Functions
        /// <summary>
        /// Returns null, not an empty list, when there is no active user, when CashCodes is null,
        /// or when the query fails.
        /// </summary>
        public Task<IList<eCashCard>> cashCardList()
        {
            return Task.Run(() =>
            {
                if (sData.ActiveUser == null)
                {
                    return null;
                }
                if (sData.ActiveUser.UserDetail.CashCodes == null)
                {
                    return null;
                }
                // Splitting does not trim. "K1,K2" yields two codes, while "K1, K2" yields " K2",
                // which only matches a CODE that has the same leading space.
                string[] tempCodes = sData.ActiveUser.UserDetail.CashCodes.Split(',');
                IList<eCashCard> tempCashCardDetail = null;
                try
                {
                    List<eCashCard> ListCashCard = null;
                    if (tempCodes != null)
                    {
                        lock (locker)
                        {
                            // Keeps only the cards whose CODE is among the split codes.
                            ListCashCard = _sqLiteConnection.Table<eCashCard>().Where(s => tempCodes.Contains(s.CODE)).ToList();
                            tempCashCardDetail = ListCashCard;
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

                return tempCashCardDetail;
            });
        }

        public bool isExistCashCode(string Code)
        {
            bool returnData = false;
            try
            {
                eCashCard Card = null;
                lock (locker)
                {
                    // Get throws when nothing matches, so a missing code ends in the catch and the
                    // result is false.
                    Card = _sqLiteConnection.Get<eCashCard>(s => s.CODE == Code);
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
