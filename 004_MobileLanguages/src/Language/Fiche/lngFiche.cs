/*
 * Supplies the display text for labels on document screens, in the currently selected language. A
 * constructor call stores its language argument in one static field, which every instance and
 * every static property shares. Each property getter then switches on that field at the moment it
 * is read and returns a fixed string. Creating another instance with a different language
 * therefore changes the text that every property returns from then on, for all callers. A language
 * value with no case of its own falls to the default branch, which returns the English text.
 */
using System;

namespace MobileLanguages.Language.Fiche
{
    /// <summary>
    /// Derives from LanguageBase and passes the language on to it. The label lookups in this class
    /// do not read the base, though: they read this class's own static copy of the language.
    /// </summary>
    public class lngFiche : LanguageBase
    {
        /// <summary>
        /// Backing store for the language, kept static so that one value serves the whole process.
        /// Before any constructor has run, it holds default(Languages), the enum's zero value, and
        /// the getters return whichever branch matches that value.
        /// </summary>
        private static Languages _SelectedLanguage;
        /// <summary>
        /// Protected, so derived classes can read or replace the language behind these labels. The
        /// setter writes straight to the static field with no check. A value outside the listed
        /// cases is accepted and sends every getter to its default branch.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }
        /// <summary>
        /// The base constructor runs with LNG before this body does. The body then copies LNG into
        /// the shared static field. If lngFiche(Languages.TURKISH) is created and then
        /// lngFiche(Languages.ARABIC), ARABIC stays in force for every caller, including code that
        /// still holds the TURKISH instance.
        /// </summary>
        public lngFiche(Languages LNG) : base(LNG)
        {
            // Without this assignment, the static getters would keep whatever language an earlier
            // instance, or the field's default value, left behind.
            SelectedLanguage = LNG;
        }

