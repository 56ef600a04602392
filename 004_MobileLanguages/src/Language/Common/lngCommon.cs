/*
 * Supplies display text (single words, labels and full messages) in the app's chosen language, as
 * static read-only properties that each switch on one shared language value. Constructing an
 * instance stores its Languages argument in a static field, so the most recent construction
 * decides the language for every later read anywhere in the process, whether or not that instance
 * is kept. Each property has cases for TURKISH, ENGLISH, ARABIC, GERMANY and SORANI, plus a
 * default branch that returns the same text as its ENGLISH case. The text is picked anew on every
 * read and nothing is cached, so a value a caller stored earlier keeps its old language until it
 * is read again.
 */
using System;
using System.Linq;

namespace MobileLanguages.Language.Common
{
    /// <summary>
    /// All text members are static and can be read as lngCommon.Yes without an instance, but they
    /// only reflect a chosen language once some constructor call has written the shared field.
    /// GERMANY returns the same text as ENGLISH in most properties here; SaveErrorMessage and
    /// NoResult are the two whose GERMANY case returns German text.
    /// </summary>
    public class lngCommon : LanguageBase
    {
        /// <summary>
        /// Shared by all instances and all static reads. Until a constructor runs it holds the
        /// default value of the Languages enum (whichever member, if any, has the value zero). A
        /// value that matches none of the five cases sends each property to its default branch.
        /// </summary>
        private static Languages _SelectedLanguage;
        /// <summary>
        /// The setter is protected, so only this class and its subclasses can change the language;
        /// outside code changes it only by constructing an instance. No check is made on the value,
        /// so an unlisted enum value is stored as is and later reads fall to each switch's default.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get => _SelectedLanguage; set
            {
                _SelectedLanguage = value;
            }
        }
        /// <summary>
        /// The base constructor runs before this body, so during base construction the shared field
        /// still holds the previous language. Each call overwrites it for the whole process:
        /// constructing with TURKISH and then with ARABIC leaves ARABIC in force, and Yes then
        /// returns the ARABIC literal.
        /// </summary>
        public lngCommon(Languages LNG) : base(LNG)
        {
            // The write is a plain static assignment with no locking, so when two threads
            // construct instances at the same time, whichever write lands last decides the
            // language for every reader.
            SelectedLanguage = LNG;
        }
        
