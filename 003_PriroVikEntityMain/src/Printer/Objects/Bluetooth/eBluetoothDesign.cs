/*
 * Carries one entry of a printable design in two groups. The first holds the design's company,
 * branch, name and type, page lengths and font settings. The second holds the entry's order,
 * process number, field name, text, start and length. The constructor sets every member to zero,
 * empty or false, so a fresh object holds no nulls. Only BranchCode, DesignName, FieldName and
 * TextField guard their getters against null, and the other string properties return whatever was
 * last assigned. No property checks ranges or links one value to another.
 */
namespace PriroVik.EntityMain.Printer.Objects.Bluetooth
{
    public class eBluetoothDesign
    {
        /// <summary>
        /// Backing fields, each read and written only through the matching public property below.
        /// </summary>
        int _CompanyID;
        string _BranchCode;
        string _DesignName;
        int _DesignType;
        string _TermalFonts;
        int _FontNumber;
        string _Pictures;
        bool _IsRightToLeft;
        int _PageLength;
        int _PageItemLength;
        string _PrinterType;
        string _FontSize;

        /// <summary>
        /// Nothing checks ProcessNumber against the list built by eProcessType.ProcessList, or
        /// FieldStart against FieldLength, so any int is stored as given.
        /// </summary>
        int _OrderNumber;
        int _ProcessNumber;
        string _FieldName;
        string _TextField;
        int _FieldStart;
        int _FieldLength;
        bool _SecondPrinterSystem;

        /// <summary>
        /// Assigns through the setters, which store values unchanged, so after construction each
        /// string is empty, each number is 0 and both flags are false.
        /// </summary>
        public eBluetoothDesign()
        {
            CompanyID = 0;
            DesignName = "";
            DesignType = 0;
            OrderNumber = 0;
            ProcessNumber = 0;
            FieldName = "";
            TextField = "";
            FieldStart = 0;
            FieldLength = 0;
            BranchCode = "";
            PageItemLength = 0;
            PageLength = 0;
            PrinterType = "";
            FontSize = "";
            TermalFonts = "";
            Pictures = "";
            FontNumber = 0;
            IsRightToLeft = false;
            SecondPrinterSystem = false;
        }

        public int CompanyID
        {
            get
            {
                return _CompanyID;
            }
            set
            {
                _CompanyID = value;
            }
        }
        public string BranchCode
        {
            get
            {
                // A null assigned after construction reads back as an empty string, while the
                // field keeps the null.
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
        public int DesignType
        {
            get
            {
                return _DesignType;
            }
            set
            {
                _DesignType = value;
            }
        }
        public string TermalFonts
        {
            get
            {
                // No null guard here: after null is assigned, this getter returns null, and the
                // same holds for Pictures, PrinterType and FontSize.
                return _TermalFonts;
            }
            set
            {
                _TermalFonts = value;
            }
        }
        public int FontNumber
        {
            get
            {
                return _FontNumber;
            }
            set
            {
                _FontNumber = value;
            }
        }
        public string Pictures
        {
            get
            {
                return _Pictures;
            }
            set
            {
                _Pictures = value;
            }
        }
        public bool IsRightToLeft
        {
            get
            {
                return _IsRightToLeft;
            }
            set
            {
                _IsRightToLeft = value;
            }
        }
        public int PageLength
        {
            get
            {
                return _PageLength;
            }
            set
            {
                _PageLength = value;
            }
        }
        public int PageItemLength
        {
            get
            {
                return _PageItemLength;
            }
            set
            {
                _PageItemLength = value;
            }
        }
        public string PrinterType
        {
            get
            {
                return _PrinterType;
            }
            set
            {
                _PrinterType = value;
            }
        }
        /// <summary>
        /// Kept as a string here, whereas eTermalFont.FontSize is a double; this class does no
        /// conversion between the two.
        /// </summary>
        public string FontSize
        {
            get
            {
                return _FontSize;
            }
            set
            {
                _FontSize = value;
            }
        }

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
        public int ProcessNumber
        {
            get
            {
                return _ProcessNumber;
            }
            set
            {
                _ProcessNumber = value;
            }
        }
        public string FieldName
        {
            get
            {
                // Same null-to-empty rule as BranchCode, so FieldName and TextField can be
                // appended or compared without a null check.
                if (_FieldName == null)
                {
                    return "";
                }
                return _FieldName;
            }
            set
            {
                _FieldName = value;
            }
        }
        public string TextField
        {
            get
            {
                if (_TextField == null)
                {
                    return "";
                }
                return _TextField;
            }
            set
            {
                _TextField = value;
            }
        }
        /// <summary>
        /// FieldStart and FieldLength are independent ints; any value, negative included, is stored
        /// unchanged.
        /// </summary>
        public int FieldStart
        {
            get
            {
                return _FieldStart;
            }
            set
            {
                _FieldStart = value;
            }
        }
        public int FieldLength
        {
            get
            {
                return _FieldLength;
            }
            set
            {
                _FieldLength = value;
            }
        }
        /// <summary>
        /// Starts false from the constructor, and nothing in this class sets it otherwise.
        /// </summary>
        public bool SecondPrinterSystem
        {
            get
            {
                return _SecondPrinterSystem;
            }
            set
            {
                _SecondPrinterSystem = value;
            }
        }
    }
}
