/*
 * Keeps one saved record per daily process kind (invoice, waybill, order) in a per-company SQLite
 * database. Each Save method empties its table before inserting, so a table holds at most the last
 * saved record, and the matching Get method returns that record or null. Failures are turned into
 * 0 or null instead of exceptions.
 */
using System.Linq;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.DailyProcess;
using SQLite;
using Xamarin.Forms;
using System;

namespace PriroVik.SQLiteManager.DailyProcess
{
    public class DailyProcess : WorkerBase
    {
        SQLiteConnection _sqLiteConnection;
        /// <summary>
        /// Serialises use of this instance's connection; other instances have their own lock.
        /// </summary>
        readonly object locker = new object();

        public DailyProcess()
        {
            string dbName = "Daily.db3";
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), dbName);
            // Errors from table creation are swallowed, so a failure here only shows later as 0 or
            // null from the Save and Get methods.
            try
            {
                _sqLiteConnection.CreateTable<eDailyInvoiceProcess>(); 
                _sqLiteConnection.CreateTable<eDailyWaybillProcess>(); 
                _sqLiteConnection.CreateTable<eDailyOrderProcess>(); 
            }
            catch (Exception e) { }
        }


        #region INVOICE
        public int SaveForInvoice(eDailyInvoiceProcess s)
        {
            try
            {
                lock (locker)
                {
                    // Clearing first keeps a single row; if the insert then throws, the table
                    // stays empty and 0 is returned.
                    _sqLiteConnection.DeleteAll<eDailyInvoiceProcess>();
                    // sqlite-net's Insert returns the number of rows added, so 1 means saved and 0
                    // means failure.
                    return _sqLiteConnection.Insert(s);
                }
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        public eDailyInvoiceProcess GetForInvoice()
        {
            try
            {
                lock (locker)
                {
                    // With at most one row, FirstOrDefault gives the last saved record, or null if
                    // none was saved.
                    return _sqLiteConnection.Table<eDailyInvoiceProcess>().FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }
        #endregion

        #region WAYBILL
        public int SaveForWaybill(eDailyWaybillProcess s)
        {
            try
            {
                lock (locker)
                {
                    // Same replace-the-single-row pattern as SaveForInvoice.
                    _sqLiteConnection.DeleteAll<eDailyWaybillProcess>();
                    return _sqLiteConnection.Insert(s);
                }
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        public eDailyWaybillProcess GetForWaybill()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eDailyWaybillProcess>().FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }
        #endregion


        #region ORDER
        public int SaveForOrder(eDailyOrderProcess s)
        {
            try
            {
                lock (locker)
                {
                    // Same replace-the-single-row pattern as SaveForInvoice.
                    _sqLiteConnection.DeleteAll<eDailyOrderProcess>();
                    return _sqLiteConnection.Insert(s);
                }
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        public eDailyOrderProcess GetForOrder()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eDailyOrderProcess>().FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }
        #endregion
    }
}
