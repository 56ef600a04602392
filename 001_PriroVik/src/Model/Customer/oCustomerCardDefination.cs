/*
 * Holds a customer card record as a SQLite table row, keyed by an auto-incrementing ID, with a
 * numeric LOGICALREF and six text fields for code, name, tax number, personal ID number, tax
 * office and contact person. Each text getter turns null into an empty string. The constructor
 * sets every field to zero or empty, so a new card holds no nulls.
 */
using SQLite;
using PriroVik.EntityMain.Customer;

namespace PriroVik.Model.Customer
{
    public class oCustomerCardDefination
    {
        int _ID;

        /// <summary>
        /// With the AutoIncrement attribute, SQLite generates this key when the row is inserted, so
        /// the 0 set by the constructor need not be unique.
        /// </summary>
        [PrimaryKey]
        [AutoIncrementAttribute]
        public int ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
            }
        }
        int _LOGICALREF;
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set
            {
                _LOGICALREF = value;
            }
        }
        string _CODE;
        public string CODE
        {
            // A null assigned in code or read from a NULL column still reads back as an empty
            // string, and every string property below follows the same rule.
            get { return _CODE ?? ""; }
            set
            {
                _CODE = value;
            }
        }
        string _DEFINITION_;
        public string DEFINITION_
        {
            get { return _DEFINITION_ ?? ""; }
            set
            {
                _DEFINITION_ = value;
            }
        }
        string _TAXNR;
        public string TAXNR
        {
            get { return _TAXNR ?? ""; }
            set
            {
                _TAXNR = value;
            }
        }
        string _TCKNO;
        public string TCKNO
        {
            get { return _TCKNO ?? ""; }
            set
            {
                _TCKNO = value;
            }
        }
        string _TAXOFFICE;
        public string TAXOFFICE
        {
            get { return _TAXOFFICE ?? ""; }
            set
            {
                _TAXOFFICE = value;
            }
        }
        string _INCHARGE;
        public string INCHARGE
        {
            get { return _INCHARGE ?? ""; }
            set
            {
                _INCHARGE = value;
            }
        }
        public oCustomerCardDefination()
        {
            ID = 0;
            LOGICALREF = 0;
            CODE = "";
            DEFINITION_ = "";
            TAXNR = "";
            TAXOFFICE = "";
            INCHARGE = "";
            TCKNO = "";
        }
    }
}
