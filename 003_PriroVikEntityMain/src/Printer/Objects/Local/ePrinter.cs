/*
 * Holds a printer entry: branch code and name, warehouse code, printer name and path. The getters
 * for the codes and names return an empty string in place of null, and WhCode also does so in
 * place of whitespace-only text. PrinterPath returns exactly what was stored.
 */
namespace PriroVik.EntityMain.Printer.Objects.Local
{
    public class ePrinter
    {
        string _BranchCode;
        string _BranchName;
        string _WhCode;
        string _PrinterName;
        string _PrinterPath;

        /// <summary>
        /// BranchName is not set here, but its getter still reads back as an empty string until
        /// something is assigned.
        /// </summary>
        public ePrinter()
        {
            BranchCode = "";
            WhCode = "";
            PrinterName = "";
            PrinterPath = "";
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
        public string BranchName
        {
            get
            {
                if (_BranchName == null)
                {
                    return "";
                }

                return _BranchName;
            }
            set
            {
                _BranchName = value;
            }
        }
        public string WhCode
        {
            get
            {
                // For example, a stored WhCode of two spaces reads back as an empty string.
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
        public string PrinterName
        {
            get
            {
                if (_PrinterName == null)
                {
                    return "";
                }

                return _PrinterName;
            }
            set
            {
                _PrinterName = value;
            }
        }
        /// <summary>
        /// Starts as an empty string from the constructor but returns null if null is later
        /// assigned.
        /// </summary>
        public string PrinterPath
        {
            get
            {
                return _PrinterPath;
            }
            set
            {
                _PrinterPath = value;
            }
        }
    }
}
