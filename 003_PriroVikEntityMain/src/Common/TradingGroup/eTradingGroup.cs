/*
 * Holds a trading group's LOGICALREF, GCODE and GDEF. Both string getters replace a stored null
 * with an empty string, so the group's texts never read back as null, even after a caller assigns
 * null.
 */
namespace PriroVik.EntityMain.Common.TradingGroup
{
    public class eTradingGroup
    {
        public eTradingGroup()
        {
            LOGICALREF = 0;
            GCODE = "";
            GDEF = "";
        }

        private int _LOGICALREF;
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }

        private string _GCODE;
        public string GCODE
        {
            get
            {
                if (_GCODE != null)
                    return _GCODE;
                else
                    return "";
            }
            set { _GCODE = value; }
        }

        private string _GDEF;
        public string GDEF
        {
            get
            {
                if (_GDEF != null)
                    return _GDEF;
                else
                    return "";
            }
            set { _GDEF = value; }
        }
    }
}
