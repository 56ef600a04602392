/*
 * Supplies localized status and error messages for language change, device registration, camera
 * settings and permission checks. It works like lngSettings but keeps its own private static
 * language, so constructing an lngSettings does not change these messages. An lngSettingsMessage
 * must be constructed too, and the last one built decides the language for all callers. Each
 * getter switches on that value, with GERMANY and the default branch returning the ENGLISH text.
 */
namespace MobileLanguages.Language.Settings
{
    public class lngSettingsMessage : LanguageBase
    {
        /// <summary>
        /// Separate from lngSettings._SelectedLanguage. It holds default(Languages), the enum's
        /// zero value, until the constructor below runs, and it is shared by all instances of this
        /// class.
        /// </summary>
        private static Languages _SelectedLanguage;
        /// <summary>
        /// Protected so subclasses can change the message language. Any write affects every static
        /// message below for all callers.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }


        /// <summary>
        /// Runs the LanguageBase constructor, then sets the shared language used by every static
        /// message below. A later construction with a different LNG replaces it for everyone.
        /// </summary>
        public lngSettingsMessage(Languages LNG)
            : base(LNG)
        {

            SelectedLanguage = LNG;

        }

        /// <summary>
        /// Read through the current SelectedLanguage, so if a new lngSettingsMessage has not been
        /// constructed yet, this announcement appears in the language being left, not the one being
        /// chosen.
        /// </summary>
        public static string ChangeLanguageMessage
        {
            get
            {
                // A value matching none of the five cases reaches the default branch and gets the
                // English sentence, so this getter never returns null.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Dil değiştiriliyor.";
                    case Languages.ENGLISH:
                        return "Application language will be changed";
                    case Languages.ARABIC:
                        return "سيتم تغيير لغة التطبيق";
                    case Languages.GERMANY:
                        return "Application language will be changed";
                    case Languages.SORANI:
                        return "زمان دەگۆردرێت";
                    default:
                        return "Application language will be changed";
                }
            }
        }

