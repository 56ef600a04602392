/*
 * Holds one customer address row (codes, postal fields, phone, fax, e-mail and coordinates) stored
 * through the SQLite library. Most text properties never hand out null: their getters turn an
 * unset field into an empty string, and the constructor starts them all as empty strings. The two
 * coordinate properties are the exception. They have plain getters and are not set in the
 * constructor, so they read as null until a caller assigns them.
 */
using System;
using System.Runtime.CompilerServices;
using SQLite;


namespace PriroVik.Model.Customer
{
    public class oCustomerAddress 
    {
        /// <summary>
        /// Backing field for the key column; it stays 0 until the SQLite library assigns a
        /// generated value on insert.
        /// </summary>
        private int _ID;
        private int _LOGICALREF;
        private int _CLIENTREF;
        private String _CODE;
        private String _NAME;
        private String _ADDR1;
        private String _ADDR2;
        private String _DISTRICT;
        private String _TOWN;
        private String _CITY;
        private String _COUNTRY;
        private String _TELNRS1;
        private String _TELNRS2;
        private String _FAXNR;
        private String _EMAILADDR;
        private String _LATITUTE;
        private String _LONGITUDE;


        /// <summary>
        /// PrimaryKey plus AutoIncrement lets an object built with ID 0 be inserted and receive its
        /// key from the database.
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }
        public int CLIENTREF
        {
            get { return _CLIENTREF; }
            set { _CLIENTREF = value; }
        }
        public String CODE
        {
            // Returns an empty string for a null field, so callers can concatenate or compare
            // without null checks even after CODE was set to null.
            get
            {
                if (_CODE != null)
                    return _CODE;
                else
                    return "";
            }
            set { _CODE = value; }
        }
        public String NAME
        {
            // Same null-to-empty rule as CODE; a null assignment is stored as null but reads back
            // as "".
            get
            {
                if (_NAME != null)
                    return _NAME;
                else
                    return "";
            }
            set { _NAME = value; }
        }
        public String ADDR1
        {
            get
            {
                if (_ADDR1 != null)
                    return _ADDR1;
                else
                    return "";
            }
            set { _ADDR1 = value; }
        }
        public String ADDR2
        {
            // Null-to-empty like the other address lines, so an address with only ADDR1 filled
            // still displays "" here.
            get
            {
                if (_ADDR2 != null)
                    return _ADDR2;
                else
                    return "";
            }
            set { _ADDR2 = value; }
        }
        public String DISTRICT
        {
            get
            {
                if (_DISTRICT != null)
                    return _DISTRICT;
                else
                    return "";
            }
            set { _DISTRICT = value; }
        }
        public String TOWN
        {
            get
            {
                if (_TOWN != null)
                    return _TOWN;
                else
                    return "";
            }
            set { _TOWN = value; }
        }
        public String CITY
        {
            get
            {
                if (_CITY != null)
                    return _CITY;
                else
                    return "";
            }
            set { _CITY = value; }
        }
        public String COUNTRY
        {
            get
            {
                if (_COUNTRY != null)
                    return _COUNTRY;
                else
                    return "";
            }
            set { _COUNTRY = value; }
        }
        public String TELNRS1
        {
            // Phone, fax and e-mail getters follow the same null-to-empty rule as the address
            // fields above.
            get
            {
                if (_TELNRS1 != null)
                    return _TELNRS1;
                else
                    return "";
            }
            set { _TELNRS1 = value; }
        }
        public String TELNRS2
        {
            get
            {
                if (_TELNRS2 != null)
                    return _TELNRS2;
                else
                    return "";
            }
            set { _TELNRS2 = value; }
        }
        public String FAXNR
        {
            get
            {
                if (_FAXNR != null)
                    return _FAXNR;
                else
                    return "";
            }
            set { _FAXNR = value; }
        }
        public String EMAILADDR
        {
            get
            {
                if (_EMAILADDR != null)
                    return _EMAILADDR;
                else
                    return "";
            }
            set { _EMAILADDR = value; }
        }
        /// <summary>
        /// No null guard here: unlike the text fields above, this getter returns null when nothing
        /// was assigned.
        /// </summary>
        public String LATITUTE
        {
            get { return _LATITUTE; }
            set { _LATITUTE = value; }
        }
        /// <summary>
        /// Plain pass-through like LATITUTE, so it also reads as null on a freshly built object.
        /// </summary>
        public String LONGITUDE
        {
            get { return _LONGITUDE; }
            set { _LONGITUDE = value; }
        }

        /// <summary>
        /// Gives every guarded text field "" and the numeric keys 0, but leaves both coordinates
        /// null.
        /// </summary>
        public oCustomerAddress()
        {
            this.ID=0;
            this.LOGICALREF = 0;
            this.CLIENTREF=0;
            this.CODE="";
            this.NAME = "";
            this.ADDR1="";
            this.ADDR2="";
            this.CITY="";
            this.COUNTRY="";
            this.TELNRS1="";
            this.TELNRS2="";
            this.FAXNR="";
            this.TOWN="";
            this.DISTRICT="";
            this.EMAILADDR = "";
           
        }
    }
}
