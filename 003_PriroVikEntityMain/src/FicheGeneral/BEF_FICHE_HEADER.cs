/*
 * Holds the header values of one fiche as plain properties over private backing fields. No member
 * computes, validates or links values after construction, so every total, date and code reads back
 * exactly what a caller last stored. The constructor seeds most members through their setters:
 * numbers to 0, dates to today's local date at midnight, most strings to "", DovizKodu to a single
 * space, and IskontolarToplam to the sum of two totals that are still 0. Members it skips keep the
 * language defaults, null for strings and 0 for numbers. Some string getters turn a stored null
 * into "", while the others return null as stored.
 */
using System;
namespace PriroVik.EntityMain.FicheGeneral
{
    /// <summary>
    /// The class overrides nothing from object, so two instances holding the same values are still
    /// unequal under Equals and ==, and ToString returns only the namespace-qualified type name.
    /// </summary>
    public class eFicheHeader
    {
        /// <summary>
        /// Assigns through the public setters rather than the fields. Because each setter only
        /// stores its value, the result is the same as writing the fields directly.
        /// </summary>
        public eFicheHeader()
        {
            // RefNo and CariRefNo start at 0, the same value an unseeded int would hold, so a
            // fresh header cannot be told apart from one whose caller stored 0.
            RefNo = 0;
            CariRefNo = 0;
            // DateTime.Now.Date reads the local clock and drops the time of day, so a header built
            // at 14:35 gets that day at 00:00:00 with Kind Local. VadeTarihi, DovizTarihi and
            // TeslimTarihi below are seeded the same way, each from its own clock read.
            FisTarihi = DateTime.Now.Date;
            // FisSaati is a string, so the time of day is kept apart from FisTarihi with no format
            // imposed. It starts as "" rather than as a formatted clock reading.
            FisSaati = "";
            Isyeri = "";
            Bolum = "";
            Fabrika = "";
            DepoKodu = "";
            SaticiKodu = "";
            SaticiAdi = "";
            CariKodu = "";
            CariUnvan = "";
            // Adres1 to Adres3 start as "". SevkAdres1, SevkAdres2 and the Sevk_ location members
            // are not seeded here and stay null.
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
            MusteriSiparisNo = "";
            Aciklama1 = "";
            Aciklama2 = "";
            Aciklama3 = "";
            Aciklama4 = "";
            Aciklama5 = "";
            Aciklama6 = "";
            // The numeric members from KdvOran through GenelToplam are each set to 0 on their own.
            // None is derived from another at this point, so their order only matters for
            // IskontolarToplam, which reads two of them.
            KdvOran = 0;
            KdvTutar = 0;
            DovizKdvTutar = 0;
            MalToplam = 0;
            DovizMalToplam = 0;
            KalemIskontoToplam = 0;
            DovizKalemIskontoToplam = 0;
            AraToplam = 0;
            DovizAraToplam = 0;
            GenelIndirimToplam = 0;
            DovizGenelIndirimToplam = 0;
            // GenelIndirimOran is text, not a number, so a ratio is kept exactly as typed. Its
            // getter also returns "" for a stored null.
            GenelIndirimOran = "";
            GenelToplam = 0;
            DovizTarihi = DateTime.Now.Date;
            // DovizKodu starts as a single space, not "". string.IsNullOrEmpty(" ") is false while
            // string.IsNullOrWhiteSpace(" ") is true, and " " == "" is false, so a check for an
            // unset code must allow for the space. eFicheLine seeds its own DovizKodu with "", so
            // a new header and a new line hold different codes.
            DovizKodu = " ";
            DovizKuru = 0;
            DovizTutar = 0;
            TeslimTarihi = DateTime.Now.Date;
            // The sum is taken once, from the two values set a few lines above, so it is 0 + 0 =
            // 0. The property stores rather than computes, so later setting KalemIskontoToplam to
            // 5 and GenelIndirimToplam to 3 leaves it at 0 until a caller stores 8.
            IskontolarToplam = KalemIskontoToplam + GenelIndirimToplam;
            NakliYekunToplam = 0;
            NakliYekunTutar = 0;
            // The string members seeded from Telefon1 onward start as "". Their getters also map a
            // stored null to "", so readers of these members never see null.
            Telefon1 = "";
            Telefon2 = "";
            Fax1 = "";
            Yetkili = "";
            Yetkili2 = "";
            Yetkili3 = "";
            WebAdres = "";
            Email = "";
            Email2 = "";
            Email3 = "";
            TeslimTipKodu = "";
            TeslimTipAdi = "";
            TasiyiciKodu = "";
            TasiyiciAdi = "";
            // OncekiBakiye and YeniBakiye are two independent doubles. Nothing here computes one
            // from the other or from GenelToplam.
            OncekiBakiye = 0;
            YeniBakiye = 0;
            GenelToplamYazi = "";
            OdemePlani = "";
            ProjeKodu = "";
            ProjeAdi = "";
        }