        /// <summary>
        /// Message for a device that is already registered. DeviceAwaitingApproval and
        /// DeviceSavedAndWaitingApprove hold the texts for the other registration states.
        /// </summary>
        public static string DeviceRegistered
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihazınız sistemde kayıtlı.";
                    case Languages.ENGLISH:
                        return "Your device is already registered";
                    case Languages.ARABIC:
                        return "جهازك مسجل بالفعل";
                    case Languages.GERMANY:
                        return "Your device is already registered";
                    case Languages.SORANI:
                        return "ئامێرەکە لە سیستەم تۆمار کراوە";
                    default:
                        return "Your device is already registered";
                }
            }
        }

        /// <summary>
        /// Message for when the device list cannot be obtained. It differs from DeviceNotFound,
        /// which refers to a single device.
        /// </summary>
        public static string DeviceListNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihaz listesine ulaşılamadı.";
                    case Languages.ENGLISH:
                        return "Device list not found";
                    case Languages.ARABIC:
                        return "لم يتم العثور على قائمة الأجهزة";
                    case Languages.GERMANY:
                        return "Device list not found";
                    case Languages.SORANI:
                        return "گەیشتن بە لیستی ئامێرەکە سەرکەوتوو نەبوو";
                    default:
                        return "Device list not found";

                }
            }
        }

        /// <summary>
        /// Single-device counterpart of DeviceListNotFound, translated for TURKISH, ARABIC and
        /// SORANI.
        /// </summary>
        public static string DeviceNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihaz bulunamadı.";
                    case Languages.ENGLISH:
                        return "Device not found.";
                    case Languages.ARABIC:
                        return "لم يتم العثور علي الجهاز";
                    case Languages.GERMANY:
                        return "Device not found.";
                    case Languages.SORANI:
                        return "ئامێرەکە بەردەست نییە";
                    default:
                        return "Device not found.";
                }
            }
        }

        /// <summary>
        /// Message for an incompatible mobile app. SORANI also returns the English sentence, so
        /// four of the six branches (ENGLISH, GERMANY, SORANI, default) return one identical text.
        /// </summary>
        public static string IncompatibleApplication
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Uyumsuz mobil uygulama. LOGO için olan versiyon kullanılmalıdır.";
                    case Languages.ENGLISH:
                        return "Incompatible mobile app. The version for LOGO must be used.";
                    case Languages.ARABIC:
                        return "تطبيق جوال غير متوافق. يجب استخدام إصدار LOGO.";
                    case Languages.GERMANY:
                        return "Incompatible mobile app. The version for LOGO must be used.";
                    case Languages.SORANI:
                        return "Incompatible mobile app. The version for LOGO must be used.";
                    default:
                        return "Incompatible mobile app. The version for LOGO must be used.";
                }
            }
        }

        /// <summary>
        /// Message for when camera settings are missing. lngSettings.CameraSettings reads the other
        /// class's language field, so the heading and this message can come out in different
        /// languages if only one of the two classes was constructed with the new language.
        /// </summary>
        public static string CameraSettingsNotFound
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Kamera ayarları bulunamadı.";
                    case Languages.ENGLISH:
                        return "Camera settings not found.";
                    case Languages.ARABIC:
                        return "لم يتم إعدادات الكاميرا";
                    case Languages.GERMANY:
                        return "Camera settings not found.";
                    case Languages.SORANI:
                        return "رێکخستنی کامێرە بەردەست نەبوو";
                    default:
                        return "Camera settings not found.";
                }
            }
        }
        /// <summary>
        /// Message for an empty device ID. The SORANI text keeps "ID" in Latin letters at the start
        /// of a right-to-left string.
        /// </summary>
        public static string DeviceIDEmpty
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihaz ID'si boş.";
                    case Languages.ENGLISH:
                        return "The device ID is empty.";
                    case Languages.ARABIC:
                        return "معرف الجهاز فارغ";
                    case Languages.GERMANY:
                        return "The device ID is empty.";
                    case Languages.SORANI:
                        return "ID ئامێرەکە بەتاڵە";
                    default:
                        return "The device ID is empty.";
                }
            }
        }

        /// <summary>
        /// Message for a device already waiting for approval. It differs from
        /// DeviceSavedAndWaitingApprove, which reports a submission that has just completed.
        /// </summary>
        public static string DeviceAwaitingApproval
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihazınız zaten onay aşamasındadır.";
                    case Languages.ENGLISH:
                        return "Your device is already awaiting approval";
                    case Languages.ARABIC:
                        return "ينتظر جهازك بالفعل الموافقة";
                    case Languages.GERMANY:
                        return "Your device is already awaiting approval";
                    case Languages.SORANI:
                        return "ئامێرەکەت لە باری جێبەجێ کردنە";
                    default:
                        return "Your device is already awaiting approval";
                }
            }
        }
        /// <summary>
        /// Message reporting that registration finished and was submitted for approval. It is the
        /// longest registration text here, so any display should allow for its length in each
        /// language.
        /// </summary>
        public static string DeviceSavedAndWaitingApprove
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Cihaz kayıt işlemi tamamlandı, onaya sunuldu.";
                    case Languages.ENGLISH:
                        return "The device registration process is completed and submitted for approval.";
                    case Languages.ARABIC:
                        return "اكتمال عملية تسجيل الجهاز وتقديمها للموافقة عليها";
                    case Languages.GERMANY:
                        return "The device registration process is completed and submitted for approval.";
                    case Languages.SORANI:
                        return "کرداری تۆماری ئامێرەکە کۆتایی هات، پێشکەش کرا بۆ پەسند کردن";
                    default:
                        return "The device registration process is completed and submitted for approval.";
                }
            }
        }
        /// <summary>
        /// Validation text for an empty name and surname, matching the lngSettings.NameSurname
        /// label, although the two switch on separate static fields.
        /// </summary>
        public static string NameSurnameError
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Ad Soyad alanı boş bırakılamaz.";
                    case Languages.ENGLISH:
                        return "Name and Surname field cannot be empty.";
                    case Languages.ARABIC:
                        return "لا يمكن أن يكون حقل الاسم واللقب فارغًا";
                    case Languages.GERMANY:
                        return "Name and Surname field cannot be empty.";
                    case Languages.SORANI:
                        return "نابێ جێگای ناو و نازناو بە بەتاڵی بەجێبهێلدرێت";
                    default:
                        return "Name and Surname field cannot be empty.";
                }
            }
        }

        /// <summary>
        /// Progress text while application permissions are checked. AppPermissionsCompleted holds
        /// the text for when the check finishes.
        /// </summary>
        public static string CheckAppPermissions
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Uygulama izinler kontrol ediliyor.";
                    case Languages.ENGLISH:
                        return "Checking application permissions.";
                    case Languages.ARABIC:
                        return "التحقق من أذونات التطبيق";
                    case Languages.GERMANY:
                        return "Checking application permissions.";
                    case Languages.SORANI:
                        return " بەدواداچوون بۆ مۆڵەتی جێبەجێ کردن ئەنجام دەدرێت";
                    default:
                        return "Checking application permissions.";
                }
            }
        }

        /// <summary>
        /// Completion counterpart of CheckAppPermissions, read from the same shared field, so both
        /// appear in one language unless a construction happens between the two reads.
        /// </summary>
        public static string AppPermissionsCompleted
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH:
                        return "Uygulama izinleri tamamlandı.";
                    case Languages.ENGLISH:
                        return "Application permissions completed.";
                    case Languages.ARABIC:
                        return "أذونات التطبيق مكتملة";
                    case Languages.GERMANY:
                        return "Application permissions completed.";
                    case Languages.SORANI:
                        return "مۆڵەتی جێبەجێ کردن کۆتایی هات";
                    default:
                        return "Application permissions completed.";
                }
            }
        }
    }
}
