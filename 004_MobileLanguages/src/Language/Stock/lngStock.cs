
/*
 * Supplies the display text for stock and warehouse screens in one of several languages, chosen by
 * a single static language value. Constructing an lngStock stores its language argument in a
 * static field. Every static string property below then switches on that field each time it is
 * read, returning the text for the TURKISH, ENGLISH, ARABIC, GERMANY or SORANI case, or the
 * English text of its default arm. Because the field is static, all callers share one language and
 * the most recent constructor call decides it; reading a label needs no instance. Construct the
 * object with the wanted language before reading labels, since a read made earlier sees
 * default(Languages), the enum's zero value.
 */
namespace MobileLanguages.Language.Stock
{
    /// Control Name + lng = My Class Name
    public class lngStock : LanguageBase
    {

        /// <summary>
        /// Backing store for SelectedLanguage, held once for the whole process rather than per
        /// object. Every getter below reads it on each access, so after an assignment the next read
        /// of any label returns the new language. Strings a caller has already taken keep the
        /// language they were read in.
        /// </summary>
        private static Languages _SelectedLanguage;
        /// <summary>
        /// Protected, so outside this class and derived types the only way to change the language
        /// is to construct an lngStock. The accessors add no checks, so any Languages value is
        /// stored as given, including one with no case in the switches below; such a value is later
        /// served by the default arms.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }

        /// <summary>
        /// C# runs the LanguageBase constructor with LNG before this body, then the body overwrites
        /// the shared static language. Example: after new lngStock(Languages.ENGLISH), reading
        /// lngStock.Barcode gives "Barcode"; after a later new lngStock(Languages.TURKISH), the
        /// same read gives "Barkod". Nothing synchronizes the assignment, so when constructors run
        /// at the same time, the last one to assign decides the language for everyone.
        /// </summary>
        public lngStock(Languages LNG) : base(LNG)
        {
            // The static getters depend only on this assignment. Without it they would keep
            // whatever language an earlier constructor set, or the enum's zero value if none had
            // run.
            SelectedLanguage = LNG;
        }

        /// <summary>
        /// Label for warehouse documents. Every property in this class follows the same shape: one
        /// switch on the shared language, one return per named case, and a default arm holding the
        /// English text. Adding a Languages member therefore means adding a case to each property,
        /// or that language gets the English default.
        /// </summary>
        public static string WarehouseFiche
        {
            get
            {
                // The switch runs on every read and nothing is cached, which is what lets a
                // language change take effect without rebuilding anything. Trace: with TURKISH
                // selected this returns "Ambar Fişi"; with ENGLISH it returns "Warehouse
                // Documents".
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ambar Fişi";
                    case Languages.ENGLISH: return "Warehouse Documents";
                    case Languages.ARABIC: return "وثائق مستودع";
                    case Languages.GERMANY: return "Warehouse Documents";
                    case Languages.SORANI: return "پسولەی کۆگا";
                    // Reached by any Languages value without its own case, including an integer
                    // cast to the enum that matches no named member. It returns the ENGLISH text
                    // verbatim.
                    default: return "Warehouse Documents";
                }
            }
        }

