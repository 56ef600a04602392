/*
 * Gathers filter values and switches about stock cards in one object: company, item and customer
 * filters, code and special-code filters, warehouse, order and reference numbers, price and line
 * types, and a set of boolean flags. The constructor sets nearly every field, with non-zero starts
 * for PriceType (2), LineType (1) and UseItemSpecodes (true); SLTYPE is left at the int default of
 * 0. Most string getters replace a null field with "" and store it, so after the first read the
 * field is no longer null. StockGroupArea and the two payplan getters return "" without storing,
 * and CyphCodes and StockCustomSql return null unchanged.
 */
using System;
using System.Collections.Generic;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.User;

namespace PriroVik.EntityMain.Stock
{
    public class eStockCardSP
    {
        /// <summary>
        /// Company and ItemCustomArea start null, so any consumer must check them before use; every
        /// string field starts as "".
        /// </summary>
        public eStockCardSP()
        {
            this._ItemRef = 0;
            this._isDetailPage = false;
            this._WarehouseNumber = 0;
            this._Company = null;
            this._ActiveModule = 0;
            this._Code = "";
            this._Code2 = "";
            this._ItemSpecode = "";
            this._Name = "";
            this._StockGroup = "";
            this._StockGroupArea = "";
            this._inputOutput = 0;
            this._CustomerID = 0;
            this._CustomerCode = "";
            this._CustomerSpecode = "";
            this._CombineSameCode = false;
            this._RefNo = 0;
            this._OrderNumber = 0;
            this._BarcodeCode = "";
            this._Specode1 = "";
            this._Specode2 = "";
            this._Specode3 = "";
            this._Specode4 = "";
            this._Specode5 = "";
            // Example: new eStockCardSP().PriceType reads 2 and LineType reads 1, so a caller
            // wanting other values must set them explicitly; this class does not interpret either
            // number.
            this._PriceType = 2;
            this._LineType = 1;
            this._GetStockPicture = false;
            this._UseSalesCondition = false;
            this._TRCODE = 0;
            this._MultiWarehouse = false;
            this._ForReport = false;
            this._ShelfArea = "";
            this._ShowSalesPriceInCardList = false;
            this._CyphCodes = "";
            this._FromCardPriceUpdate = false;
            this._StockCustomSql = "";
            this._ItemCustomArea = null;
            this._ForCountProcess = false;
            this._UnitlyBarcodeActive = false;
            this._MinPriceControl = false;
            this._MinPriceRate = 0;
            // The only flag that starts true; leaving it untouched keeps it on.
            this._UseItemSpecodes = true;

            this._PayplanCode = "";
            this._PayplanSpecode = "";
        }

        private eCompanyInfo _Company;
        public eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        private int _ItemRef;
        public int ItemRef
        {
            get { return _ItemRef; }
            set { _ItemRef = value; }
        }

        private String _ItemSpecode;
        public String ItemSpecode
        {
            get
            {
                // The first read after a null assignment writes "" back into the field, so a
                // getter call changes state and later reads need no check. The same applies to
                // Code, Code2, Name, StockGroup, BarcodeCode, the Specode getters and ShelfArea.
                if (_ItemSpecode == null)
                    _ItemSpecode = "";
                return _ItemSpecode;
            }
            set { _ItemSpecode = value; }
        }

        private String _Code;
        public String Code
        {
            get
            {
                if (_Code == null)
                    _Code = "";
                return _Code;
            }
            set { _Code = value; }
        }

        private String _Code2;
        public String Code2
        {
            get
            {
                if (_Code2 == null)
                    _Code2 = "";
                return _Code2;
            }
            set { _Code2 = value; }
        }

        private String _Name;
        public String Name
        {
            get
            {
                if (_Name == null)
                    _Name = "";
                return _Name;
            }
            set { _Name = value; }
        }

        private String _StockGroup;
        public String StockGroup
        {
            get
            {
                if (_StockGroup == null)
                    _StockGroup = "";
                return _StockGroup;
            }
            set { _StockGroup = value; }
        }

