/*
 * Collects selection values about stock pictures: stock code, group and five special codes, a
 * company, start and end row numbers, PICTURESOURCE and DEVICE_ID. Unlike eStockPicture, none of
 * its string getters has a null guard, so the constructor's empty strings hold only until a caller
 * assigns null.
 */
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.Stock
{
    public class eStockPictureSP
    {
        public eStockPictureSP()
        {
            this._STOCKCODE = "";
            this._STOCKGROUP = "";
            this._SPECODE = "";
            this._SPECODE2 = "";
            this._SPECODE3 = "";
            this._SPECODE4 = "";
            this._SPECODE5 = "";
            // Company is an auto-property set through its setter here; it stays null until a
            // caller assigns an eCompanyInfo.
            this.Company = null;
            // Both row numbers start at 0 and are stored independently; nothing here checks that
            // START_ROWNUMBER is not greater than END_ROWNUMBER.
            this._END_ROWNUMBER = 0;
            // PICTURESOURCE starts at 0 here, not at 1 as in eStockPicture, so callers that need a
            // particular source must set it.
            this._PICTURESOURCE = 0;
            this._START_ROWNUMBER = 0;
            this._DEVICE_ID = "";
        }

        private string _STOCKCODE;
        public string STOCKCODE
        {
            get { return _STOCKCODE; }
            set { _STOCKCODE = value; }
        }

        private string _STOCKGROUP;
        public string STOCKGROUP
        {
            get { return _STOCKGROUP; }
            set { _STOCKGROUP = value; }
        }

        private string _SPECODE;
        public string SPECODE
        {
            get { return _SPECODE; }
            set { _SPECODE = value; }
        }

        private string _SPECODE2;
        public string SPECODE2
        {
            get { return _SPECODE2; }
            set { _SPECODE2 = value; }
        }

        private string _SPECODE3;
        public string SPECODE3
        {
            get { return _SPECODE3; }
            set { _SPECODE3 = value; }
        }

        private string _SPECODE4;
        public string SPECODE4
        {
            get { return _SPECODE4; }
            set { _SPECODE4 = value; }
        }

        private string _SPECODE5;
        public string SPECODE5
        {
            get { return _SPECODE5; }
            set { _SPECODE5 = value; }
        }


        public eCompanyInfo Company { get; set; }

        private int _START_ROWNUMBER;
        public int START_ROWNUMBER
        {
            get { return _START_ROWNUMBER; }
            set { _START_ROWNUMBER = value; }
        }

        private int _END_ROWNUMBER;
        public int END_ROWNUMBER
        {
            get { return _END_ROWNUMBER; }
            set { _END_ROWNUMBER = value; }
        }

        private int _PICTURESOURCE;
        public int PICTURESOURCE
        {
            get { return _PICTURESOURCE; }
            set { _PICTURESOURCE = value; }
        }

        private string _DEVICE_ID;
        public string DEVICE_ID
        {
            get { return _DEVICE_ID; }
            set { _DEVICE_ID = value; }
        }
    }
}
