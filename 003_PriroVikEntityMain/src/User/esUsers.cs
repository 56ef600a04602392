/*
 * Plain data holders for a user's session and its settings, with no behaviour beyond constructors
 * and property getters. eUser bundles one instance each of eSysUsers, eUserDetail, eAuthorization,
 * eGeneralSettings and eUpdateControl, all created in its constructor, so callers can set nested
 * fields at once without null checks. eSalesman, eGpsTrack and eGeneralSettings are filled in the
 * same way: the constructor sets every default, and several string properties keep a private
 * backing field whose getter turns null into a fixed fallback. No state is shared between
 * instances, and no call order is needed beyond construction.
 */
using System;

namespace PriroVik.EntityMain.User
{
    /// <summary>
    /// Holds a company and user id pair plus the nested objects built below; all numeric ids start
    /// at 0 and the nested objects start as fresh instances with their own defaults.
    /// </summary>
    public class eUser
    {
        public string ProcessType { get; set; }
        /// <summary>
        /// Left null on construction, unlike the nested objects, so readers of this buffer must
        /// check it for null before use.
        /// </summary>
        public byte[] UserContent { get; set; }
        public Int32 CompanyID { get; set; }
        public Int32 UserID { get; set; }
        /// <summary>
        /// The five nested objects are never null right after construction; they only become null
        /// if a caller later assigns null to them.
        /// </summary>
        public eSysUsers SysUser { get; set; }
        public eUserDetail UserDetail { get; set; }
        public eAuthorization AuthorizationDetail { get; set; }
        public eGeneralSettings GeneralSettings { get; set; }
        public eUpdateControl UpdateControl { get; set; }

        public eUser()
        {   
            CompanyID = 0;
            UserID = 0;

            SysUser = new EntityMain.User.eSysUsers();
            UserDetail = new EntityMain.User.eUserDetail();
            AuthorizationDetail = new EntityMain.User.eAuthorization();
            GeneralSettings = new EntityMain.User.eGeneralSettings();
            UpdateControl = new EntityMain.User.eUpdateControl();

            UserContent = null;
            ProcessType = "";
        }
    }

    /// <summary>
    /// Small status record; IsContractActive starts true, so a new object reads as an active
    /// contract until a caller sets it otherwise.
    /// </summary>
    public class eUpdateControl
    {
        public Boolean IsContractActive { get; set; }
        public String DeviceCode { get; set; }
        public String DeviceVersion { get; set; }
        public String ServerVersion { get; set; }
        /// <summary>
        /// Not assigned in the constructor, so it keeps the C# default of false.
        /// </summary>
        public Boolean FromOnline { get; set; }

        public eUpdateControl()
        {
            IsContractActive = true;
            DeviceCode = "";
            DeviceVersion = "";
            ServerVersion = "";
        }
    }

    /// <summary>
    /// Account record; the string fields all start as "" so callers can concatenate or compare them
    /// without null checks right after construction.
    /// </summary>
    public class eSysUsers
    {
        public Int32 ID { get; set; }
        public Int32 ActiveCompany { get; set; }
        public String CompanyName { get; set; }
        public String Code { get; set; }
        public String UserPassword { get; set; }
        public String Name { get; set; }
        public String Surname { get; set; }
        public String Mobile_Phone { get; set; }
        public String Email { get; set; }
        public Boolean isActive { get; set; }
        public Boolean isMobileUser { get; set; }

        public eSysUsers()
        {
            ID = 0;
            // Starts at -1 while every other numeric field in this file starts at 0, so a new
            // object cannot be mistaken for one whose active company is 0.
            ActiveCompany = -1;
            CompanyName = "";
            Code = "";
            UserPassword = "";
            Name = "";
            Surname = "";
            Mobile_Phone = "";
            Email = "";
            isActive = false;
            isMobileUser = false;
        }
    }
    /// <summary>
    /// Each string property reads through a backing field whose getter returns "" when that field
    /// is null, so a null set later, for example from a database value, still reads as an empty
    /// string.
    /// </summary>
    public class eSalesman
    {
        private String _CODE;
        private String _DEFINITION_;
        private String _POSITION_;
        private String _USERNAME;
        private String _TELNUMBER;

