/*
 * Pairs an item, given by ItemRef and ItemCode, with one sub-item given by reference, code and
 * name, together with a waste rate and an amount, as a plain property bag whose getters and
 * setters pass values straight through.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eFastProduction
    {
        public eFastProduction()
        {
            this.ID = 0;
            this.ItemRef = 0;
            this.ItemCode = "";
            this.SubItemRef = 0;
            this.SubItemCode = "";
            this.SubItemName = "";
            this.WasteRate = 0;
            this.Amount = 0;
        }

        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// CompanyID is the one member the constructor leaves out, but being an int it still starts
        /// at 0, like ID and the other references.
        /// </summary>
        private int _CompanyID;
        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }



        private int _ItemRef;
        public int ItemRef
        {
            get { return _ItemRef; }
            set { _ItemRef = value; }
        }

        private string _ItemCode;
        public string ItemCode
        {
            get { return _ItemCode; }
            set { _ItemCode = value; }
        }

        private int _SubItemRef;
        public int SubItemRef
        {
            get { return _SubItemRef; }
            set { _SubItemRef = value; }
        }

        private string _SubItemCode;
        public string SubItemCode
        {
            get { return _SubItemCode; }
            set { _SubItemCode = value; }
        }

        private string _SubItemName;
        public string SubItemName
        {
            get { return _SubItemName; }
            set { _SubItemName = value; }
        }

        /// <summary>
        /// WasteRate and Amount are unchecked doubles, so negative values or whatever scale the
        /// caller uses are stored as given.
        /// </summary>
        private double _WasteRate;
        public double WasteRate
        {
            get { return _WasteRate; }
            set { _WasteRate = value; }
        }


        private double _Amount;
        public double Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }


    }
}
