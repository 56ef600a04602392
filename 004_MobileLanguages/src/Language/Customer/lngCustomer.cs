/*
 * Returns fixed customer-related text strings in the language most recently passed to the
 * lngCustomer constructor. The constructor stores its Languages argument in a static field, and
 * every static getter below switches on that field to pick a literal, so one construction changes
 * the text that all callers see. A caller must construct lngCustomer before reading the getters;
 * until then the field holds the zero value of Languages. Each getter has cases for TURKISH,
 * ENGLISH, ARABIC, GERMANY and SORANI plus a default, and GERMANY and default both yield the same
 * English text as ENGLISH.
 */
using System;
using System.Collections.Generic;

namespace MobileLanguages.Language.Customer
{
    /// <summary>
    /// All text is reached through static getters rather than instance members, so an instance
    /// matters here only for setting the language; the same Languages value is also handed to the
    /// LanguageBase constructor.
    /// </summary>
    public class lngCustomer : LanguageBase
    {
        /// <summary>
        /// One storage slot shared by every lngCustomer instance and by all getters of this class;
        /// it is a different field from the one of the same name in lngCustomerMessage, so choosing
        /// a language for one class leaves the other unchanged.
        /// </summary>
        static Languages _SelectedLanguage;
        /// <summary>
        /// Plain read/write wrapper over the static field; because it is protected, derived classes
        /// can read or replace the language that every getter in this class switches on.
        /// </summary>
        protected static Languages SelectedLanguage { get { return _SelectedLanguage; } set { _SelectedLanguage = value; } }

        /// <summary>
        /// Runs the LanguageBase constructor first, then overwrites the shared static language, so
        /// the last instance created decides the text for everyone: constructing with TURKISH and
        /// then with ENGLISH leaves Code returning "Code" rather than "Kod".
        /// </summary>
        public lngCustomer(Languages LNG)
            : base(LNG)
        {
            // Without this assignment the getters would keep whatever language an earlier
            // construction stored, or the zero value of Languages if no instance had been created
            // yet.
            SelectedLanguage = LNG;
        }

        /// <summary>
        /// Combined hint naming the two fields that Code and Name return separately; with TURKISH
        /// selected it yields "Kod / Ünvan", and with ENGLISH "Code / Name".
        /// </summary>
        public static string SearchPlaceHolder
        {
            get
            {
                // Any Languages value that has no case of its own falls through to default and
                // gets the English text; every getter below follows this same rule.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Kod / Ünvan"; }
                    case Languages.ENGLISH: { return "Code / Name"; }
                    case Languages.ARABIC: { return "الرمز / الاسم"; }
                    case Languages.GERMANY: { return "Code / Name"; }
                    case Languages.SORANI: { return "کۆد / ناو"; }
                    default: { return "Code / Name"; }
                }
            }
        }

