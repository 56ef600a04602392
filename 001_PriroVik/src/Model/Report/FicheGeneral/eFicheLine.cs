/*
 * Mutable record for one line of a general fiche report: stock fields, two quantities, price, six
 * numbered discount rate and amount pairs, tax base and amounts, and net figures. The constructor
 * sets strings to empty, numbers to 0 and TeslimTarihi to today at midnight, and leaves only the
 * two auto-properties at their type defaults. Nothing here calculates; amounts, discounts, tax and
 * totals are all filled by whatever builds the line.
 */
using System;

namespace PriroVik.Model.Report.FicheGeneral
{
    public class eFicheLine
    {
        /// <summary>
        /// Each value is assigned through its property. The order has no effect, because no setter
        /// reads another value.
        /// </summary>
        public eFicheLine()
        {
            DepoKodu = "";
            StokKodu = "";
            StokCinsi = "";
            Birim = "";
            BarkodKodu = "";
            Miktar = 0;
            Miktar2 = 0;
            Fiyat = 0;
            Tutar = 0;
            Aciklama = "";
            KdvOran = 0;
            Isk1Oran = 0;
            Isk2Oran = 0;
            Isk3Oran = 0;
            Isk4Oran = 0;
            Isk5Oran = 0;
            Isk6Oran = 0;
            Isk1Tutar = 0;
            Isk2Tutar = 0;
            Isk3Tutar = 0;
            Isk4Tutar = 0;
            Isk5Tutar = 0;
            Isk6Tutar = 0;
            GenelIskontoTutar = 0;
            IskontoToplam = 0;
            KdvMatrah = 0;
            KdvTutar = 0;
            SatirToplam = 0;
            NetTutar = 0;
            NetFiyat = 0;
            // Uses the local clock with the time cut off, so the line's TeslimTarihi starts as
            // today at midnight and is not copied from any header.
            TeslimTarihi = DateTime.Now.Date;

        }
        private string _DepoKodu;
        public string DepoKodu
        {
            get { return _DepoKodu; }
            set { _DepoKodu = value; }
        }

        private string _StokKodu;
        public string StokKodu
        {
            get { return _StokKodu; }
            set { _StokKodu = value; }
        }

        private string _StokCinsi;
        public string StokCinsi
        {
            get { return _StokCinsi; }
            set { _StokCinsi = value; }
        }

        private string _Birim;
        public string Birim
        {
            get { return _Birim; }
            set { _Birim = value; }
        }

        private string _BarkodKodu;
        public string BarkodKodu
        {
            get { return _BarkodKodu; }
            set { _BarkodKodu = value; }
        }

        private double _Miktar;
        public double Miktar
        {
            get { return _Miktar; }
            set { _Miktar = value; }
        }

        /// <summary>
        /// Miktar2 is a second quantity kept alongside Miktar; no conversion between the two is
        /// done here.
        /// </summary>
        private double _Miktar2;
        public double Miktar2
        {
            get { return _Miktar2; }
            set { _Miktar2 = value; }
        }

        private double _Fiyat;
        public double Fiyat
        {
            get { return _Fiyat; }
            set { _Fiyat = value; }
        }

        /// <summary>
        /// Tutar is not computed from Miktar and Fiyat. With Miktar 3 and Fiyat 10, Tutar stays 0
        /// until a caller assigns 30 or some other value.
        /// </summary>
        private double _Tutar;
        public double Tutar
        {
            get { return _Tutar; }
            set { _Tutar = value; }
        }

        private string _Aciklama;
        public string Aciklama
        {
            get { return _Aciklama; }
            set { _Aciklama = value; }
        }

        private double _KdvOran;
        public double KdvOran
        {
            get { return _KdvOran; }
            set { _KdvOran = value; }
        }

        /// <summary>
        /// Isk1 to Isk6 each pair an Oran with a Tutar, and setting a rate does not fill the
        /// matching amount. Isk1Oran 10 on a Tutar of 200 leaves Isk1Tutar at 0 until it is set to
        /// 20.
        /// </summary>
        private double _Isk1Oran;
        public double Isk1Oran
        {
            get { return _Isk1Oran; }
            set { _Isk1Oran = value; }
        }

