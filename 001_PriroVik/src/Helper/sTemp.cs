namespace PriroVik.Helper
{
    /// <summary>
    /// Geçici (oturum boyunca) tutulan değerler
    /// </summary>
    public static class sTemp
    {
        /// <summary>
        /// Null means no value has been set; the getter then falls back to the company default.
        /// </summary>
        private static string _SubAccountCurrentCodeStr;

        /// <summary>
        /// Yeni fişin döviz kodu (TRCURRCODE): atanmamışsa şirketin varsayılan döviz kodu
        /// </summary>
        public static string SubAccountCurrentCodeStr
        {
            get
            {
                if (_SubAccountCurrentCodeStr != null)
                    return _SubAccountCurrentCodeStr;
                // Never returns null: without an override it gives LocalDb's default currency
                // code, or "" when LocalDb or that code is null.
                return sData.LocalDb != null && sData.LocalDb.DefaultCurrencyCode != null ? sData.LocalDb.DefaultCurrencyCode : "";
            }
            // Assigning null brings the fallback back; an empty string is kept and returned as is.
            set { _SubAccountCurrentCodeStr = value; }
        }
    }
}
