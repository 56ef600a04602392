using System;

namespace PriroVik
{
    /// <summary>
    /// Platformun verdiği kültür metnini ("en-US", "tr_TR", "gsw") parçalar.
    /// </summary>
    public class PlatformCulture
    {
        public PlatformCulture(string platformCultureString)
        {
            if (string.IsNullOrEmpty(platformCultureString))
                throw new ArgumentException("Expected culture identifier", nameof(platformCultureString));

            // Android "tr_TR" yazar, .NET "tr-TR" bekler
            var dotnetCulture = platformCultureString.Replace("_", "-");
            // Ordinal search ignores culture rules. With no dash, or a dash at index 0, the whole
            // text is kept: "tr_TR" gives "tr", "gsw" stays "gsw".
            var dashIndex = dotnetCulture.IndexOf("-", StringComparison.Ordinal);
            LanguageCode = dashIndex > 0 ? dotnetCulture.Substring(0, dashIndex) : dotnetCulture;
        }

        public string LanguageCode { get; private set; }
    }
}
