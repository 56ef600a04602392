/*
 * Keeps the session settings loaded for a logged-in user: the company with its branch, factory,
 * department, warehouse and salesman, working hours, custom areas, two sets of five special codes
 * with their own custom SQL text and on/off flags, cash and bank codes, printer and transport
 * driver details, document numbers and the server version. The constructor creates an empty object
 * for each nested entity so they can be read straight away, but every list is null after
 * construction, so code that walks WorkTimeList, CustomerCustomArea, ItemCustomArea, CyphCodes or
 * DocumentNumbers must check for null. Several string getters turn a null field into an empty
 * string.
 */
using System.Collections.Generic;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.DocumentNumber;


namespace PriroVik.EntityMain.User
{
    /// <summary>
    /// Login anındaki kullanıcı bilgilerinin tutulduğu harici tablo
    /// </summary>
    public class eUserDetail
    {
        /// <summary>
        /// Constructor function. Default degerlerine setliyor.
        /// </summary>
        public eUserDetail()
        {
            this.CheckOfWorkingHours = false;
            // Each nested entity gets a fresh instance, so Branch, Factory, Department, Warehouse,
            // Company and Salesman are non-null after construction unless a caller later sets them
            // to null.
            this.Branch = new eBranch();
            this.Factory = new eFactory();
            this.Department = new eDepartment();
            this.Warehouse = new eWareHouse();
            this.Company = new eCompanyInfo();
            this.Salesman = new eSalesman();
            this.CSpecode1 = "";
            this.CSpecode2 = "";
            this.CSpecode3 = "";
            this.CSpecode4 = "";
            this.CSpecode5 = "";
            this.CustomerCustomSql = "";
            this.SSpecode1 = "";
            this.SSpecode2 = "";
            this.SSpecode3 = "";
            this.SSpecode4 = "";
            this.SSpecode5 = "";
            this.StockCustomSql = "";
            this.isActiveCSpecodes = false;
            this.isActiveSSpecodes = false;
            this.Reports = "";
            // These lists are set to null instead of empty lists, and CyphCodes and
            // DocumentNumbers are null as well, so an empty list and an absent list are distinct
            // states to callers.
            this.WorkTimeList = null;
            this.DefaultPaymentCash = 1;
            this.DeclarationMailAddress = "";
            this.CustomerCustomArea = null;
            this.ItemCustomArea = null;

            // PrinterSection is a string whose default is "1", not a number, so it compares as
            // text.
            this.PrinterSection = "1";
            this.TRANSPORTER_CODE = "";
            this.DRV_NAME = "";
            this.DRV_SURNAME = "";
            this.DRV_TCK = "";
            this.DRV_PLATENO = "";

            // UseCustomDocumentNumber starts false and DocumentNumbers starts null; nothing here
            // links the two, so a true flag with a null list is possible unless the filling code
            // prevents it.
            this.UseCustomDocumentNumber = false;
            this.DocumentNumbers = null;

            this.ServerVersion = "";
        }

        /// <summary>
        /// Kullanilan şirket bilgisi.
        /// </summary>
        private eCompanyInfo _Company;
        public eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        /// <summary>
        /// Kullanilan şirkete ait şube bilgisi.
        /// </summary>
        private eBranch _Branch;
        public eBranch Branch
        {
            get { return _Branch; }
            set { _Branch = value; }
        }

        /// <summary>
        /// Kullanilan şube bilgisine ait işyeri bilgisi
        /// </summary>
        private eFactory _Factory;
        public eFactory Factory
        {
            get { return _Factory; }
            set { _Factory = value; }
        }

        /// <summary>
        /// Kullanilan  işyerine bilgisine ait depertman bilgisi.
        /// </summary>
        private eDepartment _Department;
        public eDepartment Department
        {
            get { return _Department; }
            set { _Department = value; }
        }

        /// <summary>
        /// Kullanilan depertmana ait antrepo bilgisi.
        /// </summary>
        private eWareHouse _Warehouse;
        public eWareHouse Warehouse
        {
            get { return _Warehouse; }
            set { _Warehouse = value; }
        }

        /// <summary>
        /// Kullanilan depertmana ait satıcı bilgisi.
        /// </summary>
        private eSalesman _Salesman;
        public eSalesman Salesman
        {
            get { return _Salesman; }
            set { _Salesman = value; }
        }

