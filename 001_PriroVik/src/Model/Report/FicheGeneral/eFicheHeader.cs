/*
 * Mutable header record for a general fiche report, with dozens of values each kept in a private
 * field behind a plain get/set property. The constructor gives a usable starting state: numbers 0,
 * dates today at midnight, and strings empty, so a fresh object can be read without null checks
 * except on TCKNo. No property validates, rounds or derives anything; totals, discounts and
 * balances are independent values that the caller fills in. Telefon1, Telefon2, Fax1 and
 * GenelToplamYazi also turn a stored null into an empty string when read.
 */
using System;

namespace PriroVik.Model.Report.FicheGeneral
{
    public class eFicheHeader
    {

        public eFicheHeader()
        {
            RefNo = 0;
            // DateTime.Now.Date takes the local clock and drops the time of day, so a header built
            // at 14:35 gets midnight of that day; any time of day has to go separately into the
            // FisSaati string.
            FisTarihi = DateTime.Now.Date;
            FisSaati = "";
            DepoKodu = "";
            SaticiKodu = "";
            SaticiAdi = "";
            CariKodu = "";
            CariUnvan = "";
            Adres1 = "";
            Adres2 = "";
            Adres3 = "";
            Ulke = "";
            IL = "";
            Ilce = "";
            VergiDairesi = "";
            VergiNo = "";

            VadeTarihi = DateTime.Now.Date;
            EvrakNo = "";
            OzelKod1 = "";
            OzelKod2 = "";
            OzelKod3 = "";
            Aciklama1 = "";
            Aciklama2 = "";
            Aciklama3 = "";
            Aciklama4 = "";
            // All amounts and rates are double, so sums carry binary rounding error (0.1 + 0.2
            // gives 0.30000000000000004); nothing here rounds, so rounding happens wherever the
            // values are displayed.
            KdvOran = 0;
            KdvTutar = 0;
            MalToplam = 0;
            KalemIskontoToplam = 0;
            AraToplam = 0;
            GenelIndirimToplam = 0;
            GenelIndirimOran = 0;
            GenelToplam = 0;
            DovizTarihi = DateTime.Now.Date;
            // DovizKodu starts as a single space, not empty like the other strings, so
            // string.IsNullOrEmpty is false on a fresh header while string.IsNullOrWhiteSpace is
            // true.
            DovizKodu = " ";
            // DovizKuru starts at 0, and dividing a double by 0 gives infinity or NaN rather than
            // throwing, so a conversion on an unfilled header silently gives unusable numbers.
            DovizKuru = 0;
            DovizTutar = 0;
            TeslimTarihi = DateTime.Now.Date;
            // Computed once here, while both addends are still 0, so it starts at 0. It is a
            // stored field: if KalemIskontoToplam and GenelIndirimToplam are later set to 5 and 3,
            // IskontolarToplam stays 0, not 8, unless the caller sets it again.
            IskontolarToplam = KalemIskontoToplam + GenelIndirimToplam;
            NakliYekunToplam = 0;
            NakliYekunTutar = 0;
            Telefon1 = "";
            Telefon2 = "";
            Fax1 = "";
            OncekiBakiye = 0;
            YeniBakiye = 0;
            GenelToplamYazi = "";

        }

        private int _RefNo;
        public int RefNo
        {
            get { return _RefNo; }
            set { _RefNo = value; }
        }

        private DateTime _FisTarihi;
        public DateTime FisTarihi
        {
            get { return _FisTarihi; }
            set { _FisTarihi = value; }
        }

        private string _FisSaati;
        public string FisSaati
        {
            get { return _FisSaati; }
            set { _FisSaati = value; }
        }

        private string _DepoKodu;
        public string DepoKodu
        {
            get { return _DepoKodu; }
            set { _DepoKodu = value; }
        }

        private string _SaticiKodu;
        public string SaticiKodu
        {
            get { return _SaticiKodu; }
            set { _SaticiKodu = value; }
        }

        private string _SaticiAdi;
        public string SaticiAdi
        {
            get { return _SaticiAdi; }
            set { _SaticiAdi = value; }
        }

        private string _CariKodu;
        public string CariKodu
        {
            get { return _CariKodu; }
            set { _CariKodu = value; }
        }

        private string _CariUnvan;
        public string CariUnvan
        {
            get { return _CariUnvan; }
            set { _CariUnvan = value; }
        }

        private string _Adres1;
        public string Adres1
        {
            get { return _Adres1; }
            set { _Adres1 = value; }
        }

        private string _Adres2;
        public string Adres2
        {
            get { return _Adres2; }
            set { _Adres2 = value; }
        }

        private string _Adres3;
        public string Adres3
        {
            get { return _Adres3; }
            set { _Adres3 = value; }
        }

        private string _Ulke;
        public string Ulke
        {
            get { return _Ulke; }
            set { _Ulke = value; }
        }

        private string _IL;
        public string IL
        {
            get { return _IL; }
            set { _IL = value; }
        }

        private string _Ilce;
        public string Ilce
        {
            get { return _Ilce; }
            set { _Ilce = value; }
        }

        private string _VergiDairesi;
        public string VergiDairesi
        {
            get { return _VergiDairesi; }
            set { _VergiDairesi = value; }
        }

        private string _VergiNo;
        public string VergiNo
        {
            get { return _VergiNo; }
            set { _VergiNo = value; }
        }

        /// <summary>
        /// This is the only string property the constructor skips, so reads return null until it is
        /// assigned.
        /// </summary>
        private string _TCKNo;
        public string TCKNo
        {
            get { return _TCKNo; }
            set { _TCKNo = value; }
        }

        private DateTime _VadeTarihi;
        public DateTime VadeTarihi
        {
            get { return _VadeTarihi; }
            set { _VadeTarihi = value; }
        }