        /// <summary>
        /// Private backing stores, one per property below. Each is read and written only by its own
        /// accessors, which copy the value in or out and at most map null to "" on read.
        /// </summary>
        private int _RefNo;
        private int _CariRefNo;
        private DateTime _FisTarihi;
        private string _FisSaati;
        private string _Isyeri;
        private string _Bolum;
        private string _Fabrika;
        private string _DepoKodu;
        /// <summary>
        /// _DepoKodu_Hedef is not seeded by the constructor, so DepoKodu_Hedef reads null on a new
        /// header while DepoKodu reads "".
        /// </summary>
        private string _DepoKodu_Hedef;
        private string _SaticiKodu;
        private string _SaticiAdi;
        private string _CariKodu;
        private string _CariUnvan;
        private string _Adres1;
        private string _Adres2;
        private string _Adres3;
        /// <summary>
        /// The Sevk_ address and location fields from here through _Sevk_Ilce are also left
        /// unseeded. Their properties return null until assigned, and none of their getters falls
        /// back to "".
        /// </summary>
        private string _SevkAdres1;
        private string _SevkAdres2;
        private string _Ulke;
        private string _IL;
        private string _Ilce;
        private string _Sevk_Ulke;
        private string _Sevk_IL;
        private string _Sevk_Ilce;
        private string _VergiDairesi;
        private string _VergiNo;
        /// <summary>
        /// _TCKNo is left unseeded too and its getter has no fallback, so TCKNo reads null on a new
        /// header, while VergiNo starts as "".
        /// </summary>
        private string _TCKNo;
        private DateTime _VadeTarihi;
        private string _EvrakNo;
        private string _OzelKod1;
        private string _OzelKod2;
        private string _OzelKod3;
        private string _MusteriSiparisNo;
        private string _Aciklama1;
        private string _Aciklama2;
        private string _Aciklama3;
        private string _Aciklama4;
        private string _Aciklama5;
        private string _Aciklama6;
        private double _KdvOran;
        private double _KdvTutar;
        private double _DovizKdvTutar;
        private double _MalToplam;
        private double _DovizMalToplam;
        private double _KalemIskontoToplam;
        private double _DovizKalemIskontoToplam;
        private double _IskontolarToplam;
        /// <summary>
        /// Not seeded by the constructor, but as a double it already holds 0, so
        /// DovizIskontolarToplam reads the same as the seeded totals.
        /// </summary>
        private double _DovizIskontolarToplam;
        private double _AraToplam;
        private double _DovizAraToplam;
        private double _GenelIndirimToplam;
        private double _DovizGenelIndirimToplam;
        private string _GenelIndirimOran;
        private double _GenelToplam;
        private DateTime _DovizTarihi;
        private string _DovizKodu;
        private double _DovizKuru;
        private double _DovizTutar;
        private DateTime _TeslimTarihi;
        private double _NakliYekunTutar;
        private double _NakliYekunToplam;
        private string _Telefon1;
        private string _Telefon2;
        private string _Fax1;
        /// <summary>
        /// The Sevk_ phone and fax fields are not seeded either, yet their getters return "" for
        /// null, so they read "" on a new header, unlike the Sevk_ address fields above.
        /// </summary>
        private string _Sevk_Telefon1;
        private string _Sevk_Telefon2;
        private string _Sevk_Fax1;
        private string _WebAdres;
        private string _Yetkili;
        private string _Yetkili2;
        private string _Yetkili3;
        private string _Email;
        /// <summary>
        /// _Sevk_Email follows the same pattern: it is left null by the constructor but read back
        /// as "" through its getter.
        /// </summary>
        private string _Sevk_Email;
        private string _Email2;
        private string _Email3;
        private string _TeslimTipKodu;
        private string _TeslimTipAdi;
        private string _TasiyiciKodu;
        private string _TasiyiciAdi;
        private double _OncekiBakiye;
        private double _YeniBakiye;
        private string _GenelToplamYazi;
        private string _OdemePlani;
        private string _ProjeKodu;
        private string _ProjeAdi;

