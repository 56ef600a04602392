/*
 * Supplies the labels and messages of the collection and payment screens in the language last
 * handed to the constructor. A single static language value drives every property. A getter
 * switches on that value at each read and returns fixed text for the TURKISH, ENGLISH, ARABIC,
 * GERMANY and SORANI cases. Any other value falls to an English default. A caller must construct
 * an instance before reading the properties, or they use whatever the static field holds at that
 * point.
 */
using MobileLanguages.Language;

namespace MobileLanguages.Language.Collection {
    /// <summary>
    /// The class derives from LanguageBase and passes the chosen language to its base constructor,
    /// but its own properties are static. A caller reads them through the class name, not through
    /// an instance, so the instance mainly serves to set the shared language.
    /// </summary>
    public class lngCollection : LanguageBase {

        /// <summary>
        /// This static field is shared by every instance of the class in the process, so the most
        /// recently constructed instance decides the language for all readers. Until a constructor
        /// runs, it holds the default value of the Languages enum. The getters then treat that like
        /// any other value: it picks a matching case if one exists, otherwise it falls to the
        /// English default.
        /// </summary>
        private static Languages _SelectedLanguage;

        /// <summary>
        /// This property is protected, so only this class and its subclasses can read or change the
        /// shared language. Outside code can switch language only by constructing a new instance.
        /// </summary>
        protected static Languages SelectedLanguage {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }
        /// <summary>
        /// The base constructor runs first with the same argument, and then the static language is
        /// overwritten. Constructing a second instance with another language, for example ARABIC
        /// after TURKISH, changes the text returned to every caller from then on.
        /// </summary>
        public lngCollection(Languages LNG) : base(LNG) {
            SelectedLanguage = LNG;
        }