        private string _EvrakNo;
        public string EvrakNo
        {
            get { return _EvrakNo; }
            set { _EvrakNo = value; }
        }

        private string _OzelKod1;
        public string OzelKod1
        {
            get { return _OzelKod1; }
            set { _OzelKod1 = value; }
        }

        private string _OzelKod2;
        public string OzelKod2
        {
            get { return _OzelKod2; }
            set { _OzelKod2 = value; }
        }

        private string _OzelKod3;
        public string OzelKod3
        {
            get { return _OzelKod3; }
            set { _OzelKod3 = value; }
        }

        private string _Aciklama1;
        public string Aciklama1
        {
            get { return _Aciklama1; }
            set { _Aciklama1 = value; }
        }

        private string _Aciklama2;
        public string Aciklama2
        {
            get { return _Aciklama2; }
            set { _Aciklama2 = value; }
        }

        private string _Aciklama3;
        public string Aciklama3
        {
            get { return _Aciklama3; }
            set { _Aciklama3 = value; }
        }

        private string _Aciklama4;
        public string Aciklama4
        {
            get { return _Aciklama4; }
            set { _Aciklama4 = value; }
        }

        private double _KdvOran;
        public double KdvOran
        {
            get { return _KdvOran; }
            set { _KdvOran = value; }
        }

        private double _KdvTutar;
        public double KdvTutar
        {
            get { return _KdvTutar; }
            set { _KdvTutar = value; }
        }

        private double _MalToplam;
        public double MalToplam
        {
            get { return _MalToplam; }
            set { _MalToplam = value; }
        }

        private double _KalemIskontoToplam;
        public double KalemIskontoToplam
        {
            get { return _KalemIskontoToplam; }
            set { _KalemIskontoToplam = value; }
        }

        private double _IskontolarToplam;
        public double IskontolarToplam
        {
            get { return _IskontolarToplam; }
            set { _IskontolarToplam = value; }
        }

        private double _AraToplam;
        public double AraToplam
        {
            get { return _AraToplam; }
            set { _AraToplam = value; }
        }

        private double _GenelIndirimToplam;
        public double GenelIndirimToplam
        {
            get { return _GenelIndirimToplam; }
            set { _GenelIndirimToplam = value; }
        }

        private double _GenelIndirimOran;
        public double GenelIndirimOran
        {
            get { return _GenelIndirimOran; }
            set { _GenelIndirimOran = value; }
        }

        /// <summary>
        /// GenelToplam is not derived from MalToplam, the discounts, KdvTutar or the NakliYekun
        /// values; setting MalToplam to 100 and KdvTutar to 18 leaves GenelToplam at whatever was
        /// last assigned.
        /// </summary>
        private double _GenelToplam;
        public double GenelToplam
        {
            get { return _GenelToplam; }
            set { _GenelToplam = value; }
        }

        private DateTime _DovizTarihi;
        public DateTime DovizTarihi
        {
            get { return _DovizTarihi; }
            set { _DovizTarihi = value; }
        }

        private string _DovizKodu;
        public string DovizKodu
        {
            get { return _DovizKodu; }
            set { _DovizKodu = value; }
        }

        private double _DovizKuru;
        public double DovizKuru
        {
            get { return _DovizKuru; }
            set { _DovizKuru = value; }
        }

        private double _DovizTutar;
        public double DovizTutar
        {
            get { return _DovizTutar; }
            set { _DovizTutar = value; }
        }

        private DateTime _TeslimTarihi;
        public DateTime TeslimTarihi
        {
            get { return _TeslimTarihi; }
            set { _TeslimTarihi = value; }
        }

        /// <summary>
        /// NakliYekunTutar and NakliYekunToplam are separate stored values, both starting at 0, and
        /// neither is computed from the other.
        /// </summary>
        private double _NakliYekunTutar;
        public double NakliYekunTutar
        {
            get { return _NakliYekunTutar; }
            set { _NakliYekunTutar = value; }
        }

        private double _NakliYekunToplam;
        public double NakliYekunToplam
        {
            get { return _NakliYekunToplam; }
            set { _NakliYekunToplam = value; }
        }

        /// <summary>
        /// Unlike most string properties here, the getter maps a stored null to an empty string, so
        /// assigning null reads back as "" rather than null.
        /// </summary>
        private string _Telefon1;
        public string Telefon1
        {
            get { return (_Telefon1 != null ? _Telefon1 : ""); }
            set { _Telefon1 = value; }
        }

        private string _Telefon2;
        public string Telefon2
        {
            get { return (_Telefon2 != null ? _Telefon2 : ""); }
            set { _Telefon2 = value; }
        }

        private string _Fax1;
        public string Fax1
        {
            get { return (_Fax1 != null ? _Fax1 : ""); }
            set { _Fax1 = value; }
        }

        /// <summary>
        /// OncekiBakiye and YeniBakiye are independent; YeniBakiye is not computed from
        /// OncekiBakiye and GenelToplam.
        /// </summary>
        private double _OncekiBakiye;
        public double OncekiBakiye
        {
            get { return _OncekiBakiye; }
            set { _OncekiBakiye = value; }
        }

        private double _YeniBakiye;
        public double YeniBakiye
        {
            get { return _YeniBakiye; }
            set { _YeniBakiye = value; }
        }

        /// <summary>
        /// Uses the same null-to-empty read as the phone and fax getters; the text is stored as
        /// given and is not generated from GenelToplam.
        /// </summary>
        private string _GenelToplamYazi;
        public string GenelToplamYazi
        {
            get { return (_GenelToplamYazi != null ? _GenelToplamYazi : ""); }
            set { _GenelToplamYazi = value; }
        }

    }
}
