/*
 * Supplies the captions for the main menu, the dashboard tiles and the report labels of a mobile
 * app in one of five languages. The choice rests on a single language value held in a static
 * field. Creating an instance passes the chosen language to the base constructor and then stores
 * it in that field. From then on, each caption property switches on it, with one case each for
 * TURKISH, ENGLISH, ARABIC, GERMANY and SORANI plus a default branch. Because the field is static,
 * the most recent construction decides the language for every reader. Many captions come in pairs:
 * an uppercase tile text that may contain line breaks, and a single-line variant whose name ends
 * in ForMenu.
 */
using System.Collections.Generic;

namespace MobileLanguages.Language.Main
{
    /// <summary>
    /// Instances hold no caption state of their own in this class. Constructing one is what
    /// switches the shared language, and captions are then read statically as lngMain.Name rather
    /// than through the instance, so an instance kept by a caller changes nothing once another has
    /// been created.
    /// </summary>
    public class lngMain : LanguageBase
    {
        /// <summary>
        /// Backing store for the shared language. It is static, so it belongs to the type and keeps
        /// its value until the next constructor or setter call overwrites it. Before any such call
        /// it holds the zero value of the Languages enum, and the switches below decide which
        /// branch that value takes.
        /// </summary>
        private static Languages _SelectedLanguage;
        /// <summary>
        /// Protected, so derived classes can read or replace the language directly. A write here
        /// changes what every caption getter below returns on its next read. There is no locking
        /// and no change notification, so strings that callers have already copied into labels keep
        /// their old text.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return lngMain._SelectedLanguage; }
            set { lngMain._SelectedLanguage = value; }
        }

        /// <summary>
        /// Hands the language to the base constructor first, then overwrites the shared static
        /// field. Example: after new lngMain(Languages.TURKISH), lngMain.Available returns
        /// "Bakiye". A later new lngMain(Languages.ENGLISH) makes the same read return "Available",
        /// also for code that still holds the first instance.
        /// </summary>
        public lngMain(Languages LNG) : base(LNG) { SelectedLanguage = LNG; }

