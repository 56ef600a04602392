/*
 * Holds a stock item's price view: a code, up to three names, a price in a defined currency, a
 * converted price with its currency name, a VAT flag and rate, and a unit name. The class does no
 * conversion or VAT arithmetic. Every value is stored exactly as assigned, and a new instance
 * starts with empty strings and zeros.
 */
namespace PriroVik.EntityMain.CustomView
{
    public class eCustomStockPrice
    {
        private string _Code;
        private string _Name;
        private string _Name2;
        private string _Name3;
        /// <summary>
        /// DefinedPrice and ConvertedPrice are independent fields. Nothing here keeps one in step
        /// with the other, so whoever fills the object must set both.
        /// </summary>
        private double _DefinedPrice;
        private string _DefinedCurrencyName;
        private double _ConvertedPrice;
        private string _ConvertedCurrencyName;
        /// <summary>
        /// VatIncluded is an int rather than a bool, so any integer is accepted and kept. The
        /// default is 0.
        /// </summary>
        private int _VatIncluded;
        private string _UnitName;
        /// <summary>
        /// VatRate is a double with no range check, and the class never applies it to either price.
        /// </summary>
        private double _VatRate;

        public eCustomStockPrice()
        {
            Code = "";
            Name = "";
            Name2 = "";
            Name3 = "";
            DefinedPrice = 0;
            DefinedCurrencyName = "";
            ConvertedPrice = 0;
            ConvertedCurrencyName = "";
            VatIncluded = 0;
            UnitName = "";
            VatRate = 0;
        }


        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Name2 and Name3 have no null fallback, so a null set by a caller is returned as null.
        /// </summary>
        public string Name2
        {
            get
            {
                return _Name2;
            }
            set
            {
                _Name2 = value;
            }
        }

        public string Name3
        {
            get
            {
                return _Name3;
            }
            set
            {
                _Name3 = value;
            }
        }

        public double DefinedPrice
        {
            get
            {
                return _DefinedPrice;
            }
            set
            {
                _DefinedPrice = value;
            }
        }

        public string DefinedCurrencyName
        {
            get
            {
                return _DefinedCurrencyName;
            }
            set
            {
                _DefinedCurrencyName = value;
            }
        }

        public string ConvertedCurrencyName
        {
            get
            {
                return _ConvertedCurrencyName;
            }
            set
            {
                _ConvertedCurrencyName = value;
            }
        }

        public double ConvertedPrice
        {
            get
            {
                return _ConvertedPrice;
            }
            set
            {
                _ConvertedPrice = value;
            }
        }

        public int VatIncluded
        {
            get
            {
                return _VatIncluded;
            }
            set
            {
                _VatIncluded = value;
            }
        }

        public string UnitName
        {
            get
            {
                return _UnitName;
            }
            set
            {
                _UnitName = value;
            }
        }

        public double VatRate
        {
            get
            {
                return _VatRate;
            }
            set
            {
                _VatRate = value;
            }
        }
    }
}
