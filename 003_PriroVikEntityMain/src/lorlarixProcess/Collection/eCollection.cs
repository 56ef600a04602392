/*
 * A mutable data holder for one collection record: the constructor gives most backing fields a
 * neutral default (empty string, zero, false, or the current date and time as text), and the
 * properties then read and write those fields directly. Most string getters turn a null field into
 * an empty string, so a caller that sets null reads back "" rather than null. DATE and EXPIRY_DATE
 * instead fall back to today's date, and TIME, GUID and RootUserCode return whatever is stored.
 * Dates and times are kept as formatted strings, not DateTime values.
 */
using System;

namespace PriroVik.EntityMain.lorlarixProcess.Collection
{
    public class eCollection
    {
        /// <summary>
        /// Sets defaults so that a newly built object can be read without null checks. CUSTOMER_ID
        /// and COLLECTION_HEADER are not assigned here, so they start at the language defaults of 0
        /// and null.
        /// </summary>
        public eCollection()
        {
            _GUID = "";
            _STATUS = 0;
            _CUSTOMER_CODE = "";
            _CUSTOMER_NAME = "";
            // The date is text in the "yyyy-MM-dd" pattern, with the time of day dropped by taking
            // Date.
            _DATE = System.DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            string _StrHour;
            string _StrMinute;
            // Pads a one-digit hour with a leading zero by checking the length of its string form,
            // so 9 becomes "09" while 14 stays "14".
            if (System.DateTime.Now.Hour.ToString().Length <= 1)
                _StrHour = "0" + System.DateTime.Now.Hour.ToString();
            else
                _StrHour = System.DateTime.Now.Hour.ToString();

            // Pads the minute the same way, so 5 becomes "05" and 30 stays "30".
            if (System.DateTime.Now.Minute.ToString().Length <= 1)
                _StrMinute = "0" + System.DateTime.Now.Minute.ToString();
            else
                _StrMinute = System.DateTime.Now.Minute.ToString();

            // Joins the padded parts into "HH:mm" text, so 9 hours 5 minutes gives "09:05";
            // seconds are not kept.
            _TIME = _StrHour + ":" + _StrMinute;
            _SOURCE = 0;
            _CARD_ID = 0;
            _MAIN_CARD_ID = 0;
            _CARD_CODE = "";
            _CARD_NAME = "";
            _SPECODE = "";
            _DOCUMENT_NUMBER = "";
            _TOTAL = 0;
            _CREDITCARD_NUMBER = "";
            _EXPLAIN1 = "";
            _EXPLAIN2 = "";
            // The expiry date defaults to the same day as DATE, in the same text pattern.
            _EXPIRY_DATE = System.DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            _BANK_CODE = "";
            _BANK_BRANCH_CODE = "";
            _CHECK_BOND_NUMBER = "";
            _BANK_ACOUNT_NUMBER = "";
            _TRCODE = 0;
            _DOC_TYPE = 0;
            _isCIRO = 0;
            _EMAIL = "";
            _BRANCH_NR = 0;
            _DEPARTMENT_NR = 0;
            _SALESMAN_ID = 0;
            _SALESMAN_CODE = "";
            _LOGOREC_REFNO = 0;
            _TRANSFER_ERROR = "";
            _ORIGINAL_PAYER = "";
            // The Root flags start off, with an empty user code and order number 0.
            _RootEnable = false;
            _RootOrderEnable = false;
            _RootOrderNumber = 0;
            _RootUserCode = "";
            _PROJECT_REF = 0;
        }

        private string _GUID;

        /// <summary>
        /// GUID is returned exactly as stored, so it can be null if a caller sets null.
        /// </summary>
        public string GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

        private int _STATUS;

        public int STATUS
        {
            get { return _STATUS; }
            set { _STATUS = value; }
        }
       
        /// <summary>
        /// Not set in the constructor; as an int it starts at 0.
        /// </summary>
        private int _CUSTOMER_ID;

        public int CUSTOMER_ID
        {
            get { return _CUSTOMER_ID; }
            set { _CUSTOMER_ID = value; }
        }

        private string _CUSTOMER_CODE;

        public string CUSTOMER_CODE
        {
            // When the field is null this returns "" but leaves the field itself null. Most other
            // string properties below repeat this pattern.
            get 
            {
                if (_CUSTOMER_CODE != null)
                    return _CUSTOMER_CODE;
                else 
                    return "";
            }
            set { _CUSTOMER_CODE = value; }
        }

