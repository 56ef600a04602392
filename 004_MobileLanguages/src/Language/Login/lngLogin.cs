/*
 * Supplies the login flow's user-facing texts in one selectable language, from field labels
 * through credential and device errors to version and update warnings. The constructor hands the
 * language to LanguageBase, then stores it in a static field. Every static property reads that
 * field through SelectedLanguage and switches on it. Because the field is static, the latest
 * construction sets the language for all later reads by any caller, and reads made before any
 * construction see the default value of Languages. A value without its own case reaches default,
 * which returns the same text as ENGLISH. lngMainMessage keeps its own field, set separately.
 */
using System.Linq;

namespace MobileLanguages.Language.Login
{
    public class lngLogin : LanguageBase
    { 
        /// <summary>
        /// Single shared slot for the chosen language. As it is static, every instance writes the
        /// same slot, so holding on to an older instance does not keep that instance's language in
        /// effect.
        /// </summary>
        private static Languages _SelectedLanguage;

        /// <summary>
        /// The getters, and any derived class, read the language through this property. Within this
        /// class only the constructor assigns it, so the language changes only when a new instance
        /// is built.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }

        /// <summary>
        /// The base constructor runs with LNG before this body, and only then is the shared value
        /// replaced. If the base constructor throws, the stored language stays as it was.
        /// </summary>
        public lngLogin(Languages LNG)
            : base(LNG)
        {
            // Example: after new lngLogin(Languages.TURKISH) and then new
            // lngLogin(Languages.ARABIC), Password returns the ARABIC text for every caller,
            // including code still holding the first instance.
            SelectedLanguage = LNG;
        }
        //************************************************************************

        public static string UserName
        {
            get
            {
                // The language is read on each call and never cached, so each read reflects the
                // latest construction. Any Languages value with no case here takes the default
                // branch, including a number cast to the enum outside its named members.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kullanıcı Adı";
                    case Languages.ENGLISH: return "UserName";
                    case Languages.ARABIC: return "المستخدم";
                    case Languages.GERMANY: return "UserName";
                    case Languages.SORANI: return "ناوى بةكارهيَنةر";

                    default:
                        return "UserName";
                }
            }
        }