        private string _StockGroupArea;
        public string StockGroupArea
        {
            get
            {
                // Unlike the getters above, this one leaves a null field in place and only returns
                // ""; a value made of spaces is returned unchanged.
                if (_StockGroupArea != null)
                    return _StockGroupArea;
                else
                    return "";
            }
            set { _StockGroupArea = value; }
        }

        private int _CustomerID;
        /// <summary>
        /// CustomerID, CustomerCode and CustomerSpecode are kept apart; setting one neither fills
        /// nor clears the others.
        /// </summary>
        public int CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }

        private String _CustomerCode;
        public String CustomerCode
        {
            get
            {
                // Uses IsNullOrWhiteSpace rather than a null check, so whitespace-only input is
                // also replaced and stored. Example: CustomerCode = "   " then reading gives ""
                // and the field now holds ""; a value with real characters such as " C1 " is
                // returned untrimmed.
                if (string.IsNullOrWhiteSpace(_CustomerCode))
                    _CustomerCode = "";

                return _CustomerCode;
            }
            set { _CustomerCode = value; }
        }


        private string _CustomerSpecode;
        public string CustomerSpecode
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_CustomerSpecode))
                    _CustomerSpecode = "";

                return _CustomerSpecode;
            }
            set { _CustomerSpecode = value; }
        }

        private bool _isDetailPage;
        public bool isDetailPage
        {
            get { return _isDetailPage; }
            set { _isDetailPage = value; }
        }

        private int _ActiveModule;
        public int ActiveModule
        {
            get { return _ActiveModule; }
            set { _ActiveModule = value; }
        }

        private int _inputOutput;
        public int inputOutput
        {
            get { return _inputOutput; }
            set { _inputOutput = value; }
        }

        /// <summary>
        /// A single warehouse number sits beside the MultiWarehouse flag; the class does not tie
        /// them, so both can be set at once.
        /// </summary>
        private int _WarehouseNumber;
        public int WarehouseNumber
        {
            get { return _WarehouseNumber; }
            set { _WarehouseNumber = value; }
        }

        private bool _CombineSameCode;
        public bool CombineSameCode
        {
            get { return _CombineSameCode; }
            set { _CombineSameCode = value; }
        }

        private int _RefNo;
        public int RefNo
        {
            get { return _RefNo; }
            set { _RefNo = value; }
        }

        /// <summary>
        /// RefNo and OrderNumber are independent ints starting at 0; nothing here ties them to
        /// ItemRef or CustomerID.
        /// </summary>
        private int _OrderNumber;
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }

        private String _BarcodeCode;
        public String BarcodeCode
        {
            get
            {
                if (_BarcodeCode == null)
                    _BarcodeCode = "";
                return _BarcodeCode;
            }
            set { _BarcodeCode = value; }
        }

        private String _Specode1;
        public String Specode1
        {
            get
            {
                if (_Specode1 == null)
                    _Specode1 = "";
                return _Specode1;
            }
            set { _Specode1 = value; }
        }

        private String _Specode2;
        public String Specode2
        {
            get
            {
                if (_Specode2 == null)
                    _Specode2 = "";
                return _Specode2;
            }
            set { _Specode2 = value; }
        }

        private String _Specode3;
        public String Specode3
        {
            get
            {
                if (_Specode3 == null)
                    _Specode3 = "";
                return _Specode3;
            }
            set { _Specode3 = value; }
        }

        private String _Specode4;
        public String Specode4
        {
            get
            {
                if (_Specode4 == null)
                    _Specode4 = "";
                return _Specode4;
            }
            set { _Specode4 = value; }
        }

        private String _Specode5;
        public String Specode5
        {
            get
            {
                if (_Specode5 == null)
                    _Specode5 = "";
                return _Specode5;
            }
            set { _Specode5 = value; }
        }

        private int _PriceType;
        public int PriceType
        {
            get { return _PriceType; }
            set { _PriceType = value; }
        }

        private int _LineType;
        public int LineType
        {
            get { return _LineType; }
            set { _LineType = value; }
        }


        private bool _GetStockPicture;
        public bool GetStockPicture
        {
            get { return _GetStockPicture; }
            set { _GetStockPicture = value; }
        }

        private bool _UseSalesCondition;
        public bool UseSalesCondition
        {
            get { return _UseSalesCondition; }
            set { _UseSalesCondition = value; }
        }

        private int _TRCODE;
        public int TRCODE
        {
            get { return _TRCODE; }
            set { _TRCODE = value; }
        }

        private bool _MultiWarehouse;
        public bool MultiWarehouse
        {
            get { return _MultiWarehouse; }
            set { _MultiWarehouse = value; }
        }

        private bool _ForReport;
        public bool ForReport
        {
            get { return _ForReport; }
            set { _ForReport = value; }
        }

        private string _ShelfArea;
        public string ShelfArea
        {
            get
            {
                if (_ShelfArea == null)
                    _ShelfArea = "";
                return _ShelfArea;
            }
            set { _ShelfArea = value; }
        }

        private bool _ShowSalesPriceInCardList;
        public bool ShowSalesPriceInCardList
        {
            get { return _ShowSalesPriceInCardList; }
            set { _ShowSalesPriceInCardList = value; }
        }

        private string _CyphCodes;
        public string CyphCodes
        {
            // No null guard: starts as "" but returns null if null is assigned, unlike the Specode
            // getters.
            get { return _CyphCodes; }
            set { _CyphCodes = value; }
        }

        private bool _FromCardPriceUpdate;
        public bool FromCardPriceUpdate
        {
            get { return _FromCardPriceUpdate; }
            set { _FromCardPriceUpdate = value; }
        }

        private string _StockCustomSql;
        public string StockCustomSql
        {
            // Holds raw text with no null guard and no checks here; whatever string is stored is
            // returned as is.
            get { return _StockCustomSql; }
            set { _StockCustomSql = value; }
        }


        private List<eCustomArea> _ItemCustomArea;
        public List<eCustomArea> ItemCustomArea
        {
            // Null after construction; a consumer enumerating it must check for null first, since
            // null and an empty list are different states here.
            get { return _ItemCustomArea; }
            set { _ItemCustomArea = value; }
        }

        private bool _ForCountProcess;
        public bool ForCountProcess
        {
            get { return _ForCountProcess; }
            set { _ForCountProcess = value; }
        }

        private bool _UnitlyBarcodeActive;
        public bool UnitlyBarcodeActive
        {
            get { return _UnitlyBarcodeActive; }
            set { _UnitlyBarcodeActive = value; }
        }

        private bool _MinPriceControl;
        public bool MinPriceControl
        {
            get { return _MinPriceControl; }
            set { _MinPriceControl = value; }
        }

        /// <summary>
        /// Stored apart from MinPriceControl; setting a rate does not switch the control on, and no
        /// range check is made.
        /// </summary>
        private double _MinPriceRate;
        public double MinPriceRate
        {
            get { return _MinPriceRate; }
            set { _MinPriceRate = value; }
        }

        private bool _UseItemSpecodes;
        public bool UseItemSpecodes
        {
            get { return _UseItemSpecodes; }
            set { _UseItemSpecodes = value; }
        }

        /// <summary>
        /// Not assigned in the constructor, so it starts at 0.
        /// </summary>
        private int _SLTYPE;
        public int SLTYPE
        {
            get { return _SLTYPE; }
            set { _SLTYPE = value; }
        }

        private string _PayplanCode;
        public string PayplanCode
        {
            get
            {
                // Returns "" for null without storing it, so the field itself can stay null;
                // PayplanSpecode behaves the same way.
                if (_PayplanCode != null)
                    return _PayplanCode;
                else
                    return "";
            }
            set { _PayplanCode = value; }
        }

        private string _PayplanSpecode;
        public string PayplanSpecode
        {
            get
            {
                if (_PayplanSpecode != null)
                    return _PayplanSpecode;
                else
                    return "";
            }
            set { _PayplanSpecode = value; }
        }
    }
}
