/*
 * Keeps one eRoot record: IDs for the row and the company, an order number, a date, user and
 * customer codes and names, an address ID and code, and a completion flag. Each property only
 * reads or writes its backing field, with no checks and no null mapping. The constructor fills
 * every field with a default, so a new instance carries no null strings.
 */
using System;

namespace PriroVik.EntityMain.Root_VisitEntity.Root
{
    public class eRoot
    {
        #region .... private field ....
        private int _ID;
        private int _CompanyID;
        /// <summary>
        /// Any int is accepted; nothing here keeps it unique or positive.
        /// </summary>
        private int _OrderNumber;
        private DateTime _RootDate;
        private String _UserCode;
        private String _UserName;
        private String _CustomerCode;
        private String _CustomerName;
        private Boolean _isCompleted;
        private int _AddressID ;
        private String _AddressCode;
        #endregion

        public eRoot()
        {
            ID = 0;
            CompanyID = 0;
            OrderNumber = 0;
            // DateTime.Now.Date is local midnight of today, and the second .Date returns the same
            // value, so RootDate holds no time part.
            RootDate = DateTime.Now.Date.Date;
            UserCode = "";
            UserName = "";
            CustomerCode = "";
            CustomerName = "";
            isCompleted = false;
            AddressID = 0;
            // AddressCode starts as "MERKEZ" rather than "", while AddressID stays 0, so a check
            // for an empty code will not treat a new record as having no address.
            AddressCode = "MERKEZ";
        }

        #region .... Properties ....
        public int ID
        {
            get
            {
                return _ID;
            }

            set
            {
                _ID = value;
            }
        }

        public int CompanyID
        {
            get
            {
                return _CompanyID;
            }

            set
            {
                _CompanyID = value;
            }
        }

        public int OrderNumber
        {
            get
            {
                return _OrderNumber;
            }

            set
            {
                _OrderNumber = value;
            }
        }

        public DateTime RootDate
        {
            get
            {
                return _RootDate;
            }

            set
            {
                _RootDate = value;
            }
        }

        /// <summary>
        /// Unlike most string getters in eVisit, these return the field as stored, so a null set by
        /// a caller comes back as null.
        /// </summary>
        public String UserCode
        {
            get
            {
                return _UserCode;
            }

            set
            {
                _UserCode = value;
            }
        }

        public String UserName
        {
            get
            {
                return _UserName;
            }

            set
            {
                _UserName = value;
            }
        }

        public String CustomerCode
        {
            get
            {
                return _CustomerCode;
            }

            set
            {
                _CustomerCode = value;
            }
        }

        public String CustomerName
        {
            get
            {
                return _CustomerName;
            }

            set
            {
                _CustomerName = value;
            }
        }

        public Boolean isCompleted
        {
            get
            {
                return _isCompleted;
            }

            set
            {
                _isCompleted = value;
            }
        }

        public int AddressID
        {
            get
            {
                return _AddressID;
            }

            set
            {
                _AddressID = value;
            }
        }

        public string AddressCode
        {
            get
            {
                return _AddressCode;
            }

            set
            {
                _AddressCode = value;
            }
        }

        #endregion

    }
}
