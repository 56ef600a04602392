/*
 * Describes the company context that eCampaign, eCashCardSP, eDocumentSearchParams, eSpecodeSP and
 * eDataTransfer each hold: database names, firm and period numbers, a period range, previous
 * company and period values, a language and a default currency. Most string members start as empty
 * strings. PeriodBeginDate, PeriodEndDate and PreviousCompanyDatabase are not touched by the
 * constructor, so they start null.
 */
using MobileLanguages;

namespace PriroVik.EntityMain.Common.Company
{
    public class eCompanyInfo
    {
        /// <summary>
        /// Language defaults to TURKISH. The default currency is given both as a number and as a
        /// code, and the constructor sets the two together, so a caller changing one should also
        /// decide on the other.
        /// </summary>
        public eCompanyInfo()
        {
            SysDatabase = "";
            CompanyDatabase = "";
            CompanyNumber = "";
            PeriodNumber = "";
            CompanyName = "";
            ID = 0;
            PreviousCompanyNumber = "";
            PreviousPeriodNumber = "";
            Language = Languages.TURKISH;
            DefaultCurrencyCode = "TL";
            DefaultCurrencyNumber = 160;
        }

        private int _ID;

        /// <summary>
        /// Config Firma Değeri
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _SysDatabase;

        public string SysDatabase
        {
            get { return _SysDatabase; }
            set { _SysDatabase = value; }
        }

        private string _CompanyDatabase;

        public string CompanyDatabase
        {
            get { return _CompanyDatabase; }
            set { _CompanyDatabase = value; }
        }

        /// <summary>
        /// CompanyNumber and PeriodNumber are kept as strings, so comparisons are textual: a value
        /// written as "1" does not equal "001".
        /// </summary>
        private string _CompanyNumber;

        /// <summary>
        /// Company Firm Number
        /// </summary>
        public string CompanyNumber
        {
            get { return _CompanyNumber; }
            set { _CompanyNumber = value; }
        }

        private string _PeriodNumber;

        /// <summary>
        /// Firm Period Number
        /// </summary>
        public string PeriodNumber
        {
            get { return _PeriodNumber; }
            set { _PeriodNumber = value; }
        }

        private string _CompanyName;
        /// <summary>
        /// Firm Name
        /// </summary>
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        /// <summary>
        /// The period dates are stored as strings rather than DateTime, so no parsing or validation
        /// happens when they are assigned.
        /// </summary>
        private string _PeriodBeginDate;
        public string PeriodBeginDate
        {
            get { return _PeriodBeginDate; }
            set { _PeriodBeginDate = value; }
        }

        private string _PeriodEndDate;
        public string PeriodEndDate
        {
            get { return _PeriodEndDate; }
            set { _PeriodEndDate = value; }
        }

        /// <summary>
        /// Of the three Previous* members, only the two number fields get an empty default; this
        /// database name starts null.
        /// </summary>
        private string _PreviousCompanyDatabase;
        public string PreviousCompanyDatabase
        {
            get { return _PreviousCompanyDatabase; }
            set { _PreviousCompanyDatabase = value; }
        }


        private string _PreviousCompanyNumber;
        public string PreviousCompanyNumber
        {
            get { return _PreviousCompanyNumber; }
            set { _PreviousCompanyNumber = value; }
        }

        private string _PreviousPeriodNumber;
        public string PreviousPeriodNumber
        {
            get { return _PreviousPeriodNumber; }
            set { _PreviousPeriodNumber = value; }
        }

        private Languages _Language;
        public Languages Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        private int _DefaultCurrencyNumber;
        public int DefaultCurrencyNumber
        {
            get { return _DefaultCurrencyNumber; }
            set { _DefaultCurrencyNumber = value; }
        }

        private string _DefaultCurrencyCode;
        public string DefaultCurrencyCode
        {
            get { return _DefaultCurrencyCode; }
            set { _DefaultCurrencyCode = value; }
        }
    }
}