        private string _CUSTOMER_NAME;

        public string CUSTOMER_NAME
        {
            get 
            {
                if (_CUSTOMER_NAME != null)
                    return _CUSTOMER_NAME;
                else 
                    return "";
            }
            set { _CUSTOMER_NAME = value; }
        }
        
        private string _DATE;

        public string DATE
        {
            // A null field does not give "" here but today's date, worked out again on each read,
            // so two reads either side of midnight can differ.
            get
            {
                if (_DATE != null)
                    return _DATE;
                else
                    return System.DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            }
            set { _DATE = value; }
        }

        private string _TIME;

        public string TIME
        {
            // No null fallback: setting null makes this return null, unlike most string
            // properties.
            get { return _TIME; }
            set { _TIME = value; }
        }

        private int _SOURCE;

        public int SOURCE
        {
            get { return _SOURCE; }
            set { _SOURCE = value; }
        }

        private int _CARD_ID;

        public int CARD_ID
        {
            get { return _CARD_ID; }
            set { _CARD_ID = value; }
        }

        private int _MAIN_CARD_ID;

        public int MAIN_CARD_ID
        {
            get { return _MAIN_CARD_ID; }
            set { _MAIN_CARD_ID = value; }
        }

        private string _CARD_CODE;

        public string CARD_CODE
        {
            get 
            {
                if (_CARD_CODE != null)
                    return _CARD_CODE;
                else 
                    return "";
            }   
            set { _CARD_CODE = value; }
        }

        private string _CARD_NAME;

        public string CARD_NAME
        {
            get 
            {
                if (_CARD_NAME != null)
                    return _CARD_NAME;
                else 
                    return "";
            }
            set { _CARD_NAME = value; }
        }

        private string _SPECODE;

        public string SPECODE
        {
            get 
            {
                if (_SPECODE != null)
                    return _SPECODE;
                else 
                    return "";            
            }
            set { _SPECODE = value; }
        }

        private string _DOCUMENT_NUMBER;

        public string DOCUMENT_NUMBER
        {
            get 
            {
                if (_DOCUMENT_NUMBER != null)
                    return _DOCUMENT_NUMBER;
                else 
                    return "";            
            }
            set { _DOCUMENT_NUMBER = value; }
        }

        /// <summary>
        /// The amount is a double, so it is held in binary floating point.
        /// </summary>
        private double _TOTAL;

        public double TOTAL
        {
            get { return _TOTAL; }
            set { _TOTAL = value; }
        }

        private string _CREDITCARD_NUMBER;

        public string CREDITCARD_NUMBER
        {
            get 
            {
                if (_CREDITCARD_NUMBER != null)
                    return _CREDITCARD_NUMBER;
                else 
                    return "";            
            }
            set { _CREDITCARD_NUMBER = value; }
        }

        private string _EXPLAIN1;

        public string EXPLAIN1
        {
            get 
            {
                if (_EXPLAIN1 != null)
                    return _EXPLAIN1;
                else 
                    return "";            
            }
            set { _EXPLAIN1 = value; }
        }

        private string _EXPLAIN2;

        public string EXPLAIN2
        {
            get 
            {
                if (_EXPLAIN2 != null)
                    return _EXPLAIN2;
                else 
                    return "";            
            }
            set { _EXPLAIN2 = value; }
        }

        private string _EXPIRY_DATE;

        public string EXPIRY_DATE
        {
            // Like DATE, a null field falls back to today's date at the moment of reading rather
            // than an empty string.
            get
            {
                if (_EXPIRY_DATE != null)
                    return _EXPIRY_DATE;
                else
                    return System.DateTime.Now.Date.Date.ToString("yyyy-MM-dd");            
            }
            set { _EXPIRY_DATE = value; }
        }

        private string _BANK_CODE;

        public string BANK_CODE
        {
            get 
            {
                if (_BANK_CODE != null)
                    return _BANK_CODE;
                else 
                    return "";            
            }
            set { _BANK_CODE = value; }
        }

        private string _BANK_BRANCH_CODE;

        public string BANK_BRANCH_CODE
        {
            get 
            {
                if (_BANK_BRANCH_CODE != null)
                    return _BANK_BRANCH_CODE;
                else 
                    return "";            
            }
            set { _BANK_BRANCH_CODE = value; }
        }

