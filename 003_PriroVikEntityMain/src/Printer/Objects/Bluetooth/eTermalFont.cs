/*
 * Describes one font setting by a number, a size and three style flags. The constructor starts at
 * font 1 and size 20, with bold, italic and underline all off. The setters store any value without
 * checks, so a size of 0 or below is kept as given.
 */
namespace PriroVik.EntityMain.Printer.Objects.Bluetooth
{
    public class eTermalFont
    {
        int _FontNumber;
        double _FontSize;
        bool _IsBold;
        bool _IsItalic;
        bool _IsUnderline;

        public eTermalFont()
        {
            FontNumber = 1;
            FontSize = 20;
            IsBold = false;
            IsItalic = false;
            IsUnderline = false;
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
        /// <summary>
        /// A double here, unlike the string FontSize of eBluetoothDesign, so fractional sizes such
        /// as 20.5 are kept.
        /// </summary>
        public double FontSize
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
        public bool IsBold
        {
            get
            {
                return _IsBold;
            }
            set
            {
                _IsBold = value;
            }
        }
        public bool IsItalic
        {
            get
            {
                return _IsItalic;
            }
            set
            {
                _IsItalic = value;
            }
        }
        public bool IsUnderline
        {
            get
            {
                return _IsUnderline;
            }
            set
            {
                _IsUnderline = value;
            }
        }
    }
}
