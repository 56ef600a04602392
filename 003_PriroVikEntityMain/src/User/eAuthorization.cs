/*
 * Holds one authorization profile as a flat record of independent settings: a save type, code and
 * name string, an optional byte array, many on/off switches, several integer codes and rates, two
 * page-list strings and two doubles. The constructor is the only logic. It writes a default for
 * nearly every setting through its public property. After that, callers fill or read the object
 * one member at a time. No property checks, converts or links its value to another, so any
 * combination a caller sets is kept exactly as set.
 */
namespace PriroVik.EntityMain.User
{
    /// <summary>
    /// A plain mutable class with a public parameterless constructor, so it can be created with new
    /// and then filled property by property. It defines no equality of its own, so two profiles
    /// holding the same values are still compared as different references.
    /// </summary>
    public class eAuthorization
    {
        /// <summary>
        /// _SaveType, _AuthCode and _AuthName start as empty strings from the constructor, not
        /// null, so text read from a freshly built object is non-null. A caller can still assign
        /// null through the setters, and it is stored as given.
        /// </summary>
        private string _SaveType;
        /// <summary>
        /// The only array member. It starts null, and the setter keeps the reference it is given,
        /// so later changes to that array's bytes by the caller show up through the getter.
        /// </summary>
        private byte[] _AuthContent;
        private string _AuthCode;
        private string _AuthName;
        /// <summary>
        /// Each field in this block backs the public property of the same name without the
        /// underscore. A field's own default of false only survives where the constructor does not
        /// assign the property.
        /// </summary>
        private bool _ManagerReportModule;
        private bool _StockModule;
        private bool _AuthBarcode;
        private bool _SeePriceModule;
        private bool _CountFicheModule;
        private bool _WarehouseFicheModule;
        private bool _FastProductionModule;
        private bool _StockFicheModule;
        private bool _CustomerModule;
        private bool _PurchInvoiceModule;
        private bool _SalesInvoiceModule;
        private bool _InvoiceListMenu;
        private bool _PurchWaybillModule;
        private bool _SalesWaybillModule;
        private bool _WaybillListMenu;
        private bool _PurchOrderModule;
        private bool _SalesOrderModule;
        private bool _OrderListMenu;
        private bool _OrderConfirm;
        private bool _DeliveryModule;
        private bool _CollectionModule;
        private bool _CashCollection;
        private bool _CreditCollection;
        private bool _CheckCollection;
        private bool _BondCollection;
        private bool _CashPayment;
        private bool _ReportsModule;
        private bool _CompanyModule;
        private bool _ChangeCompany;
        private bool _GPSModule;
        private bool _CurrencyModule;
        private bool _CommonFicheModule;
        private bool _ChangePrice;
        private bool _UseDefinedPrice;
        private bool _ChangeDiscount;
        private bool _ChangeGeneralDiscount;
        private bool _ChangeVat;
        private bool _OpenCustomerCard;
        private bool _RootTracking;
        private bool _OrderRootTracking;
        /// <summary>
        /// Integer codes that this class stores but never interprets. The constructor seeds them
        /// with fixed numbers, and the setters accept any int, zero and negative values included.
        /// </summary>
        private int _SalesInvoiceType;
        private int _PurchInvoiceType;
        private int _SalesWaybillType;
        private int _PurchWaybillType;
        private int _SalesOrderType;
        private int _PurchOrderType;
        private int _StockFicheType;
        private int _StockSearchType;
        private bool _AuthWarehouse;
        private string _DefaultWarehouse;
        private bool _ChangeFicheTradingGroup;
        private bool _CustomerLastPrice;
        private bool _AutoCustomerLastPrice;
        private bool _PurchasePrice;
        private bool _WaybillAfterDelivery;
        private bool _InvoiceAfterDelivery;
        private bool _LessDelivery;
        private bool _MoreDelivery;
        private bool _UpdateOnLogin;
        private bool _UpdateAfterSave;
        private bool _OnlyOwnFiches;
        private bool _OnlyOwnBranch;
        private bool _ShowCustomerBalance;
        private bool _ShowCustomerBalanceDetail;
        private bool _ChangeSalesmanCode;
        private bool _EmptyInvoiceNumber;
        private bool _SalesPrice;
        private bool _DefaultPrice;
        private bool _TrackGpsLocation;
        private bool _ChangeFicheCurrency;
        private bool _ChangeFicheLineCurrency;
        private bool _ManualOrderDelivery;
        private bool _ChangeOrderUnit;
        private bool _CreateUpdateCommonFiche;
        private bool _DeleteCommonFiche;
        private bool _EditOnlyOwnLines;
        private bool _AddQuickItem;
        private bool _UpdateOrderFiche;
        private bool _DeleteOrderFiche;
        private int _OrderSaveStatus;
        private bool _ShowSalesPriceInCardList;
        private bool _GPSInfoRequired;
        private bool _CustomerSelectionByBarcode;
        private bool _SeeFicheCost;
        private bool _ApproveDevice;
        private bool _DetailStockList;
        private bool _ItemDetailButtonActive;
        private bool _AutoOpenFavorites;
        private bool _ShowDiscountAtStartup;
        private bool _ShowListTotal;
        private bool _UseNetPrice;
        /// <summary>
        /// Two page lists kept as single strings, not collections. Nothing here splits or checks
        /// them, so any reader must parse the separators itself and cope with an empty or null
        /// value a caller may have set.
        /// </summary>
        private string _StockDetailPages;
        private string _CustomerDetailPages;
        private bool _ShowOnlyWaitingOrders;
        private bool _UpdateConfirmedOrder;
        private bool _UseLineDiscountForNetPrice;
        private bool _UseDetailStockBalance;
        private bool _ApplyCampaign;
        /// <summary>
        /// _GPSDistance and _MinimumControlBalance are the only double fields. The constructor
        /// assigns them the int literals 200 and 1, which widen to 200.0 and 1.0.
        /// </summary>
        private double _GPSDistance;
        private bool _UpdateLocation;
        private bool _OffRootProcess;
        private bool _CreateDocumentNumber;
        private bool _UseZeroVat;
        private bool _VisitNotesNotEmpty;
        private bool _UpdateVisitFiche;
        private bool _DeleteVisitFiche;
        private bool _ChangeDocumentType;
        private bool _ControlTaxNumber;
        private bool _ValidateEDocumentFields;
        private bool _UsePromotion;
        private bool _ChangeUnit;
        private bool _DeliverAllOrder;
        private int _AvgExpiry;
        private int _AddDayForCollection;
        private int _DefaultDeliveryPage;
        private bool _AddStockLineQuickly;
        private bool _CombineSerials_Lots;
        private bool _CopyFiche;
        private bool _DontShowUpdateWarning;
        private bool _MinPriceControl;
        /// <summary>
        /// _MinPriceRate, _MaxDiscRate and _SalesPriceRate are plain ints that sit beside their
        /// bool switches. The class does not tie a rate to its switch, so a non-zero rate can be
        /// stored while the matching switch is false, and the reverse.
        /// </summary>
        private int _MinPriceRate;
        private bool _ApplyMaxDiscount;    
        private int _MaxDiscRate;
        private bool _OpenStockCard;
        private bool _SalesPriceControl;
        private int _SalesPriceRate;
        private bool _DontReserve;
        private bool _WaitFiche;
        private int _AvgExpiryForFiche;
        private int _AddDayForFiche;
        private double _MinimumControlBalance;
        private bool _UseFicheDeliveryDate;