        private string _CHECK_BOND_NUMBER;

        public string CHECK_BOND_NUMBER
        {
            get 
            {
                if (_CHECK_BOND_NUMBER != null)
                    return _CHECK_BOND_NUMBER;
                else 
                    return "";            
            }
            set { _CHECK_BOND_NUMBER = value; }
        }

        private string _BANK_ACOUNT_NUMBER;

        public string BANK_ACOUNT_NUMBER
        {
            get 
            {
                if (_BANK_ACOUNT_NUMBER != null)
                    return _BANK_ACOUNT_NUMBER;
                else 
                    return "";            
            }
            set { _BANK_ACOUNT_NUMBER = value; }
        }

        private int _TRCODE;

        public int TRCODE
        {
            get { return _TRCODE; }
            set { _TRCODE = value; }
        }

        private int _DOC_TYPE;

        public int DOC_TYPE
        {
            get { return _DOC_TYPE; }
            set { _DOC_TYPE = value; }
        }

        /// <summary>
        /// Held as an int, not a bool, so any integer value can be stored.
        /// </summary>
        private int _isCIRO;

        public int isCIRO
        {
            get { return _isCIRO; }
            set { _isCIRO = value; }
        }

        private string _EMAIL;

        public string EMAIL
        {
            get 
            {
                if (_EMAIL != null)
                    return _EMAIL;
                else 
                    return "";            
            }
            set { _EMAIL = value; }
        }

        /// <summary>
        /// This field is left null by the constructor, but the getter still returns "" for it.
        /// </summary>
        private string _COLLECTION_HEADER;

        public string COLLECTION_HEADER
        {
            get 
            {
                if (_COLLECTION_HEADER != null)
                    return _COLLECTION_HEADER;
                else 
                    return "";            
            }
            set { _COLLECTION_HEADER = value; }
        }

        private int _BRANCH_NR;

        public int BRANCH_NR
        {
            get { return _BRANCH_NR; }
            set { _BRANCH_NR = value; }
        }

        private int _DEPARTMENT_NR;

        public int DEPARTMENT_NR
        {
            get { return _DEPARTMENT_NR; }
            set { _DEPARTMENT_NR = value; }
        }

        private int _SALESMAN_ID;

        public int SALESMAN_ID
        {
            get { return _SALESMAN_ID; }
            set { _SALESMAN_ID = value; }
        }       

        private string _SALESMAN_CODE;

        public string SALESMAN_CODE
        {
            get 
            {
                if (_SALESMAN_CODE != null)
                    return _SALESMAN_CODE;
                else 
                    return "";
            }
            set { _SALESMAN_CODE = value; }
        }

        private int _LOGOREC_REFNO;

        public int LOGOREC_REFNO
        {
            get { return _LOGOREC_REFNO; }
            set { _LOGOREC_REFNO = value; }
        }

        private string _TRANSFER_ERROR;

        public string TRANSFER_ERROR
        {
            get 
            {
                if (_TRANSFER_ERROR != null)
                    return _TRANSFER_ERROR;
                else 
                    return "";
            }
            set { _TRANSFER_ERROR = value; }
        }

        private string _ORIGINAL_PAYER;

        public string ORIGINAL_PAYER
        {
            get 
            {
                if (_ORIGINAL_PAYER != null)
                    return _ORIGINAL_PAYER;
                else 
                    return "";
            }
            set { _ORIGINAL_PAYER = value; }
        }

        private int _PROJECT_REF;

        public int PROJECT_REF
        {
            get { return _PROJECT_REF; }
            set { _PROJECT_REF = value; }
        }        

        private bool _RootEnable;

        public bool RootEnable
        {
            get { return _RootEnable; }
            set { _RootEnable = value; }
        }

        private bool _RootOrderEnable;

        public bool RootOrderEnable
        {
            get { return _RootOrderEnable; }
            set { _RootOrderEnable = value; }
        }

        private int _RootOrderNumber;

        public int RootOrderNumber
        {
            get { return _RootOrderNumber; }
            set { _RootOrderNumber = value; }
        }

        private string _RootUserCode;

        /// <summary>
        /// Returned as stored with no null fallback, although the constructor sets it to "".
        /// </summary>
        public string RootUserCode
        {
            get { return _RootUserCode; }
            set { _RootUserCode = value; }
        }  
    }
}
