using System;
using System.Globalization;
using System.Threading;
using Android.Content.Res;
using Android.OS;

namespace PriroVik.Droid.Language
{
    public class Locale_Android : ILocale
    {
        /// <summary>
        /// LNG is an Android locale string such as "en_US". Resolution order is the mapped full
        /// name, then the language-only fallback, then "tr".
        /// </summary>
        public System.Globalization.CultureInfo GetCurrentCultureInfo(string LNG)
        {
            var androidLocale = LNG;
            // Android separates with underscores and .NET with hyphens; for example, "pt_BR"
            // becomes "pt-BR".
            var netLanguage = androidLocale.Replace("_", "-"); // turns it into "en-US"
            netLanguage = AndroidToDotnetLanguage(netLanguage);
            System.Globalization.CultureInfo ci = null;
            try
            {
                ci = new System.Globalization.CultureInfo(netLanguage);
            }
            catch (CultureNotFoundException exc1) //locale not valid .NET culture (eg. "en-ES" : English in Spain)
            {
                try
                {
                    var fallback = ToDotnetFallbackLanguage(new PlatformCulture(netLanguage));
                    System.Console.WriteLine(netLanguage + " failed, trying " + fallback + " (" + exc1.Message + ")");
                    ci = new System.Globalization.CultureInfo(fallback);
                }
                catch (CultureNotFoundException ex2) //language not valid .NET culture, falling back to Turkish
                {
                    System.Console.WriteLine(netLanguage + " couldn't be set, using 'en' (" + ex2.Message + ")");
                    // The last resort is the neutral Turkish culture "tr".
                    ci = new System.Globalization.CultureInfo("tr");
                }
            }
            return ci;
        }

        /// <summary>
        /// Sets both the formatting culture and the UI culture, on the current thread only.
        /// </summary>
        public void SetLocale(System.Globalization.CultureInfo ci)
        {
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        /// <summary>
        /// Maps Android locale names that .NET rejects to the nearest name it accepts. Any other
        /// name passes through unchanged.
        /// </summary>
        string AndroidToDotnetLanguage(string androidLanguage)
        {
            System.Console.WriteLine("Android Language:" + androidLanguage);
            var netLanguage = androidLanguage;
            switch (androidLanguage)
            {
                // "ms-BN" or "ms-MY" or "ms-SG" not supported .NET culture"
                case "ms-BN":   // (Malaysian - Brunei)
                case "ms-MY":   // (Malaysian - Malaysia)
                case "ms-SG":   // (Malaysian - Singapore)
                    netLanguage = "ms"; // closest supported
                    break;
                // Android reports Indonesian with the legacy Java code "in", while .NET expects
                // "id".
                case "in-ID":  // "in-ID" for Indonesian (Indonesia).
                    netLanguage = "id-ID";
                    break;
                //  "gsw-CH" 	German (Switzerland) not supported .NET culture => use "de-CH"
                case "gsw-CH":
                    netLanguage = "de-CH";
                    break;
            }
            System.Console.WriteLine(".NET Language/Locale:" + netLanguage);
            return netLanguage;
        }

        string ToDotnetFallbackLanguage(PlatformCulture platCulture)
        {
            System.Console.WriteLine(".NET Fallback Language:" + platCulture.LanguageCode); //use the first part of the identifier (two chars, usually);
            var netLanguage = platCulture.LanguageCode;
            switch (platCulture.LanguageCode)
            {
                // "gsw-CH" 	German (Switzerland) not supported .NET culture => use "de-CH"
                case "gsw":
                    netLanguage = "de-CH";
                    break;
            }
            System.Console.WriteLine(".NET Fallback Language/Locale:" + netLanguage + " (application-specific)");
            return netLanguage;
        }
    }
}
