using SQLite;

namespace PriroVik.Model.LocalDB
{
    /// <summary>
    /// Giriş ayarları (LoginDB/LoginSettings.db3): servis adresleri, kullanıcı, dil, aktif şirket
    /// </summary>
    public class LoginSettings
    {
        public LoginSettings()
        {
            // With an AutoIncrement key, the insert lets SQLite choose the ID, so this 0 is only a
            // placeholder until the row is stored.
            ID = 0;
            LocalAdress = "http://";
            Wan1Adress = "http://";
            Wan2Adress = "http://";
            Wan3Adress = "http://";
            PrinterLocalAdress = "http://";
            PrinterWan1Adress = "http://";
            PrinterWan2Adress = "http://";
            PrinterWan3Adress = "http://";
            ActiveAdress = "Lan";
            FontSize = "Micro";
            Code = "";
            Name = "";
            Surname = "";
            UserPassword = "";
            DefaultCurrencyCode = "";
            ServerVersion = "";
            SysDatabase = "";
            CompanyDatabase = "";
            CompanyNumber = "";
            PeriodNumber = "";
            PreviousCompanyDatabase = "";
            PreviousCompanyNumber = "";
            PreviousPeriodNumber = "";
        }

        /// <summary>
        /// LoginManager.Insert deletes all rows before it inserts, so the table holds at most one
        /// row. With AUTOINCREMENT, SQLite does not reuse IDs, so readers should not expect this
        /// row's ID to be 1.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        #region Servis Adresleri
        /// <summary>
        /// These four slots pair with ActiveAdress (Lan, Wan1, Wan2, Wan3), which names the slot in
        /// use. The printer addresses below follow the same four slots.
        /// </summary>
        public string LocalAdress { get; set; }
        public string Wan1Adress { get; set; }
        public string Wan2Adress { get; set; }
        public string Wan3Adress { get; set; }
        public string PrinterLocalAdress { get; set; }
        public string PrinterWan1Adress { get; set; }
        public string PrinterWan2Adress { get; set; }
        public string PrinterWan3Adress { get; set; }
        /// <summary>
        /// Lan, Wan1, Wan2, Wan3
        /// </summary>
        public string ActiveAdress { get; set; }
        /// <summary>
        /// 0 Online, 1 Offline, 2 Hibrit (SegConnectionTypeControl sırası)
        /// </summary>
        public int UsageType { get; set; }
        /// <summary>
        /// Starts as empty text until a value is stored.
        /// </summary>
        public string ServerVersion { get; set; }
        #endregion

        #region Kullanıcı
        public string Code { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string UserPassword { get; set; }
        public bool isRemember { get; set; }
        public bool isFirstLogin { get; set; }
        #endregion

        #region Görünüm
        /// <summary>
        /// Plain ints with no enum in the code, so the default 0 selects whichever order the list
        /// pages map to zero.
        /// </summary>
        public int StockOrderBy { get; set; }
        public int CustomerOrderBy { get; set; }
        /// <summary>
        /// Micro, Small, Medium
        /// </summary>
        public string FontSize { get; set; }
        /// <summary>
        /// pickerLanguage sırası (0 Türkçe, 1 İngilizce ...)
        /// </summary>
        public int Language { get; set; }
        public bool LanguageSupport { get; set; }
        /// <summary>
        /// Lisans bitiş uyarısının kaç gün önce başlayacağı
        /// </summary>
        public int WarningDayType { get; set; }
        #endregion

        #region Şirket
        /// <summary>
        /// Held as an int, while the company and period numbers below are strings that the
        /// constructor starts empty.
        /// </summary>
        public int CompanyID { get; set; }
        public string SysDatabase { get; set; }
        public string CompanyDatabase { get; set; }
        public string CompanyNumber { get; set; }
        public string PeriodNumber { get; set; }
        /// <summary>
        /// The previous company fields are separate columns beside the current ones, and the
        /// constructor starts both sets empty.
        /// </summary>
        public string PreviousCompanyDatabase { get; set; }
        public string PreviousCompanyNumber { get; set; }
        public string PreviousPeriodNumber { get; set; }
        public string DefaultCurrencyCode { get; set; }
        /// <summary>
        /// Starts at 0, beside the currency code, which starts as empty text.
        /// </summary>
        public int DefaultCurrencyNumber { get; set; }
        #endregion
    }
}