        /// <summary>
        /// Single-field heading; with ENGLISH or GERMANY it returns "Code", the same word that
        /// begins the SearchPlaceHolder text for those languages.
        /// </summary>
        public static string Code
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Kod"; }
                    case Languages.ENGLISH: { return "Code"; }
                    case Languages.ARABIC: { return "الرمز"; }
                    case Languages.GERMANY: { return "Code"; }
                    case Languages.SORANI: { return "كؤد"; }
                    default: { return "Code"; }
                }

            }
        }

        /// <summary>
        /// Returns the name heading; the Turkish value "Ünvan" matches the second half of the
        /// Turkish SearchPlaceHolder text, so wording changes may need to be made in both getters.
        /// </summary>
        public static string Name
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Ünvan"; }
                    case Languages.ENGLISH: { return "Name"; }
                    case Languages.ARABIC: { return "الاسم"; }
                    case Languages.GERMANY: { return "Name"; }
                    case Languages.SORANI: { return "نازناو"; }
                    default: { return "Name"; }
                }
            }
        }

        /// <summary>
        /// Returns the contact heading; unlike Phone and Fax, none of these literals ends in a
        /// space.
        /// </summary>
        public static string Contact
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "İletişim"; }
                    case Languages.ENGLISH: { return "Contact"; }
                    case Languages.ARABIC: { return "اتصل"; }
                    case Languages.GERMANY: { return "Contact"; }
                    case Languages.SORANI: { return "زانيارييةكانى ثةيوةنديكردن"; }
                    default: { return "Contact"; }
                }
            }
        }

        /// <summary>
        /// Most cases return upper-case text with a trailing space, for example "PHONE " for
        /// ENGLISH, and callers that compare or concatenate get that space as part of the value;
        /// the SORANI literal has no trailing space.
        /// </summary>
        public static string Phone
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "TELEFON "; }
                    case Languages.ENGLISH: { return "PHONE "; }
                    case Languages.ARABIC: { return "هاتف "; }
                    case Languages.GERMANY: { return "PHONE "; }
                    case Languages.SORANI: { return "ذمارةى تةلةفون"; }
                    default: { return "PHONE "; }
                }
            }
        }

        /// <summary>
        /// Returns the heading for an address number; TURKISH gives "Adres No" and ENGLISH gives
        /// "Address ID", which are separate literals from those in Address.
        /// </summary>
        public static string AddressID
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Adres No"; }
                    case Languages.ENGLISH: { return "Address ID"; }
                    case Languages.ARABIC: { return "معرف العنوان"; }
                    case Languages.GERMANY: { return "Address ID"; }
                    case Languages.SORANI: { return " ناونيشان"; }
                    default: { return "Address ID"; }
                }
            }
        }

        /// <summary>
        /// Returns the plain address heading; each language's wording exists only in this switch,
        /// so a change to it means editing the matching case here.
        /// </summary>
        public static string Address
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Adres"; }
                    case Languages.ENGLISH: { return "Address"; }
                    case Languages.ARABIC: { return "العنوان"; }
                    case Languages.GERMANY: { return "Address"; }
                    case Languages.SORANI: { return "ناونيشان"; }
                    default: { return "Address"; }
                }
            }
        }

        /// <summary>
        /// Returns the city heading; the TURKISH value is written in capitals as "İL", while the
        /// other Turkish location headings below use mixed case.
        /// </summary>
        public static string City
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "İL"; }
                    case Languages.ENGLISH: { return "City"; }
                    case Languages.ARABIC: { return "مدينة"; }
                    case Languages.GERMANY: { return "City"; }
                    case Languages.SORANI: { return "شار"; }
                    default: { return "City"; }
                }
            }
        }

        /// <summary>
        /// Returns the town heading; the ARABIC literal ends with a space that callers receive
        /// unchanged.
        /// </summary>
        public static string Town
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "İlçe"; }
                    case Languages.ENGLISH: { return "Town"; }
                    case Languages.ARABIC: { return "بلدة "; }
                    case Languages.GERMANY: { return "Town"; }
                    case Languages.SORANI: { return "ناوى كةرت"; }
                    default: { return "Town"; }
                }
            }
        }

        /// <summary>
        /// Returns the district heading; as in Town, the ARABIC literal carries a trailing space.
        /// </summary>
        public static string District
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Semt"; }
                    case Languages.ENGLISH: { return "District"; }
                    case Languages.ARABIC: { return "منطقة "; }
                    case Languages.GERMANY: { return "District"; }
                    case Languages.SORANI: { return "گەڕەک"; }
                    default: { return "District"; }
                }
            }
        }

        /// <summary>
        /// Returns the country heading, with a distinct literal for each of the five named
        /// languages.
        /// </summary>
        public static string Country
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Ülke"; }
                    case Languages.ENGLISH: { return "Country"; }
                    case Languages.ARABIC: { return "بلد"; }
                    case Languages.GERMANY: { return "Country"; }
                    case Languages.SORANI: { return "ولاَت"; }
                    default: { return "Country"; }
                }
            }
        }

        /// <summary>
        /// Only TURKISH and ARABIC have their own wording here; SORANI returns "PostCode", the same
        /// as ENGLISH, GERMANY and default.
        /// </summary>
        public static string PostCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "PostaKodu"; }
                    case Languages.ENGLISH: { return "PostCode"; }
                    case Languages.ARABIC: { return "رمز بريدي"; }
                    case Languages.GERMANY: { return "PostCode"; }
                    case Languages.SORANI: { return "PostCode"; }
                    default: { return "PostCode"; }
                }
            }
        }

        /// <summary>
        /// Returns the heading for creating a customer card; in Turkish "Yeni Cari Kart", in
        /// English "New Customer Card".
        /// </summary>
        public static string NewCustomerCard
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Yeni Cari Kart"; }
                    case Languages.ENGLISH: { return "New Customer Card"; }
                    case Languages.ARABIC: { return "بطاقة عميل جديدة"; }
                    case Languages.GERMANY: { return "New Customer Card"; }
                    case Languages.SORANI: { return "کارتی بانکیی تازە"; }
                    default: { return "New Customer Card"; }
                }
            }
        }

        /// <summary>
        /// ENGLISH, GERMANY and default return "Tax Office " with a trailing space, while the
        /// TURKISH, ARABIC and SORANI literals have none.
        /// </summary>
        public static string TaxOffice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Vergi Daire"; }
                    case Languages.ENGLISH: { return "Tax Office "; }
                    case Languages.ARABIC: { return "مكتب الضرائب"; }
                    case Languages.GERMANY: { return "Tax Office "; }
                    case Languages.SORANI: { return "بةرِيَوةبةرايةتى باج"; }
                    default: { return "Tax Office "; }
                }
            }
        }

        /// <summary>
        /// Returns the tax number heading, "Tax Nr " with a trailing space in English; the related
        /// error text is IncorrectTaxNumber in lngCustomerMessage, whose language is stored
        /// separately.
        /// </summary>
        public static string TaxNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Vergi No"; }
                    case Languages.ENGLISH: { return "Tax Nr "; }
                    case Languages.ARABIC: { return "الرقم الضريبي"; }
                    case Languages.GERMANY: { return "Tax Nr "; }
                    case Languages.SORANI: { return "ذمارةى باج"; }
                    default: { return "Tax Nr "; }
                }
            }
        }

        /// <summary>
        /// TURKISH keeps the label "TCK No", while ENGLISH, GERMANY and default use "Identification
        /// Nr"; the matching error text is IncorrectTCKNo in lngCustomerMessage.
        /// </summary>
        public static string TCKNo
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "TCK No"; }
                    case Languages.ENGLISH: { return "Identification Nr"; }
                    case Languages.ARABIC: { return "رقم الهوية"; }
                    case Languages.GERMANY: { return "Identification Nr"; }
                    case Languages.SORANI: { return "ذمارةى ناسنامة"; }
                    default: { return "Identification Nr"; }
                }
            }
        }

        /// <summary>
        /// Returns the heading spelled "Incharge" in English; the ARABIC literal ends with a space.
        /// </summary>
        public static string Incharge
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Yetkili"; }
                    case Languages.ENGLISH: { return "Incharge"; }
                    case Languages.ARABIC: { return "مسؤول "; }
                    case Languages.GERMANY: { return "Incharge"; }
                    case Languages.SORANI: { return "ريَثيَدراو"; }
                    default: { return "Incharge"; }
                }
            }
        }

        /// <summary>
        /// Returns the e-invoice heading; TURKISH "e-Fatura", ENGLISH "e-Invoice", and the ARABIC
        /// literal ends with a space.
        /// </summary>
        public static string eInvoice
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "e-Fatura"; }
                    case Languages.ENGLISH: { return "e-Invoice"; }
                    case Languages.ARABIC: { return "الفاتورة الإلكترونية "; }
                    case Languages.GERMANY: { return "e-Invoice"; }
                    case Languages.SORANI: { return "پسوولەی ئەلیکترۆنی"; }
                    default: { return "e-Invoice"; }
                }
            }
        }

        /// <summary>
        /// Returns the single word "Center" in English, "Merkez" in Turkish.
        /// </summary>
        public static string Center
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Merkez"; }
                    case Languages.ENGLISH: { return "Center"; }
                    case Languages.ARABIC: { return "مركز"; }
                    case Languages.GERMANY: { return "Center"; }
                    case Languages.SORANI: { return "ناوەند"; }
                    default: { return "Center"; }
                }
            }
        }

        /// <summary>
        /// Returns "General" in English and "Genel" in Turkish; the ARABIC literal ends with a
        /// space.
        /// </summary>
        public static string General
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Genel"; }
                    case Languages.ENGLISH: { return "General"; }
                    case Languages.ARABIC: { return "عام "; }
                    case Languages.GERMANY: { return "General"; }
                    case Languages.SORANI: { return "طشتى"; }
                    default: { return "General"; }
                }
            }
        }

        /// <summary>
        /// The number five is written into each literal rather than taken from a parameter, in
        /// ARABIC as the Arabic-Indic digit, so showing a different count means editing every case.
        /// </summary>
        public static string Top5Product
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "En Fazla Tercih Edilen 5 Ürün"; }
                    case Languages.ENGLISH: { return "Top 5 Products"; }
                    case Languages.ARABIC: { return "أفضل ٥ منتجات"; }
                    case Languages.GERMANY: { return "Top 5 Products"; }
                    case Languages.SORANI: { return "ئەو 5 بەرهەمەی زیاترین داواکارییان لەسەرە"; }
                    default: { return "Top 5 Products"; }
                }
            }
        }

        /// <summary>
        /// Returns the heading for sales quantities, a separate text from the totals headings that
        /// follow.
        /// </summary>
        public static string SalesQuantities
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Satış Miktarları"; }
                    case Languages.ENGLISH: { return "Sales Quantities"; }
                    case Languages.ARABIC: { return "كميات المبيعات"; }
                    case Languages.GERMANY: { return "Sales Quantities"; }
                    case Languages.SORANI: { return "بڕەکنی فرۆشتن"; }
                    default: { return "Sales Quantities"; }
                }
            }
        }

        /// <summary>
        /// Monthly form of the SalesTotal heading; the two getters hold independent literals, so
        /// changing one does not change the other.
        /// </summary>
        public static string MonthlySalesTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Aylık Satış Toplamları"; }
                    case Languages.ENGLISH: { return "Monthly Sales Totals"; }
                    case Languages.ARABIC: { return "إجمالي المبيعات الشهرية"; }
                    case Languages.GERMANY: { return "Monthly Sales Totals"; }
                    case Languages.SORANI: { return "کۆی گشتیی فرۆشی مانگانە"; }
                    default: { return "Monthly Sales Totals"; }
                }
            }
        }

        /// <summary>
        /// Returns the heading for sales totals without the monthly qualifier.
        /// </summary>
        public static string SalesTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Satış Toplamları"; }
                    case Languages.ENGLISH: { return "Sales Totals"; }
                    case Languages.ARABIC: { return "إجمالي المبيعات"; }
                    case Languages.GERMANY: { return "Sales Totals"; }
                    case Languages.SORANI: { return "کۆی گشتیی فرۆش"; }
                    default: { return "Sales Totals"; }
                }
            }
        }

        /// <summary>
        /// Returns the plural "Graphics" in English and "Grafikler" in Turkish.
        /// </summary>
        public static string Graphics
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Grafikler"; }
                    case Languages.ENGLISH: { return "Graphics"; }
                    case Languages.ARABIC: { return "الرسومات"; }
                    case Languages.GERMANY: { return "Graphics"; }
                    case Languages.SORANI: { return "گرافیکەکان"; }
                    default: { return "Graphics"; }
                }
            }
        }

        /// <summary>
        /// TURKISH, ENGLISH, GERMANY and default all return "FAX " with a trailing space; the
        /// SORANI literal has none.
        /// </summary>
        public static string Fax
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "FAX "; }
                    case Languages.ENGLISH: { return "FAX "; }
                    case Languages.ARABIC: { return "الفاكس "; }
                    case Languages.GERMANY: { return "FAX "; }
                    case Languages.SORANI: { return "ذمارةى فاكس"; }
                    default: { return "FAX "; }
                }
            }
        }

        /// <summary>
        /// TURKISH adds a word in brackets, returning "GPS (KONUM) ", while ENGLISH returns just
        /// "GPS "; both keep a trailing space.
        /// </summary>
        public static string Gps
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "GPS (KONUM) "; }
                    case Languages.ENGLISH: { return "GPS "; }
                    case Languages.ARABIC: { return "نظام تحديد المواقع"; }
                    case Languages.GERMANY: { return "GPS "; }
                    case Languages.SORANI: { return "جی پی ئێس (شوێن)"; }
                    default: { return "GPS "; }
                }
            }
        }

        /// <summary>
        /// Returns a longer heading than Gps; the Turkish text is "Müşteri Konum Bilgisi", the
        /// English "GPS Info".
        /// </summary>
        public static string GpsInfo
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Müşteri Konum Bilgisi"; }
                    case Languages.ENGLISH: { return "GPS Info"; }
                    case Languages.ARABIC: { return "معلومات الموقع"; }
                    case Languages.GERMANY: { return "GPS Info"; }
                    case Languages.SORANI: { return "زانیاریی شوێنی کڕیار"; }
                    default: { return "GPS Info"; }
                }
            }
        }

        /// <summary>
        /// Returns a short action text, "Call" in English and "Ara" in Turkish.
        /// </summary>
        public static string Call
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Ara"; }
                    case Languages.ENGLISH: { return "Call"; }
                    case Languages.ARABIC: { return "مكالمة"; }
                    case Languages.GERMANY: { return "Call"; }
                    case Languages.SORANI: { return "پەیوەندی بکە"; }
                    default: { return "Call"; }
                }
            }
        }

        /// <summary>
        /// Returns "Send Message" in English and "Mesaj Gönder" in Turkish.
        /// </summary>
        public static string SendSMS
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Mesaj Gönder"; }
                    case Languages.ENGLISH: { return "Send Message"; }
                    case Languages.ARABIC: { return "إرسال رسالة"; }
                    case Languages.GERMANY: { return "Send Message"; }
                    case Languages.SORANI: { return "نامە بنێرە"; }
                    default: { return "Send Message"; }
                }
            }
        }

        /// <summary>
        /// Returns the heading for the list of customer cards, "Customer Card List" in English.
        /// </summary>
        public static string CardList
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Cari Kart Listesi"; }
                    case Languages.ENGLISH: { return "Customer Card List"; }
                    case Languages.ARABIC: { return "قائمة بطاقة العملاء"; }
                    case Languages.GERMANY: { return "Customer Card List"; }
                    case Languages.SORANI: { return "لیستی کارتی هەژماری بانکی"; }
                    default: { return "Customer Card List"; }
                }
            }
        }

        /// <summary>
        /// Returns the plural heading "Transactions", "İşlemler" in Turkish.
        /// </summary>
        public static string Transactions
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "İşlemler"; }
                    case Languages.ENGLISH: { return "Transactions"; }
                    case Languages.ARABIC: { return "المعاملات"; }
                    case Languages.GERMANY: { return "Transactions"; }
                    case Languages.SORANI: { return "کردارەکان"; }
                    default: { return "Transactions"; }
                }
            }
        }

        /// <summary>
        /// Returns "Customer Detail Information" in English and "Müşteri Detay Bilgisi" in Turkish.
        /// </summary>
        public static string CustomerDetaiInfo
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Müşteri Detay Bilgisi"; }
                    case Languages.ENGLISH: { return "Customer Detail Information"; }
                    case Languages.ARABIC: { return "معلومات العملاء التفاصيل"; }
                    case Languages.GERMANY: { return "Customer Detail Information"; }
                    case Languages.SORANI: { return "زانیاری و وردەکاریی کڕیار"; }
                    default: { return "Customer Detail Information"; }
                }
            }
        }

        /// <summary>
        /// TURKISH and ENGLISH return this heading fully in capitals, "YENİ MÜŞTERİ" and "NEW
        /// CUSTOMER", unlike the mixed-case NewCustomerCard.
        /// </summary>
        public static string NewCustomer
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "YENİ MÜŞTERİ"; }
                    case Languages.ENGLISH: { return "NEW CUSTOMER"; }
                    case Languages.ARABIC: { return "عميل جديد"; }
                    case Languages.GERMANY: { return "NEW CUSTOMER"; }
                    case Languages.SORANI: { return "مةعميلى نوىَ"; }
                    default: { return "NEW CUSTOMER"; }
                }
            }
        }

        /// <summary>
        /// Returns the heading for the visit list, "Ziyaret Listesi" in Turkish.
        /// </summary>
        public static string VisitList
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Ziyaret Listesi"; }
                    case Languages.ENGLISH: { return "Visit List"; }
                    case Languages.ARABIC: { return "قائمة الزيارة"; }
                    case Languages.GERMANY: { return "Visit List"; }
                    case Languages.SORANI: { return "لیستی سەردان"; }
                    default: { return "Visit List"; }
                }
            }
        }

        /// <summary>
        /// Returns the heading for a visit's reason, "Visit Reason" in English.
        /// </summary>
        public static string VisitReason
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Ziyaret Sebebi"; }
                    case Languages.ENGLISH: { return "Visit Reason"; }
                    case Languages.ARABIC: { return "سبب الزيارة"; }
                    case Languages.GERMANY: { return "Visit Reason"; }
                    case Languages.SORANI: { return "هۆکاری سەردان"; }
                    default: { return "Visit Reason"; }
                }
            }
        }

        /// <summary>
        /// Returns the heading for the customer type, "Müşteri Tipi" in Turkish.
        /// </summary>
        public static string CustomerType
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Müşteri Tipi"; }
                    case Languages.ENGLISH: { return "Customer Type"; }
                    case Languages.ARABIC: { return "نوع العميل"; }
                    case Languages.GERMANY: { return "Customer Type"; }
                    case Languages.SORANI: { return "جۆری کڕیار"; }
                    default: { return "Customer Type"; }
                }
            }
        }

        /// <summary>
        /// Returns "Related Person" in English, a separate literal from the reference-person
        /// heading below.
        /// </summary>
        public static string RelatedPerson
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "İlgili Kişi"; }
                    case Languages.ENGLISH: { return "Related Person"; }
                    case Languages.ARABIC: { return "شخص ذي صلة"; }
                    case Languages.GERMANY: { return "Related Person"; }
                    case Languages.SORANI: { return "کەسی پەیوەندیدار"; }
                    default: { return "Related Person"; }
                }
            }
        }

        /// <summary>
        /// The getter name is spelled "Refrenced" but its English text reads "Reference Person";
        /// callers must use the name as written.
        /// </summary>
        public static string RefrencedPerson
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Referans Kişi"; }
                    case Languages.ENGLISH: { return "Reference Person"; }
                    case Languages.ARABIC: { return "شخص مرجعي"; }
                    case Languages.GERMANY: { return "Reference Person"; }
                    case Languages.SORANI: { return "کەسی رێفرانس"; }
                    default: { return "Reference Person"; }
                }
            }
        }

        /// <summary>
        /// Returns the plural heading "Additions", "Ekler" in Turkish.
        /// </summary>
        public static string Additions
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Ekler"; }
                    case Languages.ENGLISH: { return "Additions"; }
                    case Languages.ARABIC: { return "الإضافات"; }
                    case Languages.GERMANY: { return "Additions"; }
                    case Languages.SORANI: { return "زیادەکان"; }
                    default: { return "Additions"; }
                }
            }
        }

        /// <summary>
        /// Returns the plain notes heading that Notes2 extends.
        /// </summary>
        public static string Notes
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Notlar"; }
                    case Languages.ENGLISH: { return "Notes"; }
                    case Languages.ARABIC: { return "الملاحظات"; }
                    case Languages.GERMANY: { return "Notes"; }
                    case Languages.SORANI: { return "تێبینییەکان"; }
                    default: { return "Notes"; }
                }
            }
        }

        /// <summary>
        /// Gives the Notes text with " 2" appended for TURKISH, ENGLISH, GERMANY, SORANI and
        /// default, for example "Notlar 2".
        /// </summary>
        public static string Notes2
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Notlar 2"; }
                    case Languages.ENGLISH: { return "Notes 2"; }
                    case Languages.ARABIC: { return "الملاحظات"; }
                    case Languages.GERMANY: { return "Notes 2"; }
                    case Languages.SORANI: { return "تێبینییەکان 2"; }
                    default: { return "Notes 2"; }
                }
            }
        }

        /// <summary>
        /// Returns the heading for pictures already present, "Existing Pictures" in English.
        /// </summary>
        public static string ExistingPictures
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Mevcut Resimler"; }
                    case Languages.ENGLISH: { return "Existing Pictures"; }
                    case Languages.ARABIC: { return "الصور المتاحة"; }
                    case Languages.GERMANY: { return "Existing Pictures"; }
                    case Languages.SORANI: { return "وێنە بەردەستەکان"; }
                    default: { return "Existing Pictures"; }
                }
            }
        }

        /// <summary>
        /// Returns the action text "Find Address", "Adres Bul" in Turkish.
        /// </summary>
        public static string FindAddress
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Adres Bul"; }
                    case Languages.ENGLISH: { return "Find Address"; }
                    case Languages.ARABIC: { return "البحث عن العنوان"; }
                    case Languages.GERMANY: { return "Find Address"; }
                    case Languages.SORANI: { return "ئەدرەس بدۆزەوە"; }
                    default: { return "Find Address"; }
                }
            }
        }

        /// <summary>
        /// Returns the action text "Complete Visit", "Ziyareti Tamamla" in Turkish.
        /// </summary>
        public static string CompleteVisit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Ziyareti Tamamla"; }
                    case Languages.ENGLISH: { return "Complete Visit"; }
                    case Languages.ARABIC: { return "الانتهاء من الزيارة"; }
                    case Languages.GERMANY: { return "Complete Visit"; }
                    case Languages.SORANI: { return "سەردانییەکە تەواو بکە"; }
                    default: { return "Complete Visit"; }
                }
            }
        }
    }
}
