/*
 * Links an ITEMREF and a VARIANTREF to a DETAIL string. Both references start at 0 and DETAIL
 * starts at "".
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockVariantDetail
    {
        private int _ITEMREF;

        private int _VARIANTREF;

        private string _DETAIL;

        public eStockVariantDetail()
        {
            this.ITEMREF = 0;
            this.VARIANTREF = 0;
            this.DETAIL = "";
        }

        public int ITEMREF
        {
            get { return _ITEMREF; }
            set { _ITEMREF = value; }
        }
        public int VARIANTREF
        {
            get { return _VARIANTREF; }
            set { _VARIANTREF = value; }
        }
        public string DETAIL
        {
            // The null guard means DETAIL never reads null, even after DETAIL = null.
            get { return _DETAIL!=null ? _DETAIL : ""; }
            set { _DETAIL = value; }
        }
    }
}
