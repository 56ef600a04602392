/*
 * Holds an item reference with four measures, VOLUME, WEIGHT and their GROSS_ counterparts, all
 * starting at 0. The values are independent doubles; none is computed from another and no unit or
 * sign check is made.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockDefinedArea
    {
        public eStockDefinedArea()
        {
            this._ITEMREF = 0;
            this._VOLUME = 0;
            this._WEIGHT = 0;
            this._GROSS_VOLUME = 0;
            this._GROSS_WEIGHT = 0;
        }

        /// <summary>
        /// Stored as given; no lookup checks that it refers to an existing item.
        /// </summary>
        private int _ITEMREF;
        public int ITEMREF
        {
            get { return _ITEMREF; }
            set { _ITEMREF = value; }
        }

        private double _VOLUME;
        public double VOLUME
        {
            get { return _VOLUME; }
            set { _VOLUME = value; }
        }

        private double _WEIGHT;
        public double WEIGHT
        {
            get { return _WEIGHT; }
            set { _WEIGHT = value; }
        }

        private double _GROSS_VOLUME;
        public double GROSS_VOLUME
        {
            get { return _GROSS_VOLUME; }
            set { _GROSS_VOLUME = value; }
        }

        private double _GROSS_WEIGHT;
        public double GROSS_WEIGHT
        {
            get { return _GROSS_WEIGHT; }
            set { _GROSS_WEIGHT = value; }
        }
    }
}
