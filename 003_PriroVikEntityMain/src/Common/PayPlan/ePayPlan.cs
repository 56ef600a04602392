/*
 * Holds a plan's LOGICALREF, CODE, DEFINITION_ and SPECODE. Each string getter turns a stored null
 * into an empty string, so readers never see null from this type's text members.
 */
namespace PriroVik.EntityMain.Common.PayPlan
{
    public class ePayPlan
    {
        public ePayPlan()
        {
            // LOGICALREF starts at 0, the same value an unset int would hold, so this line only
            // makes the starting state explicit.
            LOGICALREF = 0;
            CODE = "";
            DEFINITION_ = "";
            SPECODE = "";
        }

         private int _LOGICALREF;
         public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }

        private string _CODE;
        public string CODE
        {
            get
            {
                if (_CODE != null)
                    return _CODE;
                else
                    return "";
            }
            set { _CODE = value; }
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

        private string _SPECODE;
        public string SPECODE
        {
            get
            {
                if (_SPECODE != null)
                    return _SPECODE;
                else
                    return "";
            }
            set { _SPECODE = value; }
        }
    }
}
