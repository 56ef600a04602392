/*
 * Reads currency definitions and daily exchange rates from the company's Currency.db3 SQLite file,
 * and writes rates back. The constructor captures the active user's settings, so an active user
 * must exist before an instance is created. Rate lookups turn the date into a yyyy-MM-dd key,
 * match it against CURDATE, and return 0 when no rate is found. CurrencyRateList builds one entry
 * per currency code from GetCurrencyCodes and GetCurrencyRate, and pins the default currency to 1.
 * SaveCurrencyRate updates rows that already match on code and date and inserts the rest.
 */
using PriroVik.EntityMain.Currency;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.Currency;
using eCurrencyRate = PriroVik.Model.Currency.eCurrencyRate;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace PriroVik.SQLiteManager.Currency
{
    public class CurrencyLocalDB : WorkerBase
    {
        #region Variables
        private PriroVik.EntityMain.User.eAuthorization _Auth;
        private PriroVik.EntityMain.User.eGeneralSettings _General;

        private SQLiteConnection _sqLiteConnection;
        #endregion

        #region Locker
        private object locker = new object();
        #endregion

        #region Constructors
        public CurrencyLocalDB()
        {
            // Reads sData.ActiveUser directly, so construction throws when no user is active.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            string fileName = "Currency.db3";

            // The connection is built by the platform ISqLiteConnection service for the company
            // database folder.
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), fileName);
        }
        #endregion

        #region Main Functions
        /// <summary>
        /// Bütün para birimlerini liste olarak döndürür.
        /// </summary>
        public List<eCurrencyCode> GetCurrencyCodes()
        {
            try
            {
                lock (locker)
                {
                    // Returns an empty list for an empty table and null if the query throws.
                    return _sqLiteConnection.Table<eCurrencyCode>().ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// CurrencyNumber (Para Birimi Numarası) parametresindeki koda ait para birimi bilgisini geri döndürür. Eğer bulamaz ise null değer döndürür.
        /// </summary>
        public eCurrencyCode GetCurrency(int CurrencyNumber)
        {
            try
            {
                lock (locker)
                {
                    // Get throws when no currency has this number, and the catch maps that to
                    // null.
                    return _sqLiteConnection.Get<eCurrencyCode>(f => f.CURNUMBER == CurrencyNumber);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// CurrencyCode (Para Birimi Kodu) parametresindeki koda ait para birimi bilgisini geri döndürür. Eğer bulamaz ise null değer döndürür.
        /// </summary>
        public eCurrencyCode GetCurrency(string CurrencyCode)
        {
            try
            {
                lock (locker)
                {
                    // An unknown code makes Get throw, and the catch returns null.
                    return _sqLiteConnection.Get<eCurrencyCode>(f => f.CURCODE == CurrencyCode);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Date (Tarih) parametresindeki ve CurrencyNumber (Para Birimi Numarası) parametresindeki koda ait kur bilgisini double olarak geri döndürür. Eğer kur bilgisi bulamaz ise 0 sonucu döner.
        /// </summary>
        public double GetCurrencyRate(DateTime Date, int CurrencyNumber)
        {
            // Only the date part is kept, so any time of day on the same date produces the same
            // key.
            string RateDate = Date.ToString("yyyy-MM-dd");
            try
            {
                eCurrencyRate Rate = null;
                lock (locker)
                {
                    // If several rows share this number and date, the first one returned is used.
                    Rate = _sqLiteConnection.Table<eCurrencyRate>().Where(f => f.CURNUMBER == CurrencyNumber && f.CURDATE == RateDate).FirstOrDefault();
                }
                if (Rate != null)
                {
                    return Rate.CURVALUE;
                }
                else
                {
                    // Returning 0 for a missing rate means callers cannot tell it apart from a
                    // stored rate of 0.
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Date (Tarih) parametresindeki ve CurrencyCode (Para Birimi Kodu) parametresindeki koda ait kur bilgisini double olarak geri döndürür. Eğer kur bilgisi bulamaz ise 0 sonucu döner.
        /// </summary>
        public double GetCurrencyRate(DateTime Date, string CurrencyCode)
        {
            // The same yyyy-MM-dd key as the numeric overload, but the lookup is by code.
            string RateDate = Date.ToString("yyyy-MM-dd");
            try
            {
                eCurrencyRate Rate = null;
                lock (locker)
                {
                    Rate = _sqLiteConnection.Table<eCurrencyRate>().Where(f => f.CURCODE == CurrencyCode && f.CURDATE == RateDate).FirstOrDefault();
                }
                if (Rate != null)
                {
                    return Rate.CURVALUE;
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
        /// Date (Tarih) parametresindeki tarihe ait bütün döviz bilgilerini eCurrencyRate tipindeki liste hazırlayarak geri döndürür.
        /// </summary>
        public List<eCurrencyRate> CurrencyRateList(DateTime Date)
        {
            List<eCurrencyRate> RateList = new List<eCurrencyRate>();
            // GetCurrencyCodes can return null, and in that case the result is an empty list
            // rather than null.
            List<eCurrencyCode> Codes = GetCurrencyCodes();
            if (Codes != null && Codes.Count > 0)
            {
                for (int i = 0; i < Codes.Count; i++)
                {
                    eCurrencyCode Code = Codes[i];
                    eCurrencyRate Rate = new eCurrencyRate();
                    // Currencies with a blank CURCODE are left out of the result.
                    if (!string.IsNullOrWhiteSpace(Code.CURCODE))
                    {
                        Rate.CURCODE = Code.CURCODE;
                        Rate.CURNUMBER = Code.CURNUMBER;
                        Rate.CURNAME = Code.CURNAME;

                        // The rate is looked up by currency number, not by code.
                        double RateValue = GetCurrencyRate(Date, Code.CURNUMBER);
                        Rate.CURVALUE = RateValue;

                        // The default currency always gets 1, whatever rate is stored for it.
                        // CURDATE is not set on the entries built here.
                        if (Code.CURCODE == _General.DefaultCurrencyCode)
                        {
                            Rate.CURVALUE = 1;
                        }

                        RateList.Add(Rate);
                    }
                }
            }
            return RateList;
        }

        /// <summary>
        /// Girilen kurlardan veri tabanında kaydı bulunanlara güncelleme işlemi yapar, bulunmayanları ekler.
        /// </summary>
        public void SaveCurrencyRate(List<eCurrencyRate> RateList, out eOperationResult<eCurrencyCode> Result)
        {
            try
            {
                if (RateList != null && RateList.Count > 0)
                {
                    for (int i = 0; i < RateList.Count; i++)
                    {
                        eCurrencyRate CurRate = RateList[i];
                        string RateDate = CurRate.CURDATE;
                        string CurrencyCode = CurRate.CURCODE;
                        int Number = CurRate.CURNUMBER;
                        eCurrencyRate ExistRate = null;
                        lock (locker)
                        {
                            // An existing row is recognised by the same code and date. That row
                            // decides whether this entry becomes an update or an insert.
                            ExistRate = _sqLiteConnection.Table<eCurrencyRate>().Where(f => f.CURCODE == CurrencyCode && f.CURDATE == RateDate).FirstOrDefault();
                        }
                        if (ExistRate != null)
                        {
                            // Copying the stored ID makes Update overwrite that row instead of
                            // adding another.
                            CurRate.ID = ExistRate.ID;
                            try
                            {
                                lock (locker)
                                {
                                    _sqLiteConnection.Update(CurRate);
                                }
                            }
                            catch (Exception)
                            {
                                // The rethrow reaches the outer catch. Rows saved earlier in the
                                // loop stay saved, because the loop runs without a transaction.
                                throw;
                            }
                        }
                        else
                        {
                            try
                            {
                                lock (locker)
                                {
                                    _sqLiteConnection.Insert(CurRate);
                                }
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                    }
                    // Success is reported only after every entry has been updated or inserted.
                    Result = new eOperationResult<eCurrencyCode>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.UpdateSuccessMessage);
                }
                else
                {
                    // A null or empty list is reported as Failed and nothing is written.
                    Result = new eOperationResult<eCurrencyCode>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.ExchangeRatesNotFound);
                }
            }
            catch (Exception ex)
            {
                Result = new eOperationResult<eCurrencyCode>(eOperationResultType.Failed, "", MobileLanguages.Language.Common.lngCommon.Error + " " + ex.ToString());
            }
        }
        #endregion
    }
}