        public Int32 LOGICALREF { get; set; }
        public String CODE
        {
            get
            {
                // Example: after CODE = null, reading CODE gives "" and not null; the stored field
                // itself stays null.
                return (_CODE == null ? "" : _CODE);
            }
            set
            {
                _CODE = value;
            }
        }
        public String DEFINITION_
        {
            get
            {
                return (_DEFINITION_ == null ? "" : _DEFINITION_);
            }
            set
            {
                _DEFINITION_ = value;
            }
        }
        public String POSITION_
        {
            get
            {
                return (_POSITION_ == null ? "" : _POSITION_);
            }
            set
            {
                _POSITION_ = value;
            }
        }
        public Int32 ACTIVE { get; set; }
        public Int32 USERID { get; set; }
        /// <summary>
        /// The constructor never assigns USERNAME, but its getter still returns "" because the
        /// backing field starts as null.
        /// </summary>
        public String USERNAME
        {
            get
            {
                return (_USERNAME == null ? "" : _USERNAME);
            }
            set
            {
                _USERNAME = value;
            }
        }
        /// <summary>
        /// FIRMNR, USERID, LOGICALREF and ACTIVE are plain integers with no fallback; all four
        /// start at 0.
        /// </summary>
        public Int32 FIRMNR { get; set; }
        public String TELNUMBER
        {
            get
            {
                return (_TELNUMBER == null ? "" : _TELNUMBER);
            }
            set
            {
                _TELNUMBER = value;
            }
        }

        public eSalesman()
        {
            LOGICALREF = 0;
            CODE = "";
            DEFINITION_ = "";
            POSITION_ = "";
            ACTIVE = 0;
            USERID = 0;
            FIRMNR = 0;
            TELNUMBER = "";
        }
    }

    /// <summary>
    /// Position record stamped with the local date and time when it is created; coordinates are
    /// kept as strings and the transfer flag starts false.
    /// </summary>
    public class eGpsTrack
    {
        private String _ModuleName;
        private String _CustomerName;

        public MobileLanguages.Languages Language { get; set; }
        /// <summary>
        /// UserName, Latitude, Longtitude and Address are plain auto properties, so unlike
        /// ModuleName and CustomerName they can read back as null if null is assigned.
        /// </summary>
        public String UserName { get; set; }
        public DateTime TrackDate { get; set; }
        public String TrackTime { get; set; }
        public String Latitude { get; set; }
        public String Longtitude { get; set; }
        public String Address { get; set; }
        /// <summary>
        /// Starts false in the constructor, so every new track begins as not transferred.
        /// </summary>
        public Boolean IsTransferred { get; set; }
        public String ModuleName
        {
            get
            {
                return (_ModuleName == null ? "" : _ModuleName);
            }
            set
            {
                _ModuleName = value;
            }
        }
        public Int32 RefNo { get; set; }
        public String CustomerName
        {
            get
            {
                return (_CustomerName == null ? "" : _CustomerName);
            }
            set
            {
                _CustomerName = value;
            }
        }

        /// <summary>
        /// Builds a record for the current moment; TrackDate keeps only the date part, with the
        /// time of day set to midnight.
        /// </summary>
        public eGpsTrack()
        {
            Language = MobileLanguages.Languages.TURKISH;
            UserName = "";
            DateTime td = DateTime.Now;
            TrackDate = td.Date;
            // Hour and minute are joined without zero padding, so 9:05 gives "9:5" and 14:30 gives
            // "14:30"; parsing or sorting this string as fixed width will not work.
            TrackTime = DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString();
            // Coordinates start as the text "0" and not as "", so a record with no fix still holds
            // a number-like value.
            Latitude = "0";
            Longtitude = "0";
            Address = "";
            IsTransferred = false;
            ModuleName = "";
            RefNo = 0;
            CustomerName = "";
        }
    }

    /// <summary>
    /// Company-wide settings; the constructor fills every field, including the ones declared after
    /// it, since member order in a C# class does not affect initialisation.
    /// </summary>
    public class eGeneralSettings
    {
        /// <summary>
        /// Backing fields for DefaultCurrencyCode and DefaultCurrencyDecimal, whose getters fall
        /// back to "TL" and "KURUŞ" when the field is null.
        /// </summary>
        private string _DefaultCurrencyCode;
        private string _DefaultCurrencyDecimal;

