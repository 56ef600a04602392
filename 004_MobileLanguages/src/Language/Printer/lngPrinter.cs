/*
 * Supplies printer-screen labels and message texts in the language passed to the lngPrinter
 * constructor. The constructor hands that language to LanguageBase and also stores it in one
 * static field, and every static property reads that field through a switch. The language is
 * therefore shared by the whole process rather than held per instance, and each new lngPrinter
 * replaces it for all readers. Each property maps TURKISH, ENGLISH, ARABIC, GERMANY and SORANI to
 * a fixed string, and any other value falls to an English default branch. Until a constructor
 * runs, the field holds the enum's zero value, and the properties answer for whichever case
 * matches it, or with the English default if none does.
 */
using System;

namespace MobileLanguages.Language.Printer
{
    /// <summary>
    /// The base class is used only in the constructor, which passes it the same language value that
    /// this class stores for its own lookups.
    /// </summary>
    public class lngPrinter:LanguageBase
    {
        /// <summary>
        /// Because it is static, one value serves every instance and every property below, and the
        /// last write wins for all of them.
        /// </summary>
        static Languages _SelectedLanguage;

        /// <summary>
        /// Protected access lets subclasses change the language for every reader without
        /// constructing a new instance. The setter stores any enum value unchecked, including one
        /// with no case below, which then yields the English default text.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }

        /// <summary>
        /// The base constructor runs first with LNG, and then the static field is overwritten. For
        /// example, new lngPrinter(Languages.ARABIC) followed by new lngPrinter(Languages.TURKISH)
        /// leaves every property returning Turkish, even for code that still holds the first
        /// instance.
        /// </summary>
        public lngPrinter(Languages LNG):base(LNG)
        {
            SelectedLanguage = LNG;
        }


        /// <summary>
        /// The switch is evaluated again on every read and nothing is cached, so a language change
        /// shows on the next access. The GERMANY case returns the same English text as ENGLISH and
        /// the default.
        /// </summary>
        public static string DesignFiles
        {
            get { 
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dizayn Dosya";

                    case Languages.ENGLISH:
                        return "Design Files";

                    case Languages.ARABIC:
                        return "تصميم الملفات";

                    case Languages.GERMANY:
                        return "Design Files";

                    case Languages.SORANI:
                        return "دۆسیەی دیزاین";

                    default:
                        return "Design Files";
                }
            }
        }

