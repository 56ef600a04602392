/*
 * Describes a currency by its number, code and name, plus a type code and type name, all as plain
 * read-write properties. Every string starts empty and the number starts at 0.
 */
namespace PriroVik.EntityMain.Currency
{
    public class eCurrencyCode
    {
        private int _CURNUMBER;
        private string _CURCODE;
        private string _CURNAME;
        private string _CURTYPECODE;
        private string _CURTYPENAME;

        public eCurrencyCode()
        {
            CURNUMBER = 0;
            CURCODE = "";
            CURNAME = "";
            CURTYPECODE = "";
            CURTYPENAME = "";
        }

        public int CURNUMBER
        {
            get
            {
                return _CURNUMBER;
            }
            set
            {
                _CURNUMBER = value;
            }
        }

        /// <summary>
        /// None of the string getters replace null, so a null set by a caller comes back unchanged.
        /// Code reading these values must handle null itself.
        /// </summary>
        public string CURCODE
        {
            get
            {
                return _CURCODE;
            }
            set
            {
                _CURCODE = value;
            }
        }

        public string CURNAME
        {
            get
            {
                return _CURNAME;
            }
            set
            {
                _CURNAME = value;
            }
        }

        public string CURTYPECODE
        {
            get
            {
                return _CURTYPECODE;
            }
            set
            {
                _CURTYPECODE = value;
            }
        }

        public string CURTYPENAME
        {
            get
            {
                return _CURTYPENAME;
            }
            set
            {
                _CURTYPENAME = value;
            }
        }
    }
}