        /// <summary>
        /// Güfideki ana kayıt
        /// </summary>
        public Int32 RefNo
        {
            // Plain round trip of the int. Any value, including 0 or a negative number, is stored
            // as given, and 0 is what the constructor leaves.
            get
            {
                return _RefNo;
            }

            set
            {
                _RefNo = value;
            }
        }



        /// <summary>
        /// Cari hesabın bağlı olduğu güfenin RefNo bilgisi
        /// </summary>
        public Int32 CariRefNo
        {
            // No check ties CariRefNo to RefNo or to CariKodu; each is stored on its own.
            get
            {
                return _CariRefNo;
            }

            set
            {
                _CariRefNo = value;
            }
        }



        /// <summary>
        /// Fiş tarihi
        /// </summary>
        public DateTime FisTarihi
        {
            get
            {
                return _FisTarihi;
            }

            // Stores the full DateTime as given, including the time and Kind. Only the
            // constructor's seed is trimmed to midnight.
            set
            {
                _FisTarihi = value;
            }
        }




        /// <summary>
        /// Fiş saati
        /// </summary>
        public string FisSaati
        {
            get
            {
                return _FisSaati;
            }

            set
            {
                _FisSaati = value;
            }
        }



        /// <summary>
        /// Firmanın İşyeri kodu(LG_101 kayıtlı firmanın kodu)
        /// </summary>
        public string Isyeri
        {
            get
            {
                return _Isyeri;
            }

            set
            {
                _Isyeri = value;
            }
        }




        /// <summary>
        /// Firmanın Bölüm kodu(LG_101 kayıtlı firmanın kodu)
        /// </summary>
        public string Bolum
        {
            get
            {
                return _Bolum;
            }

            set
            {
                _Bolum = value;
            }
        }



        /// <summary>
        /// Firmanın Fabrika kodu(LG_101 kayıtlı firmanın kodu)
        /// </summary>
        public string Fabrika
        {
            get
            {
                return _Fabrika;
            }

            set
            {
                _Fabrika = value;
            }
        }




        /// <summary>
        /// Deponun kodu
        /// </summary>
        public string DepoKodu
        {
            get
            {
                return _DepoKodu;
            }

            set
            {
                _DepoKodu = value;
            }
        }

        /// <summary>
        /// This property has no summary and no seed. A new header returns null here, so callers
        /// comparing it with DepoKodu or calling string methods on it must handle null first.
        /// </summary>
        public string DepoKodu_Hedef
        {
            get
            {
                return _DepoKodu_Hedef;
            }

            set
            {
                _DepoKodu_Hedef = value;
            }
        }



        /// <summary>
        /// İşlemi yapan satıcının koduj
        /// </summary>
        public string SaticiKodu
        {
            get
            {
                return _SaticiKodu;
            }

            set
            {
                _SaticiKodu = value;
            }
        }




        /// <summary>
        /// İşlemi yapan satıcının AL/Sat hesap unvanı
        /// </summary>
        public string SaticiAdi
        {
            get
            {
                return _SaticiAdi;
            }

            set
            {
                _SaticiAdi = value;
            }
        }



        /// <summary>
        /// Cari hesap kodu
        /// </summary>
        public string CariKodu
        {
            get
            {
                return _CariKodu;
            }

            set
            {
                _CariKodu = value;
            }
        }



        /// <summary>
        /// Cari hesap açıklması
        /// </summary>
        public string CariUnvan
        {
            get
            {
                return _CariUnvan;
            }

            set
            {
                _CariUnvan = value;
            }
        }



        /// <summary>
        /// Cari hesap bilgi satırı 1
        /// </summary>
        public string Adres1
        {
            get
            {
                return _Adres1;
            }

            set
            {
                _Adres1 = value;
            }
        }

        /// <summary>
        /// Cari hesap bilgi satırı 2
        /// </summary>
        public string Adres2
        {
            get
            {
                return _Adres2;
            }

            set
            {
                _Adres2 = value;
            }
        }

        /// <summary>
        /// Cari hesap bilgi satırı 3
        /// </summary>
        public string Adres3
        {
            get
            {
                return _Adres3;
            }

            set
            {
                _Adres3 = value;
            }
        }

