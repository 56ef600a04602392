/*
 * Holds a report whose header names one Plasiyer by code and name and whose lines list Cari
 * entries, each with a Tarih, a SiraNo, its own Plasiyer and a TamamlandiMi flag.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.RootReport
{
    public class eRootHeader
    {
        public string PlasiyerKodu { get; set; }
        public string PlasiyerAdi { get; set; }
    }

    /// <summary>
    /// Uses explicit private backing fields instead of auto-properties; each getter and setter only
    /// reads or writes its field, so the behaviour is the same as an auto-property.
    /// </summary>
    public class eRootLines
    {
        private DateTime _Tarih;
        private int _SiraNo;
        private string _PlasiyerKodu;
        private string _PlasiyerAdi;
        private string _CariKodu;
        private string _CariAdi;
        /// <summary>
        /// A bool field defaults to false, so a new line reads TamamlandiMi as false until it is
        /// set.
        /// </summary>
        private bool _TamamlandiMi;
        

		public DateTime Tarih { get{ return _Tarih;} set{ _Tarih = value;} }
		public int SiraNo { get{ return _SiraNo;} set{ _SiraNo = value;} }
		public string PlasiyerKodu { get{ return _PlasiyerKodu;} set{ _PlasiyerKodu = value;} }
		public string PlasiyerAdi { get{ return _PlasiyerAdi;} set{ _PlasiyerAdi = value;} }
		public string CariKodu { get{ return _CariKodu;} set{ _CariKodu = value;} }
		public string CariAdi { get{ return _CariAdi;} set{ _CariAdi = value;} }
        public bool TamamlandiMi { get { return _TamamlandiMi; } set { _TamamlandiMi = value; } }
    }

    public class eRootReport
    {
        public eRootHeader FisBaslik { get; set; }
        public List<eRootLines> Hareketler { get; set; }
    }
}