        /// <summary>
        /// Label for count documents, built like WarehouseFiche. The default arm repeats the
        /// ENGLISH string rather than sharing it, so an English wording change has to be made in
        /// both arms to stay consistent.
        /// </summary>
        public static string CountFiche
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sayım Fişi";
                    case Languages.ENGLISH: return "Count Documents";
                    case Languages.ARABIC: return "وثائق التعداد";
                    case Languages.GERMANY: return "Count Documents";
                    case Languages.SORANI: return "پسوڵەی سەرژمێری";
                    default: return "Count Documents";
                }
            }
        }

        /// <summary>
        /// Label for fast production. It is separate from Production below; in Turkish it shares
        /// its first word with QuickOperation, but the two labels are edited independently.
        /// </summary>
        public static string FastProduction
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Hızlı Üretim";
                    case Languages.ENGLISH: return "Fast Production";
                    case Languages.ARABIC: return "إنتاج سريع";
                    case Languages.GERMANY: return "Fast Production";
                    case Languages.SORANI: return "إنتاج سريع";
                    default: return "Fast Production";
                }
            }
        }

        /// <summary>
        /// Label for consumables documents. Its English text, "Consumable", is singular and has no
        /// "Documents" suffix, unlike WarehouseFiche and CountFiche.
        /// </summary>
        public static string ConsumablesFiche
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sarf";
                    case Languages.ENGLISH: return "Consumable";
                    case Languages.ARABIC: return "إيصال استهلاك";
                    case Languages.GERMANY: return "Consumable";
                    case Languages.SORANI: return "Consumable";
                    default: return "Consumable";
                }
            }
        }

        /// <summary>
        /// Label for production, the plain form of FastProduction. Changing one does not change the
        /// other, since each property holds its own literal strings.
        /// </summary>
        public static string Production
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Üretim";
                    case Languages.ENGLISH: return "Production";
                    case Languages.ARABIC: return "إنتاج";
                    case Languages.GERMANY: return "Production";
                    case Languages.SORANI: return "Production";
                    default: return "Production";
                }
            }
        }

        /// <summary>
        /// Label for searching products. Its English text uses "Item" while the property name says
        /// Product, so searching by visible English text finds "Search Item" rather than the name.
        /// </summary>
        public static string SearchProduct
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün Ara";
                    case Languages.ENGLISH: return "Search Item";
                    case Languages.ARABIC: return "بحث المنتج";
                    case Languages.GERMANY: return "Search Item";
                    case Languages.SORANI: return "گەران بەدوای بابەت";
                    default: return "Search Item";
                }
            }
        }

        /// <summary>
        /// Label for the stock card, shown in English as "Item Card". NewItemcard further down
        /// carries the same wording with a "New" prefix, so a rename of one may call for a matching
        /// change there.
        /// </summary>
        public static string StockCard
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Stok Kartı";
                    case Languages.ENGLISH: return "Item Card";
                    case Languages.ARABIC: return "منتجات";
                    case Languages.GERMANY: return "Item Card";
                    case Languages.SORANI: return "کارتی کەرستە";
                    default: return "Item Card";
                }
            }
        }

        /// <summary>
        /// Label for the service card, the service counterpart of StockCard. ServicesList further
        /// down is the matching list label.
        /// </summary>
        public static string ServiceCard
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Hizmet Kartı";
                    case Languages.ENGLISH: return "Service Card";
                    case Languages.ARABIC: return "الخدمات";
                    case Languages.GERMANY: return "Service Card";
                    case Languages.SORANI: return "کارتی خزمەتگوزاری";
                    default: return "Service Card";
                }
            }
        }

        /// <summary>
        /// Combined label that joins code and name with a slash in one string. Code and Name
        /// further down give each part alone, so a wording change for either part may need to be
        /// repeated here.
        /// </summary>
        public static string CodeName
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kod/Ad";
                    case Languages.ENGLISH: return "Code/Name";
                    case Languages.ARABIC: return "الرمز/الاسم";
                    case Languages.GERMANY: return "Code/Name";
                    case Languages.SORANI: return "کۆد/ ناو";
                    default: return "Code/Name";
                }
            }
        }

        /// <summary>
        /// Label for barcodes. This is the property used in the constructor's worked example:
        /// "Barcode" under ENGLISH, "Barkod" under TURKISH.
        /// </summary>
        public static string Barcode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Barkod";
                    case Languages.ENGLISH: return "Barcode";
                    case Languages.ARABIC: return "الباركود";
                    case Languages.GERMANY: return "Barcode";
                    case Languages.SORANI: return "باركؤد";
                    default: return "Barcode";
                }
            }
        }

        /// <summary>
        /// Label for the camera. It returns the same text for ENGLISH and the default arm, as every
        /// property here does.
        /// </summary>
        public static string Camera
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kamera";
                    case Languages.ENGLISH: return "Camera";
                    case Languages.ARABIC: return "كاميرا";
                    case Languages.GERMANY: return "Camera";
                    case Languages.SORANI: return "کامێرا";
                    default: return "Camera";
                }
            }
        }

        /// <summary>
        /// Label for a group. CloseThisGroup and CloseAllGroup further down build on the same word
        /// but are separate strings.
        /// </summary>
        public static string Group
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Grup";
                    case Languages.ENGLISH: return "Group";
                    case Languages.ARABIC: return "مجموعة";
                    case Languages.GERMANY: return "Group";
                    case Languages.SORANI: return "گروپ";
                    default: return "Group";
                }
            }
        }

        /// <summary>
        /// Label for pictures. Turkish uses "Resim"; every other language keeps its own literal in
        /// its own case.
        /// </summary>
        public static string Picture
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Resim";
                    case Languages.ENGLISH: return "Picture";
                    case Languages.ARABIC: return "صور";
                    case Languages.GERMANY: return "Picture";
                    case Languages.SORANI: return "ويَنة";
                    default: return "Picture";
                }
            }
        }

        /// <summary>
        /// Heading for the product list, paired with ServicesList below. The English text is
        /// "Products List", with a plural first word.
        /// </summary>
        public static string ProductsList
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün Listesi";
                    case Languages.ENGLISH: return "Products List";
                    case Languages.ARABIC: return "قائمة المنتجات";
                    case Languages.GERMANY: return "Products List";
                    case Languages.SORANI: return "لیستی بەرهەم";
                    default: return "Products List";
                }
            }
        }

        /// <summary>
        /// Heading for the service list, paired with ProductsList above. Unlike that one, its
        /// English text uses the singular, "Service List".
        /// </summary>
        public static string ServicesList
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Hizmet Listesi";
                    case Languages.ENGLISH: return "Service List";
                    case Languages.ARABIC: return "قائمة الخدمات";
                    case Languages.GERMANY: return "Service List";
                    case Languages.SORANI: return "لیستی خزمەتگوزاری";
                    default: return "Service List";
                }
            }
        }

        /// <summary>
        /// Label for a code alone; CodeName above combines it with the name.
        /// </summary>
        public static string Code
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kod";
                    case Languages.ENGLISH: return "Code";
                    case Languages.ARABIC: return "رمز";
                    case Languages.GERMANY: return "Code";
                    case Languages.SORANI: return "كؤد";
                    default: return "Code";
                }
            }
        }

        /// <summary>
        /// Label for a name alone, the second half of what CodeName shows together. The Turkish
        /// text is "Adı", the possessive form, not a bare noun.
        /// </summary>
        public static string Name
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Adı";
                    case Languages.ENGLISH: return "Name";
                    case Languages.ARABIC: return "اسم";
                    case Languages.GERMANY: return "Name";
                    case Languages.SORANI: return "ناو";
                    default: return "Name";
                }
            }
        }

        /// <summary>
        /// Label for a unit. OrderUnit and DeliveryUnit below add a qualifier in every language, so
        /// this one is the unqualified base form.
        /// </summary>
        public static string Unit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Birim";
                    case Languages.ENGLISH: return "Unit";
                    case Languages.ARABIC: return "وحدة";
                    case Languages.GERMANY: return "Unit";
                    case Languages.SORANI: return "یەکە";
                    default: return "Unit";
                }
            }
        }

        /// <summary>
        /// Label for a plain quantity. OrderQuantity, DeliveryQuantity, SalesQuantities and
        /// MoreQuantity each qualify it and are kept as separate strings.
        /// </summary>
        public static string Quantity
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Miktar";
                    case Languages.ENGLISH: return "Quantity";
                    case Languages.ARABIC: return "كمية";
                    case Languages.GERMANY: return "Quantity";
                    case Languages.SORANI: return "برِ";
                    default: return "Quantity";
                }
            }
        }

        /// <summary>
        /// Label for the ordered quantity, paired with OrderUnit. The Turkish text uses the
        /// possessive "Miktarı".
        /// </summary>
        public static string OrderQuantity
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sipariş Miktarı";
                    case Languages.ENGLISH: return "Order Quantity";
                    case Languages.ARABIC: return "كمية الطلب";
                    case Languages.GERMANY: return "Order Quantity";
                    case Languages.SORANI: return "رێژەی داواکاری";
                    default: return "Order Quantity";
                }
            }
        }

        /// <summary>
        /// Label for the order unit, paired with OrderQuantity above. Its Turkish text ends in
        /// "Birimi", parallel to DeliveryUnit.
        /// </summary>
        public static string OrderUnit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sipariş Birimi";
                    case Languages.ENGLISH: return "Order Unit";
                    case Languages.ARABIC: return "وحدة الطلب";
                    case Languages.GERMANY: return "Order Unit";
                    case Languages.SORANI: return "یەکەی ئۆردەر";
                    default: return "Order Unit";
                }
            }
        }

        /// <summary>
        /// Label for the delivery unit, paired with DeliveryQuantity. The pairing mirrors OrderUnit
        /// and OrderQuantity.
        /// </summary>
        public static string DeliveryUnit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Teslim Birimi";
                    case Languages.ENGLISH: return "Delivery Unit";
                    case Languages.ARABIC: return "وحدة التسليم";
                    case Languages.GERMANY: return "Delivery Unit";
                    case Languages.SORANI: return "یەکەی رادەست کردن";
                    default: return "Delivery Unit";
                }
            }
        }

        /// <summary>
        /// Label for the delivered quantity, the delivery counterpart of OrderQuantity. It ends in
        /// "Miktarı" in Turkish, like OrderQuantity.
        /// </summary>
        public static string DeliveryQuantity
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Teslim Miktarı";
                    case Languages.ENGLISH: return "Delivery Quantity";
                    case Languages.ARABIC: return "كمية التسليم";
                    case Languages.GERMANY: return "Delivery Quantity";
                    case Languages.SORANI: return "چەندیەتی رادەست کردن";
                    default: return "Delivery Quantity";
                }
            }
        }

        /// <summary>
        /// Singular price label. Prices below is the plural heading, and GrossPrice, NetPrice,
        /// CurrencyPrice and the currency variants are separate qualified labels.
        /// </summary>
        public static string Price
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fiyat";
                    case Languages.ENGLISH: return "Price";
                    case Languages.ARABIC: return "السعر";
                    case Languages.GERMANY: return "Price";
                    case Languages.SORANI: return "نرخ";
                    default: return "Price";
                }
            }
        }

        /// <summary>
        /// Bare "Net" label. The ENGLISH and TURKISH arms return identical text, so changing one
        /// without the other makes the two languages differ here.
        /// </summary>
        public static string Net
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Net";
                    case Languages.ENGLISH: return "Net";
                    case Languages.ARABIC: return "الصافي";
                    case Languages.GERMANY: return "Net";
                    case Languages.SORANI: return "پوخت";
                    default: return "Net";
                }
            }
        }

        /// <summary>
        /// Plural heading for prices, the plural of Price above. DefinedPrices further down is a
        /// different heading.
        /// </summary>
        public static string Prices
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fiyatlar";
                    case Languages.ENGLISH: return "Prices";
                    case Languages.ARABIC: return "أسعار";
                    case Languages.GERMANY: return "Prices";
                    case Languages.SORANI: return "نرخەکان";
                    default: return "Prices";
                }
            }
        }

        /// <summary>
        /// Label for a price in foreign currency. Its Turkish text, "Döviz Fiyat", puts the
        /// currency word first, as CurrencyGrossPrice and CurrencyNetPrice do with "Döviz" last.
        /// </summary>
        public static string CurrencyPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Döviz Fiyat";
                    case Languages.ENGLISH: return "Currency Price";
                    case Languages.ARABIC: return "سعر الصرف";
                    case Languages.GERMANY: return "Currency Price";
                    case Languages.SORANI: return "نرخى دراو";
                    default: return "Currency Price";
                }
            }
        }

        /// <summary>
        /// Label for an amount total. Its Turkish text is "Tutar", which NetTotal below extends to
        /// "Net Tutar".
        /// </summary>
        public static string Total
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Tutar";
                    case Languages.ENGLISH: return "Total";
                    case Languages.ARABIC: return "مجموع";
                    case Languages.GERMANY: return "Total";
                    case Languages.SORANI: return "برِ";
                    default: return "Total";
                }
            }
        }

        /// <summary>
        /// Label for the gross price, the counterpart of NetPrice below. CurrencyGrossPrice is the
        /// foreign-currency form.
        /// </summary>
        public static string GrossPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Brüt Fiyat";
                    case Languages.ENGLISH: return "Gross Price";
                    case Languages.ARABIC: return "السعر الاجمالي";
                    case Languages.GERMANY: return "Gross Price";
                    case Languages.SORANI: return "نرخی گشتی";
                    default: return "Gross Price";
                }
            }
        }

        /// <summary>
        /// Label for the net price, paired with GrossPrice. The English arms read "Net Price",
        /// while the bare Net label above is a separate string.
        /// </summary>
        public static string NetPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Net Fiyat";
                    case Languages.ENGLISH: return "Net Price";
                    case Languages.ARABIC: return "السعر الصافي";
                    case Languages.GERMANY: return "Net Price";
                    case Languages.SORANI: return "نرخی روونی بابەت";
                    default: return "Net Price";
                }
            }
        }

        /// <summary>
        /// Label for the gross price in foreign currency. Its English text is "Gross Currency"
        /// without the word Price, so it is shorter than the property name suggests.
        /// </summary>
        public static string CurrencyGrossPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Brüt Döviz";
                    case Languages.ENGLISH: return "Gross Currency";
                    case Languages.ARABIC: return "العملة الاجمالية";
                    case Languages.GERMANY: return "Gross Currency";
                    case Languages.SORANI: return "نرخی گشتی دراوی بیانی";
                    default: return "Gross Currency";
                }
            }
        }

        /// <summary>
        /// Label for the net price in foreign currency, paired with CurrencyGrossPrice. The English
        /// text again omits Price: "Net Currency".
        /// </summary>
        public static string CurrencyNetPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Net Döviz";
                    case Languages.ENGLISH: return "Net Currency";
                    case Languages.ARABIC: return "صافي العملة";
                    case Languages.GERMANY: return "Net Currency";
                    case Languages.SORANI: return "نرخی روونی دراوی بیانی";
                    default: return "Net Currency";
                }
            }
        }

        /// <summary>
        /// Label for the net total. It parallels Total above with a "Net" prefix in both the
        /// English and Turkish texts.
        /// </summary>
        public static string NetTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Net Tutar";
                    case Languages.ENGLISH: return "Net Total";
                    case Languages.ARABIC: return "المجموع الصافي";
                    case Languages.GERMANY: return "Net Total";
                    case Languages.SORANI: return "برِى ثارةى كؤتايى";
                    default: return "Net Total";
                }
            }
        }

        /// <summary>
        /// Heading for the latest purchase prices, paired with LatestSalesPrices below.
        /// PurchasePrice further down is the single-value label.
        /// </summary>
        public static string LatestBuyingPrices
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Son Alış Fiyatları";
                    case Languages.ENGLISH: return "Latest Buying Prices";
                    case Languages.ARABIC: return "أحدث أسعار الشراء";
                    case Languages.GERMANY: return "Latest Buying Prices";
                    case Languages.SORANI: return "نرخی کۆتایی کڕین";
                    default: return "Latest Buying Prices";
                }
            }
        }

        /// <summary>
        /// Heading for the latest sales prices, paired with LatestBuyingPrices above. SalesPrice
        /// further down is the single-value label.
        /// </summary>
        public static string LatestSalesPrices
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Son Satış Fiyatları";
                    case Languages.ENGLISH: return "Latest Sales Prices";
                    case Languages.ARABIC: return "أحدث أسعار المبيعات";
                    case Languages.GERMANY: return "Latest Sales Prices";
                    case Languages.SORANI: return "نرخی کۆتایی فرۆشتن";
                    default: return "Latest Sales Prices";
                }
            }
        }

        /// <summary>
        /// Label for the purchase price, the single-value form related to LatestBuyingPrices. Each
        /// arm returns its own literal.
        /// </summary>
        public static string PurchasePrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Alış Fiyatı";
                    case Languages.ENGLISH: return "Purchase Price";
                    case Languages.ARABIC: return "سعر الشراء";
                    case Languages.GERMANY: return "Purchase Price";
                    case Languages.SORANI: return "سعر الشراء";
                    default: return "Purchase Price";
                }
            }
        }

        /// <summary>
        /// Label for the sales price, paired with PurchasePrice above. The Turkish texts of the two
        /// differ only in their first word, "Satış" versus "Alış".
        /// </summary>
        public static string SalesPrice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Satış Fiyatı";
                    case Languages.ENGLISH: return "Sales Price";
                    case Languages.ARABIC: return "سعر البيع";
                    case Languages.GERMANY: return "Sales Price";
                    case Languages.SORANI: return "نرخى فرؤشتن";
                    default: return "Sales Price";
                }
            }
        }

        /// <summary>
        /// Label for serial or lot numbers. The English and Turkish texts name both with a slash,
        /// "Serial/Lot Nr" and "Seri/Lot No", so a screen showing either kind of number can use
        /// this one label.
        /// </summary>
        public static string SerialNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seri/Lot No";
                    case Languages.ENGLISH: return "Serial/Lot Nr";
                    case Languages.ARABIC: return "الرقم التسلسلي";
                    case Languages.GERMANY: return "Serial/Lot Nr";
                    case Languages.SORANI: return "ذمارةى زنجيرةيى";
                    default: return "Serial/Lot Nr";
                }
            }
        }

        /// <summary>
        /// Label for a product variant. It returns "Variant" for ENGLISH and the default arm and
        /// "Varyant" for TURKISH.
        /// </summary>
        public static string Variant
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Varyant";
                    case Languages.ENGLISH: return "Variant";
                    case Languages.ARABIC: return "شكل مختلف";
                    case Languages.GERMANY: return "Variant";
                    case Languages.SORANI: return "شكل مختلف";
                    default: return "Variant";
                }
            }
        }

        /// <summary>
        /// Bare label for delivery. DeliveryUnit, DeliveryQuantity and DeliverProduct are separate
        /// strings that repeat the same root.
        /// </summary>
        public static string Delivery
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Teslim";
                    case Languages.ENGLISH: return "Delivery";
                    case Languages.ARABIC: return "تسليم";
                    case Languages.GERMANY: return "Delivery";
                    case Languages.SORANI: return "رادەست کردن";
                    default: return "Delivery";
                }
            }
        }

        /// <summary>
        /// Label for the remaining amount. Turkish uses "Kalan".
        /// </summary>
        public static string Remaining
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kalan";
                    case Languages.ENGLISH: return "Remaining";
                    case Languages.ARABIC: return "متبق";
                    case Languages.GERMANY: return "Remaining";
                    case Languages.SORANI: return "بالاَنس";
                    default: return "Remaining";
                }
            }
        }

        /// <summary>
        /// Label for net volume, paired with GrossVolume below. It follows the same net and gross
        /// split as the weight labels after it.
        /// </summary>
        public static string NetVolume
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Net Hacim";
                    case Languages.ENGLISH: return "Net Volume";
                    case Languages.ARABIC: return "صافي حجم";
                    case Languages.GERMANY: return "Net Volume";
                    case Languages.SORANI: return "قەبارەی دیاریکراو";
                    default: return "Net Volume";
                }
            }
        }

        /// <summary>
        /// Label for gross volume, the counterpart of NetVolume above.
        /// </summary>
        public static string GrossVolume
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Brüt Hacim";
                    case Languages.ENGLISH: return "Gross Volume";
                    case Languages.ARABIC: return "الحجم الإجمالي";
                    case Languages.GERMANY: return "Gross Volume";
                    case Languages.SORANI: return "قەبارەی گشتی";
                    default: return "Gross Volume";
                }
            }
        }

        /// <summary>
        /// Label for net weight, paired with GrossWeight below. Its Turkish text uses "Ağırlık",
        /// which contains non-ASCII letters, as several Turkish texts here do.
        /// </summary>
        public static string NetWeight
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Net Ağırlık";
                    case Languages.ENGLISH: return "Net Weight";
                    case Languages.ARABIC: return "الوزن الصافي";
                    case Languages.GERMANY: return "Net Weight";
                    case Languages.SORANI: return "کێشی روون";
                    default: return "Net Weight";
                }
            }
        }

        /// <summary>
        /// Label for gross weight, the counterpart of NetWeight above.
        /// </summary>
        public static string GrossWeight
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Brüt Ağırlık";
                    case Languages.ENGLISH: return "Gross Weight";
                    case Languages.ARABIC: return "الوزن الإجمالي";
                    case Languages.GERMANY: return "Gross Weight";
                    case Languages.SORANI: return "کێشی گشتی";
                    default: return "Gross Weight";
                }
            }
        }

        /// <summary>
        /// Action text for delivering a product. The Turkish text is the imperative "Ürünü Teslim
        /// Et", while the English text is a noun phrase, "Deliver Product".
        /// </summary>
        public static string DeliverProduct
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürünü Teslim Et";
                    case Languages.ENGLISH: return "Deliver Product";
                    case Languages.ARABIC: return "تسليم المنتج";
                    case Languages.GERMANY: return "Deliver Product";
                    case Languages.SORANI: return "بەرهەمەکە رادەستکە";
                    default: return "Deliver Product";
                }
            }
        }

        /// <summary>
        /// Title text for adding a barcode to a product card. It is a full phrase in every
        /// language, longer than the one-word labels, so a layout sized for short labels may need
        /// more room for it.
        /// </summary>
        public static string AddBarcodeForProductTitle
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Stok Kartına Barkod Ekleme";
                    case Languages.ENGLISH: return "Adding Barcode to Product Card";
                    case Languages.ARABIC: return "إضافة الباركود إلى بطاقة المنتج";
                    case Languages.GERMANY: return "Adding Barcode to Product Card";
                    case Languages.SORANI: return "زیادکردنی بارکۆد بۆ کارتی بەرهەم";
                    default: return "Adding Barcode to Product Card";
                }
            }
        }

        /// <summary>
        /// Label for the actual balance, one of three balance labels with OrderRezerve and
        /// DeliverableBalance. The Turkish text is the single word "Fiili", much shorter than the
        /// English "Actual Balance".
        /// </summary>
        public static string ActualBalance
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fiili";
                    case Languages.ENGLISH: return "Actual Balance";
                    case Languages.ARABIC: return "الكمية الفعلية";
                    case Languages.GERMANY: return "Actual Balance";
                    case Languages.SORANI: return "فیعلی";
                    default: return "Actual Balance";
                }
            }
        }

        /// <summary>
        /// Label for the order reserve. Its English text is "Order Reserve"; Turkish uses only
        /// "Sipariş", the same word that begins OrderQuantity's Turkish text.
        /// </summary>
        public static string OrderRezerve
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sipariş";
                    case Languages.ENGLISH: return "Order Reserve";
                    case Languages.ARABIC: return "الكمية الاحتياطي";
                    case Languages.GERMANY: return "Order Reserve";
                    case Languages.SORANI: return "داواكارى";
                    default: return "Order Reserve";
                }
            }
        }

        /// <summary>
        /// Label for the deliverable balance, the third of the balance group. English shows just
        /// "Deliverable" and Turkish "Sevk", neither including the word balance.
        /// </summary>
        public static string DeliverableBalance
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sevk";
                    case Languages.ENGLISH: return "Deliverable";
                    case Languages.ARABIC: return "ويمكن تسليمها";
                    case Languages.GERMANY: return "Deliverable";
                    case Languages.SORANI: return "ناردن";
                    default: return "Deliverable";
                }
            }
        }

        /// <summary>
        /// Heading for charts and graphics. The statistics labels that follow are separate strings.
        /// </summary>
        public static string Graphics
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Grafikler";
                    case Languages.ENGLISH: return "Graphics";
                    case Languages.ARABIC: return "الرسومات";
                    case Languages.GERMANY: return "Graphics";
                    case Languages.SORANI: return "گرافیک";
                    default: return "Graphics";
                }
            }
        }

        /// <summary>
        /// Heading for the top customers. The count 5 appears in every language's literal as well
        /// as in the property name, so changing the count shown means editing each arm. The Turkish
        /// and English texts are worded differently.
        /// </summary>
        public static string Top5Customers
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "En Fazla Tercih Eden 5 Müşteri";
                    case Languages.ENGLISH: return "Top 5 Customers";
                    case Languages.ARABIC: return "أفضل ٥ عملاء";
                    case Languages.GERMANY: return "Top 5 Customers";
                    case Languages.SORANI: return "5 کڕیار کە زۆرترین پێشنیازیان کردووە";
                    default: return "Top 5 Customers";
                }
            }
        }

        /// <summary>
        /// Heading for the top salesmen, with the count 10 written into each literal. As with
        /// Top5Customers, a different count needs every arm edited, and the English text uses the
        /// plural "Salesmen".
        /// </summary>
        public static string Top10Salesman
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "En Fazla Satış Yapan 10 Plasiyer";
                    case Languages.ENGLISH: return "Top 10 Salesmen";
                    case Languages.ARABIC: return "أفضل عشرة بائعين";
                    case Languages.GERMANY: return "Top 10 Salesmen";
                    case Languages.SORANI: return "باشترین 10 فرۆشیار";
                    default: return "Top 10 Salesmen";
                }
            }
        }

        /// <summary>
        /// Label for sales quantities. MonthlySalesQuantities below prefixes it with "Monthly" in
        /// every language and is kept as its own string.
        /// </summary>
        public static string SalesQuantities
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Satış Miktarları";
                    case Languages.ENGLISH: return "Sales Quantities";
                    case Languages.ARABIC: return "كميات المبيعات";
                    case Languages.GERMANY: return "Sales Quantities";
                    case Languages.SORANI: return "رێژەی فرۆشتن";
                    default: return "Sales Quantities";
                }
            }
        }

        /// <summary>
        /// Heading for monthly sales quantities, the time-bounded form of SalesQuantities above.
        /// </summary>
        public static string MonthlySalesQuantities
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Aylık Satış Miktarları";
                    case Languages.ENGLISH: return "Monthly Sales Quantities";
                    case Languages.ARABIC: return "كميات المبيعات الشهرية";
                    case Languages.GERMANY: return "Monthly Sales Quantities";
                    case Languages.SORANI: return "رێژەی فرۆشتن لە یەک مانگدا";
                    default: return "Monthly Sales Quantities";
                }
            }
        }

        /// <summary>
        /// Heading for the defined prices, separate from Prices and Price above.
        /// </summary>
        public static string DefinedPrices
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Tanımlanmış Fiyatlar";
                    case Languages.ENGLISH: return "Defined Prices";
                    case Languages.ARABIC: return "أسعار محددة";
                    case Languages.GERMANY: return "Defined Prices";
                    case Languages.SORANI: return "نرخی دیاریکراو";
                    default: return "Defined Prices";
                }
            }
        }

        /// <summary>
        /// Heading for the warehouses holding a product. The Turkish text is a longer clause,
        /// "Ürünün Bulunduğu Ambarlar", while English is "Product Warehouses".
        /// </summary>
        public static string ProductWarehouses
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürünün Bulunduğu Ambarlar";
                    case Languages.ENGLISH: return "Product Warehouses";
                    case Languages.ARABIC: return "مستودعات المنتجات";
                    case Languages.GERMANY: return "Product Warehouses";
                    case Languages.SORANI: return "ئەو کۆگایانەی بەرهەمەکانی لێیە";
                    default: return "Product Warehouses";
                }
            }
        }

        /// <summary>
        /// Bare label for a source, paired with Target below. SourceBranch and SourceWarehouse add
        /// a qualifier in each language.
        /// </summary>
        public static string Source
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kaynak";
                    case Languages.ENGLISH: return "Source";
                    case Languages.ARABIC: return "مصدر";
                    case Languages.GERMANY: return "Source";
                    case Languages.SORANI: return "سەرچاوە";
                    default: return "Source";
                }
            }
        }

        /// <summary>
        /// Bare label for a target, the counterpart of Source above. TargetBranch and
        /// TargetWarehouse are its qualified forms.
        /// </summary>
        public static string Target
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Hedef";
                    case Languages.ENGLISH: return "Target";
                    case Languages.ARABIC: return "الهدف";
                    case Languages.GERMANY: return "Target";
                    case Languages.SORANI: return "ئامانج";
                    default: return "Target";
                }
            }
        }

        public static string SourceBranch
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kaynak İşyeri";
                    case Languages.ENGLISH: return "Source Branch";
                    case Languages.ARABIC: return "فرع المصدر";
                    case Languages.GERMANY: return "Source Branch";
                    case Languages.SORANI: return "سەرچاوەی شوێن کار";
                    default: return "Source Branch";
                }
            }
        }

        /// <summary>
        /// Label for the source warehouse, paired with TargetWarehouse. Turkish uses "Ambar" for
        /// warehouse, as WarehouseFiche does.
        /// </summary>
        public static string SourceWarehouse
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kaynak Ambar";
                    case Languages.ENGLISH: return "Source Warehouse";
                    case Languages.ARABIC: return "مستودع المصدر";
                    case Languages.GERMANY: return "Source Warehouse";
                    case Languages.SORANI: return "کۆگای سەرچاوە";
                    default: return "Source Warehouse";
                }
            }
        }

        /// <summary>
        /// Label for the target branch, the counterpart of SourceBranch, using the same "İşyeri"
        /// word in Turkish.
        /// </summary>
        public static string TargetBranch
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Hedef İşyeri";
                    case Languages.ENGLISH: return "Target Branch";
                    case Languages.ARABIC: return "الفرع المستهدف";
                    case Languages.GERMANY: return "Target Branch";
                    case Languages.SORANI: return "شوێنکاری ئامانج";
                    default: return "Target Branch";
                }
            }
        }

        /// <summary>
        /// Label for the target warehouse, the counterpart of SourceWarehouse.
        /// </summary>
        public static string TargetWarehouse
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Hedef Ambar";
                    case Languages.ENGLISH: return "Target Warehouse";
                    case Languages.ARABIC: return "مستودع الهدف";
                    case Languages.GERMANY: return "Target Warehouse";
                    case Languages.SORANI: return "کۆگای ئامانج";
                    default: return "Target Warehouse";
                }
            }
        }

        /// <summary>
        /// Heading for branch and warehouse details. Its English text is in sentence case, "Branch
        /// and warehouse information", unlike the title-case labels around it.
        /// </summary>
        public static string BranchAndWarehouseInfo
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "İşyeri ve Ambar Bilgisi";
                    case Languages.ENGLISH: return "Branch and warehouse information";
                    case Languages.ARABIC: return "معلومات الفرع والمستودع";
                    case Languages.GERMANY: return "Branch and warehouse information";
                    case Languages.SORANI: return "زانیاری شوێن کار و کۆگا";
                    default: return "Branch and warehouse information";
                }
            }
        }

        /// <summary>
        /// Action text for adding a product, paired with UpdateProduct below. Both Turkish texts
        /// begin with "Ürün".
        /// </summary>
        public static string AddProduct
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün Ekle";
                    case Languages.ENGLISH: return "Add Product";
                    case Languages.ARABIC: return "أضف منتج";
                    case Languages.GERMANY: return "Add Product";
                    case Languages.SORANI: return "بابەت زیاد کردن";
                    default: return "Add Product";
                }
            }
        }

        /// <summary>
        /// Action text for updating a product, the counterpart of AddProduct above.
        /// </summary>
        public static string UpdateProduct
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürün Güncelle";
                    case Languages.ENGLISH: return "Update Product";
                    case Languages.ARABIC: return "تحديث المنتج";
                    case Languages.GERMANY: return "Update Product";
                    case Languages.SORANI: return "بابەت نوێکردنەوە";
                    default: return "Update Product";
                }
            }
        }

        /// <summary>
        /// Short column label for the discount rate. Each arm includes a percent sign, and the
        /// English text is abbreviated to "Disc.%" while Turkish uses "Isk %" with a space.
        /// </summary>
        public static string DiscountRate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Isk %";
                    case Languages.ENGLISH: return "Disc.%";
                    case Languages.ARABIC: return "خصم٪";
                    case Languages.GERMANY: return "Disc.%";
                    case Languages.SORANI: return "داشکان %";
                    default: return "Disc.%";
                }
            }
        }

        /// <summary>
        /// Label for the overall balance, paired with WarehouseBalance below. AllWarehouseTotals is
        /// a separate heading.
        /// </summary>
        public static string GeneralBalance
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Genel Bakiye";
                    case Languages.ENGLISH: return "General Balance";
                    case Languages.ARABIC: return "البقية العامة";
                    case Languages.GERMANY: return "General Balance";
                    case Languages.SORANI: return "بڕی ماوەی پارەی گشتی";
                    default: return "General Balance";
                }
            }
        }

        /// <summary>
        /// Label for the per-warehouse balance, the warehouse-level counterpart of GeneralBalance.
        /// </summary>
        public static string WarehouseBalance
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ambar Bakiye";
                    case Languages.ENGLISH: return "Warehouse Balance";
                    case Languages.ARABIC: return "البقية المستودع";
                    case Languages.GERMANY: return "Warehouse Balance";
                    case Languages.SORANI: return "بڕی ماوەی کۆگا";
                    default: return "Warehouse Balance";
                }
            }
        }

        /// <summary>
        /// Label for a contract number. English and Turkish both abbreviate number as "No".
        /// </summary>
        public static string ContractNo
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sözleşme No";
                    case Languages.ENGLISH: return "Contract No";
                    case Languages.ARABIC: return "رقم العقد";
                    case Languages.GERMANY: return "Contract No";
                    case Languages.SORANI: return "ژمارەی بەلێننامە";
                    default: return "Contract No";
                }
            }
        }

        /// <summary>
        /// Action text for closing the current group, paired with CloseAllGroup. The parentheses
        /// are part of the strings in every arm, so any display of this text shows them.
        /// </summary>
        public static string CloseThisGroup
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kapat (Bu Grup)";
                    case Languages.ENGLISH: return "Close (This Group)";
                    case Languages.ARABIC: return "إغلاق (هذه المجموعة)";
                    case Languages.GERMANY: return "Close (This Group)";
                    case Languages.SORANI: return "داخستن (ئەو گروپە) ";
                    default: return "Close (This Group)";
                }
            }
        }
        /// <summary>
        /// Action text for closing every group, the counterpart of CloseThisGroup. Its English text
        /// uses the plural "Groups" while the property name does not.
        /// </summary>
        public static string CloseAllGroup
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kapat (Tüm Gruplar)";
                    case Languages.ENGLISH: return "Close (All Groups)";
                    case Languages.ARABIC: return "إغلاق (كل المجموعات)";
                    case Languages.GERMANY: return "Close (All Groups)";
                    case Languages.SORANI: return "داخستن (گشت گروپەکان) ";
                    default: return "Close (All Groups)";
                }
            }
        }

        /// <summary>
        /// Label for a warehouse number. English uses "NR" and Turkish "No", so the abbreviation
        /// differs between the two.
        /// </summary>
        public static string WarehouseNR
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ambar No";
                    case Languages.ENGLISH: return "Warehouse NR";
                    case Languages.ARABIC: return "رقم المستودع";
                    case Languages.GERMANY: return "Warehouse NR";
                    case Languages.SORANI: return "ژمارەی کۆگا";
                    default: return "Warehouse NR";
                }
            }
        }

        /// <summary>
        /// Label for a warehouse name, paired with WarehouseNR above. WarehouseInformation below is
        /// the wider heading.
        /// </summary>
        public static string WarehouseName
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ambar Adı";
                    case Languages.ENGLISH: return "Warehouse Name";
                    case Languages.ARABIC: return "اسم المستودع";
                    case Languages.GERMANY: return "Warehouse Name";
                    case Languages.SORANI: return "ناوی کۆگا";
                    default: return "Warehouse Name";
                }
            }
        }

        /// <summary>
        /// Heading for warehouse details. Turkish uses the plural "Bilgileri".
        /// </summary>
        public static string WarehouseInformation
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ambar Bilgileri";
                    case Languages.ENGLISH: return "Warehouse Information";
                    case Languages.ARABIC: return "مستودع المعلومات";
                    case Languages.GERMANY: return "Warehouse Information";
                    case Languages.SORANI: return "زانیاری کۆگا";
                    default: return "Warehouse Information";
                }
            }
        }

        /// <summary>
        /// Label for the first and last transaction dates. English and Turkish carry both with a
        /// slash, and the English texts say Transaction where the property name says Process.
        /// </summary>
        public static string FirstLastProcessDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "İlk / Son İşlem Tarihi";
                    case Languages.ENGLISH: return "First / Last Transaction Date";
                    case Languages.ARABIC: return "تاريخ أول / آخر معاملة";
                    case Languages.GERMANY: return "First / Last Transaction Date";
                    case Languages.SORANI: return "رێکەوتی سەرەتای مامەڵە";
                    default: return "First / Last Transaction Date";
                }
            }
        }

        /// <summary>
        /// Label for the last transaction date alone, the single-date form of FirstLastProcessDate.
        /// Turkish uses "Hareket" here rather than the "İşlem" of the first and last label.
        /// </summary>
        public static string LastProcessDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Son Hareket Tarihi";
                    case Languages.ENGLISH: return "Last Transaction Date";
                    case Languages.ARABIC: return "تاريخ العملية الأخيرة";
                    case Languages.GERMANY: return "Last Transaction Date";
                    case Languages.SORANI: return "رێکەوتی کۆتایی مامەڵەکە";
                    default: return "Last Transaction Date";
                }
            }
        }

        /// <summary>
        /// Label for an expiry date. Turkish reads "Son Kullanma Tarihi".
        /// </summary>
        public static string ExpirationDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Son Kullanma Tarihi";
                    case Languages.ENGLISH: return "Expiration Date";
                    case Languages.ARABIC: return "تاريخ إنتهاء الصلاحية";
                    case Languages.GERMANY: return "Expiration Date";
                    case Languages.SORANI: return "Expiration Date";
                    default: return "Expiration Date";
                }
            }
        }

        /// <summary>
        /// Label for the current selection. Turkish uses "Seçilen".
        /// </summary>
        public static string Selected
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seçilen";
                    case Languages.ENGLISH: return "Selected";
                    case Languages.ARABIC: return "المحدد";
                    case Languages.GERMANY: return "Selected";
                    case Languages.SORANI: return "هەڵبژێردراو";
                    default: return "Selected";
                }
            }
        }

        /// <summary>
        /// Label for an extra or excess quantity, another qualified form of Quantity. Its English
        /// text is in sentence case, "More quantity".
        /// </summary>
        public static string MoreQuantity
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fazla Miktar";
                    case Languages.ENGLISH: return "More quantity";
                    case Languages.ARABIC: return "المزيد من الكمية";
                    case Languages.GERMANY: return "More quantity";
                    case Languages.SORANI: return "بڕی زیادە";
                    default: return "More quantity";
                }
            }
        }

        /// <summary>
        /// Heading for totals across all warehouses, wider in scope than WarehouseBalance. Turkish
        /// uses "Depo" for warehouse here, where the other warehouse labels use "Ambar".
        /// </summary>
        public static string AllWarehouseTotals
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Tüm Depo Toplamları";
                    case Languages.ENGLISH: return "All Warehouse Totals";
                    case Languages.ARABIC: return "جميع المجاميع مستودع";
                    case Languages.GERMANY: return "All Warehouse Totals";
                    case Languages.SORANI: return "تەواوی کۆی گشتی کۆگاکان";
                    default: return "All Warehouse Totals";
                }
            }
        }

        /// <summary>
        /// Label for a quick operation. Turkish shares the word "Hızlı" with FastProduction, but
        /// the two are edited independently.
        /// </summary>
        public static string QuickOperation
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Hızlı İşlem";
                    case Languages.ENGLISH: return "Quick Operation";
                    case Languages.ARABIC: return "عملية سريعة";
                    case Languages.GERMANY: return "Quick Operation";
                    case Languages.SORANI: return "مامەڵەی خێرا";
                    default: return "Quick Operation";
                }
            }
        }

        /// <summary>
        /// Action text for converting to the chosen currency. It is a full sentence-case phrase in
        /// English, and Turkish uses "Seçili", not the "Seçilen" of Selected.
        /// </summary>
        public static string ExchangeToSelectedCurrency
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Seçili para birimine çevir";
                    case Languages.ENGLISH: return "Exchange to selected currency";
                    case Languages.ARABIC: return "تحويل إلى العملة المحددة";
                    case Languages.GERMANY: return "Exchange to selected currency";
                    case Languages.SORANI: return "بیگۆرە بە دراوی دیاریکراو";
                    default: return "Exchange to selected currency";
                }
            }
        }

        /// <summary>
        /// Label for promotions. Turkish uses "Promosyon".
        /// </summary>
        public static string Promotion
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Promosyon";
                    case Languages.ENGLISH: return "Promotion";
                    case Languages.ARABIC: return "مجانا";
                    case Languages.GERMANY: return "Promotion";
                    case Languages.SORANI: return "پاکێجی فرۆشتن";
                    default: return "Promotion";
                }
            }
        }

        /// <summary>
        /// Label for creating a new stock card. The English arms read "New Item Card", matching
        /// StockCard's "Item Card" with a "New" prefix.
        /// </summary>
        public static string NewItemcard
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Yeni Stok Kartı";
                    case Languages.ENGLISH: return "New Item Card";
                    case Languages.ARABIC: return "بطاقة منتج جديد";
                    case Languages.GERMANY: return "New Item Card";
                    case Languages.SORANI: return "بطاقة منتج جديد";
                    default: return "New Item Card";
                }
            }
        }

        public static string Sample
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "";
                    case Languages.ENGLISH: return "";
                    case Languages.ARABIC: return "";
                    case Languages.GERMANY: return "";
                    case Languages.SORANI: return "";
                    default: return "";
                }
            }
        }
    }
}
