/*
 * Holds the figures for one package line: stock identity, quantity, price and totals, VAT, up to
 * six discount totals, unit references and two unit values. It is a plain carrier with no SQLite
 * attributes and no key, so it is not a table row. It performs no calculation. Every total,
 * including the combined discount and net figures, must be computed and assigned by the caller,
 * and nothing here keeps them consistent with each other. The empty constructor leaves string
 * fields null and numeric fields 0.
 */
using System;

namespace PriroVik.Model.lorlarixProcess.ItemLine
{
    public class ePackageLine
    {
        /// <summary>
        /// Stock reference, code and name identify the item; the names start as null because the
        /// constructor assigns nothing.
        /// </summary>
        private int _StockRef;
        private String _StockCode;
        private String _StockName;
        /// <summary>
        /// Quantity and unit price are stored separately from _Total, so changing Amount does not
        /// update Total.
        /// </summary>
        private double _Amount;
        private double _Price;
        private double _Total;
        private double _GrossTotal;
        /// <summary>
        /// VAT figures are independent doubles; nothing here derives _VatAmount from _VatRate.
        /// </summary>
        private double _VatRate;
        private double _VatAmount;
        private double _VatMatrah;
        private double _NetPrice;
        private double _NetTotal;
        private double _LineNetTotal;
        /// <summary>
        /// Six separate discount-total slots, one per discount level, each stored as given.
        /// </summary>
        private double _Discont1Total;
        private double _Discont2Total;
        private double _Discont3Total;
        private double _Discont4Total;
        private double _Discont5Total;
        private double _Discont6Total;
        /// <summary>
        /// Line, general and combined discount totals are kept apart; AllDiscountTotal is not the
        /// sum of the other two unless the caller makes it so.
        /// </summary>
        private double _LineDiscountTotal;
        private double _GeneralDiscountTotal;
        private double _AllDiscountTotal;
        /// <summary>
        /// Unit code and its two integer references describe the line's unit; the code string
        /// starts null.
        /// </summary>
        private String _UnitCode;
        private int _UomRef;
        private int _UsRef;
        /// <summary>
        /// Two unit values stored as doubles; they start at 0 here, unlike eTempItemLine, whose
        /// UINFO values default to 1.
        /// </summary>
        private double _Uinfo1;
        private double _Uinfo2;


        public int StockRef
        {
            get { return _StockRef; }
            set { _StockRef = value; }
        }
        public string StockCode
        {
            get { return _StockCode; }
            set { _StockCode = value; }
        }
        public string StockName
        {
            get { return _StockName; }
            set { _StockName = value; }
        }
        public double Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        public double Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        public double Total
        {
            get { return _Total; }
            set { _Total = value; }
        }
        public double GrossTotal
        {
            get { return _GrossTotal; }
            set { _GrossTotal = value; }
        }
        public double VatRate
        {
            get { return _VatRate; }
            set { _VatRate = value; }
        }
        public double VatAmount
        {
            get { return _VatAmount; }
            set { _VatAmount = value; }
        }
        public double VatMatrah
        {
            get { return _VatMatrah; }
            set { _VatMatrah = value; }
        }
        public double NetPrice
        {
            get { return _NetPrice; }
            set { _NetPrice = value; }
        }
        public double NetTotal
        {
            get { return _NetTotal; }
            set { _NetTotal = value; }
        }
        public double Discont1Total
        {
            get { return _Discont1Total; }
            set { _Discont1Total = value; }
        }
        public double Discont2Total
        {
            get { return _Discont2Total; }
            set { _Discont2Total = value; }
        }
        public double Discont3Total
        {
            get { return _Discont3Total; }
            set { _Discont3Total = value; }
        }
        public double Discont4Total
        {
            get { return _Discont4Total; }
            set { _Discont4Total = value; }
        }
        public double Discont5Total
        {
            get { return _Discont5Total; }
            set { _Discont5Total = value; }
        }
        public double Discont6Total
        {
            get { return _Discont6Total; }
            set { _Discont6Total = value; }
        }
        public double LineNetTotal
        {
            get { return _LineNetTotal; }
            set { _LineNetTotal = value; }
        }
        public double LineDiscountTotal
        {
            get { return _LineDiscountTotal; }
            set { _LineDiscountTotal = value; }
        }
        public double GeneralDiscountTotal
        {
            get { return _GeneralDiscountTotal; }
            set { _GeneralDiscountTotal = value; }
        }
        public double AllDiscountTotal
        {
            get { return _AllDiscountTotal; }
            set { _AllDiscountTotal = value; }
        }
        public string UnitCode
        {
            get { return _UnitCode; }
            set { _UnitCode = value; }
        }
        public int UomRef
        {
            get { return _UomRef; }
            set { _UomRef = value; }
        }
        public int UsRef
        {
            get { return _UsRef; }
            set { _UsRef = value; }
        }
        public double Uinfo1
        {
            get { return _Uinfo1; }
            set { _Uinfo1 = value; }
        }
        public double Uinfo2
        {
            get { return _Uinfo2; }
            set { _Uinfo2 = value; }
        }

        /// <summary>
        /// Assigns nothing, so the string fields stay null and the numeric fields stay 0.
        /// </summary>
        public ePackageLine()
        {

        }
    }
}
