/*
 * Carries login request data for a mobile user: language, company, user name, password, device
 * code, version number and a flag saying whether the request comes from the login screen. The four
 * string properties never return null, because each getter substitutes an empty string for a null
 * backing field without storing it, so a null set earlier stays in the field. The constructor
 * starts Language at Languages.TURKISH, Company at null and the flag at false.
 */
using MobileLanguages;
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.User
{
    /// <summary>
    /// UserSPUpMobile storedProcedure'i icin kullanilan veritiplerini içeren alanlar.
    /// </summary>
    public class UserSP
    {
        public UserSP() {
            this.Language = Languages.TURKISH;
            // Company is left null, so code that reads its members needs an assigned company
            // first.
            this.Company = null;
            this.UserName = "";
            this.Password = "";
            this.DeviceCode = "";
            this.VersionNumber = "";
            this.IsFromLoginScreen = false;
        }

        private Languages _Language;
        public Languages Language {
            get { return _Language; }
            set { _Language = value; }
        }

        private bool _isFromLoginScreen;
        public bool IsFromLoginScreen {
            get { return _isFromLoginScreen; }
            set { _isFromLoginScreen = value; }
        }

        private eCompanyInfo _Company;
        public eCompanyInfo Company {
            get { return _Company; }
            set { _Company = value; }
        }

        /// <summary>
        /// PriroVik Mobile'a giris yapan kullanıcının loginName'i
        /// </summary>
        private string _UserName;
        public string UserName
        {
            get
            {
                // Returning an empty string for null lets callers pass the value on or compare it
                // without a null check; for example, after UserName = null the getter returns an
                // empty string while the field still holds null.
                if (_UserName != null)
                    return _UserName;
                else
                    return "";
            }
            set { _UserName = value; }
        }

        /// <summary>
        /// PriroVik Mobile'a giris yapan kullanıcının sifresi
        /// </summary>
        private string _Password;
        public string Password
        {
            get {
                if (_Password != null)
                    return _Password;
                else
                    return "";
            }
            set { _Password = value; }
        }


        private string _DeviceCode;
        public string DeviceCode
        {
            get { 
                if(_DeviceCode!=null)
                    return _DeviceCode;
                else
                    return "";
            }
            set { _DeviceCode = value; }
        }

        private string _VersionNumber;
        public string VersionNumber
        {
            get { 
                if(_VersionNumber!=null)
                    return _VersionNumber;
                else
                    return "";
            }
            set { _VersionNumber = value; }
        }
    }
}