        /// <summary>
        /// Byte buffer that starts as null, as eUser.UserContent does, so it must be null-checked
        /// before use.
        /// </summary>
        public Byte[] Content { get; set; }
        public Boolean LanguageSupport { get; set; }
        public String CurrencyType { get; set; }
        public Double GeneralVat { get; set; }              //Genel Kdv
        public Int32 UnitDecimal { get; set; }              //Miktar Ondalık Hanesi
        public Int32 PriceDecimal { get; set; }             //Birim Fiyat Ondalık Hanesi
        public Int32 CurrencyDecimal { get; set; }          //Döviz Ondalık Hanesi        
        public Int32 TotalDecimal { get; set; }             //Toplam Tutar Ondalık Hanesi
        public Int32 DiscountDecimal { get; set; }          //Yüzde İskonto Ondalık Hanesi
        public Boolean CombineSameCode { get; set; }        //Aynı Kodlardan Birleştir
        /// <summary>
        /// Integer setting, separate from the Boolean NegBalCont; this one starts at 0 while
        /// NegBalCont starts true, so code that reads one of them does not see the other.
        /// </summary>
        public Int32 NegativeBalCont { get; set; }          //Negatif Bakiye Kontrol
        public Int32 EmptyPriceControl { get; set; }        //Boş Fiyat Kontrolu
        public Boolean UseSaleCondition { get; set; }       //B.Artan Satış Koşulu Kullanma
        public int PrinterCount { get; set; }               //Printer 
        public Boolean UsingEinvoice { get; set; }          //E-fatura Kullanılıyormu
        public Boolean UsingEWaybill { get; set; }          //E-İrsaliye kullanılıyormu
        public int DefaultEInvoiceSenaryo { get; set; }     //Efatura Varsayılan senaryo değeri
        public int WarehouseDocumentType { get; set; }      //Depo belgelerinde ön ödeme bakiye kullanımı (0:Seçiniz,1:İrsaliye,2:Fatura)
        public String CompanyLogo { get; set; }             // Şirkete Ait Logo
        public Boolean OutOfPeriodProcess { get; set; }     //Dönem dışı işlem yapılabilsin mi
        public Boolean GetStockPictures { get; set; }       //Malzemelerin resimleri tabledan çekilsinmi
        public Boolean UseUpperCase { get; set; }           //Aktarılacak metinler büyük harf olarak aktarılsın
        public Boolean UseForGSM { get; set; }              //GSM cihazlarda kullanılıyormu?
        public String DeliveryCode { get; set; }            //Irsaliyede gonder kodu
        public Boolean CalculateItemSize { get; set; }      //Malzemelerde Size aktarılsın mı
        public Boolean UseItemUnitArea { get; set; }        //Cihaza yüklenecek Malzeme-Birim-Alan bilgisi kullanılacakmı
        public Boolean UseDefinedArea { get; set; }         //Tanımlanan alanlar binbir defa yüklensin mi
        public Int32 GenExchangeType { get; set; }          //Genel Döviz Tipi Kuru
        public Int32 LineExchangeType { get; set; }         //Satır Döviz Tipi Kuru
        //---------------------------------------------------
        public Boolean OrderByShelfCode { get; set; }                       //Depo Raflarına göre sıralansın mı
        public String WarehouseShelfArea { get; set; }                      //Depo Raf Alan
        public Boolean DifferentSalesmanCode { get; set; }                  //Malzeme Bakiyele da Satıcı Kodu Belli mi
        public Int32 NegativeBalanceControlType { get; set; }               //Negatif Bakiye Kontrol Tipi(0:Sorum,1:Engelle,2:Uyar)
        public Int32 NegativeBalanceControlArea { get; set; }               //Negatif Bakiye Kontol Alanı(0:Belge Seviyesi,1:Satır Seviyesi)
        /// <summary>
        /// These criteria strings hold comma-separated lists; the defaults are "CODE,NAME" and
        /// "CODE,DEFINITION_", and StockCategoryCriteria ends with a comma, so splitting it on
        /// commas gives an empty last entry.
        /// </summary>
        public String StockSearchCriteria { get; set; }
        public String StockCategoryCriteria { get; set; }
        public String StockCardType { get; set; }
        public String CustomerSearchCriteria { get; set; }
        public String CostPriceOrder { get; set; }
        public Boolean DifferentCurrencyTable { get; set; }                 //Malzeme bakiyelerinde Döviz Tablosu farklı mı?
        /// <summary>
        /// PictureQuality starts at 1, and the image size limits start at 500 wide by 400 high.
        /// </summary>
        public Int32 PictureQuality { get; set; }
        public Int32 MaxImageWidth { get; set; }
        public Int32 MaxImageHeight { get; set; }
        public Int32 DefaultUnitNumber { get; set; }
        public Int32 DefaultPrintUnitNumber { get; set; }
        /// <summary>
        /// Boolean setting that starts true; kept apart from the integer NegativeBalCont and from
        /// NegativeBalanceControlType.
        /// </summary>
        public Boolean NegBalCont { get; set; }
        public Boolean PriceControl { get; set; }
        //-----------------------------------------------------------
        public Boolean EnablePrepaidSales { get; set; }                     //On Odemeli SatışAktif mi(PrepaidSales=OnOdeme)
        public String PrepaymentSpecode { get; set; }                       //On Odeme Belgesi icin ozel kod
        public Boolean PrepaymentOrderSuggestion { get; set; }              //On Odemeli siparislerde kullanıma verilen miktar siparis fisine aktarılsınmı
        public Boolean PrepaymentWaybillInputs { get; set; }                //Ön Ödemeli İrsaliye girlişlerinde kullanıma verilen miktar dosyaya aktarılsın mı
        public Boolean PrepaymentInvoiceInputs { get; set; }                //Ön Ödeme Faturada Giriş yapılabilsinmi
        public Int32 PrepayLimitExceededStatus { get; set; }                //Ön Odemenin Limit asildiginda iki firma arasında mı çalışılıyor(0:Cutomer ,1:Office,2:both)
        public Boolean PrepaymentVatIncluded { get; set; }                  //KDv Dahil mi
        public Boolean PrepaymentUseOnline { get; set; }                    //On Odeme Sistemi Buluttan izlesin mi
        //------------------------------------------------------------
        public Boolean UseCampaign { get; set; }                            //Satis Kampanyaları Kullanılsın
        public Boolean ApplyBalanceForOrder { get; set; }                   //Siparis icin Bakuye kontrolu yapılsınmı
        public Boolean ApplyBalanceForVariant { get; set; }                 //Varyasyonlu Malaemelerde bakiye kontrolu yapılsınmı
        public Boolean BranchWarehouseRelation { get; set; }                //Depo is yeri iliskisi kullanılıyormu
        public Boolean UseProject { get; set; }                             //Proje Bilgisi Kullanılsinmi
        public Boolean UseGeneralWarehouseBalance { get; set; }             //Belge  de Genel Depodan satırlara aktarılsınmı
        public Boolean UseSystemDocNumber { get; set; }                     //Belge numaralandırma sistemde otomatikmi
        public Boolean UseOnlyMainUnit { get; set; }                        //Sadece Ana Birim Kullanılsin
        public Int32 WarehousePrice { get; set; }                           //Depo Raporu fiyat tipi(Maliyet 1:SA-YO-TA,2:SA-TA-YO)
        public Boolean UnitlyBarcodeActive { get; set; }                    //Unitly Barcode aktif edilsinmi
        public Boolean ContainsUnicode { get; set; }                        //Cihaza yuklenen  dosyalarda unicode kullanılacakmı
        public Boolean OrderPaymentEnabled { get; set; }                    //Siparislerde odeme plani alınsımı
        public Boolean FillAccCodes { get; set; }                           //Carilere ait muhaseebe koyualrı doldurulsun mı
        public Boolean OrderTransCurrencyUpdate { get; set; }               //Siparis fisi islem dovizi guncellensin mi
        public Boolean OrderPriceCurrencyUpdate { get; set; }               //Siparis Fisi Fiyat tablosu dise kuru guncelenynsinmi
        public Boolean DifferentWarehouse { get; set; }                     //Siparis fislerinde iade fisleri farklı deposuna yazlsınmı
        public Boolean DontShowNegativeBalance { get; set; }                //Belgelerde  genel depoda negatif bakiyesi olan stoklar gozukmesinmi
        public bool UseAdvancedVisit { get; set; }                  // Gelişmiş ziyaret aktif edilsinmi