        /// <summary>
        /// Backs the int property ChangePaymentPlan. Its name uses a double underscore, unlike
        /// every other field here, so a text search for _ChangePaymentPlan will not find it.
        /// </summary>
        private int __ChangePaymentPlan;
        private bool _ResetVAT;
        private bool _ChangeFichePayplan;

        /// <summary>
        /// Assigns a default to most settings through the properties. The order of the assignments
        /// has no effect, because no setter reads or writes any other member. A new object is
        /// usable at once: strings are empty, AuthContent is null, most module flags are on, and
        /// the price and discount control switches are off with rates of 0.
        /// </summary>
        public eAuthorization()
        {
            SaveType = "";
            AuthCode = "";
            AuthName = "";
            // Null rather than an empty array, so a reader must test AuthContent for null before
            // using its Length or indexing it.
            AuthContent = null;

            // Module and menu flags mostly default to true, so a new profile reports almost every
            // area as on until a caller turns it off.
            ManagerReportModule = true;
            StockModule = true;
            AuthBarcode = true;
            SeePriceModule = true;
            CountFicheModule = true;
            WarehouseFicheModule = true;
            FastProductionModule = true;
            // StockFicheModule is one of the few module flags that start off. The others are
            // CollectionModule, CommonFicheModule and AdvancedVisitModule.
            StockFicheModule = false;
            CustomerModule = true;
            PurchInvoiceModule = true;
            SalesInvoiceModule = true;
            InvoiceListMenu = true;
            PurchWaybillModule = true;
            SalesWaybillModule = true;
            WaybillListMenu = true;
            PurchOrderModule = true;
            SalesOrderModule = true;
            OrderListMenu = true;
            OrderConfirm = true;
            DeliveryModule = true;
            // CollectionModule starts false, while CashCollection, CreditCollection,
            // CheckCollection, BondCollection and CashPayment all start true. None is derived from
            // another, so switching the module flag leaves those five exactly as they were.
            CollectionModule = false;
            CashCollection = true;
            CreditCollection = true;
            CheckCollection = true;
            BondCollection = true;
            CashPayment = true;
            ReportsModule = true;
            CompanyModule = true;
            ChangeCompany = true;
            GPSModule = true;
            CurrencyModule = true;
            CommonFicheModule = false;

            // RootModule, VisitModule and AdvancedVisitModule are auto-properties with no named
            // field above. They can only be reached through the property, which is how they are
            // set here.
            RootModule = true;
            VisitModule = true;
            AdvancedVisitModule = false;
            ApproveDevice = false;

            ChangePrice = true;
            UseDefinedPrice = true;
            ChangeDiscount = true;
            ChangeGeneralDiscount = true;
            ChangeVat = true;
            
            OpenCustomerCard = true;
            // RootTracking and OrderRootTracking start false, separately from RootModule, which
            // starts true. Changing one does not change the others.
            RootTracking = false;
            OrderRootTracking = false;
            // Document type codes are seeded as raw numbers. Sales invoice and sales waybill both
            // get 8, and purchase invoice and purchase waybill both get 1. Each is its own field,
            // so changing a default here changes what every newly built profile reports until a
            // caller overwrites it.
            SalesInvoiceType = 8;
            PurchInvoiceType = 1;
            SalesWaybillType = 8;
            PurchWaybillType = 1;
            SalesOrderType = 1;
            PurchOrderType = 2;
            StockFicheType = 13;
            StockSearchType = 3;
            AuthWarehouse = true;
            // DefaultWarehouse starts empty, not null, even though AuthWarehouse starts true. The
            // class does not require a warehouse name when that flag is on.
            DefaultWarehouse = "";
            ChangeFicheTradingGroup = false;
            CustomerLastPrice = true;
            AutoCustomerLastPrice = true;
            PurchasePrice = true;
            WaybillAfterDelivery = false;
            InvoiceAfterDelivery = false;
            LessDelivery = true;
            MoreDelivery = true;
            UpdateOnLogin = true;
            UpdateAfterSave = true;
            // OnlyOwnFiches starts true and OnlyOwnBranch starts false. They are independent
            // flags, so both, either or neither can be true.
            OnlyOwnFiches = true;
            OnlyOwnBranch = false;
            ShowCustomerBalance = true;
            ShowCustomerBalanceDetail = false;
            ChangeSalesmanCode = false;
            EmptyInvoiceNumber = true;
            SalesPrice = true;
            DefaultPrice = true;
            TrackGpsLocation = false;
            ChangeFicheCurrency = true;
            ChangeFicheLineCurrency = true;
            ManualOrderDelivery = true;
            ChangeOrderUnit = false;
            CreateUpdateCommonFiche = false;
            DeleteCommonFiche = false;
            EditOnlyOwnLines = false;
            AddQuickItem = false;
            UpdateOrderFiche = false;
            DeleteOrderFiche = false;
            // OrderSaveStatus is an int code with default 1. It is stored as given, with no range
            // check.
            OrderSaveStatus = 1;
            ShowSalesPriceInCardList = false;
            GPSInfoRequired = false;
            CustomerSelectionByBarcode = false;
            SeeFicheCost = false;
            DetailStockList = true;
            ItemDetailButtonActive = true;
            AutoOpenFavorites = false;
            ShowDiscountAtStartup = false;
            ShowListTotal = true;
            UseNetPrice = true;
            // Both page lists default to comma-separated digits. The customer list begins with 2,
            // and the stock list runs 1 through 6. Both strings are kept exactly as written.
            CustomerDetailPages = "2,1,3,4,5";
            StockDetailPages = "1,2,3,4,5,6";
            ShowOnlyWaitingOrders = false;
            UpdateConfirmedOrder = false;
            UseLineDiscountForNetPrice = false;
            UseDetailStockBalance = true;
            ApplyCampaign = false;
            // The int 200 is widened to the double 200.0. No unit is stated or enforced in this
            // class.
            GPSDistance = 200;
            UpdateLocation = true;
            OffRootProcess = false;
            CreateDocumentNumber = false;
            UseZeroVat = false;
            VisitNotesNotEmpty = false;
            UpdateVisitFiche = false;
            DeleteVisitFiche = false;
            ChangeDocumentType = false;
            ControlTaxNumber = false;
            ValidateEDocumentFields = false;
            UsePromotion = false;
            ChangeUnit = true;
            DeliverAllOrder = true;
            // AvgExpiry and AddDayForCollection start at 0, and DefaultDeliveryPage starts at 1.
            // Like every int setting here, they accept any value, negative ones included.
            AvgExpiry = 0;
            AddDayForCollection = 0;
            DefaultDeliveryPage = 1;
            AddStockLineQuickly = false;
            CombineSerials_Lots = false;
            CopyFiche = true;
            DontShowUpdateWarning = false;
            // Each price or discount control switch starts false with its rate at 0. A new profile
            // therefore reports every control off and every rate 0 until a caller sets them.
            MinPriceControl = false;
            MinPriceRate = 0;
            ApplyMaxDiscount = false;
            MaxDiscRate = 0;
            OpenStockCard = false;
            SalesPriceControl = false;
            SalesPriceRate = 0;
            DontReserve = false;
            WaitFiche = true;
            AvgExpiryForFiche = 0;
            AddDayForFiche = 0;
            // MinimumControlBalance defaults to 1.0. It is the second double setting, next to
            // GPSDistance.
            MinimumControlBalance = 1;
            // ResetVAT is the last assignment. UseFicheDeliveryDate, ChangePaymentPlan and
            // ChangeFichePayplan are never assigned, so a new object reports their field defaults:
            // false, 0 and false.
            ResetVAT = false;
        }

