/*
 * Holds a warehouse's firm, division, number, name, COSTGRP and FACTNR. The name defaults to the
 * same fixed text used by eBranch, eDepartment and eFactory, and it never reads back as null.
 */
namespace PriroVik.EntityMain.Common.Warehouse
{
    public class eWareHouse
    {
        public eWareHouse()
        {
            FIRMNR = 0;
            NR = 0;
            NAME = "Merkez";
            DIVISNR = 0;
            COSTGRP = 0;
            FACTNR = 0;
        }

        private int _FIRMNR;
        public int FIRMNR
        {
            get { return _FIRMNR; }
            set { _FIRMNR = value; }
        }

        /// <summary>
        /// DIVISNR starts at 0 like the other numbers. The constructor order does not matter,
        /// because each setter only stores its value.
        /// </summary>
        private int _DIVISNR;
        public int DIVISNR
        {
            get { return _DIVISNR; }
            set { _DIVISNR = value; }
        }

        private int _NR;
        public int NR
        {
            get { return _NR; }
            set { _NR = value; }
        }

        private string _NAME;
        public string NAME
        {
            get
            {
                if (_NAME != null)
                    return _NAME;
                else
                    return "";
            }
            set { _NAME = value; }
        }

        private int _COSTGRP;
        public int COSTGRP
        {
            get { return _COSTGRP; }
            set { _COSTGRP = value; }
        }

        private int _FACTNR;
        public int FACTNR
        {
            get { return _FACTNR; }
            set { _FACTNR = value; }
        }
    }
}
