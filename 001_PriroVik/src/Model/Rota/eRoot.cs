/*
 * Holds one stored row that ties a user and a customer address to an order number, a date string
 * and a completed flag. sqlite-net attributes map the row to a SQLite table with an auto-increment
 * ID.
 */
using SQLite;

namespace PriroVik.Model.Rota
{
    public class eRoot
    {
        /// <summary>
        /// Every field is set here, so a new instance has no null strings. AddressCode starts as
        /// "MERKEZ" rather than empty. ID stays 0 until sqlite-net assigns the auto-increment key
        /// on insert.
        /// </summary>
        public eRoot()
        {
            ID = 0;
            CompanyID = 0;
            OrderNumber = 0;
            RootDate = "";
            UserCode = "";
            UserName = "";
            CustomerCode = "";
            CustomerName = "";
            isCompleted = false;
            AddressID = 0;
            AddressCode = "MERKEZ";
        }


        private int _ID;
        private int _CompanyID;
        private int _OrderNumber;
        /// <summary>
        /// RootDate is kept as text, not DateTime, so its format is whatever the caller writes into
        /// it.
        /// </summary>
        private string _RootDate;
        private string _UserCode;
        private string _UserName;
        private string _CustomerCode;
        private string _CustomerName;
        private bool _isCompleted;
        private int _AddressID;
        private string _AddressCode;

        [PrimaryKey, AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }
        public string RootDate
        {
            // Unlike most of eVisit's string getters, these return the stored value unchanged, so
            // a null assigned later reads back as null.
            get { return _RootDate; }
            set { _RootDate = value; }
        }
        public string UserCode
        {
            get { return _UserCode; }
            set { _UserCode = value; }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        public string CustomerCode
        {
            get { return _CustomerCode; }
            set { _CustomerCode = value; }
        }
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }
        public bool isCompleted
        {
            get { return _isCompleted; }
            set { _isCompleted = value; }
        }
        public int AddressID
        {
            get { return _AddressID; }
            set { _AddressID = value; }
        }
        public string AddressCode
        {
            get { return _AddressCode; }
            set { _AddressCode = value; }
        }
    }
}