        /// <summary>
        /// Cari hesap Sevk Adresi
        /// </summary>
        public string SevkAdres1
        {
            get
            {
                return _SevkAdres1;
            }

            set
            {
                _SevkAdres1 = value;
            }
        }

        /// <summary>
        /// SevkAdres2 reads null on a new header while Adres2 reads "", so the two address sets
        /// differ in their unset value.
        /// </summary>
        public string SevkAdres2
        {
            get
            {
                return _SevkAdres2;
            }

            set
            {
                _SevkAdres2 = value;
            }
        }

        /// <summary>
        /// Seçilen cari hesab adresine ait ülke
        /// </summary>
        public string Ulke
        {
            get
            {
                return _Ulke;
            }

            set
            {
                _Ulke = value;
            }
        }



        /// <summary>
        /// Seçilen cari hesab adresine ait il
        /// </summary>
        public string IL
        {
            get
            {
                return _IL;
            }

            set
            {
                _IL = value;
            }
        }




        /// <summary>
        /// Seçilen cari hesab adresine ait ilce
        /// </summary>
        public string Ilce
        {
            get
            {
                return _Ilce;
            }

            set
            {
                _Ilce = value;
            }
        }

        /// <summary>
        /// Sevk_Ulke, Sevk_IL and Sevk_Ilce match Ulke, IL and Ilce in type but not in seeding:
        /// these start null, those start "".
        /// </summary>
        public string Sevk_Ulke
        {
            get
            {
                return _Sevk_Ulke;
            }

            set
            {
                _Sevk_Ulke = value;
            }
        }



        /// <summary>
        /// Seçilen cari hesab adresine ait il
        /// </summary>
        public string Sevk_IL
        {
            get
            {
                return _Sevk_IL;
            }

            set
            {
                _Sevk_IL = value;
            }
        }




        /// <summary>
        /// Seçilen cari hesab adresine ait ilce
        /// </summary>
        public string Sevk_Ilce
        {
            get
            {
                return _Sevk_Ilce;
            }

            set
            {
                _Sevk_Ilce = value;
            }
        }


        /// <summary>
        /// Vergi dairesi
        /// </summary>
        public string VergiDairesi
        {
            get
            {
                return _VergiDairesi;
            }

            set
            {
                _VergiDairesi = value;
            }
        }




        /// <summary>
        /// Vergi numarası
        /// </summary>
        public string VergiNo
        {
            // Kept as a string, so leading zeros and separators survive a round trip, which an int
            // would drop.
            get
            {
                return _VergiNo;
            }

            set
            {
                _VergiNo = value;
            }
        }



        /// <summary>
        /// Cari hesab için TC Kimlik Numarası
        /// </summary>
        public string TCKNo
        {
            // No length or digit check is made. Whatever string is assigned, null included, is
            // returned unchanged.
            get
            {
                return _TCKNo;
            }

            set
            {
                _TCKNo = value;
            }
        }


        /// <summary>
        /// Genel vade tarihi
        /// </summary>
        public DateTime VadeTarihi
        {
            get
            {
                return _VadeTarihi;
            }

            set
            {
                _VadeTarihi = value;
            }
        }




        /// <summary>
        /// Geçici fiş numarası
        /// </summary>
        public string EvrakNo
        {
            get
            {
                // Stored as text; nothing here generates, increments or checks the number.
                return _EvrakNo;
            }

            set
            {
                _EvrakNo = value;
            }
        }




        /// <summary>
        /// OzelKod1 to OzelKod3 start as "", but their getters have no null fallback, so assigning
        /// null makes them read null.
        /// </summary>
        public string OzelKod1
        {
            get
            {
                return _OzelKod1;
            }

            set
            {
                _OzelKod1 = value;
            }
        }



        public string OzelKod2
        {
            get
            {
                return _OzelKod2;
            }

            set
            {
                _OzelKod2 = value;
            }
        }




        public string OzelKod3
        {
            get
            {
                return _OzelKod3;
            }

            set
            {
                _OzelKod3 = value;
            }
        }

        /// <summary>
        /// Müşteri sipariş numarası
        /// </summary>
        public string MusteriSiparisNo
        {
            get
            {
                // Maps a stored null to "": after MusteriSiparisNo = null, reading returns "" even
                // though the field holds null.
                return _MusteriSiparisNo ?? "";
            }

            set
            {
                _MusteriSiparisNo = value;
            }
        }


