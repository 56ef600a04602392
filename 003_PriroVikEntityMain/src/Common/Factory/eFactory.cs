/*
 * Holds a factory's firm number, number and name. The name starts as a fixed non-empty text, and
 * its getter turns a stored null into an empty string.
 */
namespace PriroVik.EntityMain.Common.Factory
{
    public class eFactory
    {
        public eFactory()
        {
            FIRMNR = 0;
            NR = 0;
            NAME = "Merkez";
        }


        private int _FIRMNR;
        public int FIRMNR
        {
            get { return _FIRMNR; }
            set { _FIRMNR = value; }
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
            // Unlike NAME in eBranch and eDepartment, this NAME never reads back as null.
            get
            {
                if (_NAME != null)
                    return _NAME;
                else
                    return "";
            }
            set { _NAME = value; }
        }
    }
}
