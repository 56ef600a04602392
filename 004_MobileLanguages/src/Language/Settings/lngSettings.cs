/*
 * Supplies localized display text for settings screens: connection, device registration, printer,
 * camera, font size, usage mode and language choices. Constructing an lngSettings passes the
 * chosen Languages value to LanguageBase and then stores it in a static field. From then on, every
 * static property switches on the language of the most recently constructed instance. Each getter
 * maps TURKISH, ENGLISH, ARABIC, GERMANY and SORANI to a fixed string, and any other value falls
 * to a default branch; in each getter GERMANY and the default branch return the same text as
 * ENGLISH. The properties can be read without an instance, but they follow a chosen language only
 * after a constructor has run.
 */
using System;
using MobileLanguages;


namespace MobileLanguages.Language.Settings
{
    public class lngSettings : LanguageBase
    {
        /// <summary>
        /// Backing store shared by all lngSettings instances and all static getters. It is private
        /// to this class, so lngSettingsMessage keeps its own separate value and is not changed by
        /// constructing an lngSettings. Until a constructor runs, it holds default(Languages), the
        /// enum's zero value. The getters then answer for whichever case matches that value, or
        /// fall to the default branch if none does.
        /// </summary>
        private static Languages _SelectedLanguage;
        /// <summary>
        /// Protected so subclasses can read or reassign the current language. A write here changes
        /// the text that every static property of this class returns from then on, for all callers,
        /// not only for the instance that wrote it.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }


        /// <summary>
        /// Calls the LanguageBase constructor first, then overwrites the shared static language.
        /// Because the field is static, the last constructed instance wins. Example: after new
        /// lngSettings(Languages.ARABIC) followed by new lngSettings(Languages.TURKISH),
        /// ServerSettings returns the Turkish text for every caller, including code that still
        /// holds the first instance.
        /// </summary>
        public lngSettings(Languages LNG)
            : base(LNG)
        {

            // This assignment is what makes the static getters follow LNG. It runs after
            // base(LNG), so while the base constructor executes, this field still holds whatever
            // language the previous construction left there.
            SelectedLanguage = LNG;

        }

        /// <summary>
        /// Title text for the connection settings section. Example: with SelectedLanguage set to
        /// GERMANY, the switch takes the GERMANY case and returns "Connection Settings", the same
        /// string as the ENGLISH and default branches.
        /// </summary>
        public static string ServerSettings
        {
            get
            {
                // Evaluated on every read, so the result tracks the latest constructor call rather
                // than a value captured when the property was first used; no text is cached
                // anywhere in this class.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Sunucu Ayarları";
                    case Languages.ENGLISH:
                        return "Connection Settings";
                    case Languages.ARABIC:
                        return "إعدادات الإتصال";
                    case Languages.GERMANY:
                        return "Connection Settings";
                    case Languages.SORANI:
                        return "رێکخستەکانی پەیوەندی";
                    // Reached for any Languages value not named above, such as an integer cast to
                    // Languages that matches none of the five cases. Callers then get English text
                    // instead of null or an exception.
                    default:
                        return "Connection Settings";
                }
            }
        }

