/*
 * eSpecodes holds one record with CODETYPE and SPECODETYPE integers, a SPECODE text, its
 * DEFINITION_ and five SPETYP integers, all starting at zero or empty. eSpecodeSP pairs a company
 * with nullable CodeType and SpecodeType, a Specode text and a SpecodeNumber. Only eSpecodes
 * protects its text members against null.
 */
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.Common.Specodes
{
    public class eSpecodes
    {
        public eSpecodes()
        {
            LOGICALREF = 0;
            CODETYPE = 0;
            SPECODETYPE = 0;
            SPECODE = "";
            DEFINITION_ = "";
            SPETYP1 = 0;
            SPETYP2 = 0;
            SPETYP3 = 0;
            SPETYP4 = 0;
            SPETYP5 = 0;
        }

        private int _LOGICALREF;
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }

        private int _CODETYPE;
        public int CODETYPE
        {
            get { return _CODETYPE; }
            set { _CODETYPE = value; }
        }

        private int _SPECODETYPE;
        public int SPECODETYPE
        {
            get { return _SPECODETYPE; }
            set { _SPECODETYPE = value; }
        }

        private string _SPECODE;
        public string SPECODE
        {
            // A stored null becomes an empty string here, the same as in DEFINITION_.
            get
            {
                if (_SPECODE != null)
                    return _SPECODE;
                else
                    return "";
            }
            set { _SPECODE = value; }
        }

        private string _DEFINITION_;
        public string DEFINITION_
        {
            get
            {
                if (_DEFINITION_ != null)
                    return _DEFINITION_;
                else
                    return "";
            }
            set { _DEFINITION_ = value; }
        }

        /// <summary>
        /// The five SPETYP members are separate ints rather than an array, so any code reading them
        /// must name each one. All five start at 0.
        /// </summary>
        private int _SPETYP1;
        public int SPETYP1
        {
            get { return _SPETYP1; }
            set { _SPETYP1 = value; }
        }

        private int _SPETYP2;
        public int SPETYP2
        {
            get { return _SPETYP2; }
            set { _SPETYP2 = value; }
        }

        private int _SPETYP3;
        public int SPETYP3
        {
            get { return _SPETYP3; }
            set { _SPETYP3 = value; }
        }

        private int _SPETYP4;
        public int SPETYP4
        {
            get { return _SPETYP4; }
            set { _SPETYP4 = value; }
        }

        private int _SPETYP5;
        public int SPETYP5
        {
            get { return _SPETYP5; }
            set { _SPETYP5 = value; }
        }
    }

    public class eSpecodeSP
    {
        public eSpecodeSP()
        {
            Company = null;
            Specode = "";
        }

        private eCompanyInfo _Company;
        public eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        /// <summary>
        /// Because this is nullable, null is distinct from 0: an unset CodeType reads as null, and
        /// 0 appears only if a caller assigns it.
        /// </summary>
        private int? _CodeType;
        public int? CodeType
        {
            get { return _CodeType; }
            set { _CodeType = value; }
        }

        private int? _SpecodeType;
        public int? SpecodeType
        {
            get { return _SpecodeType; }
            set { _SpecodeType = value; }
        }

        /// <summary>
        /// Unlike eSpecodes.SPECODE, this getter has no null fallback, so after null is assigned it
        /// returns null rather than "".
        /// </summary>
        private string _Specode;
        public string Specode
        {
            get { return _Specode; }
            set { _Specode = value; }
        }

        /// <summary>
        /// SpecodeNumber is not set in the constructor. As a plain int it starts at 0, unlike the
        /// two nullable type fields, which start null.
        /// </summary>
        private int _SpecodeNumber;
        public int SpecodeNumber
        {
            get { return _SpecodeNumber; }
            set { _SpecodeNumber = value; }
        }
    }
}
