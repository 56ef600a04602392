/*
 * Holds one custom area of a visit as a KeyCode, a Header, a Value and a vDataType, with every
 * string starting empty and the type starting as Metin_TekSatir.
 */
namespace PriroVik.EntityMain.Root_VisitEntity.Visit
{
    public class eAdvancedVisitCustomArea
    {
        private string _KeyCode;

        private string _Header;

        private string _Value;

        private vDataType _DataType;

        public eAdvancedVisitCustomArea()
        {
            this.KeyCode = "";
            this.Header = "";
            this.Value = "";
            this.DataType = vDataType.Metin_TekSatir;
        }

        /// <summary>
        /// These getters have no null guard, so a null assigned after construction is returned as
        /// null.
        /// </summary>
        public string KeyCode
        {
            get { return _KeyCode; }
            set { _KeyCode = value; }
        }

        public string Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public vDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }
    }
}
