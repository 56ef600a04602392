/*
 * Returns customer-related messages, mostly errors, warnings and one confirmation question, in the
 * language most recently passed to the lngCustomerMessage constructor. As in lngCustomer, a static
 * field holds the language and each static getter switches on it, but that field belongs to this
 * class alone, so lngCustomerMessage has to be constructed on its own for its text to follow the
 * same language. GERMANY, default and any Languages value without a case get the English text.
 * Some messages are fragments that a caller completes, such as DetailNotFound.
 */
using System.Linq;

namespace MobileLanguages.Language.Customer
{
    /// <summary>
    /// Holds only message text; the instance serves to set the static language, and the Languages
    /// value also goes to the LanguageBase constructor.
    /// </summary>
    public class lngCustomerMessage : LanguageBase
    {
        /// <summary>
        /// Shared by every lngCustomerMessage instance; it is not the field in lngCustomer, so
        /// constructing one class leaves the other class's language as it was.
        /// </summary>
        static Languages _SelectedLanguage;
        protected static Languages SelectedLanguage { get { return _SelectedLanguage; } set { _SelectedLanguage = value; } }

        /// <summary>
        /// Stores the language after the base constructor runs; the last instance created decides
        /// the text for all callers, and before any construction the getters use the zero value of
        /// Languages.
        /// </summary>
        public lngCustomerMessage(Languages LNG)
            : base(LNG)
        {
            // Without this assignment every getter below would keep the language set by an earlier
            // construction.
            SelectedLanguage = LNG;
        }