        /// <summary>
        /// The text is worked out again on every read and is not cached. A string a caller stored
        /// before a language change stays in the old language until the caller reads the property
        /// again.
        /// </summary>
        public static string Products
        {
            get
            {
                // The switch compares the static field with the listed members, and the matching
                // case returns at once. So exactly one branch runs per read, and the getter
                // changes no state.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ürünler";
                    case Languages.ENGLISH: return "Products";
                    case Languages.ARABIC: return "المنتجات";
                    // In this property and in every other one in the class, the GERMANY case
                    // returns the same text as ENGLISH. Switching between those two languages
                    // changes no label.
                    case Languages.GERMANY: return "Products";
                    case Languages.SORANI: return "بەرهەمەکان";
                    // Catches any Languages value that has no case of its own and returns the
                    // English text. Every property in the class uses this same fallback, so an
                    // unmatched language shows English throughout and never mixes languages.
                    default: return "Products";
                }
            }
        }
        /// <summary>
        /// Like the other properties, this getter reads only the static field. It can be called
        /// from many places without side effects, and it has no instance state to set up first.
        /// </summary>
        public static string DocumentInfo
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fiş Bilgisi";
                    case Languages.ENGLISH: return "Document Info";
                    case Languages.ARABIC: return "وثيقة المعلومات";
                    case Languages.GERMANY: return "Document Info";
                    case Languages.SORANI: return "زانيارييةكانى ثسوولة";
                    default: return "Document Info";
                }
            }
        }
        /// <summary>
        /// Holds only the label text. No number or currency formatting happens here, so the caller
        /// formats the value that sits next to this label.
        /// </summary>
        public static string Total
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Toplam";
                    case Languages.ENGLISH: return "Total";
                    case Languages.ARABIC: return "مجموع";
                    case Languages.GERMANY: return "Total";
                    case Languages.SORANI: return "كؤى طشتى";
                    default: return "Total";
                }
            }
        }
        /// <summary>
        /// LineDiscount, GeneralDiscount and TotalDiscount are three separate labels with the same
        /// layout. The TURKISH texts are abbreviations, while this ENGLISH text is written out in
        /// full. The width a label needs on screen can therefore change a lot when the language
        /// changes.
        /// </summary>
        public static string LineDiscount
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Satır Ind.";
                    case Languages.ENGLISH: return "Total disc. in rows";
                    case Languages.ARABIC: return "مجموع الخصم في الصفوف";
                    case Languages.GERMANY: return "Total disc. in rows";
                    case Languages.SORANI: return "ریزی داشکان";
                    default: return "Total disc. in rows";
                }
            }
        }
        /// <summary>
        /// Kept apart from LineDiscount so that a screen can show both discounts side by side.
        /// Adding a language means adding a case to both switches, or one label will fall back to
        /// English.
        /// </summary>
        public static string GeneralDiscount
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Genel Ind.";
                    case Languages.ENGLISH: return "General Disc.";
                    case Languages.ARABIC: return "خصم عام";
                    case Languages.GERMANY: return "General Disc.";
                    case Languages.SORANI: return "داشکانی گشتی";
                    default: return "General Disc.";
                }
            }
        }
        /// <summary>
        /// The ENGLISH text is the single word "Discount" and does not contain the word "Total"
        /// from the property name. Code that needs to know which label it holds should go by the
        /// property it read, not by the returned string.
        /// </summary>
        public static string TotalDiscount
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ind.Top.";
                    case Languages.ENGLISH: return "Discount";
                    case Languages.ARABIC: return "مجموع الخصم";
                    case Languages.GERMANY: return "Discount";
                    case Languages.SORANI: return "کۆی گشتیی داشکان";
                    default: return "Discount";
                }
            }
        }
        /// <summary>
        /// Same switch layout as Total and GeneralTotal. The three are independent, so changing the
        /// text of one does not affect the others.
        /// </summary>
        public static string SubTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ara Toplam";
                    case Languages.ENGLISH: return "Subtotal";
                    case Languages.ARABIC: return "حاصل الجمع";
                    case Languages.GERMANY: return "Subtotal";
                    case Languages.SORANI: return "كؤى لاوةكى";
                    default: return "Subtotal";
                }
            }
        }
        /// <summary>
        /// The TURKISH text here is the same word that begins VatTotal's TURKISH text. In that
        /// language the two labels read alike and differ only by the abbreviated suffix.
        /// </summary>
        public static string Tax
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "KDV";
                    case Languages.ENGLISH: return "Tax";
                    case Languages.ARABIC: return "ضريبة";
                    case Languages.GERMANY: return "Tax";
                    case Languages.SORANI: return "باج";
                    default: return "Tax";
                }
            }
        }
        /// <summary>
        /// Paired with Excluding. The two are separate properties with matching switches, so a new
        /// language has to be added to both to keep the pair in one language.
        /// </summary>
        public static string Including
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "DAHİL";
                    case Languages.ENGLISH: return "INCL.";
                    case Languages.ARABIC: return "متضمن";
                    case Languages.GERMANY: return "INCL.";
                    case Languages.SORANI: return "داخڵە";
                    default: return "INCL.";
                }
            }
        }
        /// <summary>
        /// Uses the same upper-case style as Including in the ENGLISH and TURKISH branches, so the
        /// two labels look alike next to each other.
        /// </summary>
        public static string Excluding
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "HARİÇ";
                    case Languages.ENGLISH: return "EXL.";
                    case Languages.ARABIC: return "مستبعد";
                    case Languages.GERMANY: return "EXL.";
                    case Languages.SORANI: return "داخڵ نییە";
                    default: return "EXL.";
                }
            }
        }
        /// <summary>
        /// Separate from Tax, so a screen can show the tax rate label and the tax sum label at the
        /// same time.
        /// </summary>
        public static string VatTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "KDV Topl.";
                    case Languages.ENGLISH: return "Vat Total";
                    case Languages.ARABIC: return "إجمالي ضريبة القيمة المضافة";
                    case Languages.GERMANY: return "Vat Total";
                    case Languages.SORANI: return "کۆی گشتیی باجی KDV";
                    default: return "Vat Total";
                }
            }
        }
        /// <summary>
        /// The ENGLISH text reads "Grand Total" while the property is named GeneralTotal. The name
        /// stays the key callers use, and only the returned text differs.
        /// </summary>
        public static string GeneralTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Genel Topl.";
                    case Languages.ENGLISH: return "Grand Total";
                    case Languages.ARABIC: return "المجموع الإجمالي";
                    case Languages.GERMANY: return "Grand Total";
                    case Languages.SORANI: return "کۆی گشتیی هەمووی";
                    default: return "Grand Total";
                }
            }
        }
        /// <summary>
        /// The ENGLISH text is the single word "Exchange". Callers that compare the returned text
        /// with a fixed literal would stop matching when the language changes, because most
        /// branches return different text.
        /// </summary>
        public static string CurrencyRate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Döviz Kuru";
                    case Languages.ENGLISH: return "Exchange";
                    case Languages.ARABIC: return "سعر الصرف";
                    case Languages.GERMANY: return "Exchange";
                    case Languages.SORANI: return "نرخى دراو";
                    default: return "Exchange";
                }
            }
        }
        /// <summary>
        /// Follows the same five-case-plus-default layout as the rest of the class. A new language
        /// value only needs one more case line in each property.
        /// </summary>
        public static string CurrencyTotal
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Döviz Topl.";
                    case Languages.ENGLISH: return "Currency Total";
                    case Languages.ARABIC: return "مجموع العملة";
                    case Languages.GERMANY: return "Currency Total";
                    case Languages.SORANI: return "کۆی گشتیی دراوی بیانی";
                    default: return "Currency Total";
                }
            }
        }
        /// <summary>
        /// Returned text only. The getter does no analysis work, whatever the name suggests.
        /// </summary>
        public static string DocumentAnalysis
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fiş Analizi";
                    case Languages.ENGLISH: return "Document Analysis";
                    case Languages.ARABIC: return "تحليل المستندات";
                    case Languages.GERMANY: return "Document Analysis";
                    case Languages.SORANI: return "شیکاریی پسوولەکان";
                    default: return "Document Analysis";
                }
            }
        }
        /// <summary>
        /// One combined label for both directions, separated by a slash in every branch. There is
        /// no separate property for each direction.
        /// </summary>
        public static string CollectionPayment
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Tahsilat/Ödeme";
                    case Languages.ENGLISH: return "Collection/Payment";
                    case Languages.ARABIC: return "جمع / الدفع";
                    case Languages.GERMANY: return "Collection/Payment";
                    case Languages.SORANI: return "بڕ/بژاردن";
                    default: return "Collection/Payment";
                }
            }
        }
        /// <summary>
        /// Paired with LineCurrency. One labels the currency for the whole document and the other
        /// the currency for a single row, so keep them in the same language when editing.
        /// </summary>
        public static string DocumentCurrency
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fiş Dövizi";
                    case Languages.ENGLISH: return "Document Currency";
                    case Languages.ARABIC: return "تبادل الوثائق";
                    case Languages.GERMANY: return "Document Currency";
                    case Languages.SORANI: return "پسوولەی دراوی بیانی"; 
                    default: return "Document Currency";
                }
            }
        }
        /// <summary>
        /// Same layout as DocumentCurrency. The ENGLISH text says "Row" where the property name
        /// says "Line".
        /// </summary>
        public static string LineCurrency
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Satır Dövizi";
                    case Languages.ENGLISH: return "Row Currency";
                    case Languages.ARABIC: return "صف رمز العملة";
                    case Languages.GERMANY: return "Row Currency";
                    case Languages.SORANI: return "ریزی دراوی بیانی"; 
                    default: return "Row Currency";
                }
            }
        }
        /// <summary>
        /// A plain label for a code field. It carries no currency data of its own.
        /// </summary>
        public static string CurrencyCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Döviz kodu";
                    case Languages.ENGLISH: return "Currency Code";
                    case Languages.ARABIC: return "رمز العملة";
                    case Languages.GERMANY: return "Currency Code";
                    case Languages.SORANI: return "كؤدى دراو";
                    default: return "Currency Code";
                }
            }
        }
        /// <summary>
        /// The "0-" prefix appears in every branch, so only the text after the dash changes with
        /// the language. The leading characters stay the same in every language.
        /// </summary>
        public static string LocalCurrency
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "0-YEREL PARA BİRİMİ";
                    case Languages.ENGLISH: return "0-LOCAL CURRENCY";
                    case Languages.ARABIC: return "0-العملة المحلية";
                    case Languages.GERMANY: return "0-LOCAL CURRENCY";
                    case Languages.SORANI: return "0-دراوی خۆماڵیی ";
                    default: return "0-LOCAL CURRENCY";
                }
            }
        }
        /// <summary>
        /// Keeps the "2-" prefix in every branch, following the same pattern as LocalCurrency. Only
        /// the words after the dash are translated.
        /// </summary>
        public static string TransactionCurrency
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "2-İŞLEM DÖVİZİ";
                    case Languages.ENGLISH: return "2-TRANSACTION CURRENCY";
                    case Languages.ARABIC: return "2-عملة المعاملة";
                    case Languages.GERMANY: return "2-TRANSACTION CURRENCY";
                    case Languages.SORANI: return "2-کرداری دراوی بیانی";
                    default: return "2-TRANSACTION CURRENCY";
                }
            }
        }
        /// <summary>
        /// Keeps the "4-" prefix in every branch, like LocalCurrency and TransactionCurrency. If
        /// those prefixes are edited, they have to be kept the same across all six branches.
        /// </summary>
        public static string PricingCurrency
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "4-FİYATLANDIRMA DÖVİZİ";
                    case Languages.ENGLISH: return "4-PRICING CURRENCY";
                    case Languages.ARABIC: return "4-عملة التسعير";
                    case Languages.GERMANY: return "4-PRICING CURRENCY";
                    case Languages.SORANI: return "4-نرخدانانی دراوی بیانی";
                    default: return "4-PRICING CURRENCY";
                }
            }
        }
        /// <summary>
        /// A plain plural label. Like its neighbours, it falls back to English for any language
        /// with no case of its own.
        /// </summary>
        public static string Transactions
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "İşlemler";
                    case Languages.ENGLISH: return "Transactions";
                    case Languages.ARABIC: return "المعاملات";
                    case Languages.GERMANY: return "Transactions";
                    case Languages.SORANI: return "کردارەکان";
                    default: return "Transactions";
                }
            }
        }
        /// <summary>
        /// The ENGLISH text is shortened to "Common Doc." to match the abbreviated style of other
        /// English labels here.
        /// </summary>
        public static string CommonFiche
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ortak Fiş";
                    case Languages.ENGLISH: return "Common Doc.";
                    case Languages.ARABIC: return "مشتركة";
                    case Languages.GERMANY: return "Common Doc.";
                    case Languages.SORANI: return "پسوولەی هاوبەش";
                    default: return "Common Doc.";
                }
            }
        }
        /// <summary>
        /// The ENGLISH text, "On Hold", describes a state rather than repeating the property name.
        /// Callers choose this label by the property, not by its wording.
        /// </summary>
        public static string WaitFiche
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Beklet";
                    case Languages.ENGLISH: return "On Hold";
                    case Languages.ARABIC: return "انتظر";
                    case Languages.GERMANY: return "On Hold";
                    case Languages.SORANI: return "چاوەڕوانی";
                    default: return "On Hold";
                }
            }
        }
        /// <summary>
        /// The label for an action. The getter only returns text and starts no calculation.
        /// </summary>
        public static string Calculate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Hesapla";
                    case Languages.ENGLISH: return "Calculate";
                    case Languages.ARABIC: return "حساب";
                    case Languages.GERMANY: return "Calculate";
                    case Languages.SORANI: return "هەژمار";
                    default: return "Calculate";
                }
            }
        }
        /// <summary>
        /// The percent sign is part of the returned text, so callers should not add their own. The
        /// ARABIC and SORANI branches use the Arabic percent sign character instead of the ASCII
        /// one.
        /// </summary>
        public static string DiscRate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Oran %";
                    case Languages.ENGLISH: return "Rate %";
                    case Languages.ARABIC: return "نسبة ٪";
                    case Languages.GERMANY: return "Rate %";
                    case Languages.SORANI: return "رێژە ٪";
                    default: return "Rate %";
                }
            }
        }
        /// <summary>
        /// A slash-separated pair in every branch. The TURKISH text names a stock code explicitly,
        /// while the ENGLISH text just says "Code".
        /// </summary>
        public static string SearchCodeBarcode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Stok Kodu / Barkod";
                    case Languages.ENGLISH: return "Code / Barcode";
                    case Languages.ARABIC: return "الرمز / الباركود";
                    case Languages.GERMANY: return "Code / Barcode";
                    case Languages.SORANI: return "کۆدی ستۆک / بارکۆد";
                    default: return "Code / Barcode";
                }
            }
        }
        /// <summary>
        /// One combined label for the approve and remove-approval actions, separated by a slash in
        /// every branch. The property name is used exactly as written by whatever code reads it.
        /// </summary>
        public static string ApproveRemoveAprove
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Onayla / Onayı Kaldır";
                    case Languages.ENGLISH: return "Approve / Remove Aprove";
                    case Languages.ARABIC: return "تأكيد / إزالة التأكيد";
                    case Languages.GERMANY: return "Approve / Remove Aprove";
                    case Languages.SORANI: return "پشتڕاستی بکەوە / پشتڕاستکردنەوە هەڵبوەشێنەوە";
                    default: return "Approve / Remove Aprove";
                }
            }
        }
        /// <summary>
        /// Same layout as the other labels. Only the text differs between branches.
        /// </summary>
        public static string OrderType
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sipariş Tipi";
                    case Languages.ENGLISH: return "Order Type";
                    case Languages.ARABIC: return "نوع الطلب";
                    case Languages.GERMANY: return "Order Type";
                    case Languages.SORANI: return "جۆری داواکاری";
                    default: return "Order Type";
                }
            }
        }
        /// <summary>
        /// Label text only. The date value it sits beside is formatted somewhere else.
        /// </summary>
        public static string DeliveryDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Teslim Tarihi";
                    case Languages.ENGLISH: return "Delivery Date";
                    case Languages.ARABIC: return "تاريخ التسليم";
                    case Languages.GERMANY: return "Delivery Date";
                    case Languages.SORANI: return "رێکەوتی رادەستکردن";
                    default: return "Delivery Date";
                }
            }
        }
        /// <summary>
        /// The TURKISH text is in upper case while the other branches use mixed case. Code that
        /// needs the same casing in every language has to apply it after reading.
        /// </summary>
        public static string Prepayment
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "ÖN ÖDEME";
                    case Languages.ENGLISH: return "Prepayment";
                    case Languages.ARABIC: return "الدفع المسبق";
                    case Languages.GERMANY: return "Prepayment";
                    case Languages.SORANI: return "بژاردنی پێشینە";
                    default: return "Prepayment";
                }
            }
        }
        /// <summary>
        /// Returns a whole phrase rather than a single word, so this label is longer than most of
        /// its neighbours in every language.
        /// </summary>
        public static string OnlyCampaignLine
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sadece Kampanya Satırları";
                    case Languages.ENGLISH: return "Only Campaign Lines";
                    case Languages.ARABIC: return "خطوط الحملة فقط";
                    case Languages.GERMANY: return "Only Campaign Lines";
                    case Languages.SORANI: return "تەنیا هێڵی پاکێجی داشکاندن";
                    default: return "Only Campaign Lines";
                }
            }
        }
        /// <summary>
        /// Same switch layout as the rest. Any language with no case of its own gets the English
        /// word through the default branch.
        /// </summary>
        public static string Suggestion
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Öneri";
                    case Languages.ENGLISH: return "Suggestion";
                    case Languages.ARABIC: return "اقتراح";
                    case Languages.GERMANY: return "Suggestion";
                    case Languages.SORANI: return "Suggestion";
                    default: return "Suggestion";
                }
            }
        }
        /// <summary>
        /// Paired with CannotBeShipped as two status labels. Add a new language to both so that the
        /// two states always show in the same language.
        /// </summary>
        public static string Shipable
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sevk Edilebilir";
                    case Languages.ENGLISH: return "Shipable";
                    case Languages.ARABIC: return "شيبابل";
                    case Languages.GERMANY: return "Shipable";
                    case Languages.SORANI: return "Shipable";
                    default: return "Shipable";
                }
            }
        }
        /// <summary>
        /// The opposite label to Shipable. Each property has its own independent switch, so neither
        /// one reads the other.
        /// </summary>
        public static string CannotBeShipped
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sevk Edilemez";
                    case Languages.ENGLISH: return "Cannot be shipped";
                    case Languages.ARABIC: return "لا يمكن شحنها";
                    case Languages.GERMANY: return "Cannot be shipped";
                    case Languages.SORANI: return "Cannot be shipped";
                    default: return "Cannot be shipped";
                }
            }
        }
        /// <summary>
        /// Upper case in the TURKISH and ENGLISH branches, like Including and Excluding. The getter
        /// only returns text and leaves the tax values unchanged.
        /// </summary>
        public static string ResetVat
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "KDV SIFIRLA";
                    case Languages.ENGLISH: return "RESET VAT";
                    case Languages.ARABIC: return "إعادة تعيين ضريبة القيمة المضافة";
                    case Languages.GERMANY: return "RESET VAT";
                    case Languages.SORANI: return "RESET VAT";
                    default: return "RESET VAT";
                }
            }
        }
        /// <summary>
        /// The ENGLISH text spells out "Number" in full, while the TURKISH text uses the short form
        /// "No".
        /// </summary>
        public static string CustomerOrderNo
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Müşteri Sipariş No";
                    case Languages.ENGLISH: return "Customer Order Number";
                    case Languages.ARABIC: return "رقم طلب العميل";
                    case Languages.GERMANY: return "Customer Order Number";
                    case Languages.SORANI: return "Customer Order Number";
                    default: return "Customer Order Number";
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