        public static string Password
        {
            get
            {
                // Same dispatch as UserName. A new Languages member needs a case added to this
                // switch and to every other getter, or that language gets the default English text
                // here without any error.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Şifre";
                    case Languages.ENGLISH: return "Password";
                    case Languages.ARABIC: return "كلمه السر";
                    case Languages.GERMANY: return "Password";
                    case Languages.SORANI: return "ثاسوؤرد";

                    default:
                        return "Password";
                }
            }
        }
        public static string Remember
        {
            get
            {
                // Label for the option to remember the user. The texts differ in length between
                // languages: TURKISH uses a three-word phrase where ENGLISH uses one word.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Beni Hatırla";
                    case Languages.ENGLISH: return "Remember";
                    case Languages.ARABIC: return "تذكر";
                    case Languages.GERMANY: return "Remember";
                    case Languages.SORANI: return "من بیر بخەرەوە";

                    default:
                        return "Remember";
                }
            }
        }

        public static string Login
        {
            get
            {
                // ENGLISH and default return the upper-case "LOGIN", while TURKISH returns a
                // mixed-case word. The getter applies no case conversion, so any casing comes from
                // these literals alone.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Giriş";
                    case Languages.ENGLISH: return "LOGIN";
                    case Languages.ARABIC: return "تسجيل الدخول";
                    case Languages.GERMANY: return "LOGIN";
                    case Languages.SORANI: return "ضوونةذوورةوة";

                    default:
                        return "LOGIN";
                }
            }
        }
        public static string Settings
        {
            get
            {
                // Returns the settings label. Like the other labels above the separator, its texts
                // carry no trailing punctuation, unlike most of the messages that follow.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Ayarlar";
                    case Languages.ENGLISH: return "Settings";
                    case Languages.ARABIC: return "إعدادات";
                    case Languages.GERMANY: return "Settings";
                    case Languages.SORANI: return "ريَكخستنةكان";

                    default:
                        return "Settings";
                }
            }
        }
        //************************************************************************

        /// <summary>
        /// Kullanıcı adı boş bırakılamaz.
        /// </summary>
        public static string NameError
        {
            get
            {
                // Message for an empty user name. Punctuation is part of each literal and differs
                // by language: the ENGLISH and TURKISH texts end with a period, while the ARABIC
                // text has none.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kullanıcı adı boş bırakılamaz.";
                    case Languages.ENGLISH: return "Username cannot be empty.";
                    case Languages.ARABIC: return "لا يمكن أن يكون حقل الاسم فارغًا";
                    case Languages.GERMANY: return "Username cannot be empty.";
                    case Languages.SORANI: return "ناکرێت ناوی بەکارهێنەر بەتاڵ بهێڵدرێتەوە";

                    default:
                        return "Username cannot be empty.";
                }
            }
        }
        /// <summary>
        /// Kullanıcı adı veya şifre hatalı.
        /// </summary>
        public static string UsernamePasswordIncorrect
        {
            get
            {
                // One combined failure text that does not say which of the two fields was wrong.
                // The ENGLISH text has no closing period, while the TURKISH text has one.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kullanıcı adı veya şifre hatalı.";
                    case Languages.ENGLISH: return "Username or password is incorrect";
                    case Languages.ARABIC: return "اسم المستخدم أو كلمة المرور غير صحيحة";
                    case Languages.GERMANY: return "Username or password is incorrect";
                    case Languages.SORANI: return "ناوی بەکارهێنەر یان ژمارەی نهێنی هەڵەیە";

                    default:
                        return "Username or password is incorrect";
                }
            }
        }

        /// <summary>
        /// Cihazınız sistemde kayıtlı değil.
        /// </summary>
        public static string DeviceNotRegisteredSystem
        {
            get
            {
                // States only that the device is not registered and suggests no next step to the
                // reader.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Cihazınız sistemde kayıtlı değil.";
                    case Languages.ENGLISH: return "Your device is not registered in the system";
                    case Languages.ARABIC: return "جهازك غير مسجل في النظام";
                    case Languages.GERMANY: return "Your device is not registered in the system";
                    case Languages.SORANI: return "ئامێرەکەتان لە سیستمدا تۆمارکراو نییە";

                    default:
                        return "Your device is not registered in the system";
                }
            }
        }

        /// <summary>
        /// Kullanıcı seçili firmada yetkili değil.
        /// </summary>
        public static string UserNotAuthorizedForComapny
        {
            get
            {
                // The text refers to the selected company without naming it. Since the getter
                // takes no argument, no company name can be inserted into it here.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Kullanıcı seçili firmada yetkili değil.";
                    case Languages.ENGLISH: return "User is not authorized in the selected company";
                    case Languages.ARABIC: return "المستخدم غير مخول في الشركة المحددة";
                    case Languages.GERMANY: return "User is not authorized in the selected company";
                    case Languages.SORANI: return "بەکارهێنەر لە کۆمپانیای هەڵبژێردراودا دەسەڵاتدار نییە";

                    default:
                        return "User is not authorized in the selected company";
                }
            }
        }

        /// <summary>
        /// Uyumsuz program versiyonu
        /// </summary>
        public static string IncompatibleProgramVersion
        {
            get
            {
                // Short, one-line version mismatch message. The longer, multi-line explanations
                // are ServerVersionError, ServerversionOlder and DiffrentVersionServerAndDevice
                // further down.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Uyumsuz program versiyonu.";
                    case Languages.ENGLISH: return "Incompatible program version.";
                    case Languages.ARABIC: return "إصدار برنامج غير متوافق";
                    case Languages.GERMANY: return "Incompatible program version.";
                    case Languages.SORANI: return "ڤێرژنی پرۆگرامی نەگونجاو";

                    default:
                        return "Incompatible program version.";
                }
            }
        }
        /// <summary>
        /// Sunucu versiyonu eski.
        /// </summary>
        /// \nHatalı işlem yapılmaması için mutlaka sunucu programının güncellemesi yapılmalıdır.
        public static string ServerVersionError
        {
            get
            {
                // Each literal holds an embedded "\n", so it renders as two lines: the
                // outdated-server statement, then the instruction to update the server program. In
                // ENGLISH a space comes before the break, so the first line ends with a trailing
                // space.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sunucu versiyonu eski. \nHatalı işlem yapılmaması için mutlaka sunucu programının güncellemesi yapılmalıdır.";
                    case Languages.ENGLISH: return "The server version is outdated. \nThe server program must be updated in order to avoid erroneous operations.";
                    case Languages.ARABIC: return "إصدار الخادم قديم.\n من أجل تجنب التشغيل الخاطئ ، يجب تحديث برنامج الخادم.";
                    case Languages.GERMANY: return "The server version is outdated. \nThe server program must be updated in order to avoid erroneous operations.";
                    case Languages.SORANI: return "The server version is outdated. \nThe server program must be updated in order to avoid erroneous operations.";

                    default:
                        return "The server version is outdated. \nThe server program must be updated in order to avoid erroneous operations.";
                }
            }
        }

        /// <summary>
        /// GÜNCELLEME UYARISI
        /// </summary>
        public static string UpdateNotice
        {
            get
            {
                // Upper-case heading text with no punctuation, unlike the sentence-style messages
                // around it.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "GÜNCELLEME UYARISI";
                    case Languages.ENGLISH: return "UPDATE NOTICE";
                    case Languages.ARABIC: return "تحديث إشعار";
                    case Languages.GERMANY: return "UPDATE NOTICE";
                    case Languages.SORANI: return "UPDATE NOTICE";

                    default:
                        return "UPDATE NOTICE";
                }
            }
        }


        /// <summary>
        /// Uygulamanın yeni versiyonu yayınlandı.
        /// </summary>
        /// \n\n Güncellemeniz önerilir.
        public static string NewVersionReleased
        {
            get
            {
                // The "\n \n" between the sentences yields three lines, the middle one holding a
                // single space, so the output shows what looks like a blank line. For ENGLISH
                // these are "…released. ", " " and " It is recommended to update."
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Uygulamanın yeni versiyonu yayınlandı. \n \n Güncellemeniz önerilir.";
                    case Languages.ENGLISH: return "The new version of the application has been released. \n \n It is recommended to update.";
                    case Languages.ARABIC: return "تم إطلاق الإصدار الجديد من التطبيق. \n \n يوصى بالتحديث.";
                    case Languages.GERMANY: return "The new version of the application has been released. \n \n It is recommended to update.";
                    case Languages.SORANI: return "The new version of the application has been released. \n \n It is recommended to update.";

                    default:
                        return "The new version of the application has been released. \n \n It is recommended to update.";

                }
            }
        }

        /// <summary>
        /// Sunucu versiyonu cihazdaki versiyondan daha eski.
        /// </summary>
        /// \n \n  Sistem yöneticinizden sunucu tarafındaki uygulamanın güncellemesini talep edin.
        public static string ServerversionOlder
        {
            get
            {
                // TURKISH and ARABIC separate the two paragraphs with "\n \n", while ENGLISH uses
                // "\n\n". Both give a visually empty line, but only the first form puts a space on
                // it.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sunucu versiyonu cihazdaki versiyondan daha eski. \n \n  Sistem yöneticinizden sunucu tarafındaki uygulamanın güncellemesini talep edin.";
                    case Languages.ENGLISH: return "The server version is older than the version on the device. \n\n Request an update of the server-side application from your system administrator.";
                    case Languages.ARABIC: return "إصدار الخادم أقدم من الإصدار الموجود على الجهاز. \n \n اطلب تحديث التطبيق من جانب الخادم من مسؤول النظام.";
                    case Languages.GERMANY: return "The server version is older than the version on the device. \n\n Request an update of the server-side application from your system administrator.";
                    case Languages.SORANI: return "The server version is older than the version on the device. \n\n Request an update of the server-side application from your system administrator.";

                    default:
                        return "The server version is older than the version on the device. \n\n Request an update of the server-side application from your system administrator.";
                }
            }
        }

        /// <summary>
        /// A label with no placeholder and no trailing colon, so any date shown beside it is not
        /// part of this text.
        /// </summary>
        public static string UpdateExpiryDate
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Güncelleme son geçerlilik tarihi";
                    case Languages.ENGLISH: return "Expiry date for update";
                    case Languages.ARABIC: return "تاريخ انتهاء الصلاحية للتحديث";
                    case Languages.GERMANY: return "Expiry date for update";
                    case Languages.SORANI: return "Expiry date for update";

                    default:
                        return "Expiry date for update";
                }
            }
        }

        /// <summary>
        /// KALAN GÜN SAYISI
        /// </summary>
        public static string LastDaysRemaining
        {
            get
            {
                // Upper-case label with no number in it; a day count is not formatted into this
                // string.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "KALAN GÜN SAYISI";
                    case Languages.ENGLISH: return "LAST NUMBER OF DAYS";
                    case Languages.ARABIC: return "آخر عدد من الأيام";
                    case Languages.GERMANY: return "LAST NUMBER OF DAYS";
                    case Languages.SORANI: return "LAST NUMBER OF DAYS";

                    default:
                        return "LAST NUMBER OF DAYS";
                }
            }
        }

        /// <summary>
        /// Güncelleme sürenizi sona eriyor.
        /// </summary>
        public static string UpdatePeriodEnding
        {
            get
            {
                // One-sentence notice that the update period is running out. UpdatePeriodEnded
                // below is the upper-case text for a period that has already ended.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Güncelleme süreniz sona eriyor.";
                    case Languages.ENGLISH: return "Your update period is ending.";
                    case Languages.ARABIC: return "فترة التحديث الخاصة بك تنتهي.";
                    case Languages.GERMANY: return "Your update period is ending.";
                    case Languages.SORANI: return "Your update period is ending.";

                    default:
                        return "Your update period is ending.";
                }
            }
        }

        /// <summary>
        /// "GOOGLE PLAY"
        /// </summary>
        public static string GooglePlay
        {
            get
            {
                // Every case except ARABIC returns the store name in upper case; the getter does
                // not change it any further.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "GOOGLE PLAY";
                    case Languages.ENGLISH: return "GOOGLE PLAY";
                    case Languages.ARABIC: return "تطبيقات جوجل)(";
                    case Languages.GERMANY: return "GOOGLE PLAY";
                    case Languages.SORANI: return "GOOGLE PLAY";

                    default:
                        return "GOOGLE PLAY";
                }
            }
        }
        /// <summary>
        /// "APPLE STORE"
        /// </summary>
        public static string AppleStore
        {
            get
            {
                // Mirrors GooglePlay case for case, so for any one language both store names come
                // back in the same form.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "APPLE STORE";
                    case Languages.ENGLISH: return "APPLE STORE";
                    case Languages.ARABIC: return "متجر آبل)(";
                    case Languages.GERMANY: return "APPLE STORE";
                    case Languages.SORANI: return "APPLE STORE";

                    default:
                        return "APPLE STORE";
                }
            }
        }

        /// <summary>
        /// Güncelleme işlemi zamanında yapılmaz ve uygulama marketi (GOOGLE PLAY veya APPLE STORE) üzerinden mobil uygulamanızı
        /// güncellerseniz versiyon uyumsuzluğu ve HATALI KAYIT riski oluşacak ve uygulamayı KULLANAMAYACAKSINIZ.
        /// Sistem yöneticinizle irtibata geçmeniz önerilir.Güncelleme almak istemiyorsanız cihazınızın otomatik güncelleme ayarlarını kapatabilirsiniz.
        /// </summary>
        public static string UpdateWarning
        {
            get
            {
                // Each case except default passes its literal through string.Format with no
                // arguments. The literals hold no braces, so each result equals its literal. A "{"
                // or "}" put into one of them must be doubled, or the call throws FormatException.
                // The default branch returns its literal directly, so braces there need no
                // doubling.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return string.Format("Güncelleme işlemi zamanında yapılmaz ve uygulama marketi (GOOGLE PLAY veya APPLE STORE) üzerinden mobil uygulamanızı güncellerseniz versiyon uyumsuzluğu ve HATALI KAYIT riski oluşacak ve uygulamayı KULLANAMAYACAKSINIZ.\n\n Sistem yöneticinizle irtibata geçmeniz önerilir.\n\nGüncelleme almak istemiyorsanız cihazınızın otomatik güncelleme ayarlarını kapatabilirsiniz.");
                    case Languages.ENGLISH: return string.Format("If the update process is not done on time and you update your mobile application via GOOGLE PLAY / APPLE STORE, there will be a risk of version incompatibility and INCORRECT REGISTRATION and you will NOT be able to use the application.\n\n It is recommended that you contact your system administrator.\n\nIf you do not want to receive an update, you can turn off the automatic update settings of your device.");
                    case Languages.ARABIC: return string.Format("إذا لم تتم عملية التحديث في الوقت المحدد وقمت بتحديث تطبيق الهاتف المحمول الخاص بك من خلال سوق التطبيقات ، فسيكون هناك خطر عدم توافق الإصدار والتسجيل غير الصحيح ولن تتمكن من استخدام التطبيق. \n \n يوصى بذلك اتصل بمسؤول النظام. \n \n إذا كنت لا تريد تلقي تحديث ، يمكنك إيقاف تشغيل إعدادات التحديث التلقائي لجهازك.");
                    case Languages.GERMANY: return string.Format("If the update process is not done on time and you update your mobile application via GOOGLE PLAY / APPLE STORE, there will be a risk of version incompatibility and INCORRECT REGISTRATION and you will NOT be able to use the application.\n\n It is recommended that you contact your system administrator.\n\nIf you do not want to receive an update, you can turn off the automatic update settings of your device.");
                    case Languages.SORANI: return string.Format("If the update process is not done on time and you update your mobile application via GOOGLE PLAY / APPLE STORE, there will be a risk of version incompatibility and INCORRECT REGISTRATION and you will NOT be able to use the application.\n\n It is recommended that you contact your system administrator.\n\nIf you do not want to receive an update, you can turn off the automatic update settings of your device.");

                    default:
                        return "If the update process is not done on time and you update your mobile application via GOOGLE PLAY / APPLE STORE, there will be a risk of version incompatibility and INCORRECT REGISTRATION and you will NOT be able to use the application.\n\n It is recommended that you contact your system administrator.\n\nIf you do not want to receive an update, you can turn off the automatic update settings of your device.";
                }
            }
        }

        /// <summary>
        /// GÜNCELLEME SÜRESİ SONA ERDİ.
        /// </summary>
        public static string UpdatePeriodEnded
        {
            get
            {
                // Upper-case counterpart to UpdatePeriodEnding, stating that the period has
                // already ended rather than that it is ending.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "GÜNCELLEME SÜRESİ SONA ERDİ.";
                    case Languages.ENGLISH: return "THE UPDATE PERIOD ENDED.";
                    case Languages.ARABIC: return "انتهت فترة التحديث.";
                    case Languages.GERMANY: return "THE UPDATE PERIOD ENDED.";
                    case Languages.SORANI: return "THE UPDATE PERIOD ENDED.";

                    default:
                        return "THE UPDATE PERIOD ENDED.";
                }
            }
        }

        /// <summary>
        /// Sunucu tarafındaki program versiyonu ile mobil uygulamadaki program versiyonu birbirinden farklı.
        /// Bu durum uygulamanın düzgün şekilde çalışmasını engellemekte ve HATALI KAYIT yapılmasına sebebiyet vermektedir.
        /// Bu sebeplerden dolayı mobil uygulamanın kullanılması kısıtlanmıştır. Sistem yöneticinizle irtibata geçmeniz önerilir.
        /// </summary>
        public static string DiffrentVersionServerAndDevice
        {
            get
            {
                // Each text has four paragraphs separated by line breaks and ends with line breaks
                // of its own. For example, TURKISH ends with "\n \n " and ENGLISH with "\n\n", so
                // whatever is appended after it starts on a lower line.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Sunucu tarafındaki program versiyonu ile mobil uygulamadaki program versiyonu birbirinden farklı.\n\n Bu durum uygulamanın düzgün şekilde çalışmasını engellemekte ve HATALI KAYIT yapılmasına sebebiyet vermektedir.\n\nBu sebeplerden dolayı mobil uygulamanın kullanılması kısıtlanmıştır.\n \n Sistem yöneticinizle irtibata geçmeniz önerilir.\n \n ";
                    case Languages.ENGLISH: return "The program version on the server side and the program version on the mobile application are different from each other.\n\n This prevents the application from working properly and causes WRONG RECORDING.\n\nFor these reasons, the use of the mobile application is restricted.\n \n It is recommended to contact your system administrator .\n\n";
                    case Languages.ARABIC: return "يختلف إصدار البرنامج الموجود على جانب الخادم وإصدار البرنامج الموجود على تطبيق الهاتف المحمول عن بعضهما البعض. \n \n هذا يمنع التطبيق من العمل بشكل صحيح ويؤدي إلى تسجيل خطأ. \n \n لهذه الأسباب ، فإن استخدام تطبيق الهاتف المحمول مقيد. \n \n من المستحسن الاتصال بمسؤول النظام. \n \n";
                    case Languages.GERMANY: return "The program version on the server side and the program version on the mobile application are different from each other.\n\n This prevents the application from working properly and causes WRONG RECORDING.\n\nFor these reasons, the use of the mobile application is restricted.\n \n It is recommended to contact your system administrator .\n\n";
                    case Languages.SORANI: return "The program version on the server side and the program version on the mobile application are different from each other.\n\n This prevents the application from working properly and causes WRONG RECORDING.\n\nFor these reasons, the use of the mobile application is restricted.\n \n It is recommended to contact your system administrator .\n\n";

                    default:
                        return "The program version on the server side and the program version on the mobile application are different from each other.\n\n This prevents the application from working properly and causes WRONG RECORDING.\n\nFor these reasons, the use of the mobile application is restricted.\n \n It is recommended to contact your system administrator .\n\n";
                }
            }
        }

        //************************************************************************
        public static string Sample
        {
            get
            {
                // Every branch, default included, returns the same empty string, so this property
                // yields empty text whatever language is stored.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "";
                    case Languages.ENGLISH: return "";
                    case Languages.ARABIC: return "";
                    case Languages.GERMANY: return "";
                    case Languages.SORANI: return "";

                    default:
                        return "";
                }
            }
        }
    }
}