        /// <summary>
        /// Heading for device registration. TURKISH, ARABIC and SORANI each get their own wording,
        /// while GERMANY and the default branch share the ENGLISH text.
        /// </summary>
        public static string DeviceRegistration
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihaz Kayıt İşlemi";
                    case Languages.ENGLISH:
                        return "Device Registration";
                    case Languages.ARABIC:
                        return "عملية تسجيل الجهاز";
                    case Languages.GERMANY:
                        return "Device Registration";
                    case Languages.SORANI:
                        return "کرداری تۆماری ئامێرەکە";
                    default:
                        return "Device Registration";
                }
            }
        }

        /// <summary>
        /// The returned text names both printer and camera, so one label covers both. The TURKISH
        /// branch keeps the word "Printer" untranslated and adds the Turkish word for camera after
        /// a slash.
        /// </summary>
        public static string PrinterSettings
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Printer/Kamera";
                    case Languages.ENGLISH:
                        return "Printer / Camera";
                    case Languages.ARABIC:
                        return "الطابعة / الكاميرا";
                    case Languages.GERMANY:
                        return "Printer / Camera";
                    case Languages.SORANI:
                        return "پرینتەر/کامێرا";
                    default:
                        return "Printer / Camera";
                }
            }
        }

        /// <summary>
        /// Label for the device approval step. The related status messages live in
        /// lngSettingsMessage, which switches on its own static language field rather than this
        /// one.
        /// </summary>
        public static string DeviceApprove
        {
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
                        return "ئامێرەکە پەسند کرا";
                    default:
                        return "Device Approve";
                }
            }
        }

        /// <summary>
        /// Label for a font size setting. The size words themselves are the separate properties
        /// Small, Medium and Big further down, each switching on the same shared field.
        /// </summary>
        public static string FontSize
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Font Büyüklüğü";
                    case Languages.ENGLISH:
                        return "Font Size";
                    case Languages.ARABIC:
                        return "حجم الخط";
                    case Languages.GERMANY:
                        return "Font Size";
                    case Languages.SORANI:
                        return "گەورەیی فۆنت";
                    default:
                        return "Font Size";
                }
            }
        }

        /// <summary>
        /// Label for a usage mode setting. The mode words are the separate properties Online,
        /// Offline, Hybrid and Test, which switch on the same field and therefore come out in the
        /// same language as this label.
        /// </summary>
        public static string UsingType
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kulanım Şekli";
                    case Languages.ENGLISH:
                        return "Using Type";
                    case Languages.ARABIC:
                        return "باستخدام نوع";
                    case Languages.GERMANY:
                        return "Using Type";
                    case Languages.SORANI:
                        return "جۆری بەکارهێنان";
                    default:
                        return "Using Type";
                }
            }
        }

        /// <summary>
        /// Label for a default link address field. Like every property here, it returns display
        /// text only and holds no address value itself.
        /// </summary>
        public static string DefaultAddress
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Varsayılan Bağlantı Adresi";
                    case Languages.ENGLISH:
                        return "Default Link Address";
                    case Languages.ARABIC:
                        return "عنوان الرابط الافتراضي";
                    case Languages.GERMANY:
                        return "Default Link Address";
                    case Languages.SORANI:
                        return "ئەدرەسی پەیوەندی دیاریکراو";
                    default:
                        return "Default Link Address";
                }
            }
        }

        /// <summary>
        /// Caption for the language setting. The option texts are TRLanguage, ENLanguage,
        /// ARLanguage and SORANILanguage, whose names are written in the currently selected
        /// language rather than in their own.
        /// </summary>
        public static string Language
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dil";
                    case Languages.ENGLISH:
                        return "Language";
                    case Languages.ARABIC:
                        return "لغة";
                    case Languages.GERMANY:
                        return "Language";
                    case Languages.SORANI:
                        return "زمان";
                    default:
                        return "Language";
                }
            }
        }

        /// <summary>
        /// Option text for Turkish. The "TR-" prefix is fixed in all six branches, and only the
        /// name after it follows SelectedLanguage. For example, ENGLISH gives "TR-Turkish" and
        /// TURKISH gives "TR-Türkçe".
        /// </summary>
        public static string TRLanguage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "TR-Türkçe";
                    case Languages.ENGLISH:
                        return "TR-Turkish";
                    case Languages.ARABIC:
                        return "TR-اللغة التركية";
                    case Languages.GERMANY:
                        return "TR-Turkish";
                    case Languages.SORANI:
                        return "TR-زمانی تورکی";
                    default:
                        return "TR-Turkish";
                }
            }
        }
        /// <summary>
        /// Same shape as TRLanguage: a fixed "EN-" prefix followed by the language name localized
        /// to SelectedLanguage, so under TURKISH it reads "EN-İngilizce".
        /// </summary>
        public static string ENLanguage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "EN-İngilizce";
                    case Languages.ENGLISH:
                        return "EN-English";
                    case Languages.ARABIC:
                        return "EN-الإنجليزية";
                    case Languages.GERMANY:
                        return "EN-English";
                    case Languages.SORANI:
                        return "EN-زمانی ئینگلیزی";
                    default:
                        return "EN-English";
                }
            }
        }
        /// <summary>
        /// A fixed "AR-" prefix with the localized name. Under ARABIC, the name part is written in
        /// Arabic script after the Latin prefix.
        /// </summary>
        public static string ARLanguage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "AR-Arapça";
                    case Languages.ENGLISH:
                        return "AR-Arabic";
                    case Languages.ARABIC:
                        return "AR-العربية";
                    case Languages.GERMANY:
                        return "AR-Arabic";
                    case Languages.SORANI:
                        return "AR-زمانی عەرەبی";
                    default:
                        return "AR-Arabic";
                }
            }
        }

        /// <summary>
        /// Option text for Central Kurdish. The ARABIC and SORANI branches return the identical
        /// string, so switching between those two languages leaves this label unchanged, while
        /// TURKISH, ENGLISH and GERMANY each give a Latin-script name.
        /// </summary>
        public static string SORANILanguage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "AR-Soranice";
                    case Languages.ENGLISH:
                        return "AR-Central Kurdish";
                    case Languages.ARABIC:
                        return "AR-سۆرانی";
                    case Languages.GERMANY:
                        return "AR-Central Kurdish";
                    case Languages.SORANI:
                        return "AR-سۆرانی";
                    default:
                        return "AR-Central Kurdish";
                }
            }
        }

        /// <summary>
        /// Size word for the smallest option. If SelectedLanguage matches none of the five cases,
        /// the default branch returns the English word "Small".
        /// </summary>
        public static string Small
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Küçük";
                    case Languages.ENGLISH:
                        return "Small";
                    case Languages.ARABIC:
                        return "صغير";
                    case Languages.GERMANY:
                        return "Small";
                    case Languages.SORANI:
                        return "بچووک";
                    default:
                        return "Small";
                }
            }
        }
        /// <summary>
        /// Middle size word. It is read the same way as Small and Big: one switch per read, no
        /// caching.
        /// </summary>
        public static string Medium
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Orta";
                    case Languages.ENGLISH:
                        return "Medium";
                    case Languages.ARABIC:
                        return "متوسط";
                    case Languages.GERMANY:
                        return "Medium";
                    case Languages.SORANI:
                        return "مامناوەند";
                    default:
                        return "Medium";
                }
            }
        }
        /// <summary>
        /// Largest size word. TURKISH, ARABIC and SORANI each get a distinct translated word, while
        /// the other branches return "Big".
        /// </summary>
        public static string Big
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Büyük";
                    case Languages.ENGLISH:
                        return "Big";
                    case Languages.ARABIC:
                        return "كبير";
                    case Languages.GERMANY:
                        return "Big";
                    case Languages.SORANI:
                        return "گەورە";
                    default:
                        return "Big";
                }
            }
        }

        /// <summary>
        /// Mode word. TURKISH returns the same "Online" as ENGLISH, so only the ARABIC and SORANI
        /// branches differ from the English text.
        /// </summary>
        public static string Online
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Online";
                    case Languages.ENGLISH:
                        return "Online";
                    case Languages.ARABIC:
                        return "على الانترنت";
                    case Languages.GERMANY:
                        return "Online";
                    case Languages.SORANI:
                        return "ئۆنلاین";
                    default:
                        return "Online";
                }
            }
        }
        /// <summary>
        /// As with Online, TURKISH and GERMANY return the English word "Offline", and only ARABIC
        /// and SORANI are translated.
        /// </summary>
        public static string Offline
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Offline";
                    case Languages.ENGLISH:
                        return "Offline";
                    case Languages.ARABIC:
                        return "خارِجَ الشَبَكةِ";
                    case Languages.GERMANY:
                        return "Offline";
                    case Languages.SORANI:
                        return "ئۆفلاین";
                    default:
                        return "Offline";
                }
            }
        }
        /// <summary>
        /// Another mode word where only the ARABIC and SORANI branches differ from the English
        /// "Hybrid".
        /// </summary>
        public static string Hybrid
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Hybrid";
                    case Languages.ENGLISH:
                        return "Hybrid";
                    case Languages.ARABIC:
                        return "هجين";
                    case Languages.GERMANY:
                        return "Hybrid";
                    case Languages.SORANI:
                        return "هیبریت";
                    default:
                        return "Hybrid";
                }
            }
        }

        /// <summary>
        /// Mode word. The ARABIC and SORANI branches return translated text, and the other four
        /// branches (TURKISH, ENGLISH, GERMANY, default) return "Test".
        /// </summary>
        public static string Test
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Test";
                    case Languages.ENGLISH:
                        return "Test";
                    case Languages.ARABIC:
                        return "اختبار";
                    case Languages.GERMANY:
                        return "Test";
                    case Languages.SORANI:
                        return "تێست";
                    default:
                        return "Test";
                }
            }
        }

        /// <summary>
        /// Digit text rather than a word. ARABIC returns the Arabic-Indic digit one, a non-ASCII
        /// character, while SORANI, like the remaining branches, returns the ASCII "1". Code that
        /// compares or parses this string should expect that difference under ARABIC.
        /// </summary>
        public static string One
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "1";
                    case Languages.ENGLISH:
                        return "1";
                    case Languages.ARABIC:
                        return "١";
                    case Languages.GERMANY:
                        return "1";
                    case Languages.SORANI:
                        return "1";
                    default:
                        return "1";
                }
            }
        }

        /// <summary>
        /// Same pattern as One: ARABIC yields the Arabic-Indic two, and every other branch yields
        /// the ASCII "2".
        /// </summary>
        public static string Two
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "2";
                    case Languages.ENGLISH:
                        return "2";
                    case Languages.ARABIC:
                        return "٢";
                    case Languages.GERMANY:
                        return "2";
                    case Languages.SORANI:
                        return "2";
                    default:
                        return "2";
                }
            }
        }

        /// <summary>
        /// Arabic-Indic three under ARABIC, and the ASCII "3" in the other five branches.
        /// </summary>
        public static string Three
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "3";
                    case Languages.ENGLISH:
                        return "3";
                    case Languages.ARABIC:
                        return "٣";
                    case Languages.GERMANY:
                        return "3";
                    case Languages.SORANI:
                        return "3";
                    default:
                        return "3";
                }
            }
        }

        /// <summary>
        /// Arabic-Indic four under ARABIC, and the ASCII "4" elsewhere, including SORANI.
        /// </summary>
        public static string Four
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "4";
                    case Languages.ENGLISH:
                        return "4";
                    case Languages.ARABIC:
                        return "٤";
                    case Languages.GERMANY:
                        return "4";
                    case Languages.SORANI:
                        return "4";
                    default:
                        return "4";
                }
            }
        }

        /// <summary>
        /// Generic address label. PrinterAddress and DefaultAddress are separate, more specific
        /// labels with their own switches.
        /// </summary>
        public static string Address
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Adres";
                    case Languages.ENGLISH:
                        return "Address";
                    case Languages.ARABIC:
                        return "العنوان";
                    case Languages.GERMANY:
                        return "Address";
                    case Languages.SORANI:
                        return "ناونيشان";
                    default:
                        return "Address";
                }
            }
        }

        /// <summary>
        /// Printer address label. The TURKISH text keeps "Printer" untranslated, unlike
        /// LocalPrinter, which uses the Turkish word.
        /// </summary>
        public static string PrinterAddress
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Printer Adresi";
                    case Languages.ENGLISH:
                        return "Printer Address";
                    case Languages.ARABIC:
                        return "عنوان الطابعة";
                    case Languages.GERMANY:
                        return "Printer Address";
                    case Languages.SORANI:
                        return "ئەدرەسی پرینتەر";
                    default:
                        return "Printer Address";
                }
            }
        }

        /// <summary>
        /// Result text for a successful connection attempt, with ConnectionError as the failure
        /// text. Both switch on the same shared field, so two reads with no constructor call in
        /// between come out in the same language.
        /// </summary>
        public static string ConnectionOK
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bağlantı başarılı";
                    case Languages.ENGLISH:
                        return "Connection successful";
                    case Languages.ARABIC:
                        return "اتصال ناجح";
                    case Languages.GERMANY:
                        return "Connection successful";
                    case Languages.SORANI:
                        return "پەیوەنیەکە سەرکەوتوو بوو";
                    default:
                        return "Connection successful";
                }
            }
        }
        /// <summary>
        /// Failure counterpart of ConnectionOK. TURKISH, ARABIC and SORANI each get their own
        /// sentence.
        /// </summary>
        public static string ConnectionError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bağlantı başarısız";
                    case Languages.ENGLISH:
                        return "Connection failed";
                    case Languages.ARABIC:
                        return "فشل الاتصال";
                    case Languages.GERMANY:
                        return "Connection failed";
                    case Languages.SORANI:
                        return "پەیوەندییەکە سەرکەوتوو نەبوو";
                    default:
                        return "Connection failed";
                }
            }
        }

        /// <summary>
        /// Label for a default printer type choice. The printer-type words are LocalPrinter,
        /// BluetoothPrinter, MobilePrinter and WifiPrinter, each a separate property on the same
        /// switch pattern.
        /// </summary>
        public static string DefaultPrinterType
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Varsayılan Printer Tipi";
                    case Languages.ENGLISH:
                        return "Default Printer Type";
                    case Languages.ARABIC:
                        return "نوع الطابعة الافتراضي";
                    case Languages.GERMANY:
                        return "Default Printer Type";
                    case Languages.SORANI:
                        return "جۆری پرینتەری دیاریکراو";
                    default:
                        return "Default Printer Type";
                }
            }
        }

        /// <summary>
        /// Printer-type word. TURKISH uses its own word for printer here, unlike PrinterAddress,
        /// which keeps "Printer".
        /// </summary>
        public static string LocalPrinter
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Lokal Yazıcı";
                    case Languages.ENGLISH:
                        return "Local Printer";
                    case Languages.ARABIC:
                        return "طابعة محلية";
                    case Languages.GERMANY:
                        return "Local Printer";
                    case Languages.SORANI:
                        return "پرینتەری لۆکاڵی";
                    default:
                        return "Local Printer";
                }
            }
        }
        /// <summary>
        /// Bluetooth printer word. "Bluetooth" stays in Latin script in the TURKISH branch, while
        /// the ARABIC and SORANI branches write it in their own scripts.
        /// </summary>
        public static string BluetoothPrinter
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Bluetooth Yazıcı";
                    case Languages.ENGLISH:
                        return "Bluetooth Printer";
                    case Languages.ARABIC:
                        return "طابعة بلوتوث";
                    case Languages.GERMANY:
                        return "Bluetooth Printer";
                    case Languages.SORANI:
                        return "پرینتەری بلوتوز";
                    default:
                        return "Bluetooth Printer";
                }
            }
        }
        /// <summary>
        /// Mobile printer word, translated in each of the three non-English languages that have
        /// their own case.
        /// </summary>
        public static string MobilePrinter
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Mobil Yazıcı";
                    case Languages.ENGLISH:
                        return "Mobile Printer";
                    case Languages.ARABIC:
                        return "طابعة متنقلة";
                    case Languages.GERMANY:
                        return "Mobile Printer";
                    case Languages.SORANI:
                        return "پرینتەری مۆبایل";
                    default:
                        return "Mobile Printer";
                }
            }
        }
        /// <summary>
        /// Wi-Fi printer word. The ARABIC and SORANI branches return their own wording, and GERMANY
        /// and default return the ENGLISH text.
        /// </summary>
        public static string WifiPrinter
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Wi-Fi Yazıcı";
                    case Languages.ENGLISH:
                        return "Wi-Fi Printer";
                    case Languages.ARABIC:
                        return "طابعة لاسلكية";
                    case Languages.GERMANY:
                        return "Wi-Fi Printer";
                    case Languages.SORANI:
                        return "پرینتەری وای فای";
                    default:
                        return "Wi-Fi Printer";
                }
            }
        }


        /// <summary>
        /// Email label. TURKISH returns the English word, so only ARABIC and SORANI differ from
        /// "Email".
        /// </summary>
        public static string Email
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Email";
                    case Languages.ENGLISH:
                        return "Email";
                    case Languages.ARABIC:
                        return "إيميل";
                    case Languages.GERMANY:
                        return "Email";
                    case Languages.SORANI:
                        return "ئیمەیل";
                    default:
                        return "Email";
                }
            }
        }

        /// <summary>
        /// Mobile-printer counterpart of DefaultPrinterType, with its own translations for TURKISH,
        /// ARABIC and SORANI.
        /// </summary>
        public static string DefaultMobilePrinterType
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Varsayılan Mobil Printer Tipi";
                    case Languages.ENGLISH:
                        return "Default Mobile Printer Type";
                    case Languages.ARABIC:
                        return "نوع الطابعة المحمولة الافتراضي";
                    case Languages.GERMANY:
                        return "Default Mobile Printer Type";
                    case Languages.SORANI:
                        return "جۆری پرینتەری دیاریکراوی مۆبایل";
                    default:
                        return "Default Mobile Printer Type";
                }
            }
        }

        /// <summary>
        /// Printer-kind word. TURKISH keeps "Dot Matrix" in English, so only ARABIC and SORANI are
        /// translated.
        /// </summary>
        public static string DotMatrixPrinter
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dot Matrix";
                    case Languages.ENGLISH:
                        return "Dot Matrix";
                    case Languages.ARABIC:
                        return "مصفوفة نقطية";
                    case Languages.GERMANY:
                        return "Dot Matrix";
                    case Languages.SORANI:
                        return "پۆلینی خاڵی";
                    default:
                        return "Dot Matrix";
                }
            }
        }

        /// <summary>
        /// Thermal printer word. The TURKISH branch returns "Termal Printer", while the ENGLISH,
        /// GERMANY and default branches return "Thermal Printer".
        /// </summary>
        public static string TermalPrinter
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Termal Printer";
                    case Languages.ENGLISH:
                        return "Thermal Printer";
                    case Languages.ARABIC:
                        return "طابعة حرارية";
                    case Languages.GERMANY:
                        return "Thermal Printer";
                    case Languages.SORANI:
                        return "پرینتەری گەرمی";
                    default:
                        return "Thermal Printer";
                }
            }
        }

        /// <summary>
        /// Heading in upper case for the TURKISH, ENGLISH, GERMANY and default branches. Arabic and
        /// Sorani scripts have no letter case, so those branches differ only in wording. The
        /// TURKISH text contains the dotted capital İ.
        /// </summary>
        public static string SelectBluetoothPrinter
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "BLUETOOTH PRİNTER SEÇİMİ";
                    case Languages.ENGLISH:
                        return "BLUETOOTH PRINTER SELECTION";
                    case Languages.ARABIC:
                        return "اختيار طابعة بلوتوث";
                    case Languages.GERMANY:
                        return "BLUETOOTH PRINTER SELECTION";
                    case Languages.SORANI:
                        return "هەڵبژاردنی پرینتەری بلوتوز";
                    default:
                        return "BLUETOOTH PRINTER SELECTION";
                }
            }
        }


        /// <summary>
        /// Upper-case caption. The TURKISH text contains the dotted capital İ (U+0130), so it is
        /// not plain ASCII, and an ordinal comparison with an invariant upper-casing of "printer
        /// adı" will not match it.
        /// </summary>
        public static string PrinterName
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "PRİNTER ADI";
                    case Languages.ENGLISH:
                        return "PRINTER NAME";
                    case Languages.ARABIC:
                        return "اسم الطابعة";
                    case Languages.GERMANY:
                        return "PRINTER NAME";
                    case Languages.SORANI:
                        return "ناوی پرینتەر";
                    default:
                        return "PRINTER NAME";
                }
            }
        }


        /// <summary>
        /// Upper-case caption. TURKISH again contains the dotted capital İ, and the ARABIC and
        /// SORANI branches have no case.
        /// </summary>
        public static string MacAddress
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "MAC ADRESİ";
                    case Languages.ENGLISH:
                        return "MAC ADDRESS";
                    case Languages.ARABIC:
                        return "عنوان ماك";
                    case Languages.GERMANY:
                        return "MAC ADDRESS";
                    case Languages.SORANI:
                        return "ئەدرەسی ماک";
                    default:
                        return "MAC ADDRESS";
                }
            }
        }

        /// <summary>
        /// IP address caption. The ARABIC and SORANI branches keep "IP" in Latin letters inside
        /// right-to-left text, which matters when such strings are laid out or truncated.
        /// </summary>
        public static string IPAddress
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "IP ADRESİ";
                    case Languages.ENGLISH:
                        return "IP ADDRESS";
                    case Languages.ARABIC:
                        return "عنوان IP";
                    case Languages.GERMANY:
                        return "IP ADDRESS";
                    case Languages.SORANI:
                        return "ئەدرەسی IP";
                    default:
                        return "IP ADDRESS";
                }
            }
        }
        /// <summary>
        /// Port number caption. TURKISH abbreviates it to "PORT NO", and the other Latin-script
        /// branches spell out "PORT NUMBER".
        /// </summary>
        public static string PortNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "PORT NO";
                    case Languages.ENGLISH:
                        return "PORT NUMBER";
                    case Languages.ARABIC:
                        return "رقم المنفذ";
                    case Languages.GERMANY:
                        return "PORT NUMBER";
                    case Languages.SORANI:
                        return "ژمارەی پۆرت";
                    default:
                        return "PORT NUMBER";
                }
            }
        }

        /// <summary>
        /// Heading for camera settings. CameraZoom, IncreaseCoefficient, Flash, Vibrate,
        /// CompatibilityMode and UseAlternativeCamera are separate labels on the same switch
        /// pattern.
        /// </summary>
        public static string CameraSettings
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kamera Ayarları";
                    case Languages.ENGLISH:
                        return "Camera Settings";
                    case Languages.ARABIC:
                        return "إعدادات الكاميرا";
                    case Languages.GERMANY:
                        return "Camera Settings";
                    case Languages.SORANI:
                        return "رێکخستنەکانی کامێرا";
                    default:
                        return "Camera Settings";
                }
            }
        }

        /// <summary>
        /// Camera zoom label. TURKISH keeps "Zoom" in English, and ARABIC and SORANI are
        /// translated.
        /// </summary>
        public static string CameraZoom
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kamera Zoom";
                    case Languages.ENGLISH:
                        return "Camera Zoom";
                    case Languages.ARABIC:
                        return "تكبير الكاميرا";
                    case Languages.GERMANY:
                        return "Camera Zoom";
                    case Languages.SORANI:
                        return "زوومی کامێرا";
                    default:
                        return "Camera Zoom";
                }
            }
        }

        /// <summary>
        /// Label for a coefficient of increase. TURKISH, ARABIC and SORANI each supply their own
        /// text.
        /// </summary>
        public static string IncreaseCoefficient
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Artış Katsayısı";
                    case Languages.ENGLISH:
                        return "Coefficient of increase";
                    case Languages.ARABIC:
                        return "معامل الزيادة";
                    case Languages.GERMANY:
                        return "Coefficient of increase";
                    case Languages.SORANI:
                        return "کردارەکانی زیاد کردن";
                    default:
                        return "Coefficient of increase";
                }
            }
        }

        /// <summary>
        /// Flash label. The ARABIC and SORANI branches return the same string, and TURKISH returns
        /// the English word.
        /// </summary>
        public static string Flash
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Flash";
                    case Languages.ENGLISH:
                        return "Flash";
                    case Languages.ARABIC:
                        return "فلاش";
                    case Languages.GERMANY:
                        return "Flash";
                    case Languages.SORANI:
                        return "فلاش";
                    default:
                        return "Flash";
                }
            }
        }

        /// <summary>
        /// Vibrate label. TURKISH, ARABIC and SORANI are all translated here.
        /// </summary>
        public static string Vibrate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Titreşim";
                    case Languages.ENGLISH:
                        return "Vibrate";
                    case Languages.ARABIC:
                        return "اهتزاز";
                    case Languages.GERMANY:
                        return "Vibrate";
                    case Languages.SORANI:
                        return "لەرزین";
                    default:
                        return "Vibrate";
                }
            }
        }

        /// <summary>
        /// Compatibility mode label, translated for TURKISH, ARABIC and SORANI.
        /// </summary>
        public static string CompatibilityMode
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Uyumluluk Modu";
                    case Languages.ENGLISH:
                        return "Compatibility Mode";
                    case Languages.ARABIC:
                        return "وضع التوافق";
                    case Languages.GERMANY:
                        return "Compatibility Mode";
                    case Languages.SORANI:
                        return "باری پابەندبوون";
                    default:
                        return "Compatibility Mode";
                }
            }
        }

        /// <summary>
        /// Longest label in this class. The ENGLISH, GERMANY and default text includes "(Slower)",
        /// so any layout showing it has to allow for its length in every language.
        /// </summary>
        public static string UseAlternativeCamera
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Alternatif Kamera Sistemini Kullan (Daha Yavaş)";
                    case Languages.ENGLISH:
                        return "Use Alternative Camera System (Slower)";
                    case Languages.ARABIC:
                        return "استخدام نظام الكاميرا البديلة";
                    case Languages.GERMANY:
                        return "Use Alternative Camera System (Slower)";
                    case Languages.SORANI:
                        return "بەکارهێنانی سیستەمی کامێرای جێگرەوە، خاوتر";
                    default:
                        return "Use Alternative Camera System (Slower)";
                }
            }
        }
        /// <summary>
        /// Label for a name and surname field. lngSettingsMessage.NameSurnameError holds the text
        /// for an empty value, but it reads that class's own language field.
        /// </summary>
        public static string NameSurname
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ad Soyad";
                    case Languages.ENGLISH:
                        return "Name Surname";
                    case Languages.ARABIC:
                        return "اسم اللقب";
                    case Languages.GERMANY:
                        return "Name Surname";
                    case Languages.SORANI:
                        return "ناو و نازناو";
                    default:
                        return "Name Surname";
                }
            }
        }
        /// <summary>
        /// Device serial number label. TURKISH abbreviates it to "Cihaz Seri No".
        /// </summary>
        public static string DeviceSerialNumber
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihaz Seri No";
                    case Languages.ENGLISH:
                        return "Device Serial Number";
                    case Languages.ARABIC:
                        return "الرقم التسلسلي للجهاز";
                    case Languages.GERMANY:
                        return "Device Serial Number";
                    case Languages.SORANI:
                        return "ژمارەی ریزبەندی ئامێر";
                    default:
                        return "Device Serial Number";
                }
            }
        }
        /// <summary>
        /// Brand label, translated for TURKISH, ARABIC and SORANI.
        /// </summary>
        public static string Brand
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Marka";
                    case Languages.ENGLISH:
                        return "Brand";
                    case Languages.ARABIC:
                        return "علامة تجارية";
                    case Languages.GERMANY:
                        return "Brand";
                    case Languages.SORANI:
                        return "ماركةى بازرطانى";
                    default:
                        return "Brand";
                }
            }
        }
        /// <summary>
        /// Operating system label. The ENGLISH, GERMANY and default branches return the
        /// abbreviation "OS", while the TURKISH, ARABIC and SORANI branches spell the term out in
        /// full.
        /// </summary>
        public static string OS
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "İşletim Sistemi";
                    case Languages.ENGLISH:
                        return "OS";
                    case Languages.ARABIC:
                        return "نظام التشغيل";
                    case Languages.GERMANY:
                        return "OS";
                    case Languages.SORANI:
                        return "سیستەمی کارپێکردن";
                    default:
                        return "OS";
                }
            }
        }
    }
}
