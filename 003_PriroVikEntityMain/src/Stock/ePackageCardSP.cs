/*
 * Bundles a company and a package card reference number into one argument object; Company starts
 * null and the reference number at 0, so a caller must assign the company before any code reads
 * through it.
 */
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.Stock
{
    public class ePackageCardSP
    {
        public ePackageCardSP()
        {
            this.Company = null;
            this.PackageCardRefNo = 0;
        }

        private eCompanyInfo _Company;
        public eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        private int _PackageCardRefNo;
        public int PackageCardRefNo
        {
            get { return _PackageCardRefNo; }
            set { _PackageCardRefNo = value; }
        }
    }
}