        /// <summary>
        /// Kullanılan satıcıya ait çalışma saatleri ve günleri.
        /// </summary>
        private List<eWorkTime> _WorkTimeList;
        /// <summary>
        /// Null until assigned; CheckOfWorkingHours is a separate flag, and this class does not
        /// consult the list when that flag is read.
        /// </summary>
        public List<eWorkTime> WorkTimeList
        {
            get { return _WorkTimeList; }
            set { _WorkTimeList = value; }
        }


        /// <summary>
        /// CustomerCustomArea and ItemCustomArea share the eCustomArea element type but are
        /// separate lists, and both are null after construction.
        /// </summary>
        private List<eCustomArea> _CustomerCustomArea;
        public List<eCustomArea> CustomerCustomArea
        {
            get { return _CustomerCustomArea; }
            set { _CustomerCustomArea = value; }
        }

        private List<eCustomArea> _ItemCustomArea;
        public List<eCustomArea> ItemCustomArea
        {
            get { return _ItemCustomArea; }
            set { _ItemCustomArea = value; }
        }


        /// <summary>
        /// İş saatleri ve günlerine dikkat et / etme bilgilerini saklayalım.
        /// Dikkat et / etme alanı uygulama parametrelerinden değiştirilebilir
        /// </summary>
        private bool _CheckOfWorkingHours;
        public bool CheckOfWorkingHours
        {
            get { return _CheckOfWorkingHours; }
            set { _CheckOfWorkingHours = value; }
        }


        private string _CSpecode1;
        public string CSpecode1
        {
            get { return _CSpecode1; }
            set { _CSpecode1 = value; }
        }

        private string _CSpecode2;
        public string CSpecode2
        {
            get { return _CSpecode2; }
            set { _CSpecode2 = value; }
        }

        private string _CSpecode3;
        public string CSpecode3
        {
            get { return _CSpecode3; }
            set { _CSpecode3 = value; }
        }

        private string _CSpecode4;
        public string CSpecode4
        {
            get { return _CSpecode4; }
            set { _CSpecode4 = value; }
        }

        private string _CSpecode5;
        public string CSpecode5
        {
            get { return _CSpecode5; }
            set { _CSpecode5 = value; }
        }

        /// <summary>
        /// The custom SQL text is stored verbatim; this class neither parses nor checks it, and how
        /// it is used is up to the code that reads it.
        /// </summary>
        private string _CustomerCustomSql;
        public string CustomerCustomSql
        {
            get { return _CustomerCustomSql; }
            set { _CustomerCustomSql = value; }

        }

        private string _SSpecode1;
        public string SSpecode1
        {
            get { return _SSpecode1; }
            set { _SSpecode1 = value; }
        }

        private string _SSpecode2;
        public string SSpecode2
        {
            get { return _SSpecode2; }
            set { _SSpecode2 = value; }
        }

        private string _SSpecode3;
        public string SSpecode3
        {
            get { return _SSpecode3; }
            set { _SSpecode3 = value; }
        }

        private string _SSpecode4;
        public string SSpecode4
        {
            get { return _SSpecode4; }
            set { _SSpecode4 = value; }
        }

        private string _SSpecode5;
        public string SSpecode5
        {
            get { return _SSpecode5; }
            set { _SSpecode5 = value; }
        }

        private string _StockCustomSql;
        public string StockCustomSql
        {
            get { return _StockCustomSql; }
            set { _StockCustomSql = value; }

        }

        /// <summary>
        /// isActiveCSpecodes and isActiveSSpecodes start false and are independent of the specode
        /// strings, which are empty strings after construction either way.
        /// </summary>
        private bool _isActiveCSpecodes;
        public bool isActiveCSpecodes
        {
            get { return _isActiveCSpecodes; }
            set { _isActiveCSpecodes = value; }
        }

        private bool _isActiveSSpecodes;
        public bool isActiveSSpecodes
        {
            get { return _isActiveSSpecodes; }
            set { _isActiveSSpecodes = value; }
        }

        private string _Reports;
        public string Reports
        {
            get { return _Reports; }
            set { _Reports = value; }
        }