        /// <summary>
        /// Açıklama1
        /// </summary>
        public string Aciklama1
        {
            // Aciklama1 to Aciklama6 start as "", but their getters have no fallback, so unlike
            // MusteriSiparisNo an assigned null reads back as null.
            get
            {
                return _Aciklama1;
            }

            set
            {
                _Aciklama1 = value;
            }
        }



        /// <summary>
        /// Açıklama2
        /// </summary>
        public string Aciklama2
        {
            get
            {
                return _Aciklama2;
            }

            set
            {
                _Aciklama2 = value;
            }
        }




        /// <summary>
        /// Açıklama3
        /// </summary>
        public string Aciklama3
        {
            get
            {
                return _Aciklama3;
            }

            set
            {
                _Aciklama3 = value;
            }
        }

        public string Aciklama4
        {
            get
            {
                return _Aciklama4;
            }

            set
            {
                _Aciklama4 = value;
            }
        }



        public string Aciklama5
        {
            get
            {
                return _Aciklama5;
            }

            set
            {
                _Aciklama5 = value;
            }
        }




        public string Aciklama6
        {
            get
            {
                return _Aciklama6;
            }

            set
            {
                _Aciklama6 = value;
            }
        }

        /// <summary>
        /// Yekun kdv oranı
        /// </summary>
        public double KdvOran
        {
            get
            {
                // Any double is accepted. Changing KdvOran does not recompute KdvTutar or
                // DovizKdvTutar, which hold only what is assigned.
                return _KdvOran;
            }

            set
            {
                _KdvOran = value;
            }
        }






        /// <summary>
        /// Yekun kdv tutar
        /// </summary>
        public double KdvTutar
        {
            get
            {
                return _KdvTutar;
            }

            set
            {
                _KdvTutar = value;
            }
        }



        /// <summary>
        /// Yekun döviz kdv tutarı
        /// </summary>
        public double DovizKdvTutar
        {
            get
            {
                return _DovizKdvTutar;
            }

            set
            {
                _DovizKdvTutar = value;
            }
        }



        /// <summary>
        /// Mal toplamı
        /// </summary>
        public double MalToplam
        {
            get
            {
                // MalToplam, AraToplam and GenelToplam are separate stores. None is computed from
                // the others, so callers keep them consistent themselves.
                return _MalToplam;
            }

            set
            {
                _MalToplam = value;
            }
        }



        /// <summary>
        ///  Döviz Mal toplamı
        /// </summary>
        public double DovizMalToplam
        {
            get
            {
                return _DovizMalToplam;
            }

            set
            {
                _DovizMalToplam = value;
            }
        }



        /// <summary>
        /// Toplam kalem iskonto
        /// </summary>
        public double KalemIskontoToplam
        {
            get
            {
                // KalemIskontoToplam feeds IskontolarToplam only once, in the constructor; a later
                // change here does not reach it.
                return _KalemIskontoToplam;
            }

            set
            {
                _KalemIskontoToplam = value;
            }
        }




        /// <summary>
        /// Toplam kalem iskonto
        /// </summary>
        public double DovizKalemIskontoToplam
        {
            get
            {
                return _DovizKalemIskontoToplam;
            }

            set
            {
                _DovizKalemIskontoToplam = value;
            }
        }




        public double IskontolarToplam
        {
            // The accessors only store and return. The constructor's seed is the only place this
            // value is derived from other members.
            get { return _IskontolarToplam; }
            set { _IskontolarToplam = value; }
        }




        public double DovizIskontolarToplam
        {
            // Not touched by the constructor, unlike IskontolarToplam, but it reads 0 on a new
            // header because of the double default.
            get { return _DovizIskontolarToplam; }
            set { _DovizIskontolarToplam = value; }
        }



        /// <summary>
        /// Ara toplam
        /// </summary>
        public double AraToplam
        {
            get
            {
                return _AraToplam;
            }

            set
            {
                _AraToplam = value;
            }
        }




        /// <summary>
        /// Döviz Ara toplam
        /// </summary>
        public double DovizAraToplam
        {
            get
            {
                return _DovizAraToplam;
            }

            set
            {
                _DovizAraToplam = value;
            }
        }




        /// <summary>
        /// Genel indirim toplamı
        /// </summary>
        public double GenelIndirimToplam
        {
            get
            {
                return _GenelIndirimToplam;
            }

            set
            {
                _GenelIndirimToplam = value;
            }
        }