        /// <summary>
        /// Most literals end in "Code = " or a similar label so the caller can append the code: the
        /// English text plus "C1" reads "...could not be reached. Code = C1".
        /// </summary>
        public static string DetailNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Cari kartın detaylı bilgilerine ulaşılamadı. Cari Kodu  = "; }
                    case Languages.ENGLISH: { return "The customer's detailed information could not be reached. Code = "; }
                    case Languages.ARABIC: { return "لا يمكن الوصول إلى معلومات العميل المفصلة. كود العميل: "; }
                    case Languages.GERMANY: { return "The customer's detailed information could not be reached. Code = "; }
                    case Languages.SORANI: { return "کارتی هەژمارەکەت بە زانیاریی پێویست نەگەیشت. کۆدی هەژمار =";}
                    default: { return "The customer's detailed information could not be reached. Code = "; }
                }
            }
        }

        /// <summary>
        /// Returns a full sentence reporting that the customer has no location defined.
        /// </summary>
        public static string LocationNotDefined
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Müşteri konum bilgileri tanımlanmamış."; }
                    case Languages.ENGLISH: { return "Customer location information not defined."; }
                    case Languages.ARABIC: { return "معلومات موقع العميل غير محددة"; }
                    case Languages.GERMANY: { return "Customer location information not defined."; }
                    case Languages.SORANI: { return "زانیاریی شوێنی کڕیار دیارینەکراوە"; }
                    default: { return "Customer location information not defined."; }
                }
            }
        }

        /// <summary>
        /// Phrased as a yes/no question ending "Are you sure ?"; the getter only supplies the text,
        /// and any answer is handled by whoever shows it.
        /// </summary>
        public static string LocationWillbeUpdate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Müşteri konum bilgileri güncellenecektir.Emin misiniz ?"; }
                    case Languages.ENGLISH: { return "Customer location information will be updated. Are you sure ?"; }
                    case Languages.ARABIC: { return "سيتم تحديث معلومات موقع العميل. هل أنت واثق ؟"; }
                    case Languages.GERMANY: { return "Customer location information will be updated. Are you sure ?"; }
                    case Languages.SORANI: { return "زانیاریی شوێنی کڕیار نوێ دەکرێتەوە. دڵنیایت؟"; }
                    default: { return "Customer location information will be updated. Are you sure ?"; }
                }
            }
        }

        /// <summary>
        /// Short message for a failed location lookup, "Konum Bulunamadı" in Turkish.
        /// </summary>
        public static string LocationNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Konum Bulunamadı"; }
                    case Languages.ENGLISH: { return "Location not found"; }
                    case Languages.ARABIC: { return "الموقع غير موجود"; }
                    case Languages.GERMANY: { return "Location not found"; }
                    case Languages.SORANI: { return "شوێن نەدۆزرایەوە"; }
                    default: { return "Location not found"; }
                }
            }
        }

        /// <summary>
        /// Short message for a failed address lookup, parallel to LocationNotFound.
        /// </summary>
        public static string AddressNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Adres Bulunamadı"; }
                    case Languages.ENGLISH: { return "Address not found"; }
                    case Languages.ARABIC: { return "العنوان غير موجود"; }
                    case Languages.GERMANY: { return "Address not found"; }
                    case Languages.SORANI: { return "ناونیشان نەدۆزرایەوە"; }
                    default: { return "Address not found"; }
                }
            }
        }

        /// <summary>
        /// Two-sentence message: the first reports the location service as unreachable, the second
        /// asks the user to check that it is active.
        /// </summary>
        public static string LocationServiceNotActive
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Konum servisine ulaşılamadı.Servisin aktif olduğundan emin olun."; }
                    case Languages.ENGLISH: { return "Location service is not active. Check that the service is active."; }
                    case Languages.ARABIC: { return "خدمة الموقع ليست نشطة. تحقق من أن الخدمة نشطة"; }
                    case Languages.GERMANY: { return "Location service is not active. Check that the service is active."; }
                    case Languages.SORANI: { return "خزمەتگوزاریی شوێن بەردەست نییە. دڵنیابە لە کارابوونی خزمەتگوزاری"; }
                    default: { return "Location service is not active. Check that the service is active."; }
                }
            }
        }

        /// <summary>
        /// States that the customer name cannot be empty; no value is checked here, only the text
        /// is returned.
        /// </summary>
        public static string CustomerNameError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Cari ünvanı boş bırakılamaz."; }
                    case Languages.ENGLISH: { return "Customer name cannot be empty."; }
                    case Languages.ARABIC: { return "لا يمكن أن يكون اسم العميل فارغًا."; }
                    case Languages.GERMANY: { return "Customer name cannot be empty."; }
                    case Languages.SORANI: { return "ناوی هەژماری جاری ناکرێت بەتاڵ بهێڵرێتەوە";}
                    default: { return "Customer name cannot be empty."; }
                }
            }
        }

        /// <summary>
        /// The limit of three appears only inside these literals; nothing in this getter counts
        /// pictures.
        /// </summary>
        public static string Max3PicturesMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "En fazla 3 adet resim eklenebilir."; }
                    case Languages.ENGLISH: { return "Up to three images can be uploaded."; }
                    case Languages.ARABIC: { return "يمكن تحميل ما يصل إلى ثلاث صور."; }
                    case Languages.GERMANY: { return "Up to three images can be uploaded."; }
                    case Languages.SORANI: { return "زۆرترین دەکرێ 3 وێنە زیاد بکرێت" ;}
                    default: { return "Up to three images can be uploaded."; }
                }
            }
        }

        /// <summary>
        /// Returns "Camera not found" in English, "Kamera bulunamadı" in Turkish.
        /// </summary>
        public static string CameraNotFoundMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Kamera bulunamadı"; }
                    case Languages.ENGLISH: { return "Camera not found"; }
                    case Languages.ARABIC: { return "الكاميرا غير موجودة"; }
                    case Languages.GERMANY: { return "Camera not found"; }
                    case Languages.SORANI: { return "کامێرا بەردەست نییە"; }
                    default: { return "Camera not found"; }
                }
            }
        }

        /// <summary>
        /// Returns the message that photos could not be accessed, "Fotoğraflara erişilemedi" in
        /// Turkish.
        /// </summary>
        public static string AccessPhotoErrorMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Fotoğraflara erişilemedi"; }
                    case Languages.ENGLISH: { return "Photos could not be accessed"; }
                    case Languages.ARABIC: { return "لا يمكن الوصول إلى الصور"; }
                    case Languages.GERMANY: { return "Photos could not be accessed"; }
                    case Languages.SORANI: { return "کامێرا چالاک نییە"; }
                    default: { return "Photos could not be accessed"; }
                }
            }
        }

        /// <summary>
        /// Returns "Customer not found." in English and "Cari kaydı bulunamadı." in Turkish.
        /// </summary>
        public static string CustomerNotFoundMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Cari kaydı bulunamadı."; }
                    case Languages.ENGLISH: { return "Customer not found."; }
                    case Languages.ARABIC: { return "العميل غير موجود"; }
                    case Languages.GERMANY: { return "Customer not found."; }
                    case Languages.SORANI: { return "تۆماری جاری بەردەست نییە";}
                    default: { return "Customer not found."; }
                }
            }
        }

        /// <summary>
        /// The TURKISH, ENGLISH and SORANI literals contain the word "null"; the English text reads
        /// "Customer card isnull."
        /// </summary>
        public static string CustomerCardInfoNull
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Cari kart null değere sahip."; }
                    case Languages.ENGLISH: { return "Customer card isnull."; }
                    case Languages.ARABIC: { return "بطاقة العميل لاغية"; }
                    case Languages.GERMANY: { return "Customer card isnull."; }
                    case Languages.SORANI: { return "کارتی جاری  بەهای nullی هەیە" ;}
                    default: { return "Customer card isnull."; }
                }
            }
        }

        /// <summary>
        /// Two sentences: one reporting that the user is away from the customer location and one
        /// saying no action can be taken.
        /// </summary>
        public static string AwayCustomerLocation
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Müşteri konumuna uzaktasınız. İşlem yapamazsınız." ;}
                    case Languages.ENGLISH: { return "You are away from the customer location. You cannot take action."; }
                    case Languages.ARABIC: { return "أنت بعيد عن موقع العميل. لا يمكنك اتخاذ إجراءات."; }
                    case Languages.GERMANY: { return "You are away from the customer location. You cannot take action."; }
                    case Languages.SORANI: { return "لە شوێنی کڕیار دوورن. ناتوانن کردار ئەنجام بدەن" ;}
                    default: { return "You are away from the customer location. You cannot take action."; }
                }
            }
        }

        /// <summary>
        /// Error text matching the TaxNumber heading in lngCustomer; each class reads its own
        /// stored language.
        /// </summary>
        public static string IncorrectTaxNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Yanlış vergi numarası"; }
                    case Languages.ENGLISH: { return "Incorrect tax number"; }
                    case Languages.ARABIC: { return "رقم ضريبي غير صحيح"; }
                    case Languages.GERMANY: { return "Incorrect tax number"; }
                    case Languages.SORANI: { return "ژمارەی باج هەڵەیە"; }
                    default: { return "Incorrect tax number"; }
                }
            }
        }

        /// <summary>
        /// Error text matching the TCKNo heading in lngCustomer, "Incorrect identification number"
        /// in English.
        /// </summary>
        public static string IncorrectTCKNo
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return "Yanlış kimlik numarası"; }
                    case Languages.ENGLISH: { return "Incorrect identification number"; }
                    case Languages.ARABIC: { return "رقم الهوية غير صحيح"; }
                    case Languages.GERMANY: { return "Incorrect identification number"; }
                    case Languages.SORANI: { return "ژمارەی ناسنامە هەڵەیە" ;}
                    default: { return "Incorrect identification number"; }
                }
            }
        }

        /// <summary>
        /// Every case, default included, returns an empty string, so this getter gives "" whatever
        /// language is selected.
        /// </summary>
        public static string Sample
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: { return ""; }
                    case Languages.ENGLISH: { return ""; }
                    case Languages.ARABIC: { return ""; }
                    case Languages.GERMANY: { return ""; }
                    case Languages.SORANI: { return ""; }
                    default: { return ""; }
                }
            }
        }
    }
}
