/*
 * Holds one custom area entry as four strings: format type, header, area and format string. The
 * constructor sets FormatType to "Metin" and the other three to empty strings, so no value starts
 * null. The accessors store and return values unchanged, with no checks.
 */
namespace PriroVik.EntityMain.User
{
    public class eCustomArea
    {
        private string _FormatType;
        private string _Header;
        private string _Area;
        private string _FormatString;

        public eCustomArea()
        {
            FormatType = "Metin";
            Header = "";
            Area = "";
            FormatString = "";
        }

        public string FormatType
        {
            get { return _FormatType; }
            set { _FormatType = value; }
        }

        public string Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        public string Area
        {
            get { return _Area; }
            set { _Area = value; }
        }

        public string FormatString
        {
            get { return _FormatString; }
            set { _FormatString = value; }
        }
    }
}