        private double _Isk2Oran;
        public double Isk2Oran
        {
            get { return _Isk2Oran; }
            set { _Isk2Oran = value; }
        }

        private double _Isk3Oran;
        public double Isk3Oran
        {
            get { return _Isk3Oran; }
            set { _Isk3Oran = value; }
        }

        private double _Isk4Oran;
        public double Isk4Oran
        {
            get { return _Isk4Oran; }
            set { _Isk4Oran = value; }
        }

        private double _Isk5Oran;
        public double Isk5Oran
        {
            get { return _Isk5Oran; }
            set { _Isk5Oran = value; }
        }

        private double _Isk6Oran;
        public double Isk6Oran
        {
            get { return _Isk6Oran; }
            set { _Isk6Oran = value; }
        }

        private double _Isk1Tutar;
        public double Isk1Tutar
        {
            get { return _Isk1Tutar; }
            set { _Isk1Tutar = value; }
        }

        private double _Isk2Tutar;
        public double Isk2Tutar
        {
            get { return _Isk2Tutar; }
            set { _Isk2Tutar = value; }
        }

        private double _Isk3Tutar;
        public double Isk3Tutar
        {
            get { return _Isk3Tutar; }
            set { _Isk3Tutar = value; }
        }

        private double _Isk4Tutar;
        public double Isk4Tutar
        {
            get { return _Isk4Tutar; }
            set { _Isk4Tutar = value; }
        }

        private double _Isk5Tutar;
        public double Isk5Tutar
        {
            get { return _Isk5Tutar; }
            set { _Isk5Tutar = value; }
        }

        private double _Isk6Tutar;
        public double Isk6Tutar
        {
            get { return _Isk6Tutar; }
            set { _Isk6Tutar = value; }
        }

        private double _GenelIskontoTutar;
        public double GenelIskontoTutar
        {
            get { return _GenelIskontoTutar; }
            set { _GenelIskontoTutar = value; }
        }

        /// <summary>
        /// IskontoToplam is stored separately and is not summed from Isk1Tutar to Isk6Tutar and
        /// GenelIskontoTutar, so it can disagree with them if only some are updated.
        /// </summary>
        private double _IskontoToplam;
        public double IskontoToplam
        {
            get { return _IskontoToplam; }
            set { _IskontoToplam = value; }
        }

        /// <summary>
        /// KdvMatrah and KdvTutar are independent of KdvOran. KdvOran 18 with KdvMatrah 100 leaves
        /// KdvTutar at 0 unless it is set to 18.
        /// </summary>
        private double _KdvMatrah;
        public double KdvMatrah
        {
            get { return _KdvMatrah; }
            set { _KdvMatrah = value; }
        }

        private double _KdvTutar;
        public double KdvTutar
        {
            get { return _KdvTutar; }
            set { _KdvTutar = value; }
        }

        private double _SatirToplam;
        public double SatirToplam
        {
            get { return _SatirToplam; }
            set { _SatirToplam = value; }
        }

        /// <summary>
        /// NetTutar, NetFiyat and SatirToplam are stored values with no link to the discount or tax
        /// fields above.
        /// </summary>
        private double _NetTutar;
        public double NetTutar
        {
            get { return _NetTutar; }
            set { _NetTutar = value; }
        }

        private double _NetFiyat;
        public double NetFiyat
        {
            get { return _NetFiyat; }
            set { _NetFiyat = value; }
        }

        private DateTime _TeslimTarihi;
        public DateTime TeslimTarihi
        {
            get { return _TeslimTarihi; }
            set { _TeslimTarihi = value; }
        }

        /// <summary>
        /// The constructor skips this auto-property, so it is null on a new line while the other
        /// strings start empty.
        /// </summary>
        public string SaticiKodu { get; set; }
        /// <summary>
        /// The constructor also skips SiraNo, so it is 0 until assigned; nothing here orders or
        /// numbers the lines.
        /// </summary>
        public int SiraNo { get; set; }
    }
}