        /// <summary>
        /// SaveType and the properties after it are pass-through accessors. The getter returns the
        /// field, and the setter overwrites it with no validation, event or side effect, so the
        /// last write wins.
        /// </summary>
        public string SaveType
        {
            get { return _SaveType; }
            set { _SaveType = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself, not a new one. Changing its bytes through
        /// one holder of this object changes what every other holder sees.
        /// </summary>
        public byte[] AuthContent
        {
            get { return _AuthContent; }
            set { _AuthContent = value; }
        }

        public string AuthCode
        {
            get { return _AuthCode; }
            set { _AuthCode = value; }
        }

        public string AuthName
        {
            get { return _AuthName; }
            set { _AuthName = value; }
        }

        public bool ManagerReportModule
        {
            get { return _ManagerReportModule; }
            set { _ManagerReportModule = value; }
        }

        public bool StockModule
        {
            get { return _StockModule; }
            set { _StockModule = value; }
        }

        public bool AuthBarcode
        {
            get { return _AuthBarcode; }
            set { _AuthBarcode = value; }
        }

        public bool SeePriceModule
        {
            get { return _SeePriceModule; }
            set { _SeePriceModule = value; }
        }

        public bool CountFicheModule
        {
            get { return _CountFicheModule; }
            set { _CountFicheModule = value; }
        }

        public bool WarehouseFicheModule
        {
            get { return _WarehouseFicheModule; }
            set { _WarehouseFicheModule = value; }
        }

        public bool FastProductionModule
        {
            get { return _FastProductionModule; }
            set { _FastProductionModule = value; }
        }

        public bool StockFicheModule
        {
            get { return _StockFicheModule; }
            set { _StockFicheModule = value; }
        }

        public bool CustomerModule
        {
            get { return _CustomerModule; }
            set { _CustomerModule = value; }
        }

        public bool PurchInvoiceModule
        {
            get { return _PurchInvoiceModule; }
            set { _PurchInvoiceModule = value; }
        }

        public bool SalesInvoiceModule
        {
            get { return _SalesInvoiceModule; }
            set { _SalesInvoiceModule = value; }
        }

        public bool InvoiceListMenu
        {
            get { return _InvoiceListMenu; }
            set { _InvoiceListMenu = value; }
        }

        public bool PurchWaybillModule
        {
            get { return _PurchWaybillModule; }
            set { _PurchWaybillModule = value; }
        }

        public bool SalesWaybillModule
        {
            get { return _SalesWaybillModule; }
            set { _SalesWaybillModule = value; }
        }

        public bool WaybillListMenu
        {
            get { return _WaybillListMenu; }
            set { _WaybillListMenu = value; }
        }

        public bool PurchOrderModule
        {
            get { return _PurchOrderModule; }
            set { _PurchOrderModule = value; }
        }

        public bool SalesOrderModule
        {
            get { return _SalesOrderModule; }
            set { _SalesOrderModule = value; }
        }

        public bool OrderListMenu
        {
            get { return _OrderListMenu; }
            set { _OrderListMenu = value; }
        }

        public bool OrderConfirm
        {
            get { return _OrderConfirm; }
            set { _OrderConfirm = value; }
        }

        public bool DeliveryModule
        {
            get { return _DeliveryModule; }
            set { _DeliveryModule = value; }
        }

        public bool CollectionModule
        {
            get { return _CollectionModule; }
            set { _CollectionModule = value; }
        }

        public bool CashCollection
        {
            get { return _CashCollection; }
            set { _CashCollection = value; }
        }

        public bool CreditCollection
        {
            get { return _CreditCollection; }
            set { _CreditCollection = value; }
        }

        public bool CheckCollection
        {
            get { return _CheckCollection; }
            set { _CheckCollection = value; }
        }

        public bool BondCollection
        {
            get { return _BondCollection; }
            set { _BondCollection = value; }
        }

        public bool CashPayment
        {
            get { return _CashPayment; }
            set { _CashPayment = value; }
        }

        public bool ReportsModule
        {
            get { return _ReportsModule; }
            set { _ReportsModule = value; }
        }

        public bool CompanyModule
        {
            get { return _CompanyModule; }
            set { _CompanyModule = value; }
        }

        public bool ChangeCompany
        {
            get { return _ChangeCompany; }
            set { _ChangeCompany = value; }
        }

        public bool GPSModule
        {
            get { return _GPSModule; }
            set { _GPSModule = value; }
        }

        public bool CurrencyModule
        {
            get { return _CurrencyModule; }
            set { _CurrencyModule = value; }
        }

        public bool CommonFicheModule
        {
            get { return _CommonFicheModule; }
            set { _CommonFicheModule = value; }
        }

        public bool ChangePrice
        {
            get { return _ChangePrice; }
            set { _ChangePrice = value; }
        }

        public bool UseDefinedPrice
        {
            get { return _UseDefinedPrice; }
            set { _UseDefinedPrice = value; }
        }

        public bool ChangeDiscount
        {
            get { return _ChangeDiscount; }
            set { _ChangeDiscount = value; }
        }

        public bool ChangeGeneralDiscount
        {
            get { return _ChangeGeneralDiscount; }
            set { _ChangeGeneralDiscount = value; }
        }

        public bool ChangeVat
        {
            get { return _ChangeVat; }
            set { _ChangeVat = value; }
        }

        public bool OpenCustomerCard
        {
            get { return _OpenCustomerCard; }
            set { _OpenCustomerCard = value; }
        }

        public bool RootTracking
        {
            get { return _RootTracking; }
            set { _RootTracking = value; }
        }

        public bool OrderRootTracking
        {
            get { return _OrderRootTracking; }
            set { _OrderRootTracking = value; }
        }

        /// <summary>
        /// SalesInvoiceType and SalesWaybillType both default to 8 but are separate fields, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public int SalesInvoiceType
        {
            get { return _SalesInvoiceType; }
            set { _SalesInvoiceType = value; }
        }

        public int PurchInvoiceType
        {
            get { return _PurchInvoiceType; }
            set { _PurchInvoiceType = value; }
        }

        public int SalesWaybillType
        {
            get { return _SalesWaybillType; }
            set { _SalesWaybillType = value; }
        }

        public int PurchWaybillType
        {
            get { return _PurchWaybillType; }
            set { _PurchWaybillType = value; }
        }

        public int SalesOrderType
        {
            get { return _SalesOrderType; }
            set { _SalesOrderType = value; }
        }

        public int PurchOrderType
        {
            get { return _PurchOrderType; }
            set { _PurchOrderType = value; }
        }

        public int StockFicheType
        {
            get { return _StockFicheType; }
            set { _StockFicheType = value; }
        }

        public int StockSearchType
        {
            get { return _StockSearchType; }
            set { _StockSearchType = value; }
        }

        public bool AuthWarehouse
        {
            get { return _AuthWarehouse; }
            set { _AuthWarehouse = value; }
        }

        /// <summary>
        /// Holds any text, empty or null included. It is not checked against AuthWarehouse.
        /// </summary>
        public string DefaultWarehouse
        {
            get { return _DefaultWarehouse; }
            set { _DefaultWarehouse = value; }
        }

        public bool ChangeFicheTradingGroup
        {
            get { return _ChangeFicheTradingGroup; }
            set { _ChangeFicheTradingGroup = value; }
        }

        public bool CustomerLastPrice
        {
            get { return _CustomerLastPrice; }
            set { _CustomerLastPrice = value; }
        }

        public bool AutoCustomerLastPrice
        {
            get { return _AutoCustomerLastPrice; }
            set { _AutoCustomerLastPrice = value; }
        }

        public bool PurchasePrice
        {
            get { return _PurchasePrice; }
            set { _PurchasePrice = value; }
        }

        /// <summary>
        /// Unlike most properties here, these three have no explicit field. Callers still see an
        /// ordinary getter and setter, with default values coming from the constructor.
        /// </summary>
        public bool RootModule { get; set; }

        public bool VisitModule { get; set; }

        public bool AdvancedVisitModule { get; set; }

        /// <summary>
        /// WaybillAfterDelivery and InvoiceAfterDelivery both default false and are not exclusive,
        /// so a caller can set both to true at once.
        /// </summary>
        public bool WaybillAfterDelivery
        {
            get { return _WaybillAfterDelivery; }
            set { _WaybillAfterDelivery = value; }
        }

        public bool InvoiceAfterDelivery
        {
            get { return _InvoiceAfterDelivery; }
            set { _InvoiceAfterDelivery = value; }
        }

        /// <summary>
        /// LessDelivery and MoreDelivery both default true. The class allows any pairing, both
        /// false included.
        /// </summary>
        public bool LessDelivery
        {
            get { return _LessDelivery; }
            set { _LessDelivery = value; }
        }

        public bool MoreDelivery
        {
            get { return _MoreDelivery; }
            set { _MoreDelivery = value; }
        }

        public bool UpdateOnLogin
        {
            get { return _UpdateOnLogin; }
            set { _UpdateOnLogin = value; }
        }

        public bool UpdateAfterSave
        {
            get { return _UpdateAfterSave; }
            set { _UpdateAfterSave = value; }
        }

        public bool OnlyOwnFiches
        {
            get { return _OnlyOwnFiches; }
            set { _OnlyOwnFiches = value; }
        }

        public bool OnlyOwnBranch
        {
            get { return _OnlyOwnBranch; }
            set { _OnlyOwnBranch = value; }
        }

        public bool ShowCustomerBalance
        {
            get { return _ShowCustomerBalance; }
            set { _ShowCustomerBalance = value; }
        }

        public bool ShowCustomerBalanceDetail
        {
            get { return _ShowCustomerBalanceDetail; }
            set { _ShowCustomerBalanceDetail = value; }
        }

        public bool ChangeSalesmanCode
        {
            get { return _ChangeSalesmanCode; }
            set { _ChangeSalesmanCode = value; }
        }

        public bool EmptyInvoiceNumber
        {
            get { return _EmptyInvoiceNumber; }
            set { _EmptyInvoiceNumber = value; }
        }

        public bool SalesPrice
        {
            get { return _SalesPrice; }
            set { _SalesPrice = value; }
        }

        public bool DefaultPrice
        {
            get { return _DefaultPrice; }
            set { _DefaultPrice = value; }
        }

        public bool TrackGpsLocation
        {
            get { return _TrackGpsLocation; }
            set { _TrackGpsLocation = value; }
        }

        public bool ChangeFicheCurrency
        {
            get { return _ChangeFicheCurrency; }
            set { _ChangeFicheCurrency = value; }
        }

        public bool ChangeFicheLineCurrency
        {
            get { return _ChangeFicheLineCurrency; }
            set { _ChangeFicheLineCurrency = value; }
        }

        public bool ManualOrderDelivery
        {
            get { return _ManualOrderDelivery; }
            set { _ManualOrderDelivery = value; }
        }

        public bool ChangeOrderUnit
        {
            get { return _ChangeOrderUnit; }
            set { _ChangeOrderUnit = value; }
        }

        /// <summary>
        /// CreateUpdateCommonFiche and DeleteCommonFiche default false, like CommonFicheModule, but
        /// all three are stored separately and none follows another.
        /// </summary>
        public bool CreateUpdateCommonFiche
        {
            get { return _CreateUpdateCommonFiche; }
            set { _CreateUpdateCommonFiche = value; }
        }

        public bool DeleteCommonFiche
        {
            get { return _DeleteCommonFiche; }
            set { _DeleteCommonFiche = value; }
        }

        public bool EditOnlyOwnLines
        {
            get { return _EditOnlyOwnLines; }
            set { _EditOnlyOwnLines = value; }
        }

        public bool AddQuickItem
        {
            get { return _AddQuickItem; }
            set { _AddQuickItem = value; }
        }

        /// <summary>
        /// UpdateOrderFiche and DeleteOrderFiche default false, while SalesOrderModule and
        /// PurchOrderModule default true. No order flag is derived from another.
        /// </summary>
        public bool UpdateOrderFiche
        {
            get { return _UpdateOrderFiche; }
            set { _UpdateOrderFiche = value; }
        }

        public bool DeleteOrderFiche
        {
            get { return _DeleteOrderFiche; }
            set { _DeleteOrderFiche = value; }
        }

        public int OrderSaveStatus
        {
            get { return _OrderSaveStatus; }
            set { _OrderSaveStatus = value; }
        }

        public bool ShowSalesPriceInCardList
        {
            get { return _ShowSalesPriceInCardList; }
            set { _ShowSalesPriceInCardList = value; }
        }

        public bool GPSInfoRequired
        {
            get { return _GPSInfoRequired; }
            set { _GPSInfoRequired = value; }
        }

        public bool CustomerSelectionByBarcode
        {
            get { return _CustomerSelectionByBarcode; }
            set { _CustomerSelectionByBarcode = value; }
        }

        public bool SeeFicheCost
        {
            get { return _SeeFicheCost; }
            set { _SeeFicheCost = value; }
        }

        public bool ApproveDevice
        {
            get { return _ApproveDevice; }
            set { _ApproveDevice = value; }
        }

        public bool DetailStockList
        {
            get { return _DetailStockList; }
            set { _DetailStockList = value; }
        }

        public bool ItemDetailButtonActive
        {
            get { return _ItemDetailButtonActive; }
            set { _ItemDetailButtonActive = value; }
        }

        public bool AutoOpenFavorites
        {
            get { return _AutoOpenFavorites; }
            set { _AutoOpenFavorites = value; }
        }

        public bool ShowDiscountAtStartup
        {
            get { return _ShowDiscountAtStartup; }
            set { _ShowDiscountAtStartup = value; }
        }

        public bool ShowListTotal
        {
            get { return _ShowListTotal; }
            set { _ShowListTotal = value; }
        }

        public bool UseNetPrice
        {
            get { return _UseNetPrice; }
            set { _UseNetPrice = value; }
        }

        /// <summary>
        /// Returned exactly as stored. A reader that splits the default "1,2,3,4,5,6" on commas
        /// gets six items, but it must also handle a null or empty value a caller may have
        /// assigned.
        /// </summary>
        public string StockDetailPages
        {
            get { return _StockDetailPages; }
            set { _StockDetailPages = value; }
        }

        public string CustomerDetailPages
        {
            get { return _CustomerDetailPages; }
            set { _CustomerDetailPages = value; }
        }

        public bool ShowOnlyWaitingOrders
        {
            get { return _ShowOnlyWaitingOrders; }
            set { _ShowOnlyWaitingOrders = value; }
        }

        public bool UpdateConfirmedOrder
        {
            get { return _UpdateConfirmedOrder; }
            set { _UpdateConfirmedOrder = value; }
        }

        public bool UseLineDiscountForNetPrice
        {
            get { return _UseLineDiscountForNetPrice; }
            set { _UseLineDiscountForNetPrice = value; }
        }

        public bool UseDetailStockBalance
        {
            get { return _UseDetailStockBalance; }
            set { _UseDetailStockBalance = value; }
        }

        public bool ApplyCampaign
        {
            get { return _ApplyCampaign; }
            set { _ApplyCampaign = value; }
        }

        /// <summary>
        /// A double, so fractional distances can be stored. The default 200.0 comes from the
        /// constructor.
        /// </summary>
        public double GPSDistance
        {
            get { return _GPSDistance; }
            set { _GPSDistance = value; }
        }

        public bool UpdateLocation
        {
            get { return _UpdateLocation; }
            set { _UpdateLocation = value; }
        }

        public bool OffRootProcess
        {
            get { return _OffRootProcess; }
            set { _OffRootProcess = value; }
        }

        public bool CreateDocumentNumber
        {
            get { return _CreateDocumentNumber; }
            set { _CreateDocumentNumber = value; }
        }

        public bool UseZeroVat
        {
            get { return _UseZeroVat; }
            set { _UseZeroVat = value; }
        }

        public bool VisitNotesNotEmpty
        {
            get { return _VisitNotesNotEmpty; }
            set { _VisitNotesNotEmpty = value; }
        }

        public bool UpdateVisitFiche
        {
            get { return _UpdateVisitFiche; }
            set { _UpdateVisitFiche = value; }
        }

        public bool DeleteVisitFiche
        {
            get { return _DeleteVisitFiche; }
            set { _DeleteVisitFiche = value; }
        }

        public bool ChangeDocumentType
        {
            get { return _ChangeDocumentType; }
            set { _ChangeDocumentType = value; }
        }

        public bool ControlTaxNumber
        {
            get { return _ControlTaxNumber; }
            set { _ControlTaxNumber = value; }
        }

        public bool ValidateEDocumentFields
        {
            get { return _ValidateEDocumentFields; }
            set { _ValidateEDocumentFields = value; }
        }

        public bool UsePromotion
        {
            get { return _UsePromotion; }
            set { _UsePromotion = value; }
        }

        public bool ChangeUnit
        {
            get { return _ChangeUnit; }
            set { _ChangeUnit = value; }
        }

        public bool DeliverAllOrder
        {
            get { return _DeliverAllOrder; }
            set { _DeliverAllOrder = value; }
        }

        public int AvgExpiry
        {
            get { return _AvgExpiry; }
            set { _AvgExpiry = value; }
        }

        public int AddDayForCollection
        {
            get { return _AddDayForCollection; }
            set { _AddDayForCollection = value; }
        }

        public int DefaultDeliveryPage
        {
            get { return _DefaultDeliveryPage; }
            set { _DefaultDeliveryPage = value; }
        }

        public bool AddStockLineQuickly
        {
            get { return _AddStockLineQuickly; }
            set { _AddStockLineQuickly = value; }
        }

        public bool CombineSerials_Lots
        {
            get { return _CombineSerials_Lots; }
            set { _CombineSerials_Lots = value; }
        }

        public bool CopyFiche
        {
            get { return _CopyFiche; }
            set { _CopyFiche = value; }
        }

        public bool DontShowUpdateWarning
        {
            get { return _DontShowUpdateWarning; }
            set { _DontShowUpdateWarning = value; }
        }

        public bool MinPriceControl
        {
            get { return _MinPriceControl; }
            set { _MinPriceControl = value; }
        }

        /// <summary>
        /// Any int is kept as given, with no range check, so negative values or values unrelated to
        /// MinPriceControl can be stored.
        /// </summary>
        public int MinPriceRate
        {
            get { return _MinPriceRate; }
            set { _MinPriceRate = value; }
        }

        public bool ApplyMaxDiscount
        {
            get { return _ApplyMaxDiscount; }
            set { _ApplyMaxDiscount = value; }
        }

        public int MaxDiscRate
        {
            get { return _MaxDiscRate; }
            set { _MaxDiscRate = value; }
        }

        public bool OpenStockCard
        {
            get { return _OpenStockCard; }
            set { _OpenStockCard = value; }
        }

        public bool SalesPriceControl
        {
            get { return _SalesPriceControl; }
            set { _SalesPriceControl = value; }
        }

        public int SalesPriceRate
        {
            get { return _SalesPriceRate; }
            set { _SalesPriceRate = value; }
        }

        public bool DontReserve
        {
            get { return _DontReserve; }
            set { _DontReserve = value; }
        }

        public bool WaitFiche
        {
            get { return _WaitFiche; }
            set { _WaitFiche = value; }
        }

        public int AvgExpiryForFiche
        {
            get { return _AvgExpiryForFiche; }
            set { _AvgExpiryForFiche = value; }
        }

        public int AddDayForFiche
        {
            get { return _AddDayForFiche; }
            set { _AddDayForFiche = value; }
        }

        /// <summary>
        /// Defaults to 1.0 from the constructor. The setter places no limit on sign or size.
        /// </summary>
        public double MinimumControlBalance
        {
            get { return _MinimumControlBalance; }
            set { _MinimumControlBalance = value; }
        }

        /// <summary>
        /// The constructor never assigns this, so it reads false until a caller sets it.
        /// </summary>
        public bool UseFicheDeliveryDate
        {
            get { return _UseFicheDeliveryDate; }
            set { _UseFicheDeliveryDate = value; }
        }

        /// <summary>
        /// An int, not a bool like its neighbours, backed by __ChangePaymentPlan. It reads 0 on a
        /// new object because the constructor never assigns it.
        /// </summary>
        public int ChangePaymentPlan
        {
            get { return __ChangePaymentPlan; }
            set { __ChangePaymentPlan = value; }
        }

        public bool ResetVAT
        {
            get { return _ResetVAT; }
            set { _ResetVAT = value; }
        }

        /// <summary>
        /// Separate from the int ChangePaymentPlan, so setting one does not touch the other. It
        /// reads false on a new object.
        /// </summary>
        public bool ChangeFichePayplan
        {
            get { return _ChangeFichePayplan; }
            set { _ChangeFichePayplan = value; }
        }
    }
}