        /// <summary>
        /// Döviz Genel indirim toplamı
        /// </summary>
        public double DovizGenelIndirimToplam
        {
            get
            {
                return _DovizGenelIndirimToplam;
            }

            set
            {
                _DovizGenelIndirimToplam = value;
            }
        }




        /// <summary>
        /// Genel indirim oranı
        /// </summary>
        public string GenelIndirimOran
        {
            get
            {
                // Returns "" for a stored null, the same value the constructor seeds.
                return _GenelIndirimOran ?? "";
            }

            set
            {
                _GenelIndirimOran = value;
            }
        }



        public double GenelToplam
        {
            get
            {
                // Totals are doubles, so binary rounding carries through. For example, adding 0.1
                // and 0.2 before storing gives 0.30000000000000004, not 0.3, and rounding for
                // display or comparison is left to the caller.
                return _GenelToplam;
            }

            set
            {
                _GenelToplam = value;
            }
        }




        /// <summary>
        /// Döviz Tarihi
        /// </summary>
        public DateTime DovizTarihi
        {
            get
            {
                return _DovizTarihi;
            }

            set
            {
                _DovizTarihi = value;
            }
        }




        /// <summary>
        /// Döviz kodu
        /// </summary>
        public string DovizKodu
        {
            get
            {
                // Returns a single space on a new header, from the constructor's seed. Otherwise
                // it returns whatever string was last assigned, null included.
                return _DovizKodu;
            }

            set
            {
                _DovizKodu = value;
            }
        }


        /// <summary>
        /// Kur Değeri
        /// </summary>
        public double DovizKuru
        {
            get
            {
                // Starts at 0. Nothing here divides by it, so a caller converting amounts with
                // this rate must handle the 0 of an unset header.
                return _DovizKuru;
            }

            set
            {
                _DovizKuru = value;
            }
        }


        /// <summary>
        /// Güfenin döviz tutarı
        /// </summary>
        public double DovizTutar
        {
            get
            {
                // DovizTutar is stored on its own; it is not derived from DovizKuru or GenelToplam
                // here.
                return _DovizTutar;
            }

            set
            {
                _DovizTutar = value;
            }
        }


        /// <summary>
        /// Toplu teslim tarihi
        /// </summary>
        public DateTime TeslimTarihi
        {
            get
            {
                // Seeded to today's local midnight, so a new header reads today rather than
                // DateTime.MinValue unless a caller assigns another date.
                return _TeslimTarihi;
            }

            set
            {
                _TeslimTarihi = value;
            }
        }



        /// <summary>
        /// Nakli yekun tutarı
        /// </summary>
        public double NakliYekunTutar
        {
            get
            {
                // NakliYekunTutar and NakliYekunToplam both start at 0 and are stored
                // independently. Neither is added into GenelToplam here.
                return _NakliYekunTutar;
            }

            set
            {
                _NakliYekunTutar = value;
            }
        }




        /// <summary>
        /// Nakli yekun toplamı
        /// </summary>
        public double NakliYekunToplam
        {
            get
            {
                return _NakliYekunToplam;
            }

            set
            {
                _NakliYekunToplam = value;
            }
        }




        /// <summary>
        /// Firmanın telefon numarası
        /// </summary>
        public string Telefon1
        {
            get
            {
                // Maps a stored null to "" on read; the field itself may still hold null.
                return _Telefon1 ?? "";
            }

            set
            {
                // Stores the value as given, null included; only the getter substitutes "".
                _Telefon1 = value;
            }
        }



        /// <summary>
        /// Firmanın telefon numarası
        /// </summary>
        public string Telefon2
        {
            get
            {
                return _Telefon2 ?? "";
            }

            set
            {
                _Telefon2 = value;
            }
        }

        /// <summary>
        /// Firmanın fax numarası
        /// </summary>
        public string Fax1
        {
            get
            {
                return _Fax1 ?? "";
            }

            set
            {
                _Fax1 = value;
            }
        }

        /// <summary>
        /// Sevk_Telefon1 is not seeded, but its getter returns "" for the null it starts with, so a
        /// new header reads "" here just as it does for Telefon1.
        /// </summary>
        public string Sevk_Telefon1
        {
            get
            {
                return _Sevk_Telefon1 ?? "";
            }

            set
            {
                _Sevk_Telefon1 = value;
            }
        }