        /// <summary>
        /// Sets every default; decimal places start at 0 for quantities and discounts, 2 for prices
        /// and totals and 4 for exchange values.
        /// </summary>
        public eGeneralSettings()
        {
            LanguageSupport = false;
            Content = null;
            CurrencyType = "MBFOREXSELLING";
            // GeneralVat is a plain double starting at 8.0; no range check is applied on set.
            GeneralVat = 8.0;
            UnitDecimal = 0;
            PriceDecimal = 2;
            CurrencyDecimal = 4;
            TotalDecimal = 2;
            DiscountDecimal = 0;
            CombineSameCode = false;
            NegativeBalCont = 0;
            EmptyPriceControl = 0;
            UseSaleCondition = false;
            PrinterCount = 1;
            UsingEinvoice = false;
            UsingEWaybill = false;
            DefaultEInvoiceSenaryo = 1;  //BASIC senaryo
            WarehouseDocumentType = 0; 
            CompanyLogo = "";
            OutOfPeriodProcess = false;
            GetStockPictures = false;
            UseUpperCase = true;
            UseForGSM = false;
            DeliveryCode = "";
            CalculateItemSize = false;
            UseDefinedArea = false;
            UseItemUnitArea = true;
            // GenExchangeType starts at 2 and LineExchangeType at 0, so the two exchange settings
            // start out different.
            GenExchangeType = 2;
            LineExchangeType = 0;
            WarehouseShelfArea = "";
            DifferentSalesmanCode = false;
            NegativeBalanceControlType = 0;
            NegativeBalanceControlArea = 0;
            StockSearchCriteria = "CODE,NAME";
            StockCategoryCriteria = "STGRPCODE,";
            CustomerSearchCriteria = "CODE,DEFINITION_";
            StockCardType = "1,2,10,11,12,13"; //Normal Malzeme,Hizmetler,Envanter,Masraf,Demirbas,Sabit Kıymet tipleri aktarılsın
            CostPriceOrder = "SA-YOA-TA";
            DifferentCurrencyTable = false;
            PictureQuality = 1;
            MaxImageWidth = 500;
            MaxImageHeight = 400;
            DefaultUnitNumber = 1;
            DefaultPrintUnitNumber = 2;
            EnablePrepaidSales = false;
            PrepaymentSpecode = "ONODEMELI";
            PrepaymentOrderSuggestion = false;
            PrepaymentWaybillInputs = false;
            PrepaymentInvoiceInputs = false; 
            // Starts at 1, the middle value in the 0 to 2 range given on its property.
            PrepayLimitExceededStatus = 1;
            PrepaymentVatIncluded = false;
            PrepaymentUseOnline = false;
            NegBalCont = true;
            PriceControl = true;
            UseCampaign = false;
            // AutoUpdateCurrencyRate, DefaultCurrencyNo and PictureCount are declared below the
            // constructor but are still set here.
            AutoUpdateCurrencyRate = true;
            // Goes through the property setter into the backing field; the null fallback in the
            // getter only matters if a caller later assigns null.
            DefaultCurrencyCode = "TL";
            DefaultCurrencyDecimal = "KURUŞ";
            DefaultCurrencyNo = 160;
            PictureCount = 50;
            ApplyBalanceForOrder = true;
            ApplyBalanceForVariant = true;
            BranchWarehouseRelation = true;
            UseProject = false;
            UseGeneralWarehouseBalance = true;
            UseSystemDocNumber = true;
            UseOnlyMainUnit = false;
            WarehousePrice = 0;
            UnitlyBarcodeActive = false;
            ContainsUnicode = false;
            OrderPaymentEnabled = false;
            FillAccCodes = false;
            OrderTransCurrencyUpdate = false;
            OrderPriceCurrencyUpdate = false;
            // DifferentWarehouse starts true, one of the few order-related flags here that start
            // enabled.
            DifferentWarehouse = true;
            DontShowNegativeBalance = false;
            UseAdvancedVisit = false;
        }
        /// <summary>
        /// Plain integer with no fallback; it starts at 160 from the constructor and stays there
        /// unless a caller sets it.
        /// </summary>
        public int DefaultCurrencyNo { get; set; } //Varsayılan dövizin kodu, değiştirmeye gerek yok
        public string DefaultCurrencyCode
        {
            get
            {
                // Example: after DefaultCurrencyCode = null, reading it gives "TL"; an empty
                // string is kept as "" because only null is replaced.
                return (_DefaultCurrencyCode == null ? "TL" : _DefaultCurrencyCode);
            }
            set
            {
                _DefaultCurrencyCode = value;
            }
        }    //varsayılan dövizi
        public string DefaultCurrencyDecimal
        {
            get
            {
                // Same rule as DefaultCurrencyCode: a null field reads as "KURUŞ", while any other
                // value, "" included, is returned unchanged.
                return (_DefaultCurrencyDecimal == null ? "KURUŞ" : _DefaultCurrencyDecimal);
            }
            set
            {
                _DefaultCurrencyDecimal = value;
            }
        }
        /// <summary>
        /// Starts at 50 in the constructor; no upper or lower bound is applied on set.
        /// </summary>
        public int PictureCount { get; set; }  //Ürüne ait resim sayısı
        /// <summary>
        /// Starts true in the constructor, so automatic rate updates are on unless a caller turns
        /// them off.
        /// </summary>
        public Boolean AutoUpdateCurrencyRate { get; set; }         //Kurlar internetten otomatik güncellensinmi
    }
}