        private string _CashCodes;
        public string CashCodes
        {
            get
            {
                // Unlike the getters in UserSP, this one writes the empty string back into the
                // field, so after the first read a null assigned earlier is replaced for good;
                // CashCodes is not set in the constructor, so a fresh instance reads as an empty
                // string here.
                if (_CashCodes == null) _CashCodes = "";
                return _CashCodes;
            }
            set { _CashCodes = value; }
        }

        private string _BankCodes;
        public string BankCodes
        {
            get
            {
                // Same lazy replacement as CashCodes: a null field becomes an empty string on the
                // first read and stays that way.
                if (_BankCodes == null) _BankCodes = "";
                return _BankCodes;
            }
            set { _BankCodes = value; }
        }

        /// <summary>
        /// BL tarafında spMakeSales metodunda PaymentCashNum parametresi 0 gönderilince, 
        /// merkez tarafında valid olan statik nakit kodu [ KASA_001 ]
        /// BL tarafında spMakeSales metodunda PaymentCashNum parametresi 1 gönderilince, 
        /// merkez tarafında valid olan diğer statik nakit kodu
        /// </summary>
        private int _DefaultPaymentCash;
        /// <summary>
        /// The constructor picks 1 as the default, and no check limits the value to 0 or 1.
        /// </summary>
        public int DefaultPaymentCash
        {
            get { return _DefaultPaymentCash; }
            set { _DefaultPaymentCash = value; }
        }



        /// <summary>
        /// isActiveCyphCodes is not set in the constructor and so starts false; CyphCodes has no
        /// null guard, unlike CashCodes, so it returns null until a list is assigned.
        /// </summary>
        private bool _isActiveCyphCodes;
        public bool isActiveCyphCodes
        {
            get { return _isActiveCyphCodes; }
            set { _isActiveCyphCodes = value; }
        }

        private List<eCyphCode> _CyphCodes;
        public List<eCyphCode> CyphCodes
        {
            get
            {
                 return _CyphCodes;
            }
            set { _CyphCodes = value; }
        }




        private string _DeclarationMailAddress;
        public string DeclarationMailAddress
        {
            get
            {
                // Same write-back as CashCodes, although the constructor already sets this field
                // to an empty string, so the guard matters only after a null is assigned.
                if (_DeclarationMailAddress == null) _DeclarationMailAddress = "";
                return _DeclarationMailAddress;
            }
            set { _DeclarationMailAddress = value; }
        }


        private string _PrinterSection;
        public string PrinterSection
        {
            get { return _PrinterSection; }
            set { _PrinterSection = value; }
        }



        /// <summary>
        /// The transporter code and driver fields are grouped here; the constructor sets all five
        /// to empty strings, and the getters return the field as is, so a later null assignment is
        /// read back as null.
        /// </summary>
        private string _TRANSPORTER_CODE;
        private string _DRV_NAME;
        private string _DRV_SURNAME;
        private string _DRV_TCK;
        private string _DRV_PLATENO;

        public string TRANSPORTER_CODE
        {
            get { return _TRANSPORTER_CODE; }
            set { _TRANSPORTER_CODE = value; }
        }

        public string DRV_NAME
        {
            get { return _DRV_NAME; }
            set { _DRV_NAME = value; }
        }

        public string DRV_SURNAME
        {
            get { return _DRV_SURNAME; }
            set { _DRV_SURNAME = value; }
        }

        public string DRV_TCK
        {
            get { return _DRV_TCK; }
            set { _DRV_TCK = value; }
        }

        public string DRV_PLATENO
        {
            get { return _DRV_PLATENO; }
            set { _DRV_PLATENO = value; }
        }


        private bool _UseCustomDocumentNumber;
        public bool UseCustomDocumentNumber
        {
            get { return _UseCustomDocumentNumber; }
            set { _UseCustomDocumentNumber = value; }
        }

        private List<eDocumentNumber> _DocumentNumbers;
        public List<eDocumentNumber> DocumentNumbers
        {
            get { return _DocumentNumbers; }
            set { _DocumentNumbers = value; }
        }


        private string _ServerVersion;
        public string ServerVersion
        {
            get
            {
                // Returns an empty string for null without storing it, as UserSP does, rather than
                // writing it back as CashCodes does.
                if (_ServerVersion != null)
                    return _ServerVersion;
                else 
                    return "";
            }
            set { _ServerVersion = value; }
        }

    }
}
