/*
 * Holds one address record for a customer: numeric identifiers, a code and name, two address
 * lines, locality fields, phone, fax and e-mail, coordinates, and two further codes. Most string
 * properties share one rule: the setter stores whatever it is given, including null, and the
 * getter substitutes an empty string for null, so readers get a string without checking. The
 * constructor assigns every member except the two coordinate properties, which therefore start as
 * null.
 */
namespace PriroVik.EntityMain.Customer.CARD
{
    public class eCustomerAddress
    {
        /// <summary>
        /// ID, LOGICALREF and CLIENTREF are separate ints, and no link between them is enforced.
        /// Each starts at 0 and accepts any value, including negatives.
        /// </summary>
        private int _ID;
        private int _LOGICALREF;
        private int _CLIENTREF;
        private string _CODE;
        private string _NAME;
        private string _ADDR1;
        private string _ADDR2;
        private string _DISTRICT;
        private string _TOWN;
        private string _CITY;
        private string _COUNTRY;
        private string _TELNRS1;
        private string _TELNRS2;
        private string _FAXNR;
        private string _EMAILADDR;
        private string _LATITUTE;
        private string _LONGITUDE;
        private string _CYPHCODE;
        private string _POSTCODE;

        public eCustomerAddress()
        {
            // Each assignment goes through the property setter rather than the backing field, so
            // the constructor and later callers store values the same way.
            ID = 0;
            LOGICALREF = 0;
            CLIENTREF = 0;
            CODE = "";
            NAME = "";
            ADDR1 = "";
            ADDR2 = "";
            // CITY, COUNTRY, TOWN and DISTRICT are assigned out of declaration order. The order
            // does not matter because each setter writes only its own field.
            CITY = "";
            COUNTRY = "";
            TELNRS1 = "";
            TELNRS2 = "";
            FAXNR = "";
            TOWN = "";
            DISTRICT = "";
            EMAILADDR = "";
            CYPHCODE = "";
            POSTCODE = "";
        }

        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        public int LOGICALREF
        {
            get
            {
                return _LOGICALREF;
            }
            set
            {
                _LOGICALREF = value;
            }
        }

        public int CLIENTREF
        {
            get
            {
                return _CLIENTREF;
            }
            set
            {
                _CLIENTREF = value;
            }
        }

        public string CODE
        {
            get
            {
                // The null check sits in the getter, not the setter. The field can hold null after
                // a caller assigns it, yet CODE still reads as "", so a null code and an empty
                // code cannot be told apart from outside.
                if (_CODE != null)
                {
                    return _CODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _CODE = value;
            }
        }

        public string NAME
        {
            get
            {
                if (_NAME != null)
                {
                    return _NAME;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _NAME = value;
            }
        }

        /// <summary>
        /// ADDR1 and ADDR2 are independent lines. Neither getter trims, joins or checks length.
        /// </summary>
        public string ADDR1
        {
            get
            {
                if (_ADDR1 != null)
                {
                    return _ADDR1;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _ADDR1 = value;
            }
        }

        public string ADDR2
        {
            get
            {
                if (_ADDR2 != null)
                {
                    return _ADDR2;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _ADDR2 = value;
            }
        }

        public string DISTRICT
        {
            get
            {
                if (_DISTRICT != null)
                {
                    return _DISTRICT;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _DISTRICT = value;
            }
        }

        public string TOWN
        {
            get
            {
                if (_TOWN != null)
                {
                    return _TOWN;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _TOWN = value;
            }
        }

        public string CITY
        {
            get
            {
                if (_CITY != null)
                {
                    return _CITY;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _CITY = value;
            }
        }

        public string COUNTRY
        {
            get
            {
                if (_COUNTRY != null)
                {
                    return _COUNTRY;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _COUNTRY = value;
            }
        }

        /// <summary>
        /// TELNRS1, TELNRS2 and FAXNR are strings, so any spacing, symbols or leading zeros the
        /// caller supplies are kept as given.
        /// </summary>
        public string TELNRS1
        {
            get
            {
                if (_TELNRS1 != null)
                {
                    return _TELNRS1;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _TELNRS1 = value;
            }
        }

        public string TELNRS2
        {
            get
            {
                if (_TELNRS2 != null)
                {
                    return _TELNRS2;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _TELNRS2 = value;
            }
        }

        public string FAXNR
        {
            get
            {
                if (_FAXNR != null)
                {
                    return _FAXNR;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _FAXNR = value;
            }
        }

        /// <summary>
        /// EMAILADDR is stored as assigned, and no format check happens here.
        /// </summary>
        public string EMAILADDR
        {
            get
            {
                if (_EMAILADDR != null)
                {
                    return _EMAILADDR;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _EMAILADDR = value;
            }
        }

        /// <summary>
        /// LATITUTE and LONGITUDE differ from the other strings: the constructor does not set them
        /// and their getters have no null fallback, so a fresh instance returns null for both. They
        /// are held as text, not numbers.
        /// </summary>
        public string LATITUTE
        {
            get
            {
                return _LATITUTE;
            }
            set
            {
                _LATITUTE = value;
            }
        }

        public string LONGITUDE
        {
            get
            {
                return _LONGITUDE;
            }
            set
            {
                _LONGITUDE = value;
            }
        }

        /// <summary>
        /// CYPHCODE and POSTCODE return to the null-to-empty getter rule used by the other address
        /// strings.
        /// </summary>
        public string CYPHCODE
        {
            get
            {
                if (_CYPHCODE != null)
                {
                    return _CYPHCODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _CYPHCODE = value;
            }
        }

        public string POSTCODE
        {
            get
            {
                if (_POSTCODE != null)
                {
                    return _POSTCODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _POSTCODE = value;
            }
        }
    }
}