        /// <summary>
        /// Caption for an available-amount figure. Turkish gives "Bakiye" where English gives
        /// "Available". GERMANY returns the English text unchanged here, a pattern repeated in the
        /// properties that follow, so German users see English captions wherever that holds.
        /// </summary>
        public static string Available{
            get
            {
                // The switch reads the static property each time the getter runs and nothing is
                // cached, so the returned caption always matches the language stored at the moment
                // of the read, not the one stored when the class was first used.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bakiye";
                    case Languages.ENGLISH:
                        return "Available";
                    case Languages.ARABIC:
                        return "متاح";
                    case Languages.GERMANY:
                        return "Available";
                    case Languages.SORANI:
                        return "بالاَنس";
                    // Reached for any Languages value other than the five named cases, such as an
                    // integer cast to the enum that matches no member. It repeats the English
                    // caption, so this getter still returns readable text instead of throwing.
                    default:
                        return "Available";
                }
            }
        }
        /// <summary>
        /// Title-case detail caption. ItemCardDetail further down returns the uppercase form of the
        /// same words in Turkish and English and the identical Arabic and Sorani strings. The two
        /// properties are separate, so a wording change in one is not picked up by the other.
        /// </summary>
        public static string Detail{
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Detay";
                    case Languages.ENGLISH:
                        return "Detail";
                    case Languages.ARABIC:
                        return "التفاصيل";
                    case Languages.GERMANY:
                        return "Detail";
                    case Languages.SORANI:
                        return "وردەکاری";
                    default:
                        return "Detail";
                }
            }
        }
        /// <summary>
        /// Label for a firm number. English, GERMANY and the default branch all use the
        /// abbreviation "Firm NR", the same "NR" style used by PeriodNR just below, while the
        /// Turkish text uses "No".
        /// </summary>
        public static string FirmNumber{
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Firma No";
                    case Languages.ENGLISH:
                        return "Firm NR";
                    case Languages.ARABIC:
                        return "رقم الشركة";
                    case Languages.GERMANY:
                        return "Firm NR";
                    case Languages.SORANI:
                        return "ژمارەی کۆمپانیا";
                    default:
                        return "Firm NR";
                }
            }
        }
        /// <summary>
        /// Label for a period number, in the same abbreviated style as FirmNumber. The Sorani value
        /// contains a parenthesised part, which makes it noticeably longer than the other four and
        /// may need more width wherever it is displayed.
        /// </summary>
        public static string PeriodNR{
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dönem No";
                    case Languages.ENGLISH:
                        return "Period NR";
                    case Languages.ARABIC:
                        return "رقم الفترة";
                    case Languages.GERMANY:
                        return "Period NR";
                    case Languages.SORANI:
                        return "ژمارەی مەدوا (کات)";
                    default:
                        return "Period NR";
                }
            }
        }
        /// <summary>
        /// Title for the company list. The English phrase is "Mobile Company List". It contains no
        /// line break in any of the five languages, unlike the tile captions further down.
        /// </summary>
        public static string CompanyList{
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Mobil Şirket Listesi";
                    case Languages.ENGLISH:
                        return "Mobile Company List";
                    case Languages.ARABIC:
                        return "شركة قائمة المحمول";
                    case Languages.GERMANY:
                        return "Mobile Company List";
                    case Languages.SORANI:
                        return "لیستی کۆمپانیا گوازراوەکان";
                    default:
                        return "Mobile Company List";
                }
            }
        }
        /// <summary>
        /// Uppercase favourites section caption. The Turkish text uses the dotted capital İ, which
        /// Turkish casing rules produce but an invariant-culture ToUpper of the lowercase word
        /// would not. Keeping the uppercase text literal here avoids depending on the device
        /// culture.
        /// </summary>
        public static string Favorites{
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FAVORİLER";
                    case Languages.ENGLISH:
                        return "FAVORITES";
                    case Languages.ARABIC:
                        return "المفضلة";
                    case Languages.GERMANY:
                        return "FAVORITES";
                    case Languages.SORANI:
                        return "دڵخوازەکان";
                    default:
                        return "FAVORITES";
                }
            }
        }
        /// <summary>
        /// Short uppercase manager tile caption. ManagerForMenuPage holds a longer single-line
        /// phrase on the same topic, and the two share no text, so each must be edited on its own.
        /// </summary>
        public static string Manager {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "YÖNETİCİ";
                    case Languages.ENGLISH:
                        return "MANAGER";
                    case Languages.ARABIC:
                        return "مدير";
                    case Languages.GERMANY:
                        return "MANAGER";
                    case Languages.SORANI:
                        return "بەڕێوەبەر";
                    default:
                        return "MANAGER";
                }
            }
        }
        /// <summary>
        /// The only variant here whose name ends in ForMenuPage rather than ForMenu. A search for
        /// the ForMenu suffix still finds it, because that text is contained in its name. Every
        /// language returns a single line.
        /// </summary>
        public static string ManagerForMenuPage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yönetici Raporları";
                    case Languages.ENGLISH:
                        return "Manager Reports";
                    case Languages.ARABIC:
                        return "تقارير المدير";
                    case Languages.GERMANY:
                        return "Manager Reports";
                    case Languages.SORANI:
                        return "راپۆرتەکانی بەڕێوەبردن";
                    default:
                        return "Manager Reports";
                }
            }
        }
        /// <summary>
        /// Uppercase invoice caption. All five languages return a single line here, unlike the
        /// compound invoice captions further down, which split across two lines with an embedded
        /// newline.
        /// </summary>
        public static string Invoice {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FATURA";
                    case Languages.ENGLISH:
                        return "INVOICE";
                    case Languages.ARABIC:
                        return "فاتورة";
                    case Languages.GERMANY:
                        return "INVOICE";
                    case Languages.SORANI:
                        return "ثسوولة";
                    default:
                        return "INVOICE";
                }
            }
        }
        /// <summary>
        /// Single-line menu entry for invoice transactions. The Arabic value starts with a space
        /// character, which any caller that trims, compares or measures the string will see. The
        /// other languages spell out a longer phrase.
        /// </summary>
        public static string InvoiceForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fatura İşlemleri";
                    case Languages.ENGLISH:
                        return "Invoice Transactions";
                    case Languages.ARABIC:
                        return " الفاتورة";
                    case Languages.GERMANY:
                        return "Invoice Transactions";
                    case Languages.SORANI:
                        return "کردارەکانی پسوولە";
                    default:
                        return "Invoice Transactions";
                }
            }
        }
        /// <summary>
        /// Uppercase dispatch caption, one line in every language. DispatchForMenu below reuses the
        /// exact Arabic string, so an edit to the Arabic text here does not reach the menu entry.
        /// </summary>
        public static string Dispatch {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İRSALİYE";
                    case Languages.ENGLISH:
                        return "DISPATCH";
                    case Languages.ARABIC:
                        return "الإرسال";
                    case Languages.GERMANY:
                        return "DISPATCH";
                    case Languages.SORANI:
                        return "شيَوازى وةرطرتن";
                    default:
                        return "DISPATCH";
                }
            }
        }
        /// <summary>
        /// Menu entry for dispatch transactions. Arabic returns exactly the same text as Dispatch,
        /// whereas Turkish, English, GERMANY and Sorani add a word for transactions to the plain
        /// noun.
        /// </summary>
        public static string DispatchForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İrsaliye İşlemleri";
                    case Languages.ENGLISH:
                        return "Dispatch Transactions";
                    case Languages.ARABIC:
                        return "الإرسال";
                    case Languages.GERMANY:
                        return "Dispatch Transactions";
                    case Languages.SORANI:
                        return "کردارەکانی ناردن";
                    default:
                        return "Dispatch Transactions";
                }
            }
        }
        /// <summary>
        /// Uppercase order caption, a single word in English and Turkish. OrderForMenu below
        /// repeats the same Arabic string rather than reading this property.
        /// </summary>
        public static string Order {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SİPARİŞ";
                    case Languages.ENGLISH:
                        return "ORDER";
                    case Languages.ARABIC:
                        return "طلب";
                    case Languages.GERMANY:
                        return "ORDER";
                    case Languages.SORANI:
                        return "داواكارى";
                    default:
                        return "ORDER";
                }
            }
        }
        /// <summary>
        /// Menu entry for order transactions. As with the dispatch pair, the Arabic case returns
        /// the bare noun also returned by Order, while the other languages carry a longer
        /// transactions phrase.
        /// </summary>
        public static string OrderForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sipariş İşlemleri";
                    case Languages.ENGLISH:
                        return "Order Transactions";
                    case Languages.ARABIC:
                        return "طلب";
                    case Languages.GERMANY:
                        return "Order Transactions";
                    case Languages.SORANI:
                        return "کردارەکانی ئۆردەر";
                    default:
                        return "Order Transactions";
                }
            }
        }
        /// <summary>
        /// Tile caption for common documents. English, GERMANY and the default branch put a space
        /// on both sides of the line break, so the second line begins with a space. The Turkish,
        /// Arabic and Sorani texts have no break at all.
        /// </summary>
        public static string CommonDocument {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ORTAK FİŞ";
                    case Languages.ENGLISH:
                        return "COMMON \n DOCUMENT";
                    case Languages.ARABIC:
                        return "وثيقة مشتركة";
                    case Languages.GERMANY:
                        return "COMMON \n DOCUMENT";
                    case Languages.SORANI:
                        return "پسوولەی هاوبەش";
                    default:
                        return "COMMON \n DOCUMENT";
                     }
            }
        }
        /// <summary>
        /// Menu entry for common documents. The Arabic value is identical to the one in
        /// CommonDocument, while Turkish and English use plural title-case wording on a single
        /// line.
        /// </summary>
        public static string CommonDocumentForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ortak Fişler";
                    case Languages.ENGLISH:
                        return "Common Documents";
                    case Languages.ARABIC:
                        return "وثيقة مشتركة";
                    case Languages.GERMANY:
                        return "Common Documents";
                    case Languages.SORANI:
                        return "پسوولە هاوبەشەکان";
                    default:
                        return "Common Documents";
                    }
            }
        }
        /// <summary>
        /// Uppercase delivery caption. The Sorani value ends with a space character, so it is one
        /// character longer than its visible text, which matters for exact comparisons or
        /// length-based layout.
        /// </summary>
        public static string Delivery {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "TESLİMAT";
                    case Languages.ENGLISH:
                        return "DELIVERY";
                    case Languages.ARABIC:
                        return "تسليم";
                    case Languages.GERMANY:
                        return "DELIVERY";
                    case Languages.SORANI:
                        return "رادەستکردن ";
                    default:
                        return "DELIVERY";
                }
            }
        }
        /// <summary>
        /// Menu entry for delivery. It returns the same text as OrderDeliveryForMenu in every
        /// language except Arabic, where this property returns the short noun shared with Delivery.
        /// </summary>
        public static string DeliveryForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sipariş Teslimatı";
                    case Languages.ENGLISH:
                        return "Order Delivery";
                    case Languages.ARABIC:
                        return "تسليم";
                    case Languages.GERMANY:
                        return "Order Delivery";
                    case Languages.SORANI:
                        return "رادەستکردنی ئۆردەرەکان";
                    default:
                        return "Order Delivery";
                }
            }
        }
        /// <summary>
        /// Uppercase visit caption, one word in each language. VisitForMenu repeats its Arabic
        /// string as a literal rather than referring to this property.
        /// </summary>
        public static string Visit {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ZİYARET";
                    case Languages.ENGLISH:
                        return "VISIT";
                    case Languages.ARABIC:
                        return "زيارة";
                    case Languages.GERMANY:
                        return "VISIT";
                    case Languages.SORANI:
                        return "سەردان";
                    default:
                        return "VISIT";
                }
            }
        }
        /// <summary>
        /// Menu entry for visit transactions. Arabic returns the same text as Visit, while the
        /// other languages use a two-word transactions phrase on a single line.
        /// </summary>
        public static string VisitForMenu
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ziyaret İşlemleri";
                    case Languages.ENGLISH:
                        return "Visit Transactions";
                    case Languages.ARABIC:
                        return "زيارة";
                    case Languages.GERMANY:
                        return "Visit Transactions";
                    case Languages.SORANI:
                        return "کردارەکانی سەردان";
                    default:
                        return "Visit Transactions";
                }
            }
        }
        /// <summary>
        /// Uppercase finance caption. The English, GERMANY and default values are "FINANCE", and
        /// the Sorani text has two words with a space between them.
        /// </summary>
        public static string Finance {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FİNANS";
                    case Languages.ENGLISH:
                        return "FINANCE";
                    case Languages.ARABIC:
                        return "النقد";
                    case Languages.GERMANY:
                        return "FINANCE";
                    case Languages.SORANI:
                        return "بڕە پارە";
                    default:
                        return "FINANCE";
                }
            }
        }
        /// <summary>
        /// Menu entry for finance transactions. Arabic returns the same string as Finance, so in
        /// Arabic the tile and the menu show identical text.
        /// </summary>
        public static string FinanceForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Finans İşlemleri";
                    case Languages.ENGLISH:
                        return "Finance Transactions";
                    case Languages.ARABIC:
                        return "النقد";
                    case Languages.GERMANY:
                        return "Finance Transactions";
                    case Languages.SORANI:
                        return "کردارە داراییەکان";
                    default:
                        return "Finance Transactions";
                }
            }
        }
        /// <summary>
        /// Customer caption. English is the plural "CUSTOMERS" while the Turkish text is a
        /// single-word term. The getter brace sits on the same line as get, which has no effect on
        /// behaviour.
        /// </summary>
        public static string Customer{
            get{
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "CARİ";
                    case Languages.ENGLISH:
                        return "CUSTOMERS";
                    case Languages.ARABIC:
                        return "الزبائن";
                    case Languages.GERMANY:
                        return "CUSTOMERS";
                    case Languages.SORANI:
                        return "ئيَستا";
                    default:
                        return "CUSTOMERS";
                }
            }
        }
        /// <summary>
        /// Menu entry for customer transactions. The Arabic value matches Customer exactly, while
        /// English switches to the singular "Customer" inside the phrase.
        /// </summary>
        public static string CustomerForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cari İşlemleri";
                    case Languages.ENGLISH:
                        return "Customer Transactions";
                    case Languages.ARABIC:
                        return "الزبائن";
                    case Languages.GERMANY:
                        return "Customer Transactions";
                    case Languages.SORANI:
                        return "کردارەکانی جاری";
                    default:
                        return "Customer Transactions";
                }
            }
        }
        /// <summary>
        /// Uppercase products caption. The Turkish word differs from the one used for product
        /// pictures further down, so the two are not interchangeable when searching for Turkish
        /// text.
        /// </summary>
        public static string Products {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "STOK";
                    case Languages.ENGLISH:
                        return "PRODUCTS";
                    case Languages.ARABIC:
                        return "المنتجات";
                    case Languages.GERMANY:
                        return "PRODUCTS";
                    case Languages.SORANI:
                        return "ثشكةكان";
                    default:
                        return "PRODUCTS";
                }
            }
        }
        /// <summary>
        /// Menu entry for product transactions. Arabic reuses the Products string, and English
        /// "Product Transactions" uses the singular form even though the tile caption is plural.
        /// </summary>
        public static string ProductsForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Stok İşlemleri";
                    case Languages.ENGLISH:
                        return "Product Transactions";
                    case Languages.ARABIC:
                        return "المنتجات";
                    case Languages.GERMANY:
                        return "Product Transactions";
                    case Languages.SORANI:
                        return "کردارەکانی کۆگا";
                    default:
                        return "Product Transactions";
                }
            }
        }
        /// <summary>
        /// Uppercase reports caption. ReportsForMenu returns the same Arabic and Sorani strings,
        /// differing only in the Turkish and English case.
        /// </summary>
        public static string Reports {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "RAPORLAR";
                    case Languages.ENGLISH:
                        return "REPORTS";
                    case Languages.ARABIC:
                        return "تقارير";
                    case Languages.GERMANY:
                        return "REPORTS";
                    case Languages.SORANI:
                        return "راثؤرتةكان";
                    default:
                        return "REPORTS";
                }
            }
        }
        /// <summary>
        /// Title-case counterpart of Reports. Turkish and English differ from the tile caption only
        /// by letter case, and Arabic and Sorani are character-for-character identical to it.
        /// </summary>
        public static string ReportsForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Raporlar";
                    case Languages.ENGLISH:
                        return "Reports";
                    case Languages.ARABIC:
                        return "تقارير";
                    case Languages.GERMANY:
                        return "Reports";
                    case Languages.SORANI:
                        return "راثؤرتةكان";
                    default:
                        return "Reports";
                }
            }
        }
        /// <summary>
        /// Uppercase currency caption. The Arabic text is the only one here with an embedded line
        /// break, so in Arabic this tile wraps onto two lines while the others stay on one.
        /// </summary>
        public static string Currency {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "DÖVİZ";
                    case Languages.ENGLISH:
                        return "CURRENCY";
                    case Languages.ARABIC:
                        return "العملات\nالأجنبية";
                    case Languages.GERMANY:
                        return "CURRENCY";
                    case Languages.SORANI:
                        return "دراو";
                   default:
                        return "CURRENCY";
                }
            }
        }
        /// <summary>
        /// Menu entry whose English text is "Exchange", a different word from the tile's
        /// "CURRENCY". Turkish and Arabic carry a phrase about exchange rates, so the pair is
        /// linked by topic rather than by wording.
        /// </summary>
        public static string CurrencyForMenu
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz Kuru";
                    case Languages.ENGLISH:
                        return "Exchange";
                    case Languages.ARABIC:
                        return "سعر الصرف";
                    case Languages.GERMANY:
                        return "Exchange";
                    case Languages.SORANI:
                        return "نرخى دراو";
                    default:
                        return "Exchange";
                }
            }
        }
        /// <summary>
        /// Uppercase companies caption, a plural noun in each language. The companion menu entry
        /// describes an action instead of a list.
        /// </summary>
        public static string Companies {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ŞİRKETLER";
                    case Languages.ENGLISH:
                        return "COMPANIES";
                    case Languages.ARABIC:
                        return "الشركات";
                    case Languages.GERMANY:
                        return "COMPANIES";
                    case Languages.SORANI:
                        return "کۆمپانیاکان";
                    default:
                        return "COMPANIES";
                }
            }
        }
        /// <summary>
        /// Menu entry phrased as an action, "Change Company", while the tile caption Companies is a
        /// plain noun. Callers that show both therefore show different wording.
        /// </summary>
        public static string CompaniesForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Şirket Değiştir";
                    case Languages.ENGLISH:
                        return "Change Company";
                    case Languages.ARABIC:
                        return "تغيير الشركة";
                    case Languages.GERMANY:
                        return "Change Company";
                    case Languages.SORANI:
                        return "کۆمپانیا بگۆڕە";
                    default:
                        return "Change Company";
                }
            }
        }
        /// <summary>
        /// Uppercase update caption. English is the singular "UPDATE" even though the property name
        /// is plural, and Sorani uses its own spelling distinct from the menu wording below.
        /// </summary>
        public static string Updates {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "GÜNCELLEME";
                    case Languages.ENGLISH:
                        return "UPDATE";
                    case Languages.ARABIC:
                        return "تحديث";
                    case Languages.GERMANY:
                        return "UPDATE";
                    case Languages.SORANI:
                        return "ئةثدةيت";
                    default:
                        return "UPDATE";
                }
            }
        }
        /// <summary>
        /// Menu entry for data update. It returns exactly the same strings as DataUpdate further
        /// down in all five cases and the default, but the two are separate literals.
        /// </summary>
        public static string UpdatesForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Veri Güncelleme";
                    case Languages.ENGLISH:
                        return "Data Update";
                    case Languages.ARABIC:
                        return "تحديث البيانات";
                    case Languages.GERMANY:
                        return "Data Update";
                    case Languages.SORANI:
                        return "نوێکردنەوەی وردەکاری";
                    default:
                        return "Data Update";
                }
            }
        }
        /// <summary>
        /// Exit tile caption. The English text is "LOGOUT" rather than the property's name. Callers
        /// find it under Exit, so the property name and the shown word differ.
        /// </summary>
        public static string Exit {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ÇIKIŞ";
                    case Languages.ENGLISH:
                        return "LOGOUT";
                    case Languages.ARABIC:
                        return "الخروج";
                    case Languages.GERMANY:
                        return "LOGOUT";
                    case Languages.SORANI:
                        return "دةرضوون";
                    default:
                        return "LOGOUT";
                }
            }
        }
        /// <summary>
        /// Title-case logout menu entry. Arabic and Sorani are identical to the Exit strings, so
        /// only Turkish and English change between the tile and the menu.
        /// </summary>
        public static string ExitForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Çıkış";
                    case Languages.ENGLISH:
                        return "Logout";
                    case Languages.ARABIC:
                        return "الخروج";
                    case Languages.GERMANY:
                        return "Logout";
                    case Languages.SORANI:
                        return "دةرضوون";
                    default:
                        return "Logout";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for common invoices. Turkish, English and Arabic split at the
        /// newline, while the Sorani value is a single line with no break.
        /// </summary>
        public static string CommonInvoice {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ORTAK\nFATURALAR";
                    case Languages.ENGLISH:
                        return "COMMON\nINVOICE";
                    case Languages.ARABIC:
                        return "فاتورة\n مشتركة";
                    case Languages.GERMANY:
                        return "COMMON\nINVOICE";
                    case Languages.SORANI:
                        return "پسوولە هاوبەشەکان";
                    default:
                        return "COMMON\nINVOICE";
                }
            }
        }
        /// <summary>
        /// Single-line menu entry for common invoices. Arabic is the tile text without its line
        /// break and with one space between the words, and Sorani is identical to the tile value.
        /// </summary>
        public static string CommonInvoiceForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ortak Faturalar";
                    case Languages.ENGLISH:
                        return "Common Invoice";
                    case Languages.ARABIC:
                        return "فاتورة مشتركة";
                    case Languages.GERMANY:
                        return "Common Invoice";
                    case Languages.SORANI:
                        return "پسوولە هاوبەشەکان";
                    default:
                        return "Common Invoice";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for invoices on hold. English puts a space before the line break,
        /// so the first line ends with a trailing space.
        /// </summary>
        public static string WaitingInvoice {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BEKLEYEN\nFATURALAR";
                    case Languages.ENGLISH:
                        return "INVOICE \nON HOLD";
                    case Languages.ARABIC:
                        return "فاتورة \nفي الانتظار";
                    case Languages.GERMANY:
                        return "INVOICE \nON HOLD";
                    case Languages.SORANI:
                        return "پسوولە چاوەڕوانەکان";
                    default:
                        return "INVOICE \nON HOLD";
                }
            }
        }
        /// <summary>
        /// Menu entry for pending invoices. English uses "Pending" here where the tile says "ON
        /// HOLD", so the two captions are not letter-case variants of each other.
        /// </summary>
        public static string WaitingInvoiceForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bekleyen Faturalar";
                    case Languages.ENGLISH:
                        return "Pending invoices";
                    case Languages.ARABIC:
                        return "فاتورة في الانتظار";
                    case Languages.GERMANY:
                        return "Pending invoices";
                    case Languages.SORANI:
                        return "پسوولە چاوەڕوانەکان";
                    default:
                        return "Pending invoices";
                }
            }
        }
        /// <summary>
        /// Two-line invoice list caption. The English break is preceded by a space, the Turkish one
        /// is not, and the Arabic and Sorani texts have no break.
        /// </summary>
        public static string InvoiceList {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FATURA\nLİSTESİ";
                    case Languages.ENGLISH:
                        return "INVOICE \nLIST";
                    case Languages.ARABIC:
                        return "قائمة الفاتورة";
                    case Languages.GERMANY:
                        return "INVOICE \nLIST";
                    case Languages.SORANI:
                        return "لیستی پسوولە";
                    default:
                        return "INVOICE \nLIST";
                }
            }
        }
        /// <summary>
        /// Menu entry for invoices already transferred. It pairs with InvoiceUnTransferredForMenu
        /// below, which differs only by the negated wording in each language.
        /// </summary>
        public static string InvoiceTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilen Faturalar";
                    case Languages.ENGLISH:
                        return "Transferred Invoices";
                    case Languages.ARABIC:
                        return "الفواتير المحولة";
                    case Languages.GERMANY:
                        return "Transferred Invoices";
                    case Languages.SORANI:
                        return "پسوولە گواستراوەکان";
                    default:
                        return "Transferred Invoices";
                }
            }
        }
        /// <summary>
        /// Menu entry for invoices not yet transferred, written on one line.
        /// InvoiceUnTransferredForFavorites carries the same words split for a favourites tile.
        /// </summary>
        public static string InvoiceUnTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyen Faturalar";
                    case Languages.ENGLISH:
                        return "Non-Transferred Invoices";
                    case Languages.ARABIC:
                        return "الفواتير غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred Invoices";
                    case Languages.SORANI:
                        return "پسوولە نەگوازراوەکان";
                    default:
                        return "Non-Transferred Invoices";
                }
            }
        }
        /// <summary>
        /// Favourites-tile form of InvoiceUnTransferredForMenu. It inserts a line break after the
        /// first word in Turkish, English and Arabic, while the Sorani text is identical to the
        /// menu variant with no break.
        /// </summary>
        public static string InvoiceUnTransferredForFavorites {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyen \nFaturalar";
                    case Languages.ENGLISH:
                        return "Non-Transferred \nInvoices";
                    case Languages.ARABIC:
                        return "الفواتير\n غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred \nInvoices";
                    case Languages.SORANI:
                        return "پسوولە نەگوازراوەکان";
                    default:
                        return "Non-Transferred \nInvoices";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for common dispatches. Sorani is a single line, and the Arabic
        /// break is followed by a space, so the second Arabic line begins with one.
        /// </summary>
        public static string CommonDispatch {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ORTAK\nİRSALİYELER";
                    case Languages.ENGLISH:
                        return "COMMON\nDISPATCH";
                    case Languages.ARABIC:
                        return "إيفاد\n مشترك";
                    case Languages.GERMANY:
                        return "COMMON\nDISPATCH";
                    case Languages.SORANI:
                        return "ناردنە هاوبەشەکان";
                    default:
                        return "COMMON\nDISPATCH";
                }
            }
        }
        /// <summary>
        /// Single-line menu entry for common dispatches. English is the plural "Common Dispatchs",
        /// and Sorani matches the CommonDispatch value exactly.
        /// </summary>
        public static string CommonDispatchForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ortak İrsaliyeler";
                    case Languages.ENGLISH:
                        return "Common Dispatchs";
                    case Languages.ARABIC:
                        return "إيفاد مشترك";
                    case Languages.GERMANY:
                        return "Common Dispatchs";
                    case Languages.SORANI:
                        return "ناردنە هاوبەشەکان";
                    default:
                        return "Common Dispatchs";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for dispatches on hold. Its layout matches WaitingInvoice, with a
        /// space before the English and Arabic break, which keeps sibling tiles visually aligned.
        /// </summary>
        public static string WaitingDispatch {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BEKLEYEN\nİRSALİYELER";
                    case Languages.ENGLISH:
                        return "DISPATCH \nON HOLD";
                    case Languages.ARABIC:
                        return "إيفاد \nفي الانتظار";
                    case Languages.GERMANY:
                        return "DISPATCH \nON HOLD";
                    case Languages.SORANI:
                        return "ناردنە چاوەڕوانەکان";
                    default:
                        return "DISPATCH \nON HOLD";
                }
            }
        }
        /// <summary>
        /// Menu entry for pending dispatches. English uses "Pending" rather than the tile's "ON
        /// HOLD" wording, and Sorani is identical to WaitingDispatch.
        /// </summary>
        public static string WaitingDispatchForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bekleyen İrsaliyeler";
                    case Languages.ENGLISH:
                        return "Pending Dispatchs";
                    case Languages.ARABIC:
                        return "إيفاد في الانتظار";
                    case Languages.GERMANY:
                        return "Pending Dispatchs";
                    case Languages.SORANI:
                        return "ناردنە چاوەڕوانەکان";
                    default:
                        return "Pending Dispatchs";
                }
            }
        }
        /// <summary>
        /// Two-line dispatch list caption. The Arabic text breaks between its two words with a
        /// space after the newline, while the Sorani text stays on one line.
        /// </summary>
        public static string DispatchList {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İRSALİYE\nLİSTESİ";
                    case Languages.ENGLISH:
                        return "DISPATCH \nLIST";
                    case Languages.ARABIC:
                        return "ارسال\n القائمة";
                    case Languages.GERMANY:
                        return "DISPATCH \nLIST";
                    case Languages.SORANI:
                        return "لیستی ناردنەکان";
                    default:
                        return "DISPATCH \nLIST";
                }
            }
        }
        /// <summary>
        /// Menu entry for dispatches already transferred. It follows the same pattern as
        /// InvoiceTransferredForMenu, with the document noun swapped in each language.
        /// </summary>
        public static string DispatchTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilen İrsaliyeler";
                    case Languages.ENGLISH:
                        return "Transferred Dispatchs";
                    case Languages.ARABIC:
                        return "الإرساليات المنقولة";
                    case Languages.GERMANY:
                        return "Transferred Dispatchs";
                    case Languages.SORANI:
                        return "ناردنە گواستراوەکان";
                    default:
                        return "Transferred Dispatchs";
                }
            }
        }
        /// <summary>
        /// Single-line menu entry for dispatches not yet transferred.
        /// DispatchUnTransferredForFavorites below gives a broken-line version of the same idea for
        /// the favourites tile.
        /// </summary>
        public static string DispatchUnTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyen İrsaliyeler";
                    case Languages.ENGLISH:
                        return "Non-Transferred Dispatchs";
                    case Languages.ARABIC:
                        return "الإرساليات غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred Dispatchs";
                    case Languages.SORANI:
                        return "ناردنە نەگوێزراوەکان";
                    default:
                        return "Non-Transferred Dispatchs";
                }
            }
        }
        /// <summary>
        /// Favourites-tile form of the non-transferred dispatch caption. Turkish, English and
        /// Arabic split onto two lines, while Sorani returns its own single-line string rather than
        /// reading the menu property.
        /// </summary>
        public static string DispatchUnTransferredForFavorites {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyen \nİrsaliyeler";
                    case Languages.ENGLISH:
                        return "Non-Transferred \nDispatchs";
                    case Languages.ARABIC:
                        return "الإرساليات\n غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred \nDispatchs";
                    case Languages.SORANI:
                        return "ناردنە نەگوازراوەکان";
                    default:
                        return "Non-Transferred \nDispatchs";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for common orders. The Arabic break has spaces on both sides, so
        /// both Arabic lines carry an extra space at the join.
        /// </summary>
        public static string CommonOrder {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ORTAK\nSİPARİŞLER";
                    case Languages.ENGLISH:
                        return "COMMON\nORDER";
                    case Languages.ARABIC:
                        return "الطلب \n المشترك";
                    case Languages.GERMANY:
                        return "COMMON\nORDER";
                    case Languages.SORANI:
                        return "ئۆردەرە هاوبەشەکان";
                    default:
                        return "COMMON\nORDER";
                }
            }
        }
        /// <summary>
        /// Single-line menu entry for common orders. Sorani is the same string as CommonOrder, and
        /// English uses the plural "Common Orders" while the tile is singular.
        /// </summary>
        public static string CommonOrderForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ortak Siparişler";
                    case Languages.ENGLISH:
                        return "Common Orders";
                    case Languages.ARABIC:
                        return "الطلب المشترك";
                    case Languages.GERMANY:
                        return "Common Orders";
                    case Languages.SORANI:
                        return "ئۆردەرە هاوبەشەکان";
                    default:
                        return "Common Orders";
                }
            }
        }
        /// <summary>
        /// Two-line order confirmation tile caption. Only Turkish and English break the line, while
        /// Arabic and Sorani are single lines.
        /// </summary>
        public static string OrderConfirm {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SİPARİŞ\nONAYLAMA";
                    case Languages.ENGLISH:
                        return "ORDER\nCONFIRMATION";
                    case Languages.ARABIC:
                        return "تأكيد الطلب";
                    case Languages.GERMANY:
                        return "ORDER\nCONFIRMATION";
                    case Languages.SORANI:
                        return "پشتڕاستکردنەوەی ئۆردەرەکان";
                    default:
                        return "ORDER\nCONFIRMATION";
                }
            }
        }
        /// <summary>
        /// Single-line menu entry for order confirmation. Arabic and Sorani return the same strings
        /// as OrderConfirm, and Turkish and English are the tile words in title case without the
        /// break.
        /// </summary>
        public static string OrderConfirmForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sipariş Onaylama";
                    case Languages.ENGLISH:
                        return "Order Confirmation";
                    case Languages.ARABIC:
                        return "تأكيد الطلب";
                    case Languages.GERMANY:
                        return "Order Confirmation";
                    case Languages.SORANI:
                        return "پشتڕاستکردنەوەی ئۆردەرەکان";
                    default:
                        return "Order Confirmation";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for orders on hold. English has no space before the break here,
        /// unlike WaitingInvoice and WaitingDispatch, so the first English line has no trailing
        /// space.
        /// </summary>
        public static string WaitingOrder {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BEKLEYEN\nSİPARİŞLER";
                    case Languages.ENGLISH:
                        return "ORDER\nON HOLD";
                    case Languages.ARABIC:
                        return "المطالبات \nالمعلقة";
                    case Languages.GERMANY:
                        return "ORDER\nON HOLD";
                    case Languages.SORANI:
                        return "ئۆردەرە چاوەڕوانەکان";
                    default:
                        return "ORDER\nON HOLD";
                }
            }
        }
        /// <summary>
        /// Menu entry for pending orders. Its Arabic and Sorani wording differs from the
        /// WaitingOrder tile strings, so changing the tile text does not change these.
        /// </summary>
        public static string WaitingOrderForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bekleyen Siparişler";
                    case Languages.ENGLISH:
                        return "Pending Orders";
                    case Languages.ARABIC:
                        return "أوامر معلقة";
                    case Languages.GERMANY:
                        return "Pending Orders";
                    case Languages.SORANI:
                        return "داواكارى ضاوةرِوانى";
                    default:
                        return "Pending Orders";
                }
            }
        }
        /// <summary>
        /// Two-line order list caption. The Turkish and English first lines end with a space before
        /// the break, and the Arabic first line also ends with spaces before it.
        /// </summary>
        public static string OrderList {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SİPARİŞ \nLİSTESİ";
                    case Languages.ENGLISH:
                        return "ORDER \nLIST";
                    case Languages.ARABIC:
                        return "قائمة  \nالطلبات";
                    case Languages.GERMANY:
                        return "ORDER \nLIST";
                    case Languages.SORANI:
                        return "لیستی ئۆردەرەکان";
                    default:
                        return "ORDER \nLIST";
                }
            }
        }
        /// <summary>
        /// Menu entry for orders already transferred, one line in each language. It completes the
        /// transferred/non-transferred pair with OrderUnTransferredForMenu.
        /// </summary>
        public static string OrderTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilen Siparişler";
                    case Languages.ENGLISH:
                        return "Transferred Orders";
                    case Languages.ARABIC:
                        return "الطلبات المنقولة";
                    case Languages.GERMANY:
                        return "Transferred Orders";
                    case Languages.SORANI:
                        return "ئۆردەرە گواستراوەکان";
                    default:
                        return "Transferred Orders";
                }
            }
        }
        /// <summary>
        /// Single-line menu entry for orders not yet transferred. OrderUnTransferredForFavorites
        /// carries a broken-line copy for the favourites tile.
        /// </summary>
        public static string OrderUnTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyen Siparişler";
                    case Languages.ENGLISH:
                        return "Non-Transferred Orders";
                    case Languages.ARABIC:
                        return "الطلبات غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred Orders";
                    case Languages.SORANI:
                        return "ئۆردەرە نەگوازراوەکان";
                    default:
                        return "Non-Transferred Orders";
                }
            }
        }
        /// <summary>
        /// Favourites-tile form of the non-transferred order caption. Turkish, English and Arabic
        /// are split after the first word, and Sorani is the same single line as the menu variant.
        /// </summary>
        public static string OrderUnTransferredForFavorites {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyen \nSiparişler";
                    case Languages.ENGLISH:
                        return "Non-Transferred \nOrders";
                    case Languages.ARABIC:
                        return "الطلبات\n غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred \nOrders";
                    case Languages.SORANI:
                        return "ئۆردەرە نەگوازراوەکان";
                    default:
                        return "Non-Transferred \nOrders";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for order delivery. Sorani returns the same string as
        /// OrderDeliveryForMenu and DeliveryForMenu, so all three show identical Sorani text.
        /// </summary>
        public static string OrderDelivery {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SİPARİŞ\nTESLİMATI";
                    case Languages.ENGLISH:
                        return "ORDER\nDELIVERY";
                    case Languages.ARABIC:
                        return "توصيل \nالطلب";
                    case Languages.GERMANY:
                        return "ORDER\nDELIVERY";
                    case Languages.SORANI:
                        return "رادەستکردنی ئۆردەرەکان";
                    default:
                        return "ORDER\nDELIVERY";
                }
            }
        }
        /// <summary>
        /// Single-line menu entry for order delivery. Turkish, English and Sorani match
        /// DeliveryForMenu exactly, and only the Arabic text differs between the two properties.
        /// </summary>
        public static string OrderDeliveryForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sipariş Teslimatı";
                    case Languages.ENGLISH:
                        return "Order Delivery";
                    case Languages.ARABIC:
                        return "توصيل الطلب";
                    case Languages.GERMANY:
                        return "Order Delivery";
                    case Languages.SORANI:
                        return "رادەستکردنی ئۆردەرەکان";
                    default:
                        return "Order Delivery";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for deliveries on hold. The Turkish wording describes items put on
        /// hold and does not mention orders, while the English reads "DELIVERY ON HOLD".
        /// </summary>
        public static string OrderDeliveryOnHold {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BEKLEMEYE\nALINANLAR";
                    case Languages.ENGLISH:
                        return "DELIVERY\nON HOLD";
                    case Languages.ARABIC:
                        return "التسليم\n في الانتظار";
                    case Languages.GERMANY:
                        return "DELIVERY\nON HOLD";
                    case Languages.SORANI:
                        return "ئەوانەی خراونەتە چاوەڕوانی";
                    default:
                        return "DELIVERY\nON HOLD";
                }
            }
        }
        /// <summary>
        /// Menu entry for deliveries on hold. English "Pending Order Delivery" names orders
        /// explicitly, although the tile caption does not.
        /// </summary>
        public static string OrderDeliveryOnHoldForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Beklemeye Alınan Siparişler";
                    case Languages.ENGLISH:
                        return "Pending Order Delivery";
                    case Languages.ARABIC:
                        return "التسليم في الانتظار";
                    case Languages.GERMANY:
                        return "Pending Order Delivery";
                    case Languages.SORANI:
                        return "ئەو ئۆردەرانەی خراونەتە چاوەڕوانی";
                    default:
                        return "Pending Order Delivery";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for deliveries not transferred. English uses "NON-TRANSFERABLE"
        /// here, while the menu variant below uses "Non-Transferred", so the two English strings
        /// differ in meaning as well as case.
        /// </summary>
        public static string OrderDeliveryNotTransferred {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "AKTARILMAYAN\nSİPARİŞLER";
                    case Languages.ENGLISH:
                        return "NON-TRANSFERABLE\nDELIVERY";
                    case Languages.ARABIC:
                        return "تسليم غير\n قابلة للتحويل";
                    case Languages.GERMANY:
                        return "NON-TRANSFERABLE\nDELIVERY";
                    case Languages.SORANI:
                        return "ئۆردەرە نەنێردراوەکان";
                    default:
                        return "NON-TRANSFERABLE\nDELIVERY";
                }
            }
        }
        /// <summary>
        /// Menu entry for order deliveries not transferred. The Turkish text is the generic
        /// "Transfer Edilmeyenler", the same string returned by VisitUnTransferredForMenu and
        /// StockUnTransferredForMenu.
        /// </summary>
        public static string OrderDeliveryNotTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyenler";
                    case Languages.ENGLISH:
                        return "Non-Transferred Order Delivery";
                    case Languages.ARABIC:
                        return "تسليم غير قابلة للتحويل";
                    case Languages.GERMANY:
                        return "Non-Transferred Order Delivery";
                    case Languages.SORANI:
                        return "ئەوانەی نەگوازراونەتەوە";
                    default:
                        return "Non-Transferred Order Delivery";
                }
            }
        }
        /// <summary>
        /// Two-line order tracking tile caption. Sorani stays on one line, and the Arabic second
        /// line starts with a space after the break.
        /// </summary>
        public static string OrderTracking {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SİPARİŞ\nTAKİBİ";
                    case Languages.ENGLISH:
                        return "ORDER\nTRACKING";
                    case Languages.ARABIC:
                        return "تتبع\n الطلب";
                    case Languages.GERMANY:
                        return "ORDER\nTRACKING";
                    case Languages.SORANI:
                        return "بەدواداچوونی ئۆردەر";
                    default:
                        return "ORDER\nTRACKING";
                }
            }
        }
        /// <summary>
        /// Single-line menu entry for order tracking. Sorani is identical to OrderTracking, and
        /// Arabic is the tile text with the break removed.
        /// </summary>
        public static string OrderTrackingForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sipariş Takibi";
                    case Languages.ENGLISH:
                        return "Order Tracking";
                    case Languages.ARABIC:
                        return "تتبع الطلب";
                    case Languages.GERMANY:
                        return "Order Tracking";
                    case Languages.SORANI:
                        return "بەدواداچوونی ئۆردەر";
                    default:
                        return "Order Tracking";
                }
            }
        }
        /// <summary>
        /// Tile caption for visiting an existing customer. The text names an existing customer
        /// account, so the word "visit" from the property name does not appear in the English
        /// caption.
        /// </summary>
        public static string ExistingCustomerVisit {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "MEVCUT CARİ\nHESAP";
                    case Languages.ENGLISH:
                        return "EXISTING\nCUSTOMER";
                    case Languages.ARABIC:
                        return "العملاء\n الحاليين";
                    case Languages.GERMANY:
                        return "EXISTING\nCUSTOMER";
                    case Languages.SORANI:
                        return "هەژماری جاریی بەردەست";
                    default:
                        return "EXISTING\nCUSTOMER";
                }
            }
        }
        /// <summary>
        /// Single-line menu variant of ExistingCustomerVisit. Arabic and Sorani repeat the tile
        /// meaning on one line, and Sorani is character-for-character the same as the tile value.
        /// </summary>
        public static string ExistingCustomerVisitForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Mevcut Cari Hesap";
                    case Languages.ENGLISH:
                        return "Existing Customer";
                    case Languages.ARABIC:
                        return "العملاء الحاليين";
                    case Languages.GERMANY:
                        return "Existing Customer";
                    case Languages.SORANI:
                        return "هەژماری جاریی بەردەست";
                    default:
                        return "Existing Customer";
                }
            }
        }
        /// <summary>
        /// Tile caption for visiting a new customer. Turkish and English break the line before the
        /// last word, and Arabic and Sorani are single lines.
        /// </summary>
        public static string NewCustomerVisit {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "YENİ CARİ\nHESAP";
                    case Languages.ENGLISH:
                        return "NEW\nCUSTOMER";
                    case Languages.ARABIC:
                        return "عميل جديد";
                    case Languages.GERMANY:
                        return "NEW\nCUSTOMER";
                    case Languages.SORANI:
                        return "مةعميلى نوىَ";
                    default:
                        return "NEW\nCUSTOMER";
                }
            }
        }
        /// <summary>
        /// Menu variant of NewCustomerVisit. Arabic and Sorani are identical to the tile strings,
        /// so only the Turkish and English case and line break change.
        /// </summary>
        public static string NewCustomerVisitForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yeni Cari Hesap";
                    case Languages.ENGLISH:
                        return "New Customer";
                    case Languages.ARABIC:
                        return "عميل جديد";
                    case Languages.GERMANY:
                        return "New Customer";
                    case Languages.SORANI:
                        return "مةعميلى نوىَ";
                    default:
                        return "New Customer";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for previous visits. English has a space before the break, Turkish
        /// does not, and Arabic and Sorani are single lines.
        /// </summary>
        public static string PreviousVisits {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "GEÇMİŞ\nZİYARETLER";
                    case Languages.ENGLISH:
                        return "PREVIOUS \nVISITS";
                    case Languages.ARABIC:
                        return "الزيارات السابقة";
                    case Languages.GERMANY:
                        return "PREVIOUS \nVISITS";
                    case Languages.SORANI:
                        return "سەردانییەکانی رابردوو";
                    default:
                        return "PREVIOUS \nVISITS";
                }
            }
        }
        /// <summary>
        /// Same caption as PreviousVisits with a literal "(2)" appended, which lets two screens for
        /// past visits be told apart. The Arabic value places the marker before the words instead
        /// of after them.
        /// </summary>
        public static string PreviousAdvancedVisits {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "GEÇMİŞ\nZİYARETLER (2)";
                    case Languages.ENGLISH:
                        return "PREVIOUS \nVISITS (2)";
                    case Languages.ARABIC:
                        return "(2) الزيارات السابقة";
                    case Languages.GERMANY:
                        return "PREVIOUS \nVISITS (2)";
                    case Languages.SORANI:
                        return "سەردانییەکانی رابردوو(2)";
                    default:
                        return "PREVIOUS \nVISITS (2)";
                }
            }
        }
        /// <summary>
        /// Menu entry paired with PreviousVisits. Its English and Turkish text speaks of
        /// transferred visits rather than previous ones, while Arabic keeps the previous-visits
        /// wording of the tile.
        /// </summary>
        public static string PreviousVisitsForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilenler";
                    case Languages.ENGLISH:
                        return "Transferred Visits";
                    case Languages.ARABIC:
                        return "الزيارات السابقة";
                    case Languages.GERMANY:
                        return "Transferred Visits";
                    case Languages.SORANI:
                        return "ئەوانەی گواستراونەتەوە";
                    default:
                        return "Transferred Visits";
                }
            }
        }
        /// <summary>
        /// Menu counterpart of PreviousAdvancedVisits, carrying the same "(2)" marker. In Sorani
        /// the marker comes first, and in Arabic it follows the words without a space.
        /// </summary>
        public static string PreviousAdvancedVisitsForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilenler (2)";
                    case Languages.ENGLISH:
                        return "Transferred Visits (2)";
                    case Languages.ARABIC:
                        return "الزيارات السابقة(2)";
                    case Languages.GERMANY:
                        return "Transferred Visits (2)";
                    case Languages.SORANI:
                        return "(2)ئەوانەی گواستراونەتەوە";
                    default:
                        return "Transferred Visits (2)";
                }
            }
        }
        /// <summary>
        /// Menu entry for visits not yet transferred. Its Turkish text is the generic
        /// non-transferred phrase, without naming visits.
        /// </summary>
        public static string VisitUnTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyenler";
                    case Languages.ENGLISH:
                        return "Non-Transferred Visits";
                    case Languages.ARABIC:
                        return "الزيارات غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred Visits";
                    case Languages.SORANI:
                        return "ئەوانەی نەگوازراونەتەوە";
                    default:
                        return "Non-Transferred Visits";
                }
            }
        }
        /// <summary>
        /// Favourites-tile form of the non-transferred visits caption. It breaks the Turkish,
        /// English and Arabic text onto two lines, while Sorani stays identical to the menu
        /// variant.
        /// </summary>
        public static string VisitUnTransferredForFavorites {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer \nEdilmeyenler";
                    case Languages.ENGLISH:
                        return "Non-Transferred \nVisits";
                    case Languages.ARABIC:
                        return "الزيارات\n غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred \nVisits";
                    case Languages.SORANI:
                        return "ئەوانەی نەگوازراونەتەوە";
                    default:
                        return "Non-Transferred \nVisits";
                }
            }
        }
        /// <summary>
        /// Second favourites caption for non-transferred visits, marked "(2)" to match
        /// PreviousAdvancedVisits. The marker follows the text without a space in English and
        /// Turkish and precedes it in Arabic and Sorani.
        /// </summary>
        public static string VisitUnTransferredForFavorites2 {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer \nEdilmeyenler(2)";
                    case Languages.ENGLISH:
                        return "Non-Transferred \nVisits(2)";
                    case Languages.ARABIC:
                        return "(2)الزيارات\n غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred \nVisits(2)";
                    case Languages.SORANI:
                        return "(2)ئەوانەی نەگوازراونەتەوە";
                    default:
                        return "Non-Transferred \nVisits(2)";
                }
            }
        }
        /// <summary>
        /// Tile caption for starting a new collection entry. The English reads "NEW OPERATION"
        /// rather than naming a collection, and it has a space before the line break.
        /// </summary>
        public static string NewCollection {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "YENİ\nHAREKET";
                    case Languages.ENGLISH:
                        return "NEW \nOPERATION";
                    case Languages.ARABIC:
                        return "معاملة نقدية\n جديدة";
                    case Languages.GERMANY:
                        return "NEW \nOPERATION";
                    case Languages.SORANI:
                        return "مامەڵەی نوێ";
                    default:
                        return "NEW \nOPERATION";
                }
            }
        }
        /// <summary>
        /// Single-line menu form of NewCollection. Sorani matches the tile exactly, and Arabic is
        /// the tile text with its break removed.
        /// </summary>
        public static string NewCollectionForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yeni Hareket";
                    case Languages.ENGLISH:
                        return "New Operation";
                    case Languages.ARABIC:
                        return "معاملة نقدية جديدة";
                    case Languages.GERMANY:
                        return "New Operation";
                    case Languages.SORANI:
                        return "مامەڵەی نوێ";
                    default:
                        return "New Operation";
                }
            }
        }
        /// <summary>
        /// Uppercase list caption, a single word in every language. Its name contains no ForMenu
        /// suffix and it has no paired menu variant here.
        /// </summary>
        public static string MenuList {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "LİSTE";
                    case Languages.ENGLISH:
                        return "LIST";
                    case Languages.ARABIC:
                        return "قائمة";
                    case Languages.GERMANY:
                        return "LIST";
                    case Languages.SORANI:
                        return "ليست";
                    default:
                        return "LIST";
                }
            }
        }
        /// <summary>
        /// Menu entry for collections not yet transferred. Its Arabic text is only the
        /// non-transferred adjective, the same string returned by StockUnTransferredForMenu.
        /// </summary>
        public static string CollectionUnTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyen Tahsilatlar";
                    case Languages.ENGLISH:
                        return "Non-Transferred Collections";
                    case Languages.ARABIC:
                        return "غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred Collections";
                    case Languages.SORANI:
                        return "بڕە نەگواستراوەکان";
                    default:
                        return "Non-Transferred Collections";
                }
            }
        }
        /// <summary>
        /// Menu entry for collections already transferred. As with its non-transferred sibling, the
        /// Arabic text is the bare adjective and is shared with StockTransferredForMenu.
        /// </summary>
        public static string CollectionTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilen Tahsilatlar";
                    case Languages.ENGLISH:
                        return "Transferred Collections";
                    case Languages.ARABIC:
                        return "المنقولة";
                    case Languages.GERMANY:
                        return "Transferred Collections";
                    case Languages.SORANI:
                        return "بڕە گوێزراوەکان";
                    default:
                        return "Transferred Collections";
                }
            }
        }
        /// <summary>
        /// Uppercase detail caption for an item card. Arabic and Sorani return the same strings as
        /// Detail, so those two languages cannot tell the two captions apart.
        /// </summary>
        public static string ItemCardDetail {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "DETAY";
                    case Languages.ENGLISH:
                        return "DETAIL";
                    case Languages.ARABIC:
                        return "التفاصيل";
                    case Languages.GERMANY:
                        return "DETAIL";
                    case Languages.SORANI:
                        return "وردەکاری";
                    default:
                        return "DETAIL";
                }
            }
        }
        /// <summary>
        /// Menu entry for the product card detail. English names a product card even though the
        /// property name says item card.
        /// </summary>
        public static string ItemCardDetailForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Stok Kart Detay";
                    case Languages.ENGLISH:
                        return "Product Card Detail";
                    case Languages.ARABIC:
                        return "تفاصيل بطاقة المنتج";
                    case Languages.GERMANY:
                        return "Product Card Detail";
                    case Languages.SORANI:
                        return "وردەکاریی کارتی کۆگایی";
                    default:
                        return "Product Card Detail";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for adding a barcode. The Sorani value starts with a space
        /// character and has no line break.
        /// </summary>
        public static string AddBarcode {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BARKOD \nEKLE";
                    case Languages.ENGLISH:
                        return "ADD \nBARCODE";
                    case Languages.ARABIC:
                        return "إضافة \nالباركود";
                    case Languages.GERMANY:
                        return "ADD \nBARCODE";
                    case Languages.SORANI:
                        return " زيادبكة باركؤد";
                    default:
                        return "ADD \nBARCODE";
                }
            }
        }
        /// <summary>
        /// Menu variant of AddBarcode. Its Sorani text is identical to the tile value, including
        /// the leading space, while the other languages drop the line break.
        /// </summary>
        public static string AddBarcodeForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Barkod Ekle";
                    case Languages.ENGLISH:
                        return "Add Barcode";
                    case Languages.ARABIC:
                        return "إضافة الباركود";
                    case Languages.GERMANY:
                        return "Add Barcode";
                    case Languages.SORANI:
                        return " زيادبكة باركؤد";
                    default:
                        return "Add Barcode";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for price lookup. Each break is preceded by a space in Turkish,
        /// English and Arabic, and Sorani is a single line.
        /// </summary>
        public static string SeePrice {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FİYAT \nGÖR";
                    case Languages.ENGLISH:
                        return "SEE \nPRICE";
                    case Languages.ARABIC:
                        return "انظر \nالسعر";
                    case Languages.GERMANY:
                        return "SEE \nPRICE";
                    case Languages.SORANI:
                        return "نرخ ثيشان بدة";
                    default:
                        return "SEE \nPRICE";
                }
            }
        }
        /// <summary>
        /// Single-line menu form of SeePrice. Sorani repeats the tile string exactly.
        /// </summary>
        public static string SeePriceForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fiyat Gör";
                    case Languages.ENGLISH:
                        return "See Price";
                    case Languages.ARABIC:
                        return "انظر السعر";
                    case Languages.GERMANY:
                        return "See Price";
                    case Languages.SORANI:
                        return "نرخ ثيشان بدة";
                    default:
                        return "See Price";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for the counting slip. English calls it "COUNTING PROCESS" rather
        /// than using a word for slip.
        /// </summary>
        public static string CountFiche {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SAYIM \nFİŞİ";
                    case Languages.ENGLISH:
                        return "COUNTING \nPROCESS";
                    case Languages.ARABIC:
                        return "عملية\n العد";
                    case Languages.GERMANY:
                        return "COUNTING \nPROCESS";
                    case Languages.SORANI:
                        return "کرداری ژماردنی پسوولە";
                    default:
                        return "COUNTING \nPROCESS";
                }
            }
        }
        /// <summary>
        /// Menu variant of CountFiche. Unlike most pairs, the Sorani menu text is shorter than the
        /// Sorani tile text rather than identical to it.
        /// </summary>
        public static string CountFicheForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sayım Fişi";
                    case Languages.ENGLISH:
                        return "Counting Process";
                    case Languages.ARABIC:
                        return "عملية العد";
                    case Languages.GERMANY:
                        return "Counting Process";
                    case Languages.SORANI:
                        return "ژماردنی پسوولە";
                    default:
                        return "Counting Process";
                }
            }
        }
        /// <summary>
        /// Two-line warehouse slip tile caption. English reads "WAREHOUSE PROCESS", matching the
        /// "PROCESS" wording of CountFiche, and Sorani is one line.
        /// </summary>
        public static string WarehouseFiche {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "AMBAR \nFİŞİ";
                    case Languages.ENGLISH:
                        return "WAREHOUSE \nPROCESS";
                    case Languages.ARABIC:
                        return "عملية\n المستودع";
                    case Languages.GERMANY:
                        return "WAREHOUSE \nPROCESS";
                    case Languages.SORANI:
                        return "پسوولەی ئەمبار";
                    default:
                        return "WAREHOUSE \nPROCESS";
                }
            }
        }
        /// <summary>
        /// Two-line tile caption for fast production. The Sorani case returns exactly the Arabic
        /// string, line break included, so Sorani users see the Arabic text.
        /// </summary>
        public static string FastProductionFiche {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "HIZLI \nÜRETİM";
                    case Languages.ENGLISH:
                        return "FAST \nPRODUCTION";
                    case Languages.ARABIC:
                        return "إنتاج\n سريع";
                    case Languages.GERMANY:
                        return "FAST \nPRODUCTION";
                    case Languages.SORANI:
                        return "إنتاج\n سريع";
                    default:
                        return "FAST \nPRODUCTION";
                }
            }
        }
        /// <summary>
        /// Caption for consumables slips. Turkish is one short word, English, GERMANY and the
        /// default branch read "CONSUMPTION", and the Sorani case also returns that English word.
        /// </summary>
        public static string ConsumablesFiche {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SARF";
                    case Languages.ENGLISH:
                        return "CONSUMPTION";
                    case Languages.ARABIC:
                        return "استهلاك";
                    case Languages.GERMANY:
                        return "CONSUMPTION";
                    case Languages.SORANI:
                        return "CONSUMPTION";
                    default:
                        return "CONSUMPTION";
                }
            }
        }
        /// <summary>
        /// Tile caption for receipts from production. English and GERMANY mix an uppercase first
        /// line with a title-case "Receipt", and the Sorani case returns that same English text.
        /// </summary>
        public static string ProductionFiche {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ÜRETİMDEN \nGİRİŞ";
                    case Languages.ENGLISH:
                        return "PRODUCTION \nReceipt";
                    case Languages.ARABIC:
                        return "إيصال الإنتاج";
                    case Languages.GERMANY:
                        return "PRODUCTION \nReceipt";
                    case Languages.SORANI:
                        return "PRODUCTION \nReceipt";
                    default:
                        return "PRODUCTION \nReceipt";
                }
            }
        }
        /// <summary>
        /// Menu variant of WarehouseFiche. Sorani is identical to the tile value, while Turkish,
        /// English and Arabic drop the line break and use title case.
        /// </summary>
        public static string WarehouseFicheForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ambar Fişi";
                    case Languages.ENGLISH:
                        return "Warehouse Process";
                    case Languages.ARABIC:
                        return "عملية المستودع";
                    case Languages.GERMANY:
                        return "Warehouse Process";
                    case Languages.SORANI:
                        return "پسوولەی ئەمبار";
                    default:
                        return "Warehouse Process";
                }
            }
        }
        /// <summary>
        /// Menu variant of FastProductionFiche. Like the tile, the Sorani case returns the Arabic
        /// string, here on one line.
        /// </summary>
        public static string FastProductionFicheForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Hızlı Üretim";
                    case Languages.ENGLISH:
                        return "Fast Production";
                    case Languages.ARABIC:
                        return "إنتاج سريع";
                    case Languages.GERMANY:
                        return "Fast Production";
                    case Languages.SORANI:
                        return "إنتاج سريع";
                    default:
                        return "Fast Production";
                }
            }
        }
        /// <summary>
        /// Menu variant of ProductionFiche. The Sorani case returns the English "Production
        /// Receipt", and the Turkish text adds a word for slip that the tile caption leaves out.
        /// </summary>
        public static string ProductionFicheForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Üretimden Giriş Fişi";
                    case Languages.ENGLISH:
                        return "Production Receipt";
                    case Languages.ARABIC:
                        return "إيصال الإنتاج";
                    case Languages.GERMANY:
                        return "Production Receipt";
                    case Languages.SORANI:
                        return "Production Receipt";
                    default:
                        return "Production Receipt";
                }
            }
        }
        /// <summary>
        /// Generic non-transferred menu caption for stock documents. It names no document type, so
        /// the same words in Turkish and Arabic also appear in other properties.
        /// </summary>
        public static string StockUnTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmeyenler";
                    case Languages.ENGLISH:
                        return "Non-Transferred";
                    case Languages.ARABIC:
                        return "غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred";
                    case Languages.SORANI:
                        return "نەگوازراوەکان";
                    default:
                        return "Non-Transferred";
                }
            }
        }
        /// <summary>
        /// Favourites form of StockUnTransferredForMenu. Only the Turkish value gains a line break,
        /// and the other four languages return the menu text unchanged.
        /// </summary>
        public static string StockUnTransferredForFavorites {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer \nEdilmeyenler";
                    case Languages.ENGLISH:
                        return "Non-Transferred";
                    case Languages.ARABIC:
                        return "غير المنقولة";
                    case Languages.GERMANY:
                        return "Non-Transferred";
                    case Languages.SORANI:
                        return "نەگوازراوەکان";
                    default:
                        return "Non-Transferred";
                }
            }
        }
        /// <summary>
        /// Generic transferred menu caption for stock documents. Its Arabic text is shared with
        /// CollectionTransferredForMenu.
        /// </summary>
        public static string StockTransferredForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilenler";
                    case Languages.ENGLISH:
                        return "Transferred";
                    case Languages.ARABIC:
                        return "المنقولة";
                    case Languages.GERMANY:
                        return "Transferred";
                    case Languages.SORANI:
                        return "گواستراوەکان";
                    default:
                        return "Transferred";
                }
            }
        }
        /// <summary>
        /// Menu entry for backing up or downloading reports. English and Turkish join the two
        /// actions with a slash, and the English puts spaces around it.
        /// </summary>
        public static string ReportBackupRestoreForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Rapor Yedekle/İndir";
                    case Languages.ENGLISH:
                        return "Backup / Download Report";
                    case Languages.ARABIC:
                        return "النسخ الاحتياطي / تنزيل التقرير";
                    case Languages.GERMANY:
                        return "Backup / Download Report";
                    case Languages.SORANI:
                        return "راپۆرت یەدەگ بکە/دایبەزێنە";
                    default:
                        return "Backup / Download Report";
                }
            }
        }
        /// <summary>
        /// Menu entry for device approval. English reads "Device Approve", with the verb form kept
        /// as written.
        /// </summary>
        public static string DeviceApproveForMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihaz Onaylama";
                    case Languages.ENGLISH:
                        return "Device Approve";
                    case Languages.ARABIC:
                        return "موافقة الجهاز";
                    case Languages.GERMANY:
                        return "Device Approve";
                    case Languages.SORANI:
                        return "پشتڕاستکردنەوەی ئامێر";
                    default:
                        return "Device Approve";
                }
            }
        }
        /// <summary>
        /// End-of-day tile caption. English, GERMANY and the default branch surround the line break
        /// with spaces, so the second line begins with a space, while the other three languages
        /// stay on one line.
        /// </summary>
        public static string EndOfDay {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "GÜN SONU";
                    case Languages.ENGLISH:
                        return "END OF \n THE DAY";
                    case Languages.ARABIC:
                        return "نهاية اليوم";
                    case Languages.GERMANY:
                        return "END OF \n THE DAY";
                    case Languages.SORANI:
                        return "كؤتايى رؤذ";
                    default:
                        return "END OF \n THE DAY";
                }
            }
        }
        /// <summary>
        /// Uppercase caption for the remaining or miscellaneous group. It is one word in each
        /// language.
        /// </summary>
        public static string Other {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "DİĞER";
                    case Languages.ENGLISH:
                        return "OTHER";
                    case Languages.ARABIC:
                        return "آخر";
                    case Languages.GERMANY:
                        return "OTHER";
                    case Languages.SORANI:
                        return "ديكة";
                    default:
                        return "OTHER";
                }
            }
        }
        /// <summary>
        /// Title-case "Today" label. Unlike the tile captions, it is not uppercased in English or
        /// Turkish.
        /// </summary>
        public static string Today {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bugün";
                    case Languages.ENGLISH:
                        return "Today";
                    case Languages.ARABIC:
                        return "اليوم";
                    case Languages.GERMANY:
                        return "Today";
                    case Languages.SORANI:
                        return "ئةمرِؤ";
                    default:
                        return "Today";
                }
            }
        }
        /// <summary>
        /// Title-case caption for the main menu. It is one word in four languages and a single term
        /// in Arabic.
        /// </summary>
        public static string MainMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Menü";
                    case Languages.ENGLISH:
                        return "Menu";
                    case Languages.ARABIC:
                        return "القائمة";
                    case Languages.GERMANY:
                        return "Menu";
                    case Languages.SORANI:
                        return "مێنو";
                    default:
                        return "Menu";
                }
            }
        }
        /// <summary>
        /// Caption for a submenu. Arabic and Sorani build it from the MainMenu word plus a
        /// qualifier, but as separate literals rather than a reference to MainMenu.
        /// </summary>
        public static string SubMenu {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Alt Menü";
                    case Languages.ENGLISH:
                        return "Submenu";
                    case Languages.ARABIC:
                        return "القائمة الفرعية";
                    case Languages.GERMANY:
                        return "Submenu";
                    case Languages.SORANI:
                        return "مێنوی لاوەکی";
                    default:
                        return "Submenu";
                }
            }
        }
        /// <summary>
        /// Uppercase cash caption. Turkish "KASA" names a cash box or register, and the other
        /// languages use the plain word for cash.
        /// </summary>
        public static string Cash {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "KASA";
                    case Languages.ENGLISH:
                        return "CASH";
                    case Languages.ARABIC:
                        return "نقد";
                    case Languages.GERMANY:
                        return "CASH";
                    case Languages.SORANI:
                        return "كةيس";
                    default:
                        return "CASH";
                }
            }
        }
        /// <summary>
        /// Uppercase bank caption, one word in every language.
        /// </summary>
        public static string Bank {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BANKA";
                    case Languages.ENGLISH:
                        return "BANK";
                    case Languages.ARABIC:
                        return "بنك";
                    case Languages.GERMANY:
                        return "BANK";
                    case Languages.SORANI:
                        return "بانك";
                    default:
                        return "BANK";
                }
            }
        }
        /// <summary>
        /// Uppercase cheque caption. English uses the spelling "CHECK", which matches the property
        /// name.
        /// </summary>
        public static string Check {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ÇEK";
                    case Languages.ENGLISH:
                        return "CHECK";
                    case Languages.ARABIC:
                        return "الشيكات";
                    case Languages.GERMANY:
                        return "CHECK";
                    case Languages.SORANI:
                        return "ضةك";
                    default:
                        return "CHECK";
                }
            }
        }
        /// <summary>
        /// Caption for bonds. English, GERMANY and the default branch read "PROMISSORY NOTES", so
        /// the shown word differs from the property name, and the same holds for the other bond
        /// captions below.
        /// </summary>
        public static string Bond {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SENET";
                    case Languages.ENGLISH:
                        return "PROMISSORY NOTES";
                    case Languages.ARABIC:
                        return "سندات إذنية";
                    case Languages.GERMANY:
                        return "PROMISSORY NOTES";
                    case Languages.SORANI:
                        return "بةلَطةنامة";
                    default:
                        return "PROMISSORY NOTES";
                }
            }
        }
        /// <summary>
        /// Label for the sum of incoming entries. This class only supplies the text, and no total
        /// is computed here.
        /// </summary>
        public static string IncomingTotal {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Girişler Toplamı";
                    case Languages.ENGLISH:
                        return "Sum of Entries";
                    case Languages.ARABIC:
                        return "مجموع الإدخالات";
                    case Languages.GERMANY:
                        return "Sum of Entries";
                    case Languages.SORANI:
                        return "کۆی هاتووەکان";
                    default:
                        return "Sum of Entries";
                }
            }
        }
        /// <summary>
        /// Label for the sum of outgoing entries, the counterpart of IncomingTotal. The English
        /// reads "Sum of Outputs".
        /// </summary>
        public static string OutputTotal {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Çıkışlar Toplamı";
                    case Languages.ENGLISH:
                        return "Sum of Outputs";
                    case Languages.ARABIC:
                        return "مجموع المخرجات";
                    case Languages.GERMANY:
                        return "Sum of Outputs";
                    case Languages.SORANI:
                        return "کۆی دەرچووەکان";
                    default:
                        return "Sum of Outputs";
                }
            }
        }
        /// <summary>
        /// Label for the difference figure that sits beside IncomingTotal and OutputTotal. The
        /// arithmetic behind it is done elsewhere, not in this class.
        /// </summary>
        public static string Difference {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fark";
                    case Languages.ENGLISH:
                        return "Difference";
                    case Languages.ARABIC:
                        return "فرق";
                    case Languages.GERMANY:
                        return "Difference";
                    case Languages.SORANI:
                        return "جیاوازی";
                    default:
                        return "Difference";
                }
            }
        }
        /// <summary>
        /// Label for cheques held in the portfolio. English keeps the "Checks" spelling used by
        /// Check.
        /// </summary>
        public static string ChecksInPortfolio {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Portföydeki Çekler";
                    case Languages.ENGLISH:
                        return "Checks in Portfolio";
                    case Languages.ARABIC:
                        return "الشيكات في المحفظة";
                    case Languages.GERMANY:
                        return "Checks in Portfolio";
                    case Languages.SORANI:
                        return "ضةك لة سةنةداتى دارايى";
                    default:
                        return "Checks in Portfolio";
                }
            }
        }
        /// <summary>
        /// Label for the company's own cheques, the counterpart of ChecksInPortfolio.
        /// </summary>
        public static string CompanyChecks {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Firma Çekleri";
                    case Languages.ENGLISH:
                        return "Company Checks";
                    case Languages.ARABIC:
                        return "الشيكات الشركة";
                    case Languages.GERMANY:
                        return "Company Checks";
                    case Languages.SORANI:
                        return "ضةكى كؤمثانيا";
                    default:
                        return "Company Checks";
                }
            }
        }
        /// <summary>
        /// Label for promissory notes held in the portfolio. The Sorani value is a single word
        /// without the portfolio part that the other languages include.
        /// </summary>
        public static string BondsInPortfolio {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Portföydeki Senetler";
                    case Languages.ENGLISH:
                        return "Promissory Notes in Portfolio";
                    case Languages.ARABIC:
                        return "سندات إذنية في المحفظة";
                    case Languages.GERMANY:
                        return "Promissory Notes in Portfolio";
                    case Languages.SORANI:
                        return "سەنەدەکان";
                    default:
                        return "Promissory Notes in Portfolio";
                }
            }
        }
        /// <summary>
        /// Label for the company's own promissory notes. English reads "Company Promissory Notes",
        /// matching the bond wording used above.
        /// </summary>
        public static string CompanyBonds {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Firma Senetleri";
                    case Languages.ENGLISH:
                        return "Company Promissory Notes";
                    case Languages.ARABIC:
                        return "سندات إذنية الشركة";
                    case Languages.GERMANY:
                        return "Company Promissory Notes";
                    case Languages.SORANI:
                        return "سەدەکانی کۆمپانیا";
                    default:
                        return "Company Promissory Notes";
                }
            }
        }
        /// <summary>
        /// Label for sales invoices, one line in each language. It pairs with PurchaseInvoices
        /// below.
        /// </summary>
        public static string SalesInvoices {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Satış Faturaları";
                    case Languages.ENGLISH:
                        return "Sales Invoices";
                    case Languages.ARABIC:
                        return "فواتير المبيعات";
                    case Languages.GERMANY:
                        return "Sales Invoices";
                    case Languages.SORANI:
                        return "ثسوولةى فرؤشتنةكان";
                    default:
                        return "Sales Invoices";
                }
            }
        }
        /// <summary>
        /// Label for purchase invoices, the counterpart of SalesInvoices.
        /// </summary>
        public static string PurchaseInvoices {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Alış Faturaları";
                    case Languages.ENGLISH:
                        return "Purchase Invoices";
                    case Languages.ARABIC:
                        return "فواتير الشراء";
                    case Languages.GERMANY:
                        return "Purchase Invoices";
                    case Languages.SORANI:
                        return "پسوولەکانی کڕین";
                    default:
                        return "Purchase Invoices";
                }
            }
        }
        /// <summary>
        /// Label for sales orders. The Sorani text uses the word for invoices or slips that also
        /// appears in the invoice captions, rather than the word for orders used in PurchaseOrders.
        /// </summary>
        public static string SalesOrders {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Satış Siparişleri";
                    case Languages.ENGLISH:
                        return "Sales Orders";
                    case Languages.ARABIC:
                        return "طلبات المبيعات";
                    case Languages.GERMANY:
                        return "Sales Orders";
                    case Languages.SORANI:
                        return "پسوولەکانی فرۆشتن";
                    default:
                        return "Sales Orders";
                }
            }
        }
        /// <summary>
        /// Label for purchase orders, the counterpart of SalesOrders.
        /// </summary>
        public static string PurchaseOrders {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Alış Siparişleri";
                    case Languages.ENGLISH:
                        return "Purchase Orders";
                    case Languages.ARABIC:
                        return "طلبات الشراء";
                    case Languages.GERMANY:
                        return "Purchase Orders";
                    case Languages.SORANI:
                        return "ئۆردەرەکانی کڕین";
                    default:
                        return "Purchase Orders";
                }
            }
        }
        /// <summary>
        /// Label for pending sales orders. Turkish, English and Sorani put the sales qualifier in
        /// parentheses, while Arabic joins it with a dash.
        /// </summary>
        public static string PendingSalesOrder {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bekleyen Siparişler (Satışlar)";
                    case Languages.ENGLISH:
                        return "Pending Orders (Sales)";
                    case Languages.ARABIC:
                        return "المطالبات المعلقة - المبيعات";
                    case Languages.GERMANY:
                        return "Pending Orders (Sales)";
                    case Languages.SORANI:
                        return "ئۆردەرەکانی چاوەڕوانی (فرۆشتن)";
                    default:
                        return "Pending Orders (Sales)";
                }
            }
        }
        /// <summary>
        /// Label for pending purchase orders. It follows the same parenthesis and dash layout as
        /// PendingSalesOrder.
        /// </summary>
        public static string PendingPurchaseOrder {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bekleyen Siparişler (Alışlar)";
                    case Languages.ENGLISH:
                        return "Pending Orders (Purchases)";
                    case Languages.ARABIC:
                        return "المطالبات المعلقة - المشتريات";
                    case Languages.GERMANY:
                        return "Pending Orders (Purchases)";
                    case Languages.SORANI:
                        return "ئۆردەرەکانی چاوەڕوانی (کڕین)";
                    default:
                        return "Pending Orders (Purchases)";
                }
            }
        }
        /// <summary>
        /// Title for the list of cash cards. Each language returns a single line.
        /// </summary>
        public static string CashCardList {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kasa Kart Listesi";
                    case Languages.ENGLISH:
                        return "Cash Card List";
                    case Languages.ARABIC:
                        return "قائمة البطاقات النقدية";
                    case Languages.GERMANY:
                        return "Cash Card List";
                    case Languages.SORANI:
                        return "ليستى كارتى بار";
                    default:
                        return "Cash Card List";
                }
            }
        }
        /// <summary>
        /// Title for the list of bank cards, worded in parallel with CashCardList.
        /// </summary>
        public static string BankCardList {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Banka Kart Listesi";
                    case Languages.ENGLISH:
                        return "Bank Card List";
                    case Languages.ARABIC:
                        return "قائمة البطاقات المصرفية";
                    case Languages.GERMANY:
                        return "Bank Card List";
                    case Languages.SORANI:
                        return "لیستی کارتی بانکی";
                    default:
                        return "Bank Card List";
                }
            }
        }
        /// <summary>
        /// Title for the list of promissory notes. English reads "Promissory Notes List",
        /// consistent with the other bond captions.
        /// </summary>
        public static string BondList {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Senet Listesi";
                    case Languages.ENGLISH:
                        return "Promissory Notes List";
                    case Languages.ARABIC:
                        return "قائمة سندات إذنية";
                    case Languages.GERMANY:
                        return "Promissory Notes List";
                    case Languages.SORANI:
                        return "لیستی سەنەدەکان";
                    default:
                        return "Promissory Notes List";
                }
            }
        }
        /// <summary>
        /// Title for the cheque list. English reads "Check List", which is also the wording of a
        /// checklist.
        /// </summary>
        public static string CheckList {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Çek Listesi";
                    case Languages.ENGLISH:
                        return "Check List";
                    case Languages.ARABIC:
                        return "قائمة الشيكات";
                    case Languages.GERMANY:
                        return "Check List";
                    case Languages.SORANI:
                        return "ليستى ثشكنين";
                    default:
                        return "Check List";
                }
            }
        }
        /// <summary>
        /// Caption for the camera-based barcode scanner. The English says "Scanner" where the
        /// Turkish says reader.
        /// </summary>
        public static string CameraBarcodeReader {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kamera Barkod Okuyucu";
                    case Languages.ENGLISH:
                        return "Camera Barcode Scanner";
                    case Languages.ARABIC:
                        return "كاميرا ماسح الباركود";
                    case Languages.GERMANY:
                        return "Camera Barcode Scanner";
                    case Languages.SORANI:
                        return "کامێرای خوێنەرەوەی بارکۆد";
                    default:
                        return "Camera Barcode Scanner";
                }
            }
        }
        /// <summary>
        /// Status text shown when the reader is on. It pairs with ReaderPassive, and the caller
        /// chooses which of the two to show.
        /// </summary>
        public static string ReaderActive {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Okuyucu Aktif";
                    case Languages.ENGLISH:
                        return "Reader Active";
                    case Languages.ARABIC:
                        return "القارئ بالموقع";
                    case Languages.GERMANY:
                        return "Reader Active";
                    case Languages.SORANI:
                        return "خوێنەرەوە کارایە";
                    default:
                        return "Reader Active";
                }
            }
        }
        /// <summary>
        /// Status text for the reader being off, the counterpart of ReaderActive. English reads
        /// "Reader Passive".
        /// </summary>
        public static string ReaderPassive {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Okuyucu Pasif";
                    case Languages.ENGLISH:
                        return "Reader Passive";
                    case Languages.ARABIC:
                        return "القارئ السلبي";
                    case Languages.GERMANY:
                        return "Reader Passive";
                    case Languages.SORANI:
                        return "خوێنەرەوە ناکارایە";
                    default:
                        return "Reader Passive";
                }
            }
        }
        /// <summary>
        /// Caption for continuous barcode reading. It is a single line in each language.
        /// </summary>
        public static string ContinuousReading {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sürekli Okuma";
                    case Languages.ENGLISH:
                        return "Continuous Reading";
                    case Languages.ARABIC:
                        return "قراءة مستمرة";
                    case Languages.GERMANY:
                        return "Continuous Reading";
                    case Languages.SORANI:
                        return "خوێندنەوەی بەردەوام";
                    default:
                        return "Continuous Reading";
                }
            }
        }
        /// <summary>
        /// Label for documents not yet transferred. The Sorani value is identical to the one in
        /// InvoiceUnTransferredForMenu.
        /// </summary>
        public static string UntransferredDocuments {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer Edilmemiş Fişler";
                    case Languages.ENGLISH:
                        return "Documents Not Transferred";
                    case Languages.ARABIC:
                        return "المستندات غير المنقولة";
                    case Languages.GERMANY:
                        return "Documents Not Transferred";
                    case Languages.SORANI:
                        return "پسوولە نەگوازراوەکان";
                    default:
                        return "Documents Not Transferred";
                }
            }
        }
        /// <summary>
        /// Uppercase caption for sending the device's data. The Turkish value ends with a space
        /// character, which exact comparisons or length checks will include.
        /// </summary>
        public static string SendDataFromDevice {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "CİHAZDAKİ VERİLERİ GÖNDER ";
                    case Languages.ENGLISH:
                        return "SEND INFORMATION IN THE DEVICE";
                    case Languages.ARABIC:
                        return "إرسال المعلومات في الجهاز";
                    case Languages.GERMANY:
                        return "SEND INFORMATION IN THE DEVICE";
                    case Languages.SORANI:
                        return "وردەکارییەکانی ئامێر بنێرە";
                    default:
                        return "SEND INFORMATION IN THE DEVICE";
                }
            }
        }
        /// <summary>
        /// Uppercase caption for receiving data from the server. The English reads "RECEIVE DATA ON
        /// SERVER", kept here as written.
        /// </summary>
        public static string ReceiveDataFromServer {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "SUNUCUDAN VERİLERİ AL";
                    case Languages.ENGLISH:
                        return "RECEIVE DATA ON SERVER";
                    case Languages.ARABIC:
                        return "تلقي البيانات على الخادم";
                    case Languages.GERMANY:
                        return "RECEIVE DATA ON SERVER";
                    case Languages.SORANI:
                        return "وردەکاری لە پەخشکار وەربگرە";
                    default:
                        return "RECEIVE DATA ON SERVER";
                }
            }
        }
        /// <summary>
        /// Title-case data transfer caption. It is a separate property from DataUpdate, with
        /// different wording in all five languages.
        /// </summary>
        public static string DataTransfer {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Veri Transferi";
                    case Languages.ENGLISH:
                        return "Data Transfer";
                    case Languages.ARABIC:
                        return "نقل البيانات";
                    case Languages.GERMANY:
                        return "Data Transfer";
                    case Languages.SORANI:
                        return "گواستنەوەی وردەکاری";
                    default:
                        return "Data Transfer";
                }
            }
        }
        /// <summary>
        /// Data update caption. It returns exactly the same strings as UpdatesForMenu in every
        /// case, held as separate literals, so editing one does not edit the other.
        /// </summary>
        public static string DataUpdate {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Veri Güncelleme";
                    case Languages.ENGLISH:
                        return "Data Update";
                    case Languages.ARABIC:
                        return "تحديث البيانات";
                    case Languages.GERMANY:
                        return "Data Update";
                    case Languages.SORANI:
                        return "نوێکردنەوەی وردەکاری";
                    default:
                        return "Data Update";
                }
            }
        }
        /// <summary>
        /// Uppercase select-all caption. The Turkish text uses dotted capitals that a
        /// culture-neutral uppercase conversion would not produce.
        /// </summary>
        public static string SelectAll {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "TÜMÜNÜ SEÇ";
                    case Languages.ENGLISH:
                        return "SELECT ALL";
                    case Languages.ARABIC:
                        return "اختر الكل";
                    case Languages.GERMANY:
                        return "SELECT ALL";
                    case Languages.SORANI:
                        return "هةمووى هةلَبذيَرة";
                    default:
                        return "SELECT ALL";
                }
            }
        }
        /// <summary>
        /// Uppercase heading for product information. It is the first of several information
        /// headings that share the same uppercase INFORMATION pattern in English.
        /// </summary>
        public static string ProductInformaiton {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "STOK BİLGİLERİ";
                    case Languages.ENGLISH:
                        return "PRODUCT INFORMATION";
                    case Languages.ARABIC:
                        return "معلومات المنتج";
                    case Languages.GERMANY:
                        return "PRODUCT INFORMATION";
                    case Languages.SORANI:
                        return "زانیاریی کۆگایی";
                    default:
                        return "PRODUCT INFORMATION";
                }
            }
        }
        /// <summary>
        /// Uppercase heading for customer information. It pairs with ProductInformaiton and uses
        /// the same structure in each language.
        /// </summary>
        public static string CustomerInformaiton {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "CARİ BİLGİLERİ";
                    case Languages.ENGLISH:
                        return "CUSTOMER INFORMATION";
                    case Languages.ARABIC:
                        return "معلومات العميل";
                    case Languages.GERMANY:
                        return "CUSTOMER INFORMATION";
                    case Languages.SORANI:
                        return "زانایریی جاری";
                    default:
                        return "CUSTOMER INFORMATION";
                }
            }
        }
        /// <summary>
        /// Uppercase heading for cash information. The Sorani text uses a cashier word that differs
        /// from the one used in the Cash property.
        /// </summary>
        public static string CashInformaiton {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "KASA BİLGİLERİ";
                    case Languages.ENGLISH:
                        return "CASH INFORMATION";
                    case Languages.ARABIC:
                        return "المعلومات النقدية";
                    case Languages.GERMANY:
                        return "CASH INFORMATION";
                    case Languages.SORANI:
                        return "زانیاریی کاشێر";
                    default:
                        return "CASH INFORMATION";
                }
            }
        }
        /// <summary>
        /// Uppercase heading for bank information, parallel to the other information headings.
        /// </summary>
        public static string BankInformaiton {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BANKA BİLGİLERİ";
                    case Languages.ENGLISH:
                        return "BANK INFORMATION";
                    case Languages.ARABIC:
                        return "المعلومات المصرفية";
                    case Languages.GERMANY:
                        return "BANK INFORMATION";
                    case Languages.SORANI:
                        return "زانیاریی بانکی";
                    default:
                        return "BANK INFORMATION";
                }
            }
        }
        /// <summary>
        /// Heading whose English text is "CURRENCY INFORMATION", although the property is named
        /// CurrencyRates. The Arabic text speaks of exchange rates instead.
        /// </summary>
        public static string CurrencyRates {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "DÖVİZ BİLGİLERİ";
                    case Languages.ENGLISH:
                        return "CURRENCY INFORMATION";
                    case Languages.ARABIC:
                        return "أسعار الصرف";
                    case Languages.GERMANY:
                        return "CURRENCY INFORMATION";
                    case Languages.SORANI:
                        return "زانیاریی دراوی بیانی";
                    default:
                        return "CURRENCY INFORMATION";
                }
            }
        }
        /// <summary>
        /// Uppercase heading for general information, one line in each language.
        /// </summary>
        public static string GeneralInformaiton {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "GENEL BİLGİLER";
                    case Languages.ENGLISH:
                        return "GENERAL INFORMATION";
                    case Languages.ARABIC:
                        return "معلومات عامة";
                    case Languages.GERMANY:
                        return "GENERAL INFORMATION";
                    case Languages.SORANI:
                        return "زانيارى طشتى";
                    default:
                        return "GENERAL INFORMATION";
                }
            }
        }
        /// <summary>
        /// Uppercase heading for route information. It returns a single line in every language.
        /// </summary>
        public static string RouteInformation {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ROTA BİLGİLERİ";
                    case Languages.ENGLISH:
                        return "ROUTE INFORMATION";
                    case Languages.ARABIC:
                        return "معلومات الطريق";
                    case Languages.GERMANY:
                        return "ROUTE INFORMATION";
                    case Languages.SORANI:
                        return "زانیاریی ئاراستەیی";
                    default:
                        return "ROUTE INFORMATION";
                }
            }
        }
        /// <summary>
        /// Uppercase heading for product pictures. English is the singular "PRODUCT PICTURES"
        /// despite the plural property name.
        /// </summary>
        public static string ProductsPictures {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "ÜRÜN RESİMLERİ";
                    case Languages.ENGLISH:
                        return "PRODUCT PICTURES";
                    case Languages.ARABIC:
                        return "صور المنتج";
                    case Languages.GERMANY:
                        return "PRODUCT PICTURES";
                    case Languages.SORANI:
                        return "وێنەی بەرهەم";
                    default:
                        return "PRODUCT PICTURES";
                }
            }
        }
        /// <summary>
        /// Caption for adding or updating a picture. Turkish and English join the two actions with
        /// a slash, and Arabic uses a word for "or" instead.
        /// </summary>
        public static string AddUpdatePictures {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "RESİM EKLE / GÜNCELLE";
                    case Languages.ENGLISH:
                        return "ADD / UPDATE PICTURE";
                    case Languages.ARABIC:
                        return "إضافة أو تحديث الصورة";
                    case Languages.GERMANY:
                        return "ADD / UPDATE PICTURE";
                    case Languages.SORANI:
                        return "وێنە زیاد بکە / نوێی بکەوە";
                    default:
                        return "ADD / UPDATE PICTURE";
                }
            }
        }
        /// <summary>
        /// Caption for deleting unused pictures. Deciding which pictures are unused happens
        /// elsewhere, since this getter only returns text.
        /// </summary>
        public static string DeleteUnusedImages {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "KULLANILMAYAN RESİMLERİ SİL";
                    case Languages.ENGLISH:
                        return "DELETE UNUSED PICTURES";
                    case Languages.ARABIC:
                        return "حذف الصور غير المستخدمة";
                    case Languages.GERMANY:
                        return "DELETE UNUSED PICTURES";
                    case Languages.SORANI:
                        return "ئەو وێنانەی بەکارنایەن بیانسڕەوە";
                    default:
                        return "DELETE UNUSED PICTURES";
                }
            }
        }
        /// <summary>
        /// Caption for deleting all pictures, the broader counterpart of DeleteUnusedImages.
        /// </summary>
        public static string DeleteAllPictures {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "TÜM RESİMLERİ SİL";
                    case Languages.ENGLISH:
                        return "DELETE ALL PICTURES";
                    case Languages.ARABIC:
                        return "حذف جميع الصور";
                    case Languages.GERMANY:
                        return "DELETE ALL PICTURES";
                    case Languages.SORANI:
                        return "تەواوی وێنەکان بسڕەوە";
                    default:
                        return "DELETE ALL PICTURES";
                }
            }
        }

        /// <summary>
        /// Progress text. Turkish, English and GERMANY end in three dots, the Arabic text puts a
        /// space before the dots, and the Sorani value has no dots at all.
        /// </summary>
        public static string Preparing {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Hazırlanıyor...";
                    case Languages.ENGLISH:
                        return "Preparing...";
                    case Languages.ARABIC:
                        return "الإعداد ...";
                    case Languages.GERMANY:
                        return "Preparing...";
                    case Languages.SORANI:
                        return "ئامادە دەبێت";
                    default:
                        return "Preparing...";
                }
            }
        }
        /// <summary>
        /// Uppercase heading for a general company analysis. English says "COMPANY" where the
        /// property name says Firm.
        /// </summary>
        public static string FirmGeneralAnalysis {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "FİRMA GENEL ANALİZ";
                    case Languages.ENGLISH:
                        return "COMPANY GENERAL ANALYSIS";
                    case Languages.ARABIC:
                        return "التحليل العام للشركة";
                    case Languages.GERMANY:
                        return "COMPANY GENERAL ANALYSIS";
                    case Languages.SORANI:
                        return "شیکاری گشتی کۆمپانیا";
                    default:
                        return "COMPANY GENERAL ANALYSIS";
                }
            }
        }
        
        /// <summary>
        /// January. The months are twelve separate properties rather than an indexed list, so
        /// turning a month number such as DateTime.Month into a name needs a switch or table in the
        /// caller, and each month must be edited in its own property.
        /// </summary>
        public static string January {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ocak";
                    case Languages.ENGLISH:
                        return "January";
                    case Languages.ARABIC:
                        return "كانون الثاني";
                    case Languages.GERMANY:
                        return "January";
                    case Languages.SORANI:
                        return "كانوونى دووةم";
                    default:
                        return "January";
                }
            }
        }
        /// <summary>
        /// February. The Arabic text includes a word for month before the name, which March, April
        /// and most of the following Arabic values do not.
        /// </summary>
        public static string February {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Şubat";
                    case Languages.ENGLISH:
                        return "February";
                    case Languages.ARABIC:
                        return "شهر فبراير";
                    case Languages.GERMANY:
                        return "February";
                    case Languages.SORANI:
                        return "شوبات";
                    default:
                        return "February";
                }
            }
        }
        /// <summary>
        /// March. English, GERMANY and the default branch agree on the English name, and the
        /// Turkish and Sorani names are single words.
        /// </summary>
        public static string March {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Mart";
                    case Languages.ENGLISH:
                        return "March";
                    case Languages.ARABIC:
                        return "مارس";
                    case Languages.GERMANY:
                        return "March";
                    case Languages.SORANI:
                        return "ئادار";
                    default:
                        return "March";
                }
            }
        }
        /// <summary>
        /// April. The same five-way layout as the other months, with the default branch returning
        /// the English name.
        /// </summary>
        public static string April {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Nisan";
                    case Languages.ENGLISH:
                        return "April";
                    case Languages.ARABIC:
                        return "أبريل";
                    case Languages.GERMANY:
                        return "April";
                    case Languages.SORANI:
                        return "نيسان";
                    default:
                        return "April";
                }
            }
        }
        /// <summary>
        /// May. The English name is only three letters, the shortest month caption here.
        /// </summary>
        public static string May {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Mayıs";
                    case Languages.ENGLISH:
                        return "May";
                    case Languages.ARABIC:
                        return "مايو";
                    case Languages.GERMANY:
                        return "May";
                    case Languages.SORANI:
                        return "ئايار";
                    default:
                        return "May";
                }
            }
        }
        /// <summary>
        /// June. Each language returns a single word, and the default branch returns "June".
        /// </summary>
        public static string June {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Haziran";
                    case Languages.ENGLISH:
                        return "June";
                    case Languages.ARABIC:
                        return "يونيو";
                    case Languages.GERMANY:
                        return "June";
                    case Languages.SORANI:
                        return "حوزةيران";
                    default:
                        return "June";
                }
            }
        }
        /// <summary>
        /// July. The month names carry no line breaks or surrounding spaces, unlike many of the
        /// tile captions above.
        /// </summary>
        public static string July {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Temmuz";
                    case Languages.ENGLISH:
                        return "July";
                    case Languages.ARABIC:
                        return "يوليو";
                    case Languages.GERMANY:
                        return "July";
                    case Languages.SORANI:
                        return "تةموز";
                    default:
                        return "July";
                }
            }
        }
        /// <summary>
        /// August. The Sorani value is a short single word.
        /// </summary>
        public static string August {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ağustos";
                    case Languages.ENGLISH:
                        return "August";
                    case Languages.ARABIC:
                        return "أغسطس";
                    case Languages.GERMANY:
                        return "August";
                    case Languages.SORANI:
                        return "ئاب";
                    default:
                        return "August";
                }
            }
        }
        /// <summary>
        /// September. English, GERMANY and the default branch all return "September".
        /// </summary>
        public static string September {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Eylül";
                    case Languages.ENGLISH:
                        return "September";
                    case Languages.ARABIC:
                        return "سبتمبر";
                    case Languages.GERMANY:
                        return "September";
                    case Languages.SORANI:
                        return "ئةيلول";
                    default:
                        return "September";
                }
            }
        }
        /// <summary>
        /// October. The Sorani value is two words, as with November, December and January.
        /// </summary>
        public static string October {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ekim";
                    case Languages.ENGLISH:
                        return "October";
                    case Languages.ARABIC:
                        return "اكتوبر";
                    case Languages.GERMANY:
                        return "October";
                    case Languages.SORANI:
                        return "تشرينى يةكةم";
                    default:
                        return "October";
                }
            }
        }
        /// <summary>
        /// November. As with February, the Arabic value includes a word for month before the name.
        /// </summary>
        public static string November {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kasım";
                    case Languages.ENGLISH:
                        return "November";
                    case Languages.ARABIC:
                        return "شهر نوفمبر";
                    case Languages.GERMANY:
                        return "November";
                    case Languages.SORANI:
                        return "تشرينى دووةم";
                    default:
                        return "November";
                }
            }
        }
        /// <summary>
        /// December, the last of the twelve month properties. No property here relates months to
        /// one another, so ordering them is up to the caller.
        /// </summary>
        public static string December {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Aralık";
                    case Languages.ENGLISH:
                        return "December";
                    case Languages.ARABIC:
                        return "ديسمبر";
                    case Languages.GERMANY:
                        return "December";
                    case Languages.SORANI:
                        return "كانوونى يةكةم";
                    default:
                        return "December";
                }
            }
        }

        /// <summary>
        /// Caption for analysis. The Sorani case returns the English word "Analysis", the same
        /// value as ENGLISH, GERMANY and the default branch.
        /// </summary>
        public static string Analysis
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Analiz";
                    case Languages.ENGLISH:
                        return "Analysis";
                    case Languages.ARABIC:
                        return "التحليلات";
                    case Languages.GERMANY:
                        return "Analysis";
                    case Languages.SORANI:
                        return "Analysis";
                    default:
                        return "Analysis";
                }
            }
        }
        public static string Sample {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "";
                    case Languages.ENGLISH:
                        return "";
                    case Languages.ARABIC:
                        return "";
                    case Languages.GERMANY:
                        return "";
                    case Languages.SORANI:
                        return "";
                    default:
                        return "";
                }
            }
        }
    }
}
