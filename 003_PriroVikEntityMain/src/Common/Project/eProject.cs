/*
 * Holds a project's LOGICALREF, code, name, begin and end dates, and an ACTIVE integer. The code
 * and name getters replace null with an empty string, but the dates have no such fallback.
 */
using System;

namespace PriroVik.EntityMain.Common.Project
{
    public class eProject
    {
        public eProject()
        {
            LOGICALREF = 0;
            CODE = "";
            NAME = "";
            // The dates are formatted strings, not DateTime values. Both start as the same fixed
            // date in yyyy-MM-dd form, so on a new instance the begin date equals the end date.
            BEGDATE = new DateTime(2000, 01, 01).ToString("yyyy-MM-dd");
            ENDDATE = new DateTime(2000, 01, 01).ToString("yyyy-MM-dd");
            ACTIVE = 0;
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

        private string _BEGDATE;
        public string BEGDATE
        {
            get { return _BEGDATE; }
            set { _BEGDATE = value; }
        }

        private string _ENDDATE;
        public string ENDDATE
        {
            get { return _ENDDATE; }
            set { _ENDDATE = value; }
        }
        
        private int _ACTIVE;
        public int ACTIVE
        {
            get { return _ACTIVE; }
            set { _ACTIVE = value; }
        }
    }
}