        /// <summary>
        /// Firmanın telefon numarası
        /// </summary>
        public string Sevk_Telefon2
        {
            get
            {
                return _Sevk_Telefon2 ?? "";
            }

            set
            {
                _Sevk_Telefon2 = value;
            }
        }

        /// <summary>
        /// Firmanın fax numarası
        /// </summary>
        public string Sevk_Fax1
        {
            get
            {
                return _Sevk_Fax1 ?? "";
            }

            set
            {
                _Sevk_Fax1 = value;
            }
        }




        /// <summary>
        /// Firma web site bilgisi
        /// </summary>
        public string WebAdres
        {
            get
            {
                return _WebAdres ?? "";
            }

            set
            {
                _WebAdres = value;
            }
        }




        /// <summary>
        /// Firma yetkilisi
        /// </summary>
        public string Yetkili
        {
            get
            {
                // Yetkili to Yetkili3 each map null to "" on read, so all three read "" whether
                // the constructor seeded them or a caller stored null.
                return _Yetkili ?? "";
            }

            set
            {
                _Yetkili = value;
            }
        }



        public string Yetkili2
        {
            get
            {
                return _Yetkili2 ?? "";
            }

            set
            {
                _Yetkili2 = value;
            }
        }




        public string Yetkili3
        {
            get
            {
                return _Yetkili3 ?? "";
            }

            set
            {
                _Yetkili3 = value;
            }
        }




        /// <summary>
        /// Firma e-posta adresi
        /// </summary>
        public string Email
        {
            get
            {
                return _Email ?? "";
            }

            set
            {
                _Email = value;
            }
        }

        public string Sevk_Email
        {
            get
            {
                // Sevk_Email starts null and reads "", the same pattern as the other Sevk_ phone
                // and fax members.
                return _Sevk_Email ?? "";
            }

            set
            {
                _Sevk_Email = value;
            }
        }



        /// <summary>
        /// Firma e-posta adresi
        /// </summary>
        public string Email2
        {
            get
            {
                return _Email2 ?? "";
            }

            set
            {
                _Email2 = value;
            }
        }



        public string Email3
        {
            get
            {
                return _Email3 ?? "";
            }

            set
            {
                _Email3 = value;
            }
        }

        public string TeslimTipKodu
        {
            get
            {
                // The TeslimTip and Tasiyici code and name pairs are stored separately. Setting a
                // code does not fill in or check its name.
                return _TeslimTipKodu ?? "";
            }

            set
            {
                _TeslimTipKodu = value;
            }
        }

        public string TeslimTipAdi
        {
            get
            {
                return _TeslimTipAdi ?? "";
            }

            set
            {
                _TeslimTipAdi = value;
            }
        }

        public string TasiyiciKodu
        {
            get
            {
                return _TasiyiciKodu ?? "";
            }

            set
            {
                _TasiyiciKodu = value;
            }
        }

        public string TasiyiciAdi
        {
            get
            {
                return _TasiyiciAdi ?? "";
            }

            set
            {
                _TasiyiciAdi = value;
            }
        }

        public double OncekiBakiye
        {
            get
            {
                // Any double, negative included, is stored, and YeniBakiye is not computed from
                // it.
                return _OncekiBakiye;
            }

            set
            {
                _OncekiBakiye = value;
            }
        }

        public double YeniBakiye
        {
            get
            {
                return _YeniBakiye;
            }

            set
            {
                _YeniBakiye = value;
            }
        }

        public string GenelToplamYazi
        {
            get
            {
                // Held apart from GenelToplam, so changing GenelToplam leaves this text as it was.
                // It reads "" when unset.
                return _GenelToplamYazi ?? "";
            }

            set
            {
                _GenelToplamYazi = value;
            }
        }

        /// <summary>
        /// Ödeme Plan
        /// </summary>
        public string OdemePlani
        {
            get
            {
                // Free text, stored as given and read as "" when null.
                return _OdemePlani ?? "";
            }

            set
            {
                _OdemePlani = value;
            }
        }

        public string ProjeKodu
        {
            get
            {
                // ProjeKodu and ProjeAdi form a separate code and name pair. Both read null as "",
                // and there is no link between them.
                return _ProjeKodu ?? "";
            }

            set
            {
                _ProjeKodu = value;
            }
        }

        public string ProjeAdi
        {
            get
            {
                return _ProjeAdi ?? "";
            }

            set
            {
                _ProjeAdi = value;
            }
        }
    }
}