        /// <summary>
        /// With the field set to SORANI, the switch reaches the SORANI case and returns that label.
        /// With a value that matches no case, it returns "Printer Selection" from the default
        /// branch.
        /// </summary>
        public static string PrinterSelection
        {
            get 
            { 
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yazıcı Seçimi";

                    case  Languages.ENGLISH:
                        return "Printer Selection";

                    case  Languages.ARABIC:
                        return "اختيار الطابعة";

                    case  Languages.GERMANY:
                        return "Printer Selection";

                    case  Languages.SORANI:
                        return "پرینتەر هەڵبژێرە";

                    default:
                        return "Printer Selection";
                }
            }
        }

        /// <summary>
        /// Returns only a label text; it holds no count and does no number formatting.
        /// </summary>
        public static string NumberPrint
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Baskı Adedi";

                    case  Languages.ENGLISH:
                        return "Number of Prints";

                    case Languages.ARABIC:
                        return "عدد المطبوعات";

                    case Languages.GERMANY:
                        return "Number of Prints";

                    case Languages.SORANI:
                        return "ژمارەی کۆپی";

                    default:
                        return "Number of Prints";
                }
            }
        }

        /// <summary>
        /// The ENGLISH, GERMANY and default branches repeat one string, so rewording the English
        /// text means editing all three.
        /// </summary>
        public static string Send
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Gönder";

                    case  Languages.ENGLISH:
                        return "Send";

                    case  Languages.ARABIC:
                        return "إرسال";

                    case  Languages.GERMANY:
                        return "Send";

                    case  Languages.SORANI:
                        return "ناردن";

                    default:
                        return "Send";
                }
            }
        }

        /// <summary>
        /// A new member added to Languages needs its own case here and in every sibling property.
        /// Without one, that language quietly receives the English default text.
        /// </summary>
        public static string PrintingOperations
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yazdırma İşlemleri";

                    case  Languages.ENGLISH:
                        return "Printing Operations";

                    case  Languages.ARABIC:
                     return "عمليات الطباعة";

                    case  Languages.GERMANY:
                        return "Printing Operations";

                    case  Languages.SORANI:
                        return "کرداری کۆپیکردن";

                    default:
                        return "Printing Operations";
                }
            }
        }


        /// <summary>
        /// Follows the same pattern: five named cases plus a default that matches the English text.
        /// </summary>
        public static string PrintingType
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yazdırma Tipi";

                    case  Languages.ENGLISH:
                        return "Printing Type";

                    case  Languages.ARABIC:
                     return "نوع الطباعة";

                    case  Languages.GERMANY:
                        return "Printing Type";

                    case  Languages.SORANI:
                        return "جۆری کۆپی";

                    default:
                        return "Printing Type";
                }
            }
        }

        /// <summary>
        /// GERMANY falls back to the English wording here as well, so only TURKISH, ARABIC and
        /// SORANI get distinct text.
        /// </summary>
        public static string FileType
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dosya Tipi";

                   case Languages.ENGLISH:
                        return "File Type";

                   case  Languages.ARABIC:
                     return "نوع الملف";

                    case Languages.GERMANY:
                        return "File Type";

                    case  Languages.SORANI:
                        return "جۆری دۆسیە";

                    default:
                        return "File Type";
                }
            }
        }

        //      MESSAGES

        public static string PrinterServiceErrorMessage
        {
            // The message properties from here on use the same switch shape as the labels above.
            // Each returns a complete sentence with no placeholders, so callers cannot insert
            // details such as a printer name.
            get
            {
                switch (SelectedLanguage)
                {
                    case  Languages.TURKISH:
                        return "Printer servis bağlantısı sağlanamadı.";

                    case  Languages.ENGLISH:
                        return "Printer service connection failed.";

                    case  Languages.ARABIC:
                     return "فشل اتصال خدمة الطابعة";

                    case  Languages.GERMANY:
                        return "Printer service connection failed.";

                    case  Languages.SORANI:
                        return "خزمەتگوزاری پرینتەر جێبەجێ نەکرا";

                    default:
                        return "Printer service connection failed.";
                }
            }
        }

        /// <summary>
        /// Supplies only the text; this property performs no check on any address.
        /// </summary>
        public static string EmailCannotEmptyMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case  Languages.TURKISH:
                        return "Mail adresi boş bırakılamaz.";

                    case Languages.ENGLISH:
                        return "Mail address cannot be empty";

                    case  Languages.ARABIC:
                     return "لا يمكن أن يكون عنوان البريد فارغًا";

                    case Languages.GERMANY:
                        return "Mail address cannot be empty";

                    case  Languages.SORANI:
                        return "ئیمەیل بەبەتاڵی بەجێ مەهێڵە";

                    default:
                        return "Mail address cannot be empty";
                }
            }
        }

        /// <summary>
        /// Like the other messages, the result depends only on the static language field, read at
        /// the moment of access.
        /// </summary>
        public static string ItemsNotfoundMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case  Languages.TURKISH:
                        return "Fiş kalemlerine ulaşılamadı.";

                    case  Languages.ENGLISH:
                        return "No document items were found.";

                    case  Languages.ARABIC:
                     return "لم يتم العثور على عناصر الوثائق";

                    case Languages.GERMANY:
                        return "No document items were found.";

                    case  Languages.SORANI:
                        return "گەیشتن بە پسولەکان جێبەجێ نەکرا";

                    default:
                        return "No document items were found.";
                }
            }
        }

		/// <summary>
		/// Returns a prompt text for the design choice; nothing here records or verifies whether a
		/// design was picked.
		/// </summary>
		public static string SelectDesignMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dizayn seçimi yapınız.";

                    case Languages.ENGLISH:
                        return "Select the design.";

                    case Languages.ARABIC:
                        return "اختر التصميم";

                    case Languages.GERMANY:
                        return "Select the design.";

                    case Languages.SORANI:
                        return "دیزاین هەڵبژێرن";

                    default:
                        return "Select the design.";
                }
            }
        }

        
        /// <summary>
        /// Unmatched language values reach the default branch and get "Select the printer.", the
        /// same string as ENGLISH and GERMANY.
        /// </summary>
        public static string SelectPrinterMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Printer seçimi yapınız.";

                    case Languages.ENGLISH:
                        return "Select the printer.";

                    case Languages.ARABIC:
                        return "حدد طابعة";

                    case Languages.GERMANY:
                        return "Select the printer.";

                    case Languages.SORANI:
                        return "پرینتەر هەڵبژێرن";

                    default:
                        return "Select the printer.";
                }
            }
        }

        /// <summary>
        /// The text is fixed per language and does not change with the printer or connection in
        /// use.
        /// </summary>
        public static string BluetoothDesignNotfoundMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bluetooth dizayn bilgisine ulaşılamadı.";

                    case Languages.ENGLISH:
                        return "Bluetooth design information not found";

                    case Languages.ARABIC:
                     return "لم يتم العثور على معلومات حول تصميم البلوتوث";

                    case Languages.GERMANY:
                        return "Bluetooth design information not found";

                    case Languages.SORANI:
                        return "گەیشتن بە زانیاری بلوتوز جێبەجێ نەکرا";

                    default:
                        return "Bluetooth design information not found";
                }
            }
        }




        /// <summary>
        /// Reads the shared static field, so the text follows whichever lngPrinter was constructed
        /// last, or the last protected setter call.
        /// </summary>
        public static string PrinterNotFoundMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Printer bulunamadı.";

                    case Languages.ENGLISH:
                        return "Printer not found";

                    case Languages.ARABIC:
                        return "الطابعة غير موجودة";

                    case Languages.GERMANY:
                        return "Printer not found";

                    case Languages.SORANI:
                        return "پرینتەر نەدۆزرایەوە";

                    default:
                        return "Printer not found";
                }
            }
        }

        /// <summary>
        /// Every case returns a single sentence, and the English, GERMANY and default branches
        /// share it word for word.
        /// </summary>
        public static string DesignNotCorrect
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dizayn dosyası doğru formatta değil.";

                    case Languages.ENGLISH:
                        return "The design file is not in the correct format.";

                    case Languages.ARABIC:
                        return "ملف التصميم ليس بالتنسيق الصحيح";

                    case Languages.GERMANY:
                        return "The design file is not in the correct format.";

                    case Languages.SORANI:
                        return "دۆسیەی دیزاین لە جۆری فۆرماتەکە نییە";

                    default:
                        return "The design file is not in the correct format.";
                }
            }
        }

        /// <summary>
        /// Same lookup pattern: the SORANI case has its own string, while GERMANY and the default
        /// share the English one.
        /// </summary>
        public static string PrintImages
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Resimleri Yazdır";

                    case Languages.ENGLISH:
                        return "Print Images";

                    case Languages.ARABIC:
                        return "طباعة الصور";

                    case Languages.GERMANY:
                        return "Print Images";

                    case Languages.SORANI:
                        return "رەسىم يېزىڭ";

                    default:
                        return "Print Images";
                }
            }
        }

        /// <summary>
        /// The text is chosen by the switch on each read, like every label above.
        /// </summary>
        public static string DetailedMixedBox
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Detaylı Karma Koli";

                    case Languages.ENGLISH:
                        return "Detailed Mixed Box";

                    case Languages.ARABIC:
                        return "صندوق مختلط مفصل";

                    case Languages.GERMANY:
                        return "Detailed Mixed Box";

                    case Languages.SORANI:
                        return "تەپسىلىي ئارىلاشما رامكا";

                    default:
                        return "Detailed Mixed Box";
                }
            }
        }

        /// <summary>
        /// Every branch, the default included, returns the empty string, so the result never
        /// depends on the selected language.
        /// </summary>
        public static string Sample
        {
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
