/*
 * Holds a transporter's LOGICALREF, CODE and NAME, with the texts starting empty. The getters have
 * no null fallback, so a null assigned later reads back as null.
 */
namespace PriroVik.EntityMain.Common.Transporter
{
    public class eTransporter
    {
        public eTransporter()
        {
            LOGICALREF = 0;
            CODE = "";
            NAME = "";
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
            get { return _CODE; }
            set { _CODE = value; }
        }

        private string _NAME;

        public string NAME
        {
            get { return _NAME; }
            set { _NAME = value; }
        }
    }
}
