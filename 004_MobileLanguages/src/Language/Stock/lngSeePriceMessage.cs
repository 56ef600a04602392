/*
 * Gives the price-screen message in the language last passed to this class's constructor. The
 * constructor stores that language in a static field, and the static property switches on it at
 * each read, falling back to the English text for any other value.
 */
namespace MobileLanguages.Language.Stock
{
    /// Fiyat gör ekranı mesajları
    public class lngSeePriceMessage : LanguageBase
    {
        /// <summary>
        /// Static and private, so one value serves every reader of this class and is not shared
        /// with the other lng classes, which declare their own.
        /// </summary>
        private static Languages _SelectedLanguage;
        protected static Languages SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set { _SelectedLanguage = value; }
        }

        public lngSeePriceMessage(Languages LNG) : base(LNG)
        {
            SelectedLanguage = LNG;
        }

        public static string DefinitionNoFoundMessage
        {
            get
            {
                switch (SelectedLanguage)
                {
                    case Languages.TURKISH: return "Fiyat tanımı bulunamadı.";
                    case Languages.ENGLISH: return "No price definition found.";
                    case Languages.ARABIC: return "لم يتم العثور على تعريف السعر.";
                    case Languages.GERMANY: return "Keine Preisdefinition gefunden.";
                    case Languages.SORANI: return "هیچ پێناسەیەکی نرخ نەدۆزرایەوە.";
                    default: return "No price definition found.";
                }
            }
        }
    }
}