        /// <summary>
        /// The language is looked up on each read and nothing is cached. A string a caller stored
        /// before a language change keeps its old text, while the next read of this property
        /// returns the new one. Under GERMANY this returns the same text as ENGLISH, as every
        /// property in this class does.
        /// </summary>
        public static string Collection {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Tahsilat";
                    case Languages.ENGLISH: return "Collection";
                    case Languages.ARABIC: return "مجموعة";
                    case Languages.GERMANY: return "Collection";
                    case Languages.SORANI: return "ثارةى وةرطيراو";
                    default: return "Collection";
                }
            }
        }
        /// <summary>
        /// It follows the same pattern as Collection: one fixed string per listed language, with
        /// English text as the default for any unlisted enum value.
        /// </summary>
        public static string Payment {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Ödeme";
                    case Languages.ENGLISH: return "Payment";
                    case Languages.ARABIC: return "دفع";
                    case Languages.GERMANY: return "Payment";
                    case Languages.SORANI: return "ثارةدان";
                    default: return "Payment";
                }
            }
        }
        /// <summary>
        /// A caller can use this text both as a standalone label and next to CreditCardNumber and
        /// CreditCardCollection. Those properties keep their own per-language text, so a change to
        /// one is not carried over to the others.
        /// </summary>
        public static string CreditCard {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Kredi Kartı";
                    case Languages.ENGLISH: return "Credit Card";
                    case Languages.ARABIC: return "بطاقة الائتمان";
                    case Languages.GERMANY: return "Credit Card";
                    case Languages.SORANI: return "كريَدت كارت";
                    default: return "Credit Card";
                }
            }
        }
        /// <summary>
        /// It returns the label for a check as a payment instrument. CheckNumber and
        /// CheckCollection hold their own separate translations.
        /// </summary>
        public static string Check {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Çek";
                    case Languages.ENGLISH: return "Check";
                    case Languages.ARABIC: return "الشيكات";
                    case Languages.GERMANY: return "Check";
                    case Languages.SORANI: return "ضةك";
                    default: return "Check";
                }
            }
        }
        /// <summary>
        /// The property is named Bond, but its English and GERMANY text reads Promissory Note. Code
        /// that matches on the English label must look for that wording, not the property name.
        /// </summary>
        public static string Bond {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Senet";
                    case Languages.ENGLISH: return "Promissory Note";
                    case Languages.ARABIC: return "سندات إذنية";
                    case Languages.GERMANY: return "Promissory Note";
                    case Languages.SORANI: return "بةلَطةنامة";
                    default: return "Promissory Note";
                }
            }
        }
        /// <summary>
        /// It returns the label for the cash register code field. CashCodeCannotBeEmpty and
        /// CashCodeNotFound give the matching validation messages.
        /// </summary>
        public static string CashCode {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Kasa Kodu";
                    case Languages.ENGLISH: return "Cash Code";
                    case Languages.ARABIC: return "كود النقدية";
                    case Languages.GERMANY: return "Cash Code";
                    case Languages.SORANI: return "كؤدى كةيس";
                    default: return "Cash Code";
                }
            }
        }
        /// <summary>
        /// It returns the label for a free-text explanation or description field. The wording of
        /// each language is independent of the other properties.
        /// </summary>
        public static string Explanation {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Açıklama";
                    case Languages.ENGLISH: return "Explanation";
                    case Languages.ARABIC: return "تفسير";
                    case Languages.GERMANY: return "Explanation";
                    case Languages.SORANI: return "شيكردنةوة";
                    default: return "Explanation";
                }
            }
        }
        /// <summary>
        /// It returns the bank code field label. BankCodeCannotBeEmpty and BankCodeNotFound below
        /// are its paired messages.
        /// </summary>
        public static string BankCode {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Banka Kodu";
                    case Languages.ENGLISH: return "Bank Code";
                    case Languages.ARABIC: return "رمز البنك";
                    case Languages.GERMANY: return "Bank Code";
                    case Languages.SORANI: return "كؤدى بانك";
                    default: return "Bank Code";
                }
            }
        }
        /// <summary>
        /// It returns the label for the field or header that selects among the collection kinds.
        /// CashCollection, CreditCardCollection, CheckCollection and BondCollection supply the
        /// per-kind names.
        /// </summary>
        public static string CollectionType {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Tahsilat Tipi";
                    case Languages.ENGLISH: return "Collection Type";
                    case Languages.ARABIC: return "نوع المجموعة";
                    case Languages.GERMANY: return "Collection Type";
                    case Languages.SORANI: return "جؤرى وةرطيراو";
                    default: return "Collection Type";
                }
            }
        }
        /// <summary>
        /// It returns the name of the cash collection kind. CashPayment below is the payment-side
        /// counterpart.
        /// </summary>
        public static string CashCollection {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Nakit Tahsilat";
                    case Languages.ENGLISH: return "Cash Collection";
                    case Languages.ARABIC: return "جمع النقدية";
                    case Languages.GERMANY: return "Cash Collection";
                    case Languages.SORANI: return "کۆی نەقدی";
                    default: return "Cash Collection";
                }
            }
        }
        /// <summary>
        /// It returns the outgoing-payment counterpart of CashCollection. No credit card, check or
        /// promissory note payment variants are defined in this class.
        /// </summary>
        public static string CashPayment {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Nakit Ödeme";
                    case Languages.ENGLISH: return "Cash Payment";
                    case Languages.ARABIC: return "الدفع النقدي";
                    case Languages.GERMANY: return "Cash Payment";
                    case Languages.SORANI: return "بژاردەی نەقدی";
                    default: return "Cash Payment";
                }
            }
        }
        /// <summary>
        /// The Sorani text of this property is its own string and is not built from CreditCard plus
        /// Collection. A change to either of those does not alter this one.
        /// </summary>
        public static string CreditCardCollection {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Kredi Kart Tahsilatı";
                    case Languages.ENGLISH: return "Credit Card Collection";
                    case Languages.ARABIC: return "جمع بطاقة الائتمان";
                    case Languages.GERMANY: return "Credit Card Collection";
                    case Languages.SORANI: return "کۆی نەقدی هەژماری بانکی";
                    default: return "Credit Card Collection";
                }
            }
        }
        /// <summary>
        /// It returns the name of the check collection kind, stored as one fixed string per
        /// language.
        /// </summary>
        public static string CheckCollection {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Çek Tahsilatı";
                    case Languages.ENGLISH: return "Check Collection";
                    case Languages.ARABIC: return "جمع الشيكات";
                    case Languages.GERMANY: return "Check Collection";
                    case Languages.SORANI: return "کۆی چەکەکان";
                    default: return "Check Collection";
                }
            }
        }
        /// <summary>
        /// The English and GERMANY text follows the Bond naming and reads Promissory Note
        /// Collection, not Bond Collection.
        /// </summary>
        public static string BondCollection {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Senet Tahsilatı";
                    case Languages.ENGLISH: return "Promissory Note Collection";
                    case Languages.ARABIC: return "جمع سندات إذنية";
                    case Languages.GERMANY: return "Promissory Note Collection";
                    case Languages.SORANI: return "سەنەدەکان";
                    default: return "Promissory Note Collection";
                }
            }
        }
        /// <summary>
        /// The English and GERMANY labels abbreviate number as Nr, and the Turkish one as No.
        /// BondNumber, AccountNumber and CreditCardNumber use the same abbreviations.
        /// </summary>
        public static string CheckNumber {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Çek No";
                    case Languages.ENGLISH: return "Check Nr";
                    case Languages.ARABIC: return "رقم الشيك";
                    case Languages.GERMANY: return "Check Nr";
                    case Languages.SORANI: return "ذمارةى حجزةكان";
                    default: return "Check Nr";
                }
            }
        }
        /// <summary>
        /// It follows the Bond naming again: the English text is Promissory Note Nr.
        /// </summary>
        public static string BondNumber {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Senet No";
                    case Languages.ENGLISH: return "Promissory Note Nr";
                    case Languages.ARABIC: return "رقم سندات إذنية";
                    case Languages.GERMANY: return "Promissory Note Nr";
                    case Languages.SORANI: return "ژمارەی سەنەد";
                    default: return "Promissory Note Nr";
                }
            }
        }
        /// <summary>
        /// The Turkish text is the word for amount, not for a sum of several values. This label may
        /// therefore head a single amount field as well as a total.
        /// </summary>
        public static string Total {
            get {
                switch (SelectedLanguage) {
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
        /// It returns the due-date label. The Turkish text uses the term for maturity date, while
        /// the English text says Expiry Date.
        /// </summary>
        public static string ExpiryDate {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Vade Tarihi";
                    case Languages.ENGLISH: return "Expiry Date";
                    case Languages.ARABIC: return "تاريخ الانتهاء";
                    case Languages.GERMANY: return "Expiry Date";
                    case Languages.SORANI: return "بةروارى بةسةرضوونى وادة";
                    default: return "Expiry Date";
                }
            }
        }
        /// <summary>
        /// It returns the label for an endorsement field on checks or promissory notes. Every
        /// language has its own fixed string.
        /// </summary>
        public static string Endorsement {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Ciro";
                    case Languages.ENGLISH: return "Endorsement";
                    case Languages.ARABIC: return "المصادقة";
                    case Languages.GERMANY: return "Endorsement";
                    case Languages.SORANI: return "داهاتی سافی";
                    default: return "Endorsement";
                }
            }
        }
        /// <summary>
        /// The English and GERMANY text is FirstOwner written without a space, as the property name
        /// is. Only the Turkish, Arabic and Sorani entries use a phrase.
        /// </summary>
        public static string FirstOwner {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Asıl Borçlu";
                    case Languages.ENGLISH: return "FirstOwner";
                    case Languages.ARABIC: return "المدين الرئيسي";
                    case Languages.GERMANY: return "FirstOwner";
                    case Languages.SORANI: return "قەرزداری سەرەکی";
                    default: return "FirstOwner";
                }
            }
        }
        /// <summary>
        /// It returns the account number label. The abbreviations match the other number labels in
        /// this class.
        /// </summary>
        public static string AccountNumber {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Hesap No";
                    case Languages.ENGLISH: return "Account Nr";
                    case Languages.ARABIC: return "رقم الحساب";
                    case Languages.GERMANY: return "Account Nr";
                    case Languages.SORANI: return "ذمارةى ئةكاونت";
                    default: return "Account Nr";
                }
            }
        }
        /// <summary>
        /// It returns the card number label. Its text is kept apart from the CreditCard label and
        /// is not built from it.
        /// </summary>
        public static string CreditCardNumber {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Kredi Kart No";
                    case Languages.ENGLISH: return "Credit Card Nr";
                    case Languages.ARABIC: return "رقم بطاقه الائتمان";
                    case Languages.GERMANY: return "Credit Card Nr";
                    case Languages.SORANI: return "ذمارةى كريَدت كارت";
                    default: return "Credit Card Nr";
                }
            }
        }
        /// <summary>
        /// The Turkish text is written in capitals, while every other language uses normal case. A
        /// screen that shows these side by side will show that difference.
        /// </summary>
        public static string Prepayment {
            get {
                switch (SelectedLanguage) {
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
        /// It returns a full sentence used as a message, not a field label. The English and Turkish
        /// text end with a period.
        /// </summary>
        public static string CollectionInfoNotFound {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Tahsilat bilgisi bulunamadı.";
                    case Languages.ENGLISH: return "Collection info not found.";
                    case Languages.ARABIC: return "لم يتم العثور على معلومات المجموعة";
                    case Languages.GERMANY: return "Collection info not found.";
                    case Languages.SORANI: return "زانیاریی بژاردن نەدۆزرایەوە";
                    default: return "Collection info not found.";
                }
            }
        }
        /// <summary>
        /// This property supplies only the message text and performs no check itself. Whatever code
        /// rejects an empty cash code must pair with this string.
        /// </summary>
        public static string CashCodeCannotBeEmpty {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Kasa kodu boş bırakılamaz.";
                    case Languages.ENGLISH: return "Cash code cannot be empty.";
                    case Languages.ARABIC: return "لا يمكن أن يكون رمز المدفن فارغًا";
                    case Languages.GERMANY: return "Cash code cannot be empty.";
                    case Languages.SORANI: return "نابێ کۆدی قاسە پڕنەکراوە بێت";
                    default: return "Cash code cannot be empty.";
                }
            }
        }
        /// <summary>
        /// The Sorani text ends with a trailing space. Code that compares or joins this string sees
        /// that space.
        /// </summary>
        public static string BankCodeCannotBeEmpty {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Banka kodu boş bırakılamaz.";
                    case Languages.ENGLISH: return "Bank code cannot be empty.";
                    case Languages.ARABIC: return "لا يمكن أن يكون رمز البنك فارغًا";
                    case Languages.GERMANY: return "Bank code cannot be empty.";
                    case Languages.SORANI: return "نابێ کۆدی بانکی پڕنەکرابێتەوە ";
                    default: return "Bank code cannot be empty.";
                }
            }
        }
        /// <summary>
        /// The Turkish text has no closing period, while the English text does. Punctuation can
        /// differ between languages within one message.
        /// </summary>
        public static string CashCodeNotFound {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Kasa kodu bulunamadı";
                    case Languages.ENGLISH: return "Cash code not found.";
                    case Languages.ARABIC: return "رمز النقد غير موجود";
                    case Languages.GERMANY: return "Cash code not found.";
                    case Languages.SORANI: return "کۆدی قاسە نەدۆزرایەوە";
                    default: return "Cash code not found.";
                }
            }
        }
        /// <summary>
        /// It is the bank counterpart of CashCodeNotFound and keeps the same punctuation pattern:
        /// no period in Turkish, a period in English.
        /// </summary>
        public static string BankCodeNotFound {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Banka kodu bulunamadı";
                    case Languages.ENGLISH: return "Bank code not found.";
                    case Languages.ARABIC: return "رمز البنك غير موجود";
                    case Languages.GERMANY: return "Bank code not found.";
                    case Languages.SORANI: return "کۆدی بانکی نەدۆزرایەوە";
                    default: return "Bank code not found.";
                }
            }
        }
        /// <summary>
        /// Despite the name, the text states that the amount must be greater than zero, so it
        /// covers a zero amount as well as a missing one. The English and GERMANY text quote the
        /// zero and end with a trailing space.
        /// </summary>
        public static string CollectionAmountEmptyError {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Tahsilat tutarı 0 'dan büyük olmalıdır.";
                    case Languages.ENGLISH: return "Collection amount must be greater than '0' ";
                    case Languages.ARABIC: return "يجب أن يكون مبلغ التحصيل أكبر من 0";
                    case Languages.GERMANY: return "Collection amount must be greater than '0' ";
                    case Languages.SORANI: return "پێویستە بڕی کۆی گشتی لە 0 زیاتر بێت";
                    default: return "Collection amount must be greater than '0' ";
                }
            }
        }
        /// <summary>
        /// The Turkish and Sorani text say that the payment due date lies above the average due
        /// date. The English, GERMANY and default text say only that the payment date is not
        /// correct.
        /// </summary>
        public static string PaymentDateError {
            get {
                switch (SelectedLanguage) {
                    case Languages.TURKISH: return "Ödeme vadesi ortalama vadenin üzerinde.";
                    case Languages.ENGLISH: return "Payment date is not correct.";
                    case Languages.ARABIC: return "تاريخ الدفع غير صحيح";
                    case Languages.GERMANY: return "Payment date is not correct.";
                    case Languages.SORANI: return "وادەی واسڵکردن لە سەرووی وادەی تێکڕاییە";
                    default: return "Payment date is not correct.";
                }
            }
        }

        public static string Sample {
            get {
                switch (SelectedLanguage) {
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
