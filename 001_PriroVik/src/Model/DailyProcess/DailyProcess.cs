/*
 * Defines three separate classes for the daily invoice, order and waybill runs. Each one has the
 * same five text fields: a date, two explanation lines, a plate number and a special code. Each
 * constructor stamps the date as today's date, formatted by sData.DateStringFormatForDatabase(),
 * so the value can be stored or compared as text in that format. The other fields start as empty
 * strings, never null. The classes share no base type, so a change to one must be repeated in the
 * other two.
 */
using System;

namespace PriroVik.Model.DailyProcess
{
    public class eDailyInvoiceProcess
    {
        private String _Date;
        private String _Exp1;
        private String _Exp2;
        private String _PlateNumber;
        private String _Specode1;

        public eDailyInvoiceProcess()
        {
            // Date is taken at construction and only the day is kept. With the format
            // "yyyy-MM-dd", an object built at 23:59 on the 5th reads "...-05", not the day it is
            // used.
            this.Date = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            this.Exp1 = "";
            this.Exp2 = "";
            this.PlateNumber = "";
            this.Specode1 = "";
        }

        /// <summary>
        /// Plain string; nothing here checks that an assigned value follows the database date
        /// format.
        /// </summary>
        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public string Exp1
        {
            get { return _Exp1; }
            set { _Exp1 = value; }
        }
        public string Exp2
        {
            get { return _Exp2; }
            set { _Exp2 = value; }
        }
        public string PlateNumber
        {
            get { return _PlateNumber; }
            set { _PlateNumber = value; }
        }
        public string Specode1
        {
            get { return _Specode1; }
            set { _Specode1 = value; }
        }
    }
    public class eDailyOrderProcess
    {
        private String _Date;
        private String _Exp1;
        private String _Exp2;
        private String _PlateNumber;
        private String _Specode1;

        public eDailyOrderProcess()
        {
            // Same construction-time date stamp as the invoice class; the format again comes from
            // the shared helper.
            this.Date = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            this.Exp1 = "";
            this.Exp2 = "";
            this.PlateNumber = "";
            this.Specode1 = "";
        }

        /// <summary>
        /// Unvalidated string, like the invoice Date property.
        /// </summary>
        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public string Exp1
        {
            get { return _Exp1; }
            set { _Exp1 = value; }
        }
        public string Exp2
        {
            get { return _Exp2; }
            set { _Exp2 = value; }
        }
        public string PlateNumber
        {
            get { return _PlateNumber; }
            set { _PlateNumber = value; }
        }
        public string Specode1
        {
            get { return _Specode1; }
            set { _Specode1 = value; }
        }
    }
    public class eDailyWaybillProcess
    {
        private String _Date;
        private String _Exp1;
        private String _Exp2;
        private String _PlateNumber;
        private String _Specode1;

        public eDailyWaybillProcess()
        {
            // Same construction-time date stamp as the other two classes.
            this.Date = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            this.Exp1 = "";
            this.Exp2 = "";
            this.PlateNumber = "";
            this.Specode1 = "";
        }

        /// <summary>
        /// Unvalidated string, like the other Date properties.
        /// </summary>
        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public string Exp1
        {
            get { return _Exp1; }
            set { _Exp1 = value; }
        }
        public string Exp2
        {
            get { return _Exp2; }
            set { _Exp2 = value; }
        }
        public string PlateNumber
        {
            get { return _PlateNumber; }
            set { _PlateNumber = value; }
        }
        public string Specode1
        {
            get { return _Specode1; }
            set { _Specode1 = value; }
        }
    }
}
