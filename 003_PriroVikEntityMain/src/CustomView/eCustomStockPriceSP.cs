/*
 * Bundles a company reference, a stock code, a barcode and a converted currency name as settable
 * properties. A new instance has no company, empty codes, and "TL" as the currency name.
 */
namespace PriroVik.EntityMain.CustomView
{
    public class eCustomStockPriceSP
    {
        private PriroVik.EntityMain.Common.Company.eCompanyInfo _Company;
        private string _StockCode;
        private string _Barcode;
        private string _ConvertedCurrencyName;

        public eCustomStockPriceSP()
        {
            // Company begins null, so code that reads Company members must check it or assign a
            // company first.
            Company = null;
            StockCode = "";
            Barcode = "";
            // This is the only member with a non-empty default. A caller that never sets
            // ConvertedCurrencyName gets "TL".
            ConvertedCurrencyName = "TL";
        }

        public PriroVik.EntityMain.Common.Company.eCompanyInfo Company
        {
            get
            {
                return _Company;
            }
            set
            {
                _Company = value;
            }
        }

        public string StockCode
        {
            get
            {
                return _StockCode;
            }
            set
            {
                _StockCode = value;
            }
        }

        public string Barcode
        {
            get
            {
                return _Barcode;
            }
            set
            {
                _Barcode = value;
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
    }
}
