/*
 * Supplies general application messages in one selectable language, covering logout, the favorites
 * list, update and delivery starts, document transfer, customer card checks, device approval,
 * barcode scanning, deletion and license notices. It follows lngLogin's pattern but keeps its own
 * static field. Constructing lngMainMessage passes the language to LanguageBase and then stores
 * it, and each static property switches on that stored value. The latest construction sets the
 * language for all later reads, independently of lngLogin, and values without their own case get
 * the same text as ENGLISH.
 */
using System.Linq;

namespace MobileLanguages.Language.Main
{
    public class lngMainMessage: LanguageBase
    {

        /// <summary>
        /// Language slot kept apart from lngLogin's. If a program builds only one of the two
        /// classes, the other keeps reading the default Languages value.
        /// </summary>
        private static Languages _SelectedLanguage;

        /// <summary>
        /// Only the constructor writes through this property in this class; the getters read it on
        /// every call.
        /// </summary>
        protected static Languages SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }
        /// <summary>
        /// LanguageBase receives LNG first. The static value changes only after the base
        /// constructor returns normally.
        /// </summary>
        public lngMainMessage(Languages LNG)
            : base(LNG)
        {
            // Example: new lngMainMessage(Languages.SORANI) makes EmptyFavorites return the SORANI
            // text for all callers until another instance is built with a different value.
            SelectedLanguage = LNG;
        }

