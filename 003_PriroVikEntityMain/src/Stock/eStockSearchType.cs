/*
 * Carries a Company, an integer Type and a Name. With no constructor, they start as null, 0 and
 * null.
 */
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.Stock
{
    public class eStockSearchType
    {
        public eCompanyInfo Company { get; set; }

        public int Type { get; set; }

        public string Name { get; set; }
    }
}
