/*
 * Holds a department number, a name and a firm number. The name defaults to a fixed non-empty text
 * and the numbers default to zero.
 */
namespace PriroVik.EntityMain.Common.Department
{
    public class eDepartment
    {
        public eDepartment()
        {
            NR = 0;
            NAME = "Merkez";
            FIRMNR = 0;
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
            // There is no null fallback, so a null NAME is returned as null.
            get { return _NAME; }
            set { _NAME = value; }
        }

        private int _FIRMNR;
        public int FIRMNR
        {
            get { return _FIRMNR; }
            set { _FIRMNR = value; }
        }
    }
}