        //************************************************************************


      
        /// <summary>
        /// Progamdan Çıkış Yapıyorsunuz
        /// </summary>
        public static string LogoutMessage
        {
            get
            {
                // A logout notice that only states the action. Unlike FavoritesRemoveQuestion, it
                // asks the reader nothing.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Programdan çıkış yapıyorsunuz.";
                    case Languages.ENGLISH: return "You are leaving the program.";
                    case Languages.ARABIC: return "أنت تغادر البرنامج";
                    case Languages.GERMANY: return "You are leaving the program.";
                    case Languages.SORANI: return "لەبەرنامەکە دەچیتە دەرەوە";

                    default:
                        return "You are leaving the program.";
                }
            }
        }

        /// <summary>
        /// Favori listesi boş.
        /// </summary>
        public static string EmptyFavorites
        {
            get
            {
                // Text for a favorites list with no entries. It states the condition only and
                // names no action to fill the list.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Favori listesi boş.";
                    case Languages.ENGLISH: return "Favorite list is empty.";
                    case Languages.ARABIC: return "قائمة المفضلة فارغة";
                    case Languages.GERMANY: return "Favorite list is empty.";
                    case Languages.SORANI: return "لیستی دڵخوازەکان بەتاڵە";

                    default:
                        return "Favorite list is empty.";
                }
            }
        }

        /// <summary>
        /// Favori menüsüne başarıyla eklendi
        /// </summary>
        public static string FavoritesAdded
        {
            get
            {
                // FavoritesAdded and FavoritesRemoved form a pair of success confirmations. Each
                // reports a finished change in past tense.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Favori menüsüne başarıyla eklendi.";
                    case Languages.ENGLISH: return "Added to favorite menu successfully.";
                    case Languages.ARABIC: return "تمت الإضافة إلى القائمة المفضلة بنجاح";
                    case Languages.GERMANY: return "Added to favorite menu successfully.";
                    case Languages.SORANI: return "بەسەرکەوتوویی لە لیستی دڵخوازەکان زیادکرا";

                    default:
                        return "Added to favorite menu successfully.";
                }
            }
        }

        /// <summary>
        /// Favori menüsünden kaldırıldı
        /// </summary>
        public static string FavoritesRemoved
        {
            get
            {
                // Success counterpart to FavoritesAdded. Its TURKISH text adds "başarıyla" just as
                // the ENGLISH text adds "successfully".
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Favori menüsünden başarıyla kaldırıldı.";
                    case Languages.ENGLISH: return "Removed successfully from favorite menu.";
                    case Languages.ARABIC: return "تمت إزالته بنجاح من القائمة المفضلة";
                    case Languages.GERMANY: return "Removed successfully from favorite menu.";
                    case Languages.SORANI: return "بەسەرکەوتووی لە لیستی دڵخوازەکان سڕایەوە";

                    default:
                        return "Removed successfully from favorite menu.";
                }
            }
        }
        /// <summary>
        ///  Favori menüsünden kaldırılışın mı? .
        /// </summary>
        public static string FavoritesRemoveQuestion
        {
            get
            {
                // Returns only the prompt text for removing a favorite. The yes or no answer is
                // handled wherever the prompt is shown, not in this getter.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Favori listesinden kaldırılısın mı?.";
                    case Languages.ENGLISH: return "Remove from favorite list ?";
                    case Languages.ARABIC: return "حذف من القائمة المفضلة؟";
                    case Languages.GERMANY: return "Remove from favorite list ?";
                    case Languages.SORANI: return "ئایا لە لیستی دڵخوازەکان رەشبکرێتەوە؟ ";

                    default:
                        return "Remove from favorite list ?";
                }
            }
        }

        
        /// <summary>
        /// Update Starting
        /// </summary>
        public static string UpdateStartingMessage
        {
            get
            {
                // Announces in future tense that an update will start; UpdateCompleted is the text
                // reporting that the data update finished.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Güncelleme işlemi başlatılacaktır.";
                    case Languages.ENGLISH: return "The update process will start.";
                    case Languages.ARABIC: return "ستبدأ عملية التحديث";
                    case Languages.GERMANY: return "The update process will start.";
                    case Languages.SORANI: return "کرداری نوێبوونەوە دەستپێدەکات";

                    default:
                        return "The update process will start.";
                }
            }
        }

        /// <summary>
        /// Delivery Starting
        /// </summary>
        public static string DeliveryStartingMessage
        {
            get
            {
                // Like UpdateStartingMessage, this announces in future tense a process that has
                // not begun, here the delivery process.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Teslimat işlemi başlatılacaktır.";
                    case Languages.ENGLISH: return "The delivery process will start.";
                    case Languages.ARABIC: return "ستبدأ عملية التسليم.";
                    case Languages.GERMANY: return "The delivery process will start.";
                    case Languages.SORANI: return "کرداری ناردن دەستپێدەکات";

                    default:
                        return "The delivery process will start.";
                }
            }
        }

        public static string UnTransferredDocumentsFoundMessage
        {
            get
            {
                // Two sentences: a statement that untransferred documents exist, then a yes or no
                // question about transferring them. The text therefore fits a confirmation prompt
                // rather than a plain notice.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Transfer edilmemiş fişler mevcut.Fişleri transfer etmek ister misiniz ?.";
                    case Languages.ENGLISH: return "There are documents that have not been transferred. Would you like to transfer documents?";
                    case Languages.ARABIC: return "هناك وثائق لم يتم نقلها. هل ترغب في نقل المستندات؟";
                    case Languages.GERMANY: return "There are documents that have not been transferred. Would you like to transfer documents?";
                    case Languages.SORANI: return "پسولەی  نەنێردراوت هەیە، ئایا دەتەوێت بنێردرێت؟";

                    default:
                        return "There are documents that have not been transferred. Would you like to transfer documents?";
                }
            }
        }

        public static string UpdateCompleted
        {
            get
            {
                // Short past-tense text reporting that the data was updated. It says nothing of
                // how many records changed.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Veriler güncellendi";
                    case Languages.ENGLISH: return "Data updated";
                    case Languages.ARABIC: return "تحديث البيانات";
                    case Languages.GERMANY: return "Data updated";
                    case Languages.SORANI: return "زانیارییەکان نوێکرایەوە";

                    default:
                        return "Data updated";
                }
            }
        }
        public static string DocumentsWillBeTransfer
        {
            get
            {
                // First text of the transfer group: it announces the transfer in future tense,
                // ahead of TransferringDocuments.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fişler transfer edilecektir.";
                    case Languages.ENGLISH: return "Documents will be transferred.";
                    case Languages.ARABIC: return "سيتم نقل المستندات";
                    case Languages.GERMANY: return "Documents will be transferred.";
                    case Languages.SORANI: return "پسولەکان لەگواستنەوەن";

                    default:
                        return "Documents will be transferred.";
                }
            }
        }
        public static string TransferringDocuments
        {
            get
            {
                // Progress text for a transfer under way. The ENGLISH text has no closing period,
                // while the TURKISH text ends with one.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fişler transfer ediliyor.";
                    case Languages.ENGLISH: return "Transferring documents";
                    case Languages.ARABIC: return "نقل المستندات";
                    case Languages.GERMANY: return "Transferring documents";
                    case Languages.SORANI: return "پسولەکان دەگوازرێنەوە";

                    default:
                        return "Transferring documents";
                }
            }
        }
        public static string NoDocumentsForTransfer
        {
            get
            {
                // Text for the case where no document is waiting, as opposed to
                // UnTransferredDocumentsFoundMessage, which reports that some exist.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Transfer edilecek fiş bulunamadı.";
                    case Languages.ENGLISH: return "No documents to transfer";
                    case Languages.ARABIC: return "لا توجد وثائق لنقلها";
                    case Languages.GERMANY: return "No documents to transfer";
                    case Languages.SORANI: return "هیچ پسولەیەک نەدۆراوە بۆ گواستنەوە";

                    default:
                        return "No documents to transfer";
                }
            }
        }
        public static string CheckingCustomerCard
        {
            get
            {
                // Progress text for checking customer cards, phrased in the present continuous
                // like TransferringDocuments.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Cari kartlar kontrol ediliyor.";
                    case Languages.ENGLISH: return "Checking customer cards";
                    case Languages.ARABIC: return "التحقق من بطاقات العملاء";
                    case Languages.GERMANY: return "Checking customer cards";
                    case Languages.SORANI: return "هەژمارە جارییەکان دەپشکندرێت";

                    default:
                        return "Checking customer cards";
                }
            }
        }
        public static string UnApprovedDeviceNotFound
        {
            get
            {
                // Empty-result text for a search that found no device waiting for approval.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Onay bekleyen cihaz bulunamadı.";
                    case Languages.ENGLISH: return "Unapproved device not found";
                    case Languages.ARABIC: return "لا توجد أجهزة تنتظر قبولها";
                    case Languages.GERMANY: return "Unapproved device not found";
                    case Languages.SORANI: return "هیچ ئامێرێک نەدۆزرایەوە بۆ قەبوڵکردن";

                    default:
                        return "Unapproved device not found";
                }
            }
        }
        public static string FocusCameraMessage
        {
            get
            {
                // Two-sentence instruction: place the camera over the barcode label, then wait for
                // it to focus. The SORANI literal ends with a trailing space.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Cihaz kamerasını barkod etiketinin üzerine getirin. Kameranın odaklanmasını bekleyin.";
                    case Languages.ENGLISH: return "Hold the device camera over the barcode label. Wait for the camera to focus.";
                    case Languages.ARABIC: return "امسك كاميرا الجهاز فوق ملصق الباركود. انتظر الكاميرا للتركيز";
                    case Languages.GERMANY: return "Hold the device camera over the barcode label. Wait for the camera to focus.";
                    case Languages.SORANI: return "کامێرای ئامێرەکە بخە سەر بارکۆدەکە. چاوەروانی روونی کامێراکە بکە. ";
                    default:
                        return "Hold the device camera over the barcode label. Wait for the camera to focus.";
                }
            }
        }
        public static string DeleteOperationStarting
        {
            get
            {
                // Announces that deletion is starting. It names no item and no count, since the
                // getter takes no argument.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Silme işlemi başlıyor.";
                    case Languages.ENGLISH: return "Deletion is starting.";
                    case Languages.ARABIC: return "بدأ الحذف.";
                    case Languages.GERMANY: return "Deletion is starting.";
                    case Languages.SORANI: return "کرداری سڕینەوە دەستپێدەکات";

                    default:
                        return "Deletion is starting.";
                }
            }
        }


        public static string DemoLicence
        {
            get
            {
                // License notice in two sentences; in TURKISH the second sentence is written in
                // capitals.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Demo kullanım lisansıdır. PARA İLE SATILAMAZ.";
                    case Languages.ENGLISH: return "This is a demo license. It cannot be sold for money.";
                    case Languages.ARABIC: return "هذه رخصة تجريبية. لا يمكن بيعها مقابل المال.";
                    case Languages.GERMANY: return "This is a demo license. It cannot be sold for money.";
                    case Languages.SORANI: return "This is a demo license. It cannot be sold for money.";
                    default:
                        return "This is a demo license. It cannot be sold for money.";
                }
            }
        }
        public static string ResellerLicence
        {
            get
            {
                // Same two-sentence form as DemoLicence, for the reseller internal-use license,
                // again with the TURKISH second sentence in capitals.
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Bayi iç kullanım lisansıdır. PARA İLE SATILAMAZ.";
                    case Languages.ENGLISH: return "This is a reseller internal use license. It cannot be sold for money.";
                    case Languages.ARABIC: return "هذا هو ترخيص الاستخدام الداخلي للموزع. لا يمكن بيعها مقابل المال.";
                    case Languages.GERMANY: return "This is a reseller internal use license. It cannot be sold for money.";
                    case Languages.SORANI: return "This is a reseller internal use license. It cannot be sold for money.";
                    default:
                        return "This is a reseller internal use license. It cannot be sold for money.";
                }
            }
        }


        public static string Sample
        {
            get
            {
                // Every branch, default included, returns the same empty string, so the result
                // does not depend on the stored language.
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
