/*
 * Pairs a source and a target company with a set of boolean flags, one per group of settings.
 * Every flag starts false, so a default instance selects no group, and a caller must switch on
 * each group it wants included.
 */
namespace PriroVik.EntityMain.Common.Company
{
    public class eCopyCompany
    {
        /// <summary>
        /// Both companies start null. Every flag except BluetoothDesigns is reset here, and that
        /// one still starts false because it is a bool field.
        /// </summary>
        public eCopyCompany()
        {
            SourceCompany = null;
            TargetCompany = null;
            GeneralSettings = false;
            AuthorizationSettings = false;
            UserSettings = false;
            EmailSettings = false;
            DocumentNumber = false;
            VisitSettings = false;
            PrinterSettings = false;
            DesignSettings = false;
            PrinterSections = false;
            ItemPictures = false;
        }

        /// <summary>
        /// The setter stores the reference, so the same eCompanyInfo instance may be shared with
        /// other objects, and changes made to it are seen here.
        /// </summary>
        private eCompanyInfo _SourceCompany;
        public eCompanyInfo SourceCompany
        {
            get { return _SourceCompany; }
            set { _SourceCompany = value; }
        }

        private eCompanyInfo _TargetCompany;
        public eCompanyInfo TargetCompany
        {
            get { return _TargetCompany; }
            set { _TargetCompany = value; }
        }

        private bool _GeneralSettings;
        public bool GeneralSettings
        {
            get { return _GeneralSettings; }
            set { _GeneralSettings = value; }
        }

        private bool _AuthorizationSettings;
        public bool AuthorizationSettings
        {
            get { return _AuthorizationSettings; }
            set { _AuthorizationSettings = value; }
        }

        private bool _UserSettings;
        public bool UserSettings
        {
            get { return _UserSettings; }
            set { _UserSettings = value; }
        }

        private bool _EmailSettings;
        public bool EmailSettings
        {
            get { return _EmailSettings; }
            set { _EmailSettings = value; }
        }

        private bool _DocumentNumber;
        public bool DocumentNumber
        {
            get { return _DocumentNumber; }
            set { _DocumentNumber = value; }
        }

        private bool _VisitSettings;
        public bool VisitSettings
        {
            get { return _VisitSettings; }
            set { _VisitSettings = value; }
        }

        private bool _PrinterSettings;
        public bool PrinterSettings
        {
            get { return _PrinterSettings; }
            set { _PrinterSettings = value; }
        }

        private bool _DesignSettings;
        public bool DesignSettings
        {
            get { return _DesignSettings; }
            set { _DesignSettings = value; }
        }

        /// <summary>
        /// This flag is not listed in the constructor. It relies on the bool default of false, so
        /// it behaves like the other flags on a new instance.
        /// </summary>
        private bool _BluetoothDesigns;
        public bool BluetoothDesigns
        {
            get { return _BluetoothDesigns; }
            set { _BluetoothDesigns = value; }
        }

        private bool _PrinterSections;
        public bool PrinterSections
        {
            get { return _PrinterSections; }
            set { _PrinterSections = value; }
        }

        private bool _ItemPictures;
        public bool ItemPictures
        {
            get { return _ItemPictures; }
            set { _ItemPictures = value; }
        }
    }
}
