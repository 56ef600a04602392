using System.Globalization;

namespace PriroVik
{
    /// <summary>
    /// Platforma özel dil/kültür servisi (Android tarafında Locale_Android).
    /// </summary>
    public interface ILocale
    {
        /// <summary>
        /// Returns the culture for the language given in LNG.
        /// </summary>
        CultureInfo GetCurrentCultureInfo(string LNG);

        void SetLocale(CultureInfo ci);
    }
}
