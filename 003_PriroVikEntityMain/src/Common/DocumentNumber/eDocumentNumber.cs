/*
 * eDocumentNumber keeps a module name, a prefix and a length. eDocumentSearchParams repeats those
 * three and adds a company, the ModuleNR and TRCODE integers, two flags and a DocumentNumberArea
 * text. Both types start with empty strings and a zero length, so a new instance has no prefix.
 */
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.Common.DocumentNumber
{
    public class eDocumentNumber
    {
        public eDocumentNumber()
        {
            ModuleName = "";
            Prefix = "";
            // The setter stores Length as given and accepts any int, including zero.
            Length = 0;
        }

        private string _ModuleName;
        public string ModuleName
        {
            get { return _ModuleName; }
            set { _ModuleName = value; }
        }

        private string _Prefix;
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }

        private int _Length;
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
    }

    public class eDocumentSearchParams
    {
        /// <summary>
        /// Company starts null and both flags start false. DocumentNumberArea is the only text
        /// member that starts non-empty.
        /// </summary>
        public eDocumentSearchParams()
        {
            Company = null;
            ModuleName = "";
            Prefix = "";
            ModuleNR = 0;
            TRCODE = 0;
            Length = 0;
            IsEDocument = false;
            IsDocumentNumberWillBeUpdate = false;
            // This defaults to the fixed text "FICHENO", so a caller that needs a different value
            // must set it after construction.
            DocumentNumberArea = "FICHENO";
        }

        private eCompanyInfo _Company;
        public eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        private string _ModuleName;
        public string ModuleName
        {
            get { return _ModuleName; }
            set { _ModuleName = value; }
        }

        private string _Prefix;
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }

        /// <summary>
        /// This repeats eDocumentNumber.Length. The two types share no base class, so values must
        /// be copied member by member between them.
        /// </summary>
        private int _Length;
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        private int _ModuleNR;
        public int ModuleNR
        {
            get { return _ModuleNR; }
            set { _ModuleNR = value; }
        }

        private int _TRCODE;
        public int TRCODE
        {
            get { return _TRCODE; }
            set { _TRCODE = value; }
        }

        private bool _isEDocument;
        public bool IsEDocument
        {
            get { return _isEDocument; }
            set { _isEDocument = value; }
        }

        private bool _isDocumentNumberWillBeUpdate;

        public bool IsDocumentNumberWillBeUpdate
        {
            get { return _isDocumentNumberWillBeUpdate; }
            set { _isDocumentNumberWillBeUpdate = value; }
        }

        private string _DocumentNumberArea;

        public string DocumentNumberArea
        {
            get { return _DocumentNumberArea; }
            set { _DocumentNumberArea = value; }
        }
    }
}
