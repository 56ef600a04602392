/*
 * Holds a design's branch code, warehouse code, name, module name and order number, all starting
 * empty or zero. Each string getter turns a stored null into an empty string, and WhCode also does
 * this for whitespace-only text.
 */
namespace PriroVik.EntityMain.Printer.Objects.Local
{
    public class eDesign
    {
        string _BranchCode;
        string _WhCode;
        string _DesignName;
        string _ModuleName;
        int _OrderNumber;

        /// <summary>
        /// Sets values through the properties; since the setters only store, this has the same
        /// effect as assigning the fields.
        /// </summary>
        public eDesign()
        {
            BranchCode = "";
            WhCode = "";
            DesignName = "";
            ModuleName = "";
            OrderNumber = 0;
        }

        public string BranchCode
        {
            get
            {
                if (_BranchCode == null)
                {
                    return "";
                }

                return _BranchCode;
            }
            set
            {
                _BranchCode = value;
            }
        }
        public string WhCode
        {
            get
            {
                // IsNullOrWhiteSpace also catches blank text: a WhCode of three spaces reads back
                // as an empty string, while the other properties would return such text unchanged.
                if (string.IsNullOrWhiteSpace(_WhCode))
                {
                    return "";
                }

                return _WhCode;
            }
            set
            {
                _WhCode = value;
            }
        }
        public string DesignName
        {
            get
            {
                if (_DesignName == null)
                {
                    return "";
                }

                return _DesignName;
            }
            set
            {
                _DesignName = value;
            }
        }
        public string ModuleName
        {
            get
            {
                if (_ModuleName == null)
                {
                    return "";
                }

                return _ModuleName;
            }
            set
            {
                _ModuleName = value;
            }
        }
        /// <summary>
        /// OrderNumber has no check, so negative values and values repeated across designs are
        /// stored as given.
        /// </summary>
        public int OrderNumber
        {
            get
            {
                return _OrderNumber;
            }
            set
            {
                _OrderNumber = value;
            }
        }
    }
}