        /// <summary>
        /// The stored language is read on every access. With TURKISH stored the switch returns
        /// "Evet"; with ENGLISH or GERMANY it returns "Yes"; any value outside the five cases
        /// reaches default, which also returns "Yes".
        /// </summary>
        public static String Yes
        {
            get
            {
                // The switch compares the enum value directly and has no fallback chain beyond
                // default. If a member is added to Languages without a case here, this property
                // returns the English text for it; the same holds for every property below.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Evet";
                    case Languages.ENGLISH:
                        return "Yes";
                    case Languages.ARABIC:
                        return "قبول";
                    case Languages.GERMANY:
                        return "Yes";
                    case Languages.SORANI:
                        return "بةلَىَ";
                    // Reached when the stored value is none of the five listed members, for
                    // example before any constructor has set a language that matches a case.
                    default:
                        return "Yes";
                }
            }
        }

        /// <summary>
        /// Uses the same lookup as Yes. Two reads in a row, such as Yes then No, use the same
        /// stored language unless a constructor call runs between them.
        /// </summary>
        public static String No
        {
            get
            {
                // The five cases plus default give four distinct results here, because ENGLISH,
                // GERMANY and default all return "No".
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Hayır";
                    case Languages.ENGLISH:
                        return "No";
                    case Languages.ARABIC:
                        return "لا";
                    case Languages.GERMANY:
                        return "No";
                    case Languages.SORANI:
                        return "نةخيَر";
                    default:
                        return "No";
                }
            }
        }

        /// <summary>
        /// With SelectedLanguage set to SORANI the getter returns the SORANI literal. ENGLISH,
        /// GERMANY and any unlisted value all return "OK".
        /// </summary>
        public static String OK
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Tamam";
                    case Languages.ENGLISH:
                        return "OK";
                    case Languages.ARABIC:
                        return "قبول";
                    case Languages.GERMANY:
                        return "OK";
                    case Languages.SORANI:
                        return "باشة";
                    default:
                        return "OK";
                }
            }
        }

        /// <summary>
        /// Gives four distinct strings: "Vazgeç" for TURKISH, the ARABIC literal, the SORANI
        /// literal, and "Cancel" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Cancel
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Vazgeç";
                    case Languages.ENGLISH:
                        return "Cancel";
                    case Languages.ARABIC:
                        return "إلغاء";
                    case Languages.GERMANY:
                        return "Cancel";
                    case Languages.SORANI:
                        return "طةرِانةوة";
                    default:
                        return "Cancel";
                }
            }
        }
        /// <summary>
        /// Separate from SaveSuccessMessage and SaveErrorMessage further down. Each of the three
        /// has its own switch, so changing the wording of one leaves the others as they are.
        /// </summary>
        public static String Save
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kaydet";
                    case Languages.ENGLISH:
                        return "Save";
                    case Languages.ARABIC:
                        return "حفظ";
                    case Languages.GERMANY:
                        return "Save";
                    case Languages.SORANI:
                        return "خةزن";
                    default:
                        return "Save";
                }
            }
        }

        /// <summary>
        /// Choose, further down, is a separate property with its own literals. Editing Select does
        /// not change Choose, even though their English words are close in meaning.
        /// </summary>
        public static String Select
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Seç";
                    case Languages.ENGLISH:
                        return "Select";
                    case Languages.ARABIC:
                        return "اختر";
                    case Languages.GERMANY:
                        return "Select";
                    case Languages.SORANI:
                        return "هةلَبذيَرة";
                    default:
                        return "Select";
                }
            }
        }

        /// <summary>
        /// With TURKISH stored this returns "Ekle"; any language without its own case, including
        /// values added to the enum later, gets "Add" from the default branch.
        /// </summary>
        public static String Add
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ekle";
                    case Languages.ENGLISH:
                        return "Add";
                    case Languages.ARABIC:
                        return "إضافة";
                    case Languages.GERMANY:
                        return "Add";
                    case Languages.SORANI:
                        return "زيادبكة";
                    default:
                        return "Add";
                }
            }
        }

        /// <summary>
        /// This is the short verb text. UpdateSuccessMessage holds the full sentence in its own
        /// switch, so a wording change must be made in each.
        /// </summary>
        public static String Update
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Güncelle";
                    case Languages.ENGLISH:
                        return "Update";
                    case Languages.ARABIC:
                        return "تحديث";
                    case Languages.GERMANY:
                        return "Update";
                    case Languages.SORANI:
                        return "ئةثدةيت";
                    default:
                        return "Update";
                }
            }
        }

        /// <summary>
        /// Returns "Düzenle" for TURKISH and "Edit" for ENGLISH, GERMANY and default. The result
        /// depends only on the shared field at the moment of the read.
        /// </summary>
        public static String Edit
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Düzenle";
                    case Languages.ENGLISH:
                        return "Edit";
                    case Languages.ARABIC:
                        return "تصحيح";
                    case Languages.GERMANY:
                        return "Edit";
                    case Languages.SORANI:
                        return "طؤرِين";
                    default:
                        return "Edit";
                }
            }
        }

        /// <summary>
        /// The SORANI result contains a space (two words), so it is longer than the one-word
        /// English "Review"; code that sizes text to a fixed width sees the longer length.
        /// </summary>
        public static String Review
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İncele";
                    case Languages.ENGLISH:
                        return "Review";
                    case Languages.ARABIC:
                        return "مراجعة";
                    case Languages.GERMANY:
                        return "Review";
                    case Languages.SORANI:
                        return "نمايشى ضاثكردن";
                    default:
                        return "Review";
                }
            }
        }

        /// <summary>
        /// Returns "Kopyala" for TURKISH and "Copy" for ENGLISH, GERMANY and default; ARABIC and
        /// SORANI each have their own literal.
        /// </summary>
        public static String Copy
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kopyala";
                    case Languages.ENGLISH:
                        return "Copy";
                    case Languages.ARABIC:
                        return "ينسخ";
                    case Languages.GERMANY:
                        return "Copy";
                    case Languages.SORANI:
                        return "كۆپەيتىلگەن";
                    default:
                        return "Copy";
                }
            }
        }

        /// <summary>
        /// As in Review, the SORANI literal is two words with a space between them, while TURKISH
        /// gives the single word "Ara".
        /// </summary>
        public static String Search
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ara";
                    case Languages.ENGLISH:
                        return "Search";
                    case Languages.ARABIC:
                        return "بحث";
                    case Languages.GERMANY:
                        return "Search";
                    case Languages.SORANI:
                        return "خانةى طةرِان";
                    default:
                        return "Search";
                }
            }
        }

        /// <summary>
        /// The TURKISH result "Devam Et" is two words; ENGLISH, GERMANY and default return
        /// "Continue".
        /// </summary>
        public static String Continue
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Devam Et";
                    case Languages.ENGLISH:
                        return "Continue";
                    case Languages.ARABIC:
                        return "استمر";
                    case Languages.GERMANY:
                        return "Continue";
                    case Languages.SORANI:
                        return "بەردەوام بە";
                    default:
                        return "Continue";
                }
            }
        }

        /// <summary>
        /// DeleteQuestionMessage and DeleteSuccessMessage are separate switches later in the class.
        /// All three read the shared field at the moment of each call, so each can come out in a
        /// different language if a constructor runs in between.
        /// </summary>
        public static String Delete
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sil";
                    case Languages.ENGLISH:
                        return "Delete";
                    case Languages.ARABIC:
                        return "حذف";
                    case Languages.GERMANY:
                        return "Delete";
                    case Languages.SORANI:
                        return "ديَلَ";
                    default:
                        return "Delete";
                }
            }
        }
        /// <summary>
        /// The plain print text. PrintBluetooth and PrintWifi are separate literals, not built from
        /// this one, so editing Print leaves them unchanged.
        /// </summary>
        public static String Print
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yazdır";
                    case Languages.ENGLISH:
                        return "Print";
                    case Languages.ARABIC:
                        return "طباعة";
                    case Languages.GERMANY:
                        return "Print";
                    case Languages.SORANI:
                        return "ثرنتةر";
                    default:
                        return "Print";
                }
            }
        }
        /// <summary>
        /// For TURKISH, ENGLISH, GERMANY and default the result is the print word followed by a
        /// space and an upper-case tag in parentheses, for example "Print (BLUETOOTH)" in English.
        /// ARABIC and SORANI carry their own parenthesised wording.
        /// </summary>
        public static String PrintBluetooth
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yazdır (BLUETOOTH)";
                    case Languages.ENGLISH:
                        return "Print (BLUETOOTH)";
                    case Languages.ARABIC:
                        return "طباعة (بلوتوث)";
                    case Languages.GERMANY:
                        return "Print (BLUETOOTH)";
                    case Languages.SORANI:
                        return "چاپی بکە (بلوتوز)";
                    default:
                        return "Print (BLUETOOTH)";
                }
            }
        }
        /// <summary>
        /// Mirrors PrintBluetooth with a different tag: ENGLISH returns "Print (WI-FI)" and TURKISH
        /// "Yazdır (WI-FI)". The SORANI literal has no parentheses.
        /// </summary>
        public static String PrintWifi
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Yazdır (WI-FI)";
                    case Languages.ENGLISH:
                        return "Print (WI-FI)";
                    case Languages.ARABIC:
                        return "طباعة (واي فاي)";
                    case Languages.GERMANY:
                        return "Print (WI-FI)";
                    case Languages.SORANI:
                        return "وایفای هاوبەش بکە";
                    default:
                        return "Print (WI-FI)";
                }
            }
        }

        /// <summary>
        /// Returns "Paylaş" for TURKISH and "Share" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Share
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Paylaş";
                    case Languages.ENGLISH:
                        return "Share";
                    case Languages.ARABIC:
                        return "مشاركة";
                    case Languages.GERMANY:
                        return "Share";
                    case Languages.SORANI:
                        return "هاوبەش بکە";
                    default:
                        return "Share";
                }
            }
        }

        /// <summary>
        /// The TURKISH, ENGLISH, GERMANY and default results all end in a space: "E-MAIL " followed
        /// by "x" gives "E-MAIL x". The ARABIC and SORANI literals have no trailing space, so a
        /// value appended to them directly touches the word.
        /// </summary>
        public static String Email
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "E-MAIL ";
                    case Languages.ENGLISH:
                        return "E-MAIL ";
                    case Languages.ARABIC:
                        return "إيميل";
                    case Languages.GERMANY:
                        return "E-MAIL ";
                    case Languages.SORANI:
                        return "ئيميَلَ";
                    default:
                        return "E-MAIL ";
                }
            }
        }

        /// <summary>
        /// As with Email, the TURKISH, ENGLISH, GERMANY and default strings end in a space. The
        /// ARABIC case returns the same literal as Email's ARABIC case, so in ARABIC the two
        /// properties read identically.
        /// </summary>
        public static string InfoEmail
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BİLGİLENDİRME E-MAIL ";
                    case Languages.ENGLISH:
                        return "INFO E-MAIL ";
                    case Languages.ARABIC:
                        return "إيميل";
                    case Languages.GERMANY:
                        return "INFO E-MAIL ";
                    case Languages.SORANI:
                        return "زانیاریی ئیمەیڵ";
                    default:
                        return "INFO E-MAIL ";
                }
            }
        }

        /// <summary>
        /// Returns "Onayla" for TURKISH and "Approve" for ENGLISH, GERMANY and any unlisted
        /// language.
        /// </summary>
        public static String Approve
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Onayla";
                    case Languages.ENGLISH:
                        return "Approve";
                    case Languages.ARABIC:
                        return "قبول";
                    case Languages.GERMANY:
                        return "Approve";
                    case Languages.SORANI:
                        return "ثةسةند";
                    default:
                        return "Approve";
                }
            }
        }

        /// <summary>
        /// The TURKISH result "Aktif Et" is two words; ENGLISH, GERMANY and default give
        /// "Activate".
        /// </summary>
        public static String Activate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Aktif Et";
                    case Languages.ENGLISH:
                        return "Activate";
                    case Languages.ARABIC:
                        return "تفعيل";
                    case Languages.GERMANY:
                        return "Activate";
                    case Languages.SORANI:
                        return "کاراکردن";
                    default:
                        return "Activate";
                }
            }
        }

        /// <summary>
        /// Returns "Seçim" for TURKISH. Not the same property as Select above, and
        /// ChooseErrorMessage later holds a full prompt sentence in its own switch.
        /// </summary>
        public static String Choose
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Seçim";
                    case Languages.ENGLISH:
                        return "Choose";
                    case Languages.ARABIC:
                        return "أختر";
                    case Languages.GERMANY:
                        return "Choose";
                    case Languages.SORANI:
                        return "هەڵبژێرە";
                    default:
                        return "Choose";
                }
            }
        }

        /// <summary>
        /// Returns "Kapat" for TURKISH and "Close" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Close
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kapat";
                    case Languages.ENGLISH:
                        return "Close";
                    case Languages.ARABIC:
                        return "أغلق";
                    case Languages.GERMANY:
                        return "Close";
                    case Languages.SORANI:
                        return "دابخة";
                    default:
                        return "Close";
                }
            }
        }

        /// <summary>
        /// The plural word is returned as is; nothing here counts items or changes the form by
        /// number.
        /// </summary>
        public static String Pictures
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Resimler";
                    case Languages.ENGLISH:
                        return "Pictures";
                    case Languages.ARABIC:
                        return "الصور";
                    case Languages.GERMANY:
                        return "Pictures";
                    case Languages.SORANI:
                        return "ويَنةكان";
                    default:
                        return "Pictures";
                }
            }
        }

        /// <summary>
        /// Start and End are independent switches. Reading both in a row gives a matching pair only
        /// if the shared language does not change between the reads.
        /// </summary>
        public static String Start
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Başlangıç";
                    case Languages.ENGLISH:
                        return "Start";
                    case Languages.ARABIC:
                        return "بداية";
                    case Languages.GERMANY:
                        return "Start";
                    case Languages.SORANI:
                        return "دةستثيَكردن";
                    default:
                        return "Start";
                }
            }
        }

        /// <summary>
        /// Returns "Bitiş" for TURKISH and "End" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String End
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bitiş";
                    case Languages.ENGLISH:
                        return "End";
                    case Languages.ARABIC:
                        return "النهاية";
                    case Languages.GERMANY:
                        return "End";
                    case Languages.SORANI:
                        return "كؤتايى";
                    default:
                        return "End";
                }
            }
        }

        /// <summary>
        /// Only the word is returned; no date value is formatted here, and nothing in this class
        /// picks a culture for dates.
        /// </summary>
        public static String Date
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Tarih";
                    case Languages.ENGLISH:
                        return "Date";
                    case Languages.ARABIC:
                        return "تاريخ";
                    case Languages.GERMANY:
                        return "Date";
                    case Languages.SORANI:
                        return "بةروار";
                    default:
                        return "Date";
                }
            }
        }

        /// <summary>
        /// For TURKISH, ENGLISH, GERMANY and default the result ends with a space and an
        /// exclamation mark, as in "Error !". The ARABIC and SORANI literals hold the word alone
        /// without the mark.
        /// </summary>
        public static String Error
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Hata !";
                    case Languages.ENGLISH:
                        return "Error !";
                    case Languages.ARABIC:
                        return "خطأ";
                    case Languages.GERMANY:
                        return "Error !";
                    case Languages.SORANI:
                        return "هەڵە";
                    default:
                        return "Error !";
                }
            }
        }

        /// <summary>
        /// Returns "Uyarı" for TURKISH and "Warning" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Warning
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Uyarı";
                    case Languages.ENGLISH:
                        return "Warning";
                    case Languages.ARABIC:
                        return "تحذير";
                    case Languages.GERMANY:
                        return "Warning";
                    case Languages.SORANI:
                        return "ئاطاداركردنةوة";
                    default:
                        return "Warning";
                }
            }
        }

        /// <summary>
        /// The SORANI literal ends with a trailing space, while TURKISH "Bilgi" and ENGLISH "Info"
        /// do not, so joining this with other text in SORANI leaves one extra space.
        /// </summary>
        public static String Info
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bilgi";
                    case Languages.ENGLISH:
                        return "Info";
                    case Languages.ARABIC:
                        return "معلومات";
                    case Languages.GERMANY:
                        return "Info";
                    case Languages.SORANI:
                        return "زانیاری ";
                    default:
                        return "Info";
                }
            }
        }

        /// <summary>
        /// Returns "Toplam" for TURKISH and "Total" for ENGLISH, GERMANY and default. Only the word
        /// is produced here; no sum is computed.
        /// </summary>
        public static String Total
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Toplam";
                    case Languages.ENGLISH:
                        return "Total";
                    case Languages.ARABIC:
                        return "مجموع";
                    case Languages.GERMANY:
                        return "Total";
                    case Languages.SORANI:
                        return "كؤى طشتى";
                    default:
                        return "Total";
                }
            }
        }

        /// <summary>
        /// Returns "Adet" for TURKISH and "Piece" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Piece
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Adet";
                    case Languages.ENGLISH:
                        return "Piece";
                    case Languages.ARABIC:
                        return "قطع";
                    case Languages.GERMANY:
                        return "Piece";
                    case Languages.SORANI:
                        return "ثارضة";
                    default:
                        return "Piece";
                }
            }
        }

        /// <summary>
        /// The TURKISH, ENGLISH, GERMANY and default results are all upper case ("KAYIT",
        /// "RECORDS"), unlike most single-word properties here.
        /// </summary>
        public static String Records
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "KAYIT";
                    case Languages.ENGLISH:
                        return "RECORDS";
                    case Languages.ARABIC:
                        return "السجلات";
                    case Languages.GERMANY:
                        return "RECORDS";
                    case Languages.SORANI:
                        return "تۆمار";
                    default:
                        return "RECORDS";
                }
            }
        }

        /// <summary>
        /// Specode1 to Specode5 differ only in the trailing digit for TURKISH, ENGLISH, GERMANY and
        /// default; Specode3 in ENGLISH, for example, returns "Special Code 3". In all five the
        /// ARABIC case returns the same literal with a trailing space, and the SORANI literal here
        /// carries no digit.
        /// </summary>
        public static String Specode1
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod 1";
                    case Languages.ENGLISH:
                        return "Special Code 1";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code 1";
                    case Languages.SORANI:
                        return "كؤدى تايبةت";
                    default:
                        return "Special Code 1";
                }
            }
        }

        /// <summary>
        /// For SORANI the digit 2 is appended straight onto the text with no space, while ENGLISH
        /// separates it: "Special Code 2".
        /// </summary>
        public static String Specode2
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod 2";
                    case Languages.ENGLISH:
                        return "Special Code 2";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code 2";
                    case Languages.SORANI:
                        return "كؤدى تايبةت2";
                    default:
                        return "Special Code 2";
                }
            }
        }

        /// <summary>
        /// Same pattern with the digit 3: "Özelkod 3" for TURKISH, and the SORANI literal ends in 3
        /// with no space before it.
        /// </summary>
        public static String Specode3
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod 3";
                    case Languages.ENGLISH:
                        return "Special Code 3";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code 3";
                    case Languages.SORANI:
                        return "كؤدى تايبةت3";
                    default:
                        return "Special Code 3";
                }
            }
        }

        /// <summary>
        /// Same pattern with the digit 4; the ARABIC result is the same literal as in Specode1 to
        /// Specode3.
        /// </summary>
        public static String Specode4
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod 4";
                    case Languages.ENGLISH:
                        return "Special Code 4";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code 4";
                    case Languages.SORANI:
                        return "كؤدى تايبةت4";
                    default:
                        return "Special Code 4";
                }
            }
        }

        /// <summary>
        /// Last of the five: "Special Code 5" for ENGLISH, GERMANY and default, "Özelkod 5" for
        /// TURKISH.
        /// </summary>
        public static String Specode5
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Özelkod 5";
                    case Languages.ENGLISH:
                        return "Special Code 5";
                    case Languages.ARABIC:
                        return "كود خاص ";
                    case Languages.GERMANY:
                        return "Special Code 5";
                    case Languages.SORANI:
                        return "كؤدى تايبةت5";
                    default:
                        return "Special Code 5";
                }
            }
        }

        /// <summary>
        /// Despite the name, the ENGLISH, GERMANY and default result is just "Shelf" with no
        /// "Code", and TURKISH gives "Raf".
        /// </summary>
        public static String ShelfCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Raf";
                    case Languages.ENGLISH:
                        return "Shelf";
                    case Languages.ARABIC:
                        return "رفوف";
                    case Languages.GERMANY:
                        return "Shelf";
                    case Languages.SORANI:
                        return "ذمارةى رةفة";
                    default:
                        return "Shelf";
                }
            }
        }

        /// <summary>
        /// Returns "Şirket" for TURKISH and "Company" for ENGLISH, GERMANY and default.
        /// CompanyNotFound later is a separate message switch.
        /// </summary>
        public static String Company
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Şirket";
                    case Languages.ENGLISH:
                        return "Company";
                    case Languages.ARABIC:
                        return "شركة";
                    case Languages.GERMANY:
                        return "Company";
                    case Languages.SORANI:
                        return "ناوى كؤمثانيا";
                    default:
                        return "Company";
                }
            }
        }

        /// <summary>
        /// The TURKISH literal "İşyeri" begins with the dotted capital İ; ENGLISH, GERMANY and
        /// default return "Branch".
        /// </summary>
        public static String Branch
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İşyeri";
                    case Languages.ENGLISH:
                        return "Branch";
                    case Languages.ARABIC:
                        return "فرع";
                    case Languages.GERMANY:
                        return "Branch";
                    case Languages.SORANI:
                        return "ناوى لق";
                    default:
                        return "Branch";
                }
            }
        }
        /// <summary>
        /// Returns "Fabrika" for TURKISH and "Factory" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Factory
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fabrika";
                    case Languages.ENGLISH:
                        return "Factory";
                    case Languages.ARABIC:
                        return "مصنع";
                    case Languages.GERMANY:
                        return "Factory";
                    case Languages.SORANI:
                        return "زاۋۇت";
                    default:
                        return "Factory";
                }
            }
        }
        /// <summary>
        /// Returns "Bölüm" for TURKISH and "Department" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Department
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bölüm";
                    case Languages.ENGLISH:
                        return "Department";
                    case Languages.ARABIC:
                        return "قسم";
                    case Languages.GERMANY:
                        return "Department";
                    case Languages.SORANI:
                        return "بةش";
                    default:
                        return "Department";
                }
            }
        }

        /// <summary>
        /// Returns "Durumu" for TURKISH and "Status" for ENGLISH, GERMANY and default. Only the
        /// heading word is returned, not any status value.
        /// </summary>
        public static String Status
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Durumu";
                    case Languages.ENGLISH:
                        return "Status";
                    case Languages.ARABIC:
                        return "الحالة";
                    case Languages.GERMANY:
                        return "Status";
                    case Languages.SORANI:
                        return "بارودؤخ";
                    default:
                        return "Status";
                }
            }
        }

        /// <summary>
        /// Returns "Ambar" for TURKISH and "Warehouse" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Warehouse
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ambar";
                    case Languages.ENGLISH:
                        return "Warehouse";
                    case Languages.ARABIC:
                        return "مستودع";
                    case Languages.GERMANY:
                        return "Warehouse";
                    case Languages.SORANI:
                        return "كؤطاكان";
                    default:
                        return "Warehouse";
                }
            }
        }

        /// <summary>
        /// A two-word result in each non-Arabic case: "Plasiyer Kodu" for TURKISH and "Salesman
        /// Code" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String SalesmanCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Plasiyer Kodu";
                    case Languages.ENGLISH:
                        return "Salesman Code";
                    case Languages.ARABIC:
                        return "رمز البائع";
                    case Languages.GERMANY:
                        return "Salesman Code";
                    case Languages.SORANI:
                        return "كؤدى فرؤشيار";
                    default:
                        return "Salesman Code";
                }
            }
        }
        /// <summary>
        /// Returns "Proje Kodu" for TURKISH and "Project Code" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String ProjectCode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Proje Kodu";
                    case Languages.ENGLISH:
                        return "Project Code";
                    case Languages.ARABIC:
                        return "رمز المشروع";
                    case Languages.GERMANY:
                        return "Project Code";
                    case Languages.SORANI:
                        return "کۆدی پرۆژە";
                    default:
                        return "Project Code";
                }
            }
        }
        /// <summary>
        /// Returns "Ödeme Planı" for TURKISH and "Payment Plan" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String PaymentPlan
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ödeme Planı";
                    case Languages.ENGLISH:
                        return "Payment Plan";
                    case Languages.ARABIC:
                        return "خطة الدفع";
                    case Languages.GERMANY:
                        return "Payment Plan";
                    case Languages.SORANI:
                        return "ثلانى ثارةدان";
                    default:
                        return "Payment Plan";
                }
            }
        }
        /// <summary>
        /// Returns "Ticari Grup" for TURKISH and "Trading Group" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String TradingGroup
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ticari Grup";
                    case Languages.ENGLISH:
                        return "Trading Group";
                    case Languages.ARABIC:
                        return "مجموعة تجارية";
                    case Languages.GERMANY:
                        return "Trading Group";
                    case Languages.SORANI:
                        return "گرووپی بازرگانی";
                    default:
                        return "Trading Group";
                }
            }
        }

        /// <summary>
        /// The English text abbreviates number as "NR" ("Document NR"), and TURKISH uses "No"
        /// ("Evrak No"); code that looks for a particular suffix has to match the literal exactly.
        /// </summary>
        public static String DocumentNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Evrak No";
                    case Languages.ENGLISH:
                        return "Document NR";
                    case Languages.ARABIC:
                        return "رقم المستند";
                    case Languages.GERMANY:
                        return "Document NR";
                    case Languages.SORANI:
                        return "ذمارةى ديكيؤميَنت";
                    default:
                        return "Document NR";
                }
            }
        }

        /// <summary>
        /// TURKISH, ENGLISH, GERMANY and default all return the same "Ref", so only ARABIC and
        /// SORANI change the result.
        /// </summary>
        public static String RecRefNo
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ref";
                    case Languages.ENGLISH:
                        return "Ref";
                    case Languages.ARABIC:
                        return "السجل";
                    case Languages.GERMANY:
                        return "Ref";
                    case Languages.SORANI:
                        return "رەف";
                    default:
                        return "Ref";
                }
            }
        }

        /// <summary>
        /// Returns "Satış" for TURKISH and "Sales" for ENGLISH, GERMANY and default; Purchase below
        /// is its own switch.
        /// </summary>
        public static String Sales
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Satış";
                    case Languages.ENGLISH:
                        return "Sales";
                    case Languages.ARABIC:
                        return "مبيعات";
                    case Languages.GERMANY:
                        return "Sales";
                    case Languages.SORANI:
                        return "فرؤشتن";
                    default:
                        return "Sales";
                }
            }
        }

        /// <summary>
        /// Returns "Alış" for TURKISH and "Purchase" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Purchase
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Alış";
                    case Languages.ENGLISH:
                        return "Purchase";
                    case Languages.ARABIC:
                        return "شراء";
                    case Languages.GERMANY:
                        return "Purchase";
                    case Languages.SORANI:
                        return "وەرگرتن";
                    default:
                        return "Purchase";
                }
            }
        }

        /// <summary>
        /// Returns "Açıklama" for TURKISH and "Explanation" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Explanation
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Açıklama";
                    case Languages.ENGLISH:
                        return "Explanation";
                    case Languages.ARABIC:
                        return "تفسير";
                    case Languages.GERMANY:
                        return "Explanation";
                    case Languages.SORANI:
                        return "شيكردنةوة";
                    default:
                        return "Explanation";
                }
            }
        }
        /// <summary>
        /// Returns "Ayarlar" for TURKISH and "Settings" for ENGLISH, GERMANY and default.
        /// GeneralSettingsNotFound and WifiPrinterSettingsNot are separate message switches.
        /// </summary>
        public static String Settings
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ayarlar";
                    case Languages.ENGLISH:
                        return "Settings";
                    case Languages.ARABIC:
                        return "الإعدادات";
                    case Languages.GERMANY:
                        return "Settings";
                    case Languages.SORANI:
                        return "ريَكخستنةكان";
                    default:
                        return "Settings";
                }
            }
        }
        /// <summary>
        /// The TURKISH result "Daha sonra" is two words; ENGLISH, GERMANY and default return
        /// "Later".
        /// </summary>
        public static String Later
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Daha sonra";
                    case Languages.ENGLISH:
                        return "Later";
                    case Languages.ARABIC:
                        return "فيما بعد";
                    case Languages.GERMANY:
                        return "Later";
                    case Languages.SORANI:
                        return "دواتر";
                    default:
                        return "Later";
                }
            }
        }

        /// <summary>
        /// Returns "Görüntüle" for TURKISH and "Show" for ENGLISH, GERMANY and default;
        /// DontShowAgain near the end is a separate switch.
        /// </summary>
        public static String Show
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Görüntüle";
                    case Languages.ENGLISH:
                        return "Show";
                    case Languages.ARABIC:
                        return "عرض";
                    case Languages.GERMANY:
                        return "Show";
                    case Languages.SORANI:
                        return "نمايش";
                    default:
                        return "Show";
                }
            }
        }

        /// <summary>
        /// The TURKISH and ENGLISH sentences end with a full stop, while the ARABIC and SORANI
        /// literals have none, so punctuation differs by language if this text is shown as is.
        /// </summary>
        public static String SaveSuccessMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kayıt başarıyla tamamlandı.";
                    case Languages.ENGLISH:
                        return "Successfully saved.";
                    case Languages.ARABIC:
                        return "اكتمل التسجيل بنجاح";
                    case Languages.GERMANY:
                        return "Successfully saved.";
                    case Languages.SORANI:
                        return "بە سەرکەوتوویی تۆمارکرا";
                    default:
                        return "Successfully saved.";
                }
            }
        }
        /// <summary>
        /// Returns "Successfully updated." for ENGLISH, GERMANY and default and "Güncelleme işlemi
        /// başarılı." for TURKISH.
        /// </summary>
        public static String UpdateSuccessMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Güncelleme işlemi başarılı.";
                    case Languages.ENGLISH:
                        return "Successfully updated.";
                    case Languages.ARABIC:
                        return "اكتمل التحديث بنجاح";
                    case Languages.GERMANY:
                        return "Successfully updated.";
                    case Languages.SORANI:
                        return "نوێبوونەوەکە سەرکەوتووە";
                    default:
                        return "Successfully updated.";
                }
            }
        }

        /// <summary>
        /// The TURKISH sentence ends in a full stop while the ENGLISH "Operation Completed" does
        /// not, so results differ in punctuation as well as wording.
        /// </summary>
        public static String OperationCompletedMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İşlem tamamlandı.";
                    case Languages.ENGLISH:
                        return "Operation Completed";
                    case Languages.ARABIC:
                        return "اكتملت المعاملة";
                    case Languages.GERMANY:
                        return "Operation Completed";
                    case Languages.SORANI:
                        return "کارەکە تەواوبوو";
                    default:
                        return "Operation Completed";
                }
            }
        }

        /// <summary>
        /// Counterpart of OperationCompletedMessage: "Operation failed" for ENGLISH, GERMANY and
        /// default, "İşlem başarısız." for TURKISH.
        /// </summary>
        public static String OperationErrorMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İşlem başarısız.";
                    case Languages.ENGLISH:
                        return "Operation failed";
                    case Languages.ARABIC:
                        return "فشلت العملية";
                    case Languages.GERMANY:
                        return "Operation failed";
                    case Languages.SORANI:
                        return "کارەکە سەرکەوتوو نییە";
                    default:
                        return "Operation failed";
                }
            }
        }

        /// <summary>
        /// The TURKISH, ENGLISH, GERMANY and default strings have a space before the question mark
        /// ("Are you sure ?"), and the SORANI literal has none. The text only asks; nothing here
        /// deletes anything.
        /// </summary>
        public static String DeleteQuestionMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Seçili kayıt silinecektir. Emin misiniz ?";
                    case Languages.ENGLISH:
                        return "The selected record will be deleted. Are you sure ?";
                    case Languages.ARABIC:
                        return "سيتم حذف السجل المحدد. هل أنت واثق ؟";
                    case Languages.GERMANY:
                        return "The selected record will be deleted. Are you sure ?";
                    case Languages.SORANI:
                        return "تۆماری هەڵبژێردراو دەسڕێتەوە. دڵنیایت؟";
                    default:
                        return "The selected record will be deleted. Are you sure ?";
                }
            }
        }
        /// <summary>
        /// Returns "Successfully deleted." for ENGLISH, GERMANY and default; TURKISH gives "Kayıt
        /// başarıyla silindi.".
        /// </summary>
        public static String DeleteSuccessMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kayıt başarıyla silindi.";
                    case Languages.ENGLISH:
                        return "Successfully deleted.";
                    case Languages.ARABIC:
                        return "تم حذف التسجيل بنجاح";
                    case Languages.GERMANY:
                        return "Successfully deleted.";
                    case Languages.SORANI:
                        return "تۆمارەکە بە سەرکەوتوویی سڕایەوە";
                    default:
                        return "Successfully deleted.";
                }
            }
        }

        /// <summary>
        /// Returns "You work offline." for ENGLISH, GERMANY and default and "Offline
        /// çalışıyorsunuz." for TURKISH.
        /// </summary>
        public static String OfflineWorkMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Offline çalışıyorsunuz.";
                    case Languages.ENGLISH:
                        return "You work offline.";
                    case Languages.ARABIC:
                        return "أنت تعمل حاليا";
                    case Languages.GERMANY:
                        return "You work offline.";
                    case Languages.SORANI:
                        return "بەشێوەی ئۆفڵاین کاردەکەیت";
                    default:
                        return "You work offline.";
                }
            }
        }

        /// <summary>
        /// A single sentence; ServerConnectionErrorMessage and ServerConnectionErrorShortMessage
        /// below are separate texts for a connection that failed.
        /// </summary>
        public static String ServerConnectionRequiredMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bu işlem sunucu bağlantısı gerektiriyor.";
                    case Languages.ENGLISH:
                        return "This process requires a server connection.";
                    case Languages.ARABIC:
                        return "هذا يتطلب اتصال الخادم";
                    case Languages.GERMANY:
                        return "This process requires a server connection.";
                    case Languages.SORANI:
                        return "ئەم کارە پێویستی بە لینک هەیە";
                    default:
                        return "This process requires a server connection.";
                }
            }
        }

        /// <summary>
        /// The long form. Its ENGLISH text begins with exactly the ENGLISH text of
        /// ServerConnectionErrorShortMessage, "Server connection failed.", and then continues with
        /// further sentences in the same string.
        /// </summary>
        public static String ServerConnectionErrorMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sunucu bağlantısı sağlanamadı.İnternet bağlantınızı kontrol edin , sunucunuzun aktif ,servis adresinin doğruluğundan emin olun.";
                    case Languages.ENGLISH:
                        return "Server connection failed.Check your internet connection.Make sure your server is active and the service address is correct";
                    case Languages.ARABIC:
                        return "أخفق اتصال الخادم ، تحقق من اتصالك بالإنترنت ، وتأكد من أن الخادم الخاص بك نشط ، وأن عنوان الخدمة صحيح";
                    case Languages.GERMANY:
                        return "Server connection failed.Check your internet connection.Make sure your server is active and the service address is correct";
                    case Languages.SORANI:
                        return "لینکی پەیوەندی بەردەست نەبوو. لە هێڵی ئینتەرنێت دڵنیا ببەوە. لە ناونیشان و سێرڤەر دڵنیا ببەوە ";
                    default:
                        return "Server connection failed.Check your internet connection.Make sure your server is active and the service address is correct";
                }
            }
        }

        /// <summary>
        /// The short form, the first sentence of the long message for TURKISH, ENGLISH, GERMANY and
        /// default. The two switches are independent, so editing one leaves the other unchanged.
        /// </summary>
        public static String ServerConnectionErrorShortMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sunucu bağlantısı sağlanamadı.";
                    case Languages.ENGLISH:
                        return "Server connection failed.";
                    case Languages.ARABIC:
                        return "أخفق اتصال الخادم";
                    case Languages.GERMANY:
                        return "Server connection failed.";
                    case Languages.SORANI:
                        return "پەیوەندی بەردەست نەبوو";
                    default:
                        return "Server connection failed.";
                }
            }
        }
        /// <summary>
        /// A prompt sentence, separate from the single word returned by Choose: ENGLISH gives
        /// "Please choose", and TURKISH "Seçim yapınız.".
        /// </summary>
        public static String ChooseErrorMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Seçim yapınız.";
                    case Languages.ENGLISH:
                        return "Please choose";
                    case Languages.ARABIC:
                        return "اختر من فضلك";
                    case Languages.GERMANY:
                        return "Please choose";
                    case Languages.SORANI:
                        return "هەڵبژێرن.";
                    default:
                        return "Please choose";
                }
            }
        }

        /// <summary>
        /// Returns "Data updated." for ENGLISH, GERMANY and default and "Veriler güncellendi." for
        /// TURKISH.
        /// </summary>
        public static String ServerUpdateSuccessMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Veriler güncellendi.";
                    case Languages.ENGLISH:
                        return "Data updated.";
                    case Languages.ARABIC:
                        return "تحديث البيانات";
                    case Languages.GERMANY:
                        return "Data updated.";
                    case Languages.SORANI:
                        return "زانیارییەکان نوێ بوونەوە";
                    default:
                        return "Data updated.";
                }
            }
        }
        /// <summary>
        /// Two sentences in one string: ENGLISH, GERMANY and default give "Server communication
        /// error. Failed to update data.", and TURKISH joins its two sentences with no space after
        /// the full stop.
        /// </summary>
        public static String ServerUpdateErrorMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sunucu iletişim hatası.Veriler güncellenemedi.";
                    case Languages.ENGLISH:
                        return "Server communication error. Failed to update data.";
                    case Languages.ARABIC:
                        return "خطأ في اتصال الخادم. فشل في تحديث البيانات";
                    case Languages.GERMANY:
                        return "Server communication error. Failed to update data.";
                    case Languages.SORANI:
                        return "هەڵەی پەیوەندی. زانیارییەکان نوێ نەبوونەوە";
                    default:
                        return "Server communication error. Failed to update data.";
                }
            }
        }
        /// <summary>
        /// A full sentence, unlike LocationPermission later, which returns only the bracketed word
        /// meant to sit in front of PermissionRequired. ENGLISH gives "GPS (Location) permission is
        /// required.".
        /// </summary>
        public static String LocationPermissionRequried
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "GPS (Konum) izni zorunludur.";
                    case Languages.ENGLISH:
                        return "GPS (Location) permission is required.";
                    case Languages.ARABIC:
                        return "إذن الموقع إلزامي";
                    case Languages.GERMANY:
                        return "GPS (Location) permission is required.";
                    case Languages.SORANI:
                        return "مۆڵەتی جی پی ئێس (شوێن) زۆرەملێیە";
                    default:
                        return "GPS (Location) permission is required.";
                }
            }
        }
        /// <summary>
        /// Returns "Exchange rates not found" for ENGLISH, GERMANY and default and "Döviz kurları
        /// bulunamadı" for TURKISH, neither with a full stop.
        /// </summary>
        public static String ExchangeRatesNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Döviz kurları bulunamadı";
                    case Languages.ENGLISH:
                        return "Exchange rates not found";
                    case Languages.ARABIC:
                        return "أسعار الصرف غير موجودة";
                    case Languages.GERMANY:
                        return "Exchange rates not found";
                    case Languages.SORANI:
                        return "دراوەکان نەدۆزرانەوە";
                    default:
                        return "Exchange rates not found";
                }
            }
        }
        /// <summary>
        /// The TURKISH sentence ends with a full stop and the ENGLISH "Active user not found" does
        /// not.
        /// </summary>
        public static String ActiveUserNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Aktif kullanıcı bulunamadı.";
                    case Languages.ENGLISH:
                        return "Active user not found";
                    case Languages.ARABIC:
                        return "مستخدم نشط غير موجود";
                    case Languages.GERMANY:
                        return "Active user not found";
                    case Languages.SORANI:
                        return "بەکارهێنەری کارا نەدۆزرایەوە";
                    default:
                        return "Active user not found";
                }
            }
        }

        /// <summary>
        /// Returns "General settings not found" for ENGLISH, GERMANY and default; TURKISH ends with
        /// a full stop.
        /// </summary>
        public static String GeneralSettingsNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Genel ayarlar bulunamadı.";
                    case Languages.ENGLISH:
                        return "General settings not found";
                    case Languages.ARABIC:
                        return "الإعدادات العامة غير موجود";
                    case Languages.GERMANY:
                        return "General settings not found";
                    case Languages.SORANI:
                        return "رێکخستنی گشتی نەدۆزرایەوە";
                    default:
                        return "General settings not found";
                }
            }
        }
        /// <summary>
        /// Returns "User authorize not found" for ENGLISH, GERMANY and default; TURKISH gives
        /// "Kullanıcı yetkileri bulunamadı.".
        /// </summary>
        public static String UserAuthorizeNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kullanıcı yetkileri bulunamadı.";
                    case Languages.ENGLISH:
                        return "User authorize not found";
                    case Languages.ARABIC:
                        return "سلطة المستخدم غير موجودة";
                    case Languages.GERMANY:
                        return "User authorize not found";
                    case Languages.SORANI:
                        return "دەسەڵاتی بەکارهێنەر نەدۆزرایەوە";
                    default:
                        return "User authorize not found";
                }
            }
        }

        /// <summary>
        /// Returns "Record not found" for ENGLISH, GERMANY and default. NoResult at the end of the
        /// class is a separate switch with different wording.
        /// </summary>
        public static String RecordNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kayıt bulunamadı.";
                    case Languages.ENGLISH:
                        return "Record not found";
                    case Languages.ARABIC:
                        return "لم يتم العثور على سجلات";
                    case Languages.GERMANY:
                        return "Record not found";
                    case Languages.SORANI:
                        return "تۆمارەکە نەدۆزرایەوە";
                    default:
                        return "Record not found";
                }
            }
        }

        /// <summary>
        /// The property is named for a company, but the English text says "Active company not
        /// found"; TURKISH gives "Aktif firma bulunamadı.".
        /// </summary>
        public static String CompanyNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Aktif firma bulunamadı.";
                    case Languages.ENGLISH:
                        return "Active company not found";
                    case Languages.ARABIC:
                        return "شركة نشطة غير موجود";
                    case Languages.GERMANY:
                        return "Active company not found";
                    case Languages.SORANI:
                        return "کۆمپانیای کارا نەدۆزرایەوە";
                    default:
                        return "Active company not found";
                }
            }
        }

        /// <summary>
        /// Only the message; no date check is done here. ENGLISH, GERMANY and default return "You
        /// are working outside the working dates.".
        /// </summary>
        public static String WorkingDateError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Çalışma tarihleri dışında işlem yapıyorsunuz.";
                    case Languages.ENGLISH:
                        return "You are working outside the working dates.";
                    case Languages.ARABIC:
                        return "أنت تعمل خارج مواعيد عمل الشركة";
                    case Languages.GERMANY:
                        return "You are working outside the working dates.";
                    case Languages.SORANI:
                        return "لە دەرەوەی کاتی کار، کردار ئەنجام دەدەیت";
                    default:
                        return "You are working outside the working dates.";
                }
            }
        }
        /// <summary>
        /// Returns "Check that the server address is correct." for ENGLISH, GERMANY and default;
        /// its wording overlaps the end of ServerConnectionErrorMessage but sits in its own switch.
        /// </summary>
        public static String CheckServerAddressCorrectErrorMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Servis adresinin doğruluğunu kontrol edin.";
                    case Languages.ENGLISH:
                        return "Check that the server address is correct.";
                    case Languages.ARABIC:
                        return "تحقق من أن عنوان الخادم صحيح";
                    case Languages.GERMANY:
                        return "Check that the server address is correct.";
                    case Languages.SORANI:
                        return "لە پشتڕاستکراویی ئەدرەسی خزمەتگوزاری دڵنیا ببەوە ";
                    default:
                        return "Check that the server address is correct.";
                }
            }
        }

        /// <summary>
        /// The name spelling is kept by callers as written; ENGLISH, GERMANY and default return
        /// "Bluetooth is not active.".
        /// </summary>
        public static String BuleutoothNotActive
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bluetooth aktif değil.";
                    case Languages.ENGLISH:
                        return "Bluetooth is not active.";
                    case Languages.ARABIC:
                        return "بلوتوث غير نشط";
                    case Languages.GERMANY:
                        return "Bluetooth is not active.";
                    case Languages.SORANI:
                        return "بلوتوز کارا نییە";
                    default:
                        return "Bluetooth is not active.";
                }
            }
        }
        /// <summary>
        /// Two sentences in one string; the TURKISH text has no space after its first full stop,
        /// while ENGLISH does.
        /// </summary>
        public static String BuleutoothCannotBeActivated
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bluetooth aktif edilemedi.Cihazınızın ayarlar sekmesinden aktif etmeyi deneyin.";
                    case Languages.ENGLISH:
                        return "Bluetooth cannot be activated. Try to activate in the settings section of your device.";
                    case Languages.ARABIC:
                        return "لا يمكن تفعيل البلوتوث. حاول التنشيط في قسم الإعدادات بجهازك";
                    case Languages.GERMANY:
                        return "Bluetooth cannot be activated. Try to activate in the settings section of your device.";
                    case Languages.SORANI:
                        return "نەتوانرا بلوتوز کارا بکرێت. هەوڵی کاراکردن لەڕێی سڵایدی ئامێرەکەتانەوە بکەن";
                    default:
                        return "Bluetooth cannot be activated. Try to activate in the settings section of your device.";
                }
            }
        }

        /// <summary>
        /// Returns a two-sentence ENGLISH text for ENGLISH, GERMANY and default; the TURKISH
        /// literal likewise joins its sentences with no space after the full stop.
        /// </summary>
        public static String BuleutoothCannotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihazınıza bağlı bir bluetooth aygıtı bulunamadı.Cihazınızın ayarlar sekmesinden bluetooth aygıtını ekleyebilirsiniz.";
                    case Languages.ENGLISH:
                        return "A connected bluetooth device could not be found. You can add it from the settings tab of your device.";
                    case Languages.ARABIC:
                        return "تعذر العثور على جهاز بلوتوث متصل. يمكنك إضافته من علامة تبويب الإعدادات بجهازك";
                    case Languages.GERMANY:
                        return "A connected bluetooth device could not be found. You can add it from the settings tab of your device.";
                    case Languages.SORANI:
                        return "هیچ ئامێرێکی بەستراو بە ئامێرەکەتانەوە نییە. دەتوانیت لە سڵایدی ئامێرەکەتەوە چاوەڕێ بکەیت";
                    default:
                        return "A connected bluetooth device could not be found. You can add it from the settings tab of your device.";
                }
            }
        }

        /// <summary>
        /// The TURKISH, ENGLISH, GERMANY and default strings hold a newline escape, so they render
        /// on two lines; the ARABIC and SORANI literals contain no newline and render on one.
        /// </summary>
        public static String BuleutoothDeviceClosed
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bluetooth cihazıyla bağlantı sağlanamadı. \nBluetooth cihazının bağlı ve açık olduğundan emin olun";
                    case Languages.ENGLISH:
                        return "Connection to Bluetooth device failed. \nMake sure the Bluetooth device is connected and turned on";
                    case Languages.ARABIC:
                        return "فشل الاتصال بجهاز بلوتوث. تأكد من توصيل جهاز البلوتوث وتشغيله";
                    case Languages.GERMANY:
                        return "Connection to Bluetooth device failed. \nMake sure the Bluetooth device is connected and turned on";
                    case Languages.SORANI:
                        return "پەیوەندیی بلوتوز لەگەڵ ئامێرەکە بەردەست نەکرا. دڵنیا بن لە بەستراوی و کارایی ئامێری بلوتوز";
                    default:
                        return "Connection to Bluetooth device failed. \nMake sure the Bluetooth device is connected and turned on";
                }
            }
        }
        /// <summary>
        /// As in BuleutoothDeviceClosed, TURKISH, ENGLISH, GERMANY and default contain a newline
        /// escape that splits the text into two lines; ARABIC and SORANI are single-line.
        /// </summary>
        public static String WifiDeviceClosed
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Wifi printer cihazıyla bağlantı sağlanamadı. \nYazıcının açık olduğundan emin olun";
                    case Languages.ENGLISH:
                        return "Connection to wireless device failed. \nMake sure the printer device is  turned on";
                    case Languages.ARABIC:
                        return "فشل الاتصال بالجهاز اللاسلكي. تأكد من تشغيل جهاز الطابعة";
                    case Languages.GERMANY:
                        return "Connection to wireless device failed. \nMake sure the printer device is  turned on";
                    case Languages.SORANI:
                        return "پەیوەندی لەگەڵ ئامێری چاپی وایفای دروست نەبوو. دڵنیا بن لە کراوەیی چاپکەر";
                    default:
                        return "Connection to wireless device failed. \nMake sure the printer device is  turned on";
                }
            }
        }

        /// <summary>
        /// Returns "Wireless printer settings not found" for ENGLISH, GERMANY and default; TURKISH
        /// gives "Kablosuz yazıcı ayarları bulunamadı".
        /// </summary>
        public static String WifiPrinterSettingsNot
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kablosuz yazıcı ayarları bulunamadı";
                    case Languages.ENGLISH:
                        return "Wireless printer settings not found";
                    case Languages.ARABIC:
                        return "لم يتم العثور على إعدادات الطابعة اللاسلكية";
                    case Languages.GERMANY:
                        return "Wireless printer settings not found";
                    case Languages.SORANI:
                        return "رێکخستنەکانی چاپکەری وایەرلێس بەردەست نییە";
                    default:
                        return "Wireless printer settings not found";
                }
            }
        }
        /// <summary>
        /// The text speaks of product item definitions in a design file. This property only returns
        /// that sentence; no file is read here.
        /// </summary>
        public static String BuleutoothProductLineDefinitionsNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dizayn dosyasında ürün kalem tanımları bulunamadı.";
                    case Languages.ENGLISH:
                        return "Product item definitions could not be found in the design file.";
                    case Languages.ARABIC:
                        return "لا يمكن العثور على تعريفات عنصر المنتج في ملف التصميم";
                    case Languages.GERMANY:
                        return "Product item definitions could not be found in the design file.";
                    case Languages.SORANI:
                        return "لە دۆسیەی دیزاین ناساندنی بەرهەمە قەڵەمییەکان نەدۆزرایەوە";
                    default:
                        return "Product item definitions could not be found in the design file.";
                }
            }
        }

        /// <summary>
        /// Returns "Gün" for TURKISH and "Day" for ENGLISH, GERMANY and default.
        /// </summary>
        public static String Day
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Gün";
                    case Languages.ENGLISH:
                        return "Day";
                    case Languages.ARABIC:
                        return "يوم";
                    case Languages.GERMANY:
                        return "Day";
                    case Languages.SORANI:
                        return "ئةمرِؤ";
                    default:
                        return "Day";
                }
            }
        }
        /// <summary>
        /// Returns "Bugün" for TURKISH and "Today" for ENGLISH, GERMANY and default. Only a word;
        /// no date is computed here.
        /// </summary>
        public static String Today
        {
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
        /// Declared with the string keyword rather than String; both name System.String, so callers
        /// see no difference. ENGLISH returns "This Week".
        /// </summary>
        public static string ThisWeek
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bu Hafta";
                    case Languages.ENGLISH:
                        return "This Week";
                    case Languages.ARABIC:
                        return "هذا الاسبوع";
                    case Languages.GERMANY:
                        return "This Week";
                    case Languages.SORANI:
                        return "ئةم هةفتةية";
                    default:
                        return "This Week";
                }
            }
        }
        /// <summary>
        /// Returns "Bu Ay" for TURKISH and "This Month" for ENGLISH, GERMANY and default.
        /// </summary>
        public static string ThisMonth
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bu Ay";
                    case Languages.ENGLISH:
                        return "This Month";
                    case Languages.ARABIC:
                        return "هذا الشهر";
                    case Languages.GERMANY:
                        return "This Month";
                    case Languages.SORANI:
                        return "ئةم مانطة";
                    default:
                        return "This Month";
                }
            }
        }
        /// <summary>
        /// Returns "Bu Yıl" for TURKISH and "This Year" for ENGLISH, GERMANY and default.
        /// </summary>
        public static string ThisYear
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bu Yıl";
                    case Languages.ENGLISH:
                        return "This Year";
                    case Languages.ARABIC:
                        return "هذا العام";
                    case Languages.GERMANY:
                        return "This Year";
                    case Languages.SORANI:
                        return "سالَ";
                    default:
                        return "This Year";
                }
            }
        }

        /// <summary>
        /// Returns "Transferred documents cannot be deleted." for ENGLISH, GERMANY and default;
        /// TransferredDocumentUpdateError below is the matching text for updates.
        /// </summary>
        public static string TransferredDocumentDeleteError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer edilmiş fişler silinemez.";
                    case Languages.ENGLISH:
                        return "Transferred documents cannot be deleted.";
                    case Languages.ARABIC:
                        return "لا يمكن حذف المستندات المنقولة";
                    case Languages.GERMANY:
                        return "Transferred documents cannot be deleted.";
                    case Languages.SORANI:
                        return "ئەو فیشانەی گواستراونەتەوە ناسڕێنەوە";
                    default:
                        return "Transferred documents cannot be deleted.";
                }
            }
        }
        /// <summary>
        /// Returns "Transferred documents cannot be updated." for ENGLISH, GERMANY and default, and
        /// "Transfer edilmiş fişler düzenlenemez." for TURKISH.
        /// </summary>
        public static string TransferredDocumentUpdateError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer edilmiş fişler düzenlenemez.";
                    case Languages.ENGLISH:
                        return "Transferred documents cannot be updated.";
                    case Languages.ARABIC:
                        return "لا يمكن تحديث المستندات المنقولة";
                    case Languages.GERMANY:
                        return "Transferred documents cannot be updated.";
                    case Languages.SORANI:
                        return "ئەو فیشانەی گواستراونەتەوە دەستکاری ناکرێن";
                    default:
                        return "Transferred documents cannot be updated.";
                }
            }
        }
        /// <summary>
        /// One of several transfer outcome texts. This one reports a plain failure: "Transfer
        /// failed." for ENGLISH, GERMANY and default.
        /// </summary>
        public static string TransferError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer işlemi başarısız.";
                    case Languages.ENGLISH:
                        return "Transfer failed.";
                    case Languages.ARABIC:
                        return "فشل النقل";
                    case Languages.GERMANY:
                        return "Transfer failed.";
                    case Languages.SORANI:
                        return "گواستنەوەکە سەرکەوتوو نەبوو";
                    default:
                        return "Transfer failed.";
                }
            }
        }
        /// <summary>
        /// The partial outcome: the text says the transfer completed except for some documents. No
        /// count is inserted; the text is fixed.
        /// </summary>
        public static string SomeTransferError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer işlemi bazı fişlerin dışında tamamlandı.";
                    case Languages.ENGLISH:
                        return "The transfer process was completed except for some documents.";
                    case Languages.ARABIC:
                        return "تم الانتهاء من عملية النقل باستثناء بعض الوثائق";
                    case Languages.GERMANY:
                        return "The transfer process was completed except for some documents.";
                    case Languages.SORANI:
                        return "جگە لە چەند فیشێک گواستنەوەکە سەرکەوتوو بوو";
                    default:
                        return "The transfer process was completed except for some documents.";
                }
            }
        }
        /// <summary>
        /// Returns "Transfer completed successfully." for ENGLISH, GERMANY and default;
        /// AllTransferSuccess below words the same outcome for all documents.
        /// </summary>
        public static string TransferSuccess
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Transfer işlemi başarıyla tamamlandı.";
                    case Languages.ENGLISH:
                        return "Transfer completed successfully.";
                    case Languages.ARABIC:
                        return "اكتمل النقل بنجاح";
                    case Languages.GERMANY:
                        return "Transfer completed successfully.";
                    case Languages.SORANI:
                        return "گواستنەوەکە سەرکەوتوو بوو";
                    default:
                        return "Transfer completed successfully.";
                }
            }
        }
        /// <summary>
        /// Returns "Transfer of all documents completed successfully." for ENGLISH, GERMANY and
        /// default and "Tüm fişlerin transfer işlemi başarıyla tamamlandı." for TURKISH.
        /// </summary>
        public static string AllTransferSuccess
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Tüm fişlerin transfer işlemi başarıyla tamamlandı.";
                    case Languages.ENGLISH:
                        return "Transfer of all documents completed successfully.";
                    case Languages.ARABIC:
                        return "نقل جميع المستندات المكتملة بنجاح";
                    case Languages.GERMANY:
                        return "Transfer of all documents completed successfully.";
                    case Languages.SORANI:
                        return "گواستنەوەی تەواوی فیشەکان بە سەرکەوتوویی تەواو بوو";
                    default:
                        return "Transfer of all documents completed successfully.";
                }
            }
        }

        #region PERMISSIONS

        /// <summary>
        /// The permission names in this region are bracketed and padded with a space on each side
        /// for TURKISH, ENGLISH, ARABIC, GERMANY and default, e.g. " [ Unknown ] ". The SORANI
        /// literal here is bracketed but has no padding spaces.
        /// </summary>
        public static String UnknownPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Bilinmeyen ] ";
                    case Languages.ENGLISH:
                        return " [ Unknown ] ";
                    case Languages.ARABIC:
                        return " [ غير معروف ] ";
                    case Languages.GERMANY:
                        return " [ Unknown ] ";
                    case Languages.SORANI:
                        return "[نەناسراو]";
                    default:
                        return " [ Unknown ] ";
                }
            }
        }

        /// <summary>
        /// The SORANI literal here has neither brackets nor padding, while the other cases return a
        /// padded bracketed form such as " [ Calendar ] ".
        /// </summary>
        public static String CalendarPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Takvim ] ";
                    case Languages.ENGLISH:
                        return " [ Calendar ] ";
                    case Languages.ARABIC:
                        return " [ التقويم ] ";
                    case Languages.GERMANY:
                        return " [ Calendar ] ";
                    case Languages.SORANI:
                        return "رؤذميَر";
                    default:
                        return " [ Calendar ] ";
                }
            }
        }

        /// <summary>
        /// Returns " [ Kamera ] " for TURKISH and " [ Camera ] " for ENGLISH, GERMANY and default.
        /// If a caller appends PermissionRequired, ENGLISH yields " [ Camera ]  permission
        /// required." with two spaces, one from each string.
        /// </summary>
        public static String CameraPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Kamera ] ";
                    case Languages.ENGLISH:
                        return " [ Camera ] ";
                    case Languages.ARABIC:
                        return " [ كاميرا ] ";
                    case Languages.GERMANY:
                        return " [ Camera ] ";
                    case Languages.SORANI:
                        return "[کامێرا]";
                    default:
                        return " [ Camera ] ";
                }
            }
        }

        /// <summary>
        /// The TURKISH text " [ Rehber/Kişiler ] " holds two words joined by a slash inside one
        /// pair of brackets; ENGLISH, GERMANY and default return " [ Contacts ] ".
        /// </summary>
        public static String ContactsPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Rehber/Kişiler ] ";
                    case Languages.ENGLISH:
                        return " [ Contacts ] ";
                    case Languages.ARABIC:
                        return " [ دليل ] ";
                    case Languages.GERMANY:
                        return " [ Contacts ] ";
                    case Languages.SORANI:
                        return "[کەسی رێنیشاندەر]";
                    default:
                        return " [ Contacts ] ";
                }
            }
        }

        /// <summary>
        /// Returns only the bracketed word, " [ Location ] " for ENGLISH, GERMANY and default; the
        /// full sentence about this permission is LocationPermissionRequried further up.
        /// </summary>
        public static String LocationPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Konum ] ";
                    case Languages.ENGLISH:
                        return " [ Location ] ";
                    case Languages.ARABIC:
                        return " [ موقع ] ";
                    case Languages.GERMANY:
                        return " [ Location ] ";
                    case Languages.SORANI:
                        return "[شوێن]";
                    default:
                        return " [ Location ] ";
                }
            }
        }

        /// <summary>
        /// Returns " [ Mikrofon ] " for TURKISH and " [ Microphone ] " for ENGLISH, GERMANY and
        /// default; SORANI is bracketed with no padding.
        /// </summary>
        public static String MicrophonePermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Mikrofon ] ";
                    case Languages.ENGLISH:
                        return " [ Microphone ] ";
                    case Languages.ARABIC:
                        return " [ ميكروفون ] ";
                    case Languages.GERMANY:
                        return " [ Microphone ] ";
                    case Languages.SORANI:
                        return "[مایکرۆفۆن]";
                    default:
                        return " [ Microphone ] ";
                }
            }
        }

        /// <summary>
        /// As in CalendarPermission, the SORANI literal has no brackets and no padding, while the
        /// other cases return the padded form " [ Telephone ] ".
        /// </summary>
        public static String TelephonePermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Telefon ] ";
                    case Languages.ENGLISH:
                        return " [ Telephone ] ";
                    case Languages.ARABIC:
                        return " [ هاتف ] ";
                    case Languages.GERMANY:
                        return " [ Telephone ] ";
                    case Languages.SORANI:
                        return "ذمارةى تةلةفون";
                    default:
                        return " [ Telephone ] ";
                }
            }
        }

        /// <summary>
        /// Returns " [ Fotoğraf ] " for TURKISH and " [ Photo ] " for ENGLISH, GERMANY and default.
        /// </summary>
        public static String PhotoPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Fotoğraf ] ";
                    case Languages.ENGLISH:
                        return " [ Photo ] ";
                    case Languages.ARABIC:
                        return " [ صور ] ";
                    case Languages.GERMANY:
                        return " [ Photo ] ";
                    case Languages.SORANI:
                        return "[وێنە]";
                    default:
                        return " [ Photo ] ";
                }
            }
        }

        /// <summary>
        /// Returns " [ Hatırlatma ] " for TURKISH and " [ Reminding ] " for ENGLISH, GERMANY and
        /// default.
        /// </summary>
        public static String RemindingPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Hatırlatma ] ";
                    case Languages.ENGLISH:
                        return " [ Reminding ] ";
                    case Languages.ARABIC:
                        return " [ تذكير ] ";
                    case Languages.GERMANY:
                        return " [ Reminding ] ";
                    case Languages.SORANI:
                        return "[وەبیرهێنانەوە]";
                    default:
                        return " [ Reminding ] ";
                }
            }
        }

        /// <summary>
        /// Returns " [ Sensör ] " for TURKISH and " [ Sensor ] " for ENGLISH, GERMANY and default.
        /// </summary>
        public static String SensorPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Sensör ] ";
                    case Languages.ENGLISH:
                        return " [ Sensor ] ";
                    case Languages.ARABIC:
                        return " [ المستشعر ] ";
                    case Languages.GERMANY:
                        return " [ Sensor ] ";
                    case Languages.SORANI:
                        return "[سانسۆر]";
                    default:
                        return " [ Sensor ] ";
                }
            }
        }
        /// <summary>
        /// TURKISH, ENGLISH, GERMANY and default all return the same " [ SMS ] ", so only ARABIC
        /// and SORANI change the result.
        /// </summary>
        public static String SmsPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ SMS ] ";
                    case Languages.ENGLISH:
                        return " [ SMS ] ";
                    case Languages.ARABIC:
                        return " [ رسالة قصيرة ] ";
                    case Languages.GERMANY:
                        return " [ SMS ] ";
                    case Languages.SORANI:
                        return "[کورتە نامە]";
                    default:
                        return " [ SMS ] ";
                }
            }
        }
        /// <summary>
        /// The TURKISH text " [ Depolama/Dahili Bellek ] " names two things joined by a slash
        /// inside one pair of brackets; ENGLISH, GERMANY and default give " [ Internal Memory ] ".
        /// </summary>
        public static String InternalMemoryPermission
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " [ Depolama/Dahili Bellek ] ";
                    case Languages.ENGLISH:
                        return " [ Internal Memory ] ";
                    case Languages.ARABIC:
                        return " [ الذاكرة الداخلية ] ";
                    case Languages.GERMANY:
                        return " [ Internal Memory ] ";
                    case Languages.SORANI:
                        return "[میمۆریی ناوەوە]";
                    default:
                        return " [ Internal Memory ] ";
                }
            }
        }


        /// <summary>
        /// The TURKISH, ENGLISH, ARABIC, GERMANY and default strings begin with a space so they can
        /// follow a permission name: " [ Camera ] " plus " permission required." gives " [ Camera ]
        /// permission required.". The SORANI literal has no leading space and joins a SORANI name
        /// with no gap.
        /// </summary>
        public static String PermissionRequired
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return " izni gerekli.";
                    case Languages.ENGLISH:
                        return " permission required.";
                    case Languages.ARABIC:
                        return " إذن مطلوب";
                    case Languages.GERMANY:
                        return " permission required.";
                    case Languages.SORANI:
                        return "مۆڵەت پێویستە.";
                    default:
                        return " permission required.";
                }
            }
        }

        /// <summary>
        /// A two-sentence explanation sent separately from PermissionRequired; it names no
        /// particular permission, so the same text applies whichever permission is missing.
        /// </summary>
        public static String PermissionExplanation
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bu işlem için izin vermeniz gerekiyor. Lütfen ayarlar bölümünden gerekli izni verin.";
                    case Languages.ENGLISH:
                        return "You need permission to do this. Please give permission in the settings section.";
                    case Languages.ARABIC:
                        return "تحتاج إذن للقيام بذلك. يرجى إعطاء إذن في قسم الإعدادات";
                    case Languages.GERMANY:
                        return "You need permission to do this. Please give permission in the settings section.";
                    case Languages.SORANI:
                        return "بۆ ئەم کارە پێویستە مۆڵەت بدەیت. تکایە لە رێکختنەکاندا مۆڵەتی پێویست بدەن.";
                    default:
                        return "You need permission to do this. Please give permission in the settings section.";
                }
            }
        }
        #endregion


        #region ERRORS

        /// <summary>
        /// Returns "You're not authorized to do that" for ENGLISH, GERMANY and default; the
        /// apostrophe is a plain ASCII quote inside the literal.
        /// </summary>
        public static String NoAuthorization
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bu işlem için yetkili değilsiniz.";
                    case Languages.ENGLISH:
                        return "You're not authorized to do that";
                    case Languages.ARABIC:
                        return "أنت غير مخول للقيام بذلك";
                    case Languages.GERMANY:
                        return "You're not authorized to do that";
                    case Languages.SORANI:
                        return "دەسەڵاتی ئەم کردارەتان نییە.";
                    default:
                        return "You're not authorized to do that";
                }
            }
        }
        /// <summary>
        /// Only the message text; this property does no arithmetic. ENGLISH, GERMANY and default
        /// return "Error divide by zero", and TURKISH starts with "Hata !." before its sentence.
        /// </summary>
        public static String ErrorDividerZero
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Hata !. Sıfıra bölünemez.";
                    case Languages.ENGLISH:
                        return "Error divide by zero";
                    case Languages.ARABIC:
                        return "خطأ قسمة على الصفر";
                    case Languages.GERMANY:
                        return "Error divide by zero";
                    case Languages.SORANI:
                        return "هەڵە! دابەشی سەر سفر ناکرێت";
                    default:
                        return "Error divide by zero";
                }
            }
        }
        /// <summary>
        /// Returns the ENGLISH sentence asking the user to contact their system administrator for
        /// ENGLISH, GERMANY and default; TURKISH gives its own two-sentence literal.
        /// </summary>
        public static String GeneralError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Belirlenemeyen bir hata oluştu. Lütfen sistem yöneticinizle irtibata geçin.";
                    case Languages.ENGLISH:
                        return "An unspecified error occurred. Please contact your system administrator.";
                    case Languages.ARABIC:
                        return "حدث خطأ غير محدد. من فضلك تواصل مع مسؤول نظامك";
                    case Languages.GERMANY:
                        return "An unspecified error occurred. Please contact your system administrator.";
                    case Languages.SORANI:
                        return "هەڵەیەکی دیارینەکراو روویدا. تکایە پەیوەندی لەگەڵ بەڕێەبەری سیستمە ببەستن";
                    default:
                        return "An unspecified error occurred. Please contact your system administrator.";
                }
            }
        }

        /// <summary>
        /// Returns "License not found" for ENGLISH, GERMANY and default and "Lisans bulunamadı."
        /// for TURKISH. Only text; no licence is looked up here.
        /// </summary>
        public static String LicenseNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Lisans bulunamadı.";
                    case Languages.ENGLISH:
                        return "License not found";
                    case Languages.ARABIC:
                        return "الترخيص غير موجود";
                    case Languages.GERMANY:
                        return "License not found";
                    case Languages.SORANI:
                        return "لیسانس بەردەست نییە";
                    default:
                        return "License not found";
                }
            }
        }

        /// <summary>
        /// Returns "License folder not found" for ENGLISH, GERMANY and default; no folder is
        /// checked here.
        /// </summary>
        public static String LicenseFolderNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Lisans klasörü bulunamadı.";
                    case Languages.ENGLISH:
                        return "License folder not found";
                    case Languages.ARABIC:
                        return "مجلد الترخيص غير موجود";
                    case Languages.GERMANY:
                        return "License folder not found";
                    case Languages.SORANI:
                        return "دۆسیەی لیسانس بەردەست نییە";
                    default:
                        return "License folder not found";
                }
            }
        }
        #endregion
        #region ORDERING

        /// <summary>
        /// The sort texts in this region come in Asc/Desc pairs that differ only in the word in
        /// parentheses: ENGLISH gives "Sort By Code (Ascending)" here and "Sort By Code
        /// (Descending)" in SortByCodeDesc. No sorting is done in this class.
        /// </summary>
        public static String SortByCodeAsc
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Koda Göre Sırala (Artan)";
                    case Languages.ENGLISH:
                        return "Sort By Code (Ascending)";
                    case Languages.ARABIC:
                        return "فرز حسب الكود (تصاعدي)";
                    case Languages.GERMANY:
                        return "Sort By Code (Ascending)";
                    case Languages.SORANI:
                        return "بەگوێرەی کۆد ریزیان بکە (بەرەو زیاد)";
                    default:
                        return "Sort By Code (Ascending)";
                }
            }
        }
        /// <summary>
        /// Descending partner of SortByCodeAsc; TURKISH swaps "(Artan)" for "(Azalan)".
        /// </summary>
        public static String SortByCodeDesc
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Koda Göre Sırala (Azalan)";
                    case Languages.ENGLISH:
                        return "Sort By Code (Descending)";
                    case Languages.ARABIC:
                        return "فرز حسب الكود (تنازلي)";
                    case Languages.GERMANY:
                        return "Sort By Code (Descending)";
                    case Languages.SORANI:
                        return "بەگوێرەی کۆد ریزیان بکە (بەرەو کەم)";
                    default:
                        return "Sort By Code (Descending)";
                }
            }
        }
        /// <summary>
        /// Returns "Ada Göre Sırala (Artan)" for TURKISH and "Sort By Name (Ascending)" for
        /// ENGLISH, GERMANY and default.
        /// </summary>
        public static String SortByNameAsc
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ada Göre Sırala (Artan)";
                    case Languages.ENGLISH:
                        return "Sort By Name (Ascending)";
                    case Languages.ARABIC:
                        return "فرز حسب الاسم (تصاعدي)";
                    case Languages.GERMANY:
                        return "Sort By Name (Ascending)";
                    case Languages.SORANI:
                        return "بەگوێرەی ناو ریزیان بکە (بەرەو زیاد)";
                    default:
                        return "Sort By Name (Ascending)";
                }
            }
        }
        /// <summary>
        /// Descending partner of SortByNameAsc: "Sort By Name (Descending)" for ENGLISH, GERMANY
        /// and default.
        /// </summary>
        public static String SortByNameDesc
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ada Göre Sırala (Azalan)";
                    case Languages.ENGLISH:
                        return "Sort By Name (Descending)";
                    case Languages.ARABIC:
                        return "فرز حسب الاسم (تنازلي)";
                    case Languages.GERMANY:
                        return "Sort By Name (Descending)";
                    case Languages.SORANI:
                        return "بەگوێرەی ناو ریزیان بکە (بەرەو کەم)";
                    default:
                        return "Sort By Name (Descending)";
                }
            }
        }
        /// <summary>
        /// Returns "Bakiyeye Göre Sırala (Artan)" for TURKISH and "Sort By Balance (Ascending)" for
        /// ENGLISH, GERMANY and default.
        /// </summary>
        public static String SortByBalanceAsc
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bakiyeye Göre Sırala (Artan)";
                    case Languages.ENGLISH:
                        return "Sort By Balance (Ascending)";
                    case Languages.ARABIC:
                        return "فرز حسب الرصيد (تصاعدي)";
                    case Languages.GERMANY:
                        return "Sort By Balance (Ascending)";
                    case Languages.SORANI:
                        return "بەگوێرەی رەسید ریزیان بکە (بەرەو زیاد)";
                    default:
                        return "Sort By Balance (Ascending)";
                }
            }
        }
        /// <summary>
        /// Descending partner of SortByBalanceAsc, with "(Azalan)" in TURKISH and "(Descending)" in
        /// ENGLISH.
        /// </summary>
        public static String SortByBalanceDesc
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bakiyeye Göre Sırala (Azalan)";
                    case Languages.ENGLISH:
                        return "Sort By Balance (Descending)";
                    case Languages.ARABIC:
                        return "فرز حسب الرصيد (تنازلي)";
                    case Languages.GERMANY:
                        return "Sort By Balance (Descending)";
                    case Languages.SORANI:
                        return "بەگوێرەی رەسید ریزیان بکە (بەرەو کەم)";
                    default:
                        return "Sort By Balance (Descending)";
                }
            }
        }

        /// <summary>
        /// Returns "Fiyata Göre Sırala (Artan)" for TURKISH and "Sort By Price (Ascending)" for
        /// ENGLISH, GERMANY and default.
        /// </summary>
        public static String SortByPriceAsc
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fiyata Göre Sırala (Artan)";
                    case Languages.ENGLISH:
                        return "Sort By Price (Ascending)";
                    case Languages.ARABIC:
                        return "فرز حسب السعر (تصاعدي)";
                    case Languages.GERMANY:
                        return "Sort By Price (Ascending)";
                    case Languages.SORANI:
                        return "بەگوێرەی نرخ ریزیان بکە (بەرەو زیاد)";
                    default:
                        return "Sort By Price (Ascending)";
                }
            }
        }

        /// <summary>
        /// Descending partner of SortByPriceAsc: "Sort By Price (Descending)" for ENGLISH, GERMANY
        /// and default.
        /// </summary>
        public static String SortByPriceDesc
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Fiyata Göre Sırala (Azalan)";
                    case Languages.ENGLISH:
                        return "Sort By Price (Descending)";
                    case Languages.ARABIC:
                        return "فرز حسب السعر (تنازلي)";
                    case Languages.GERMANY:
                        return "Sort By Price (Descending)";
                    case Languages.SORANI:
                        return "بەگوێرەی نرخ ریزیان بکە (بەرەو کەم)";
                    default:
                        return "Sort By Price (Descending)";
                }
            }
        }
        #endregion


        /// <summary>
        /// The SORANI case returns the same English text as ENGLISH, GERMANY and default, "Don't
        /// show again"; only TURKISH and ARABIC differ. The text only asks; whether anything is
        /// hidden later is not decided here.
        /// </summary>
        public static String DontShowAgain
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Tekrar gösterme";
                    case Languages.ENGLISH:
                        return "Don't show again";
                    case Languages.ARABIC:
                        return "لا تظهر مرة أخرى";
                    case Languages.GERMANY:
                        return "Don't show again";
                    case Languages.SORANI:
                        return "Don't show again";
                    default:
                        return "Don't show again";
                }
            }
        }

        /// <summary>
        /// As in DontShowAgain, SORANI returns the English sentence "The area cannot be empty";
        /// TURKISH gives "Alan boş bırakılamaz". No input is checked here.
        /// </summary>
        public static string AreaCannotbeEmpty
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Alan boş bırakılamaz";
                    case Languages.ENGLISH:
                        return "The area cannot be empty";
                    case Languages.ARABIC:
                        return "لا يمكن أن تكون المنطقة فارغة";
                    case Languages.GERMANY:
                        return "The area cannot be empty";
                    case Languages.SORANI:
                        return "The area cannot be empty";
                    default:
                        return "The area cannot be empty";
                }
            }
        }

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
        /// <summary>
        /// One of the two properties whose GERMANY case returns German text rather than the English
        /// one; ENGLISH and default give "An error occurred while saving.".
        /// </summary>
        public static string SaveErrorMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kayıt sırasında hata oluştu.";
                    case Languages.ENGLISH:
                        return "An error occurred while saving.";
                    case Languages.ARABIC:
                        return "حدث خطأ أثناء الحفظ.";
                    case Languages.GERMANY:
                        return "Beim Speichern ist ein Fehler aufgetreten.";
                    case Languages.SORANI:
                        return "هەڵەیەک لە کاتی پاشەکەوتکردن ڕوویدا.";
                    default:
                        return "An error occurred while saving.";
                }
            }
        }
        /// <summary>
        /// GERMANY returns German text here as well, while ENGLISH and default give "No results
        /// found.". RecordNotFound above is a separate switch with similar meaning but different
        /// wording.
        /// </summary>
        public static string NoResult
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sonuç bulunamadı.";
                    case Languages.ENGLISH:
                        return "No results found.";
                    case Languages.ARABIC:
                        return "لم يتم العثور على نتائج.";
                    case Languages.GERMANY:
                        return "Keine Ergebnisse gefunden.";
                    case Languages.SORANI:
                        return "هیچ ئەنجامێک نەدۆزرایەوە.";
                    default:
                        return "No results found.";
                }
            }
        }
    }

}
