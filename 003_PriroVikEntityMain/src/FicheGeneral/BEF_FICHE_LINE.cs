/*
 * Holds the values of one fiche line as plain properties, most over private backing fields and two
 * as auto-properties. There is no arithmetic between them: quantities, prices, discounts and
 * totals each read back only what a caller stored. The constructor seeds most members, setting
 * numbers to 0, TeslimTarihi to today's local midnight and strings to "". SatirTipi, SatirAdi and
 * VaryantKodu keep their language defaults of 0, null and null. No getter maps null to "", and
 * nothing converts local amounts into their Doviz counterparts.
 */
using System;
namespace PriroVik.EntityMain.FicheGeneral
{
    /// <summary>
    /// The class overrides nothing from object, so equality is by reference and two lines with the
    /// same values are not Equals.
    /// </summary>
    public class eFicheLine
    {
        public eFicheLine()
            : base()
        {
            // Seeds the members through their setters. Since each setter only stores, the effect
            // equals writing the fields, and the order of these assignments does not matter
            // because none reads another member.
            RefNo = 0;
            StokRefNo = 0;
            DepoKodu = "";
            StokKodu = "";
            StokCinsi = "";
            Birim = "";
            Birim2 = "";
            // Both unit factors start at 0. Nothing here converts Miktar into Miktar2 with them,
            // so a caller doing so must handle a 0 factor from an unset line.
            Birim2_Katsayi1 = 0;
            Birim2_Katsayi2 = 0;
            BarkodKodu = "";
            Miktar = 0;
            Miktar2 = 0;
            // Fiyat and Tutar start at 0 independently. With Miktar 3 and Fiyat 10, Tutar still
            // reads 0 until a caller stores 30.
            Fiyat = 0;
            Tutar = 0;
            Aciklama = "";
            KdvOran = 0;
            // Six discount rate slots and six amount slots are all zeroed. They are not combined
            // into IskontoToplam here.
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
            // GenelIskontoTutar and IskontoToplam start at 0 as plain values, not as sums of the
            // Isk slots.
            GenelIskontoTutar = 0;
            IskontoToplam = 0;
            KdvMatrah = 0;
            KdvTutar = 0;
            SatirToplam = 0;
            NetTutar = 0;
            NetFiyat = 0;
            // DateTime.Now.Date gives the local date at 00:00:00 with Kind Local; for example, a
            // line created at 09:10 gets that day at midnight.
            TeslimTarihi = DateTime.Now.Date;
            NetHacim = 0;
            NetAgirlik = 0;
            BrutHacim = 0;
            BrutAgirlik = 0;
            // SaticiKodu and SiraNo are auto-properties declared among the fields, and seeding
            // them here gives "" and 0.
            SaticiKodu = "";
            SiraNo = 0;
            // Starts as "", whereas eFicheHeader seeds its DovizKodu with a single space, so a new
            // line and a new header compare unequal on this code.
            DovizKodu = "";
            DovizKuru = 0;
            DovizFiyat = 0;
            DovizTutar = 0;
            RafKodu = "";
            DovizIsk1Tutar = 0;
            DovizIsk2Tutar = 0;
            DovizIsk3Tutar = 0;
            DovizIsk4Tutar = 0;
            DovizIsk5Tutar = 0;
            DovizIsk6Tutar = 0;
            DovizGenelIskontoTutar = 0;
            DovizIskontoToplam = 0;
            DovizKdvMatrah = 0;
            DovizKdvTutar = 0;
            DovizSatirToplam = 0;
            DovizNetTutar = 0;
            DovizNetFiyat = 0;
            OzelKod1 = "";
            OzelKod2 = "";
            Resim = "";
            // Varyant is seeded to "", but VaryantKodu, SatirAdi and SatirTipi are not, so a new
            // line reads null, null and 0 for them.
            Varyant = "";
        }

        /// <summary>
        /// Backing stores for the properties further down. Each is touched only by its own
        /// accessors, which copy values in and out without checks.
        /// </summary>
        private Int32 _RefNo;
        private string _DepoKodu;
        private Int32 _StokRefNo;
        private string _StokKodu;
        private string _StokCinsi;
        private string _Birim;
        private string _Birim2;
        private double _Birim2_Katsayi1;
        private double _Birim2_Katsayi2;
        private string _BarkodKodu;
        private double _Miktar;
        private double _Miktar2;
        private double _Fiyat;
        private double _Tutar;
        private string _Aciklama;
        private double _KdvOran;
        private double _Isk1Oran;
        private double _Isk2Oran;
        private double _Isk3Oran;
        private double _Isk4Oran;
        private double _Isk5Oran;
        private double _Isk6Oran;
        private double _Isk1Tutar;
        private double _Isk2Tutar;
        private double _Isk3Tutar;
        private double _Isk4Tutar;
        private double _Isk5Tutar;
        private double _Isk6Tutar;
        private double _DovizIsk1Tutar;
        private double _DovizIsk2Tutar;
        private double _DovizIsk3Tutar;
        private double _DovizIsk4Tutar;
        private double _DovizIsk5Tutar;
        private double _DovizIsk6Tutar;
        private double _GenelIskontoTutar;
        private double _DovizGenelIskontoTutar;
        private double _IskontoToplam;
        private double _DovizIskontoToplam;
        private double _KdvMatrah;
        private double _KdvTutar;
        private double _DovizKdvMatrah;
        private double _DovizKdvTutar;
        private double _SatirToplam;
        private double _DovizSatirToplam;
        private double _NetTutar;
        private double _NetFiyat;
        private double _DovizNetTutar;
        private double _DovizNetFiyat;
        private DateTime _TeslimTarihi;
        /// <summary>
        /// SaticiKodu and SiraNo use compiler-generated backing fields instead of the explicit
        /// fields their neighbours use. They behave the same as the hand-written properties.
        /// </summary>
        public string SaticiKodu
        {
            get;
            set;
        }
        /// <summary>
        /// An Int32 set to 0 by the constructor. Nothing here keeps it unique or ordered across
        /// lines.
        /// </summary>
        public Int32 SiraNo
        {
            get;
            set;
        }
        private double _NetHacim;
        private double _NetAgirlik;
        private double _BrutHacim;
        private double _BrutAgirlik;
        private string _DovizKodu;
        private double _DovizKuru;
        private double _DovizFiyat;
        private double _DovizTutar;
        private string _RafKodu;
        private string _OzelKod1;
        private string _OzelKod2;
        private string _Resim;
        /// <summary>
        /// _SatirTipi is never seeded, so SatirTipi reads 0 on a new line.
        /// </summary>
        private Int32 _SatirTipi;
        /// <summary>
        /// _SatirAdi and _VaryantKodu are never seeded and read null on a new line.
        /// </summary>
        private string _SatirAdi;
        private string _VaryantKodu;
        private string _Varyant;



        /// <summary>
        /// Irsaliyedeki Stokun Barkod Kodu
        /// </summary>
        public string BarkodKodu
        {
            get
            {
                // No getter in this class maps null to "", so BarkodKodu and every other string
                // here return null if null was assigned.
                return _BarkodKodu;
            }

            set
            {
                _BarkodKodu = value;
            }
        }

        /// <summary>
        /// Seçilebilir Stokun Adı ve uzunluğu *extra tanımlardan genel değiştirilebilir*
        /// </summary>
        public string StokCinsi
        {
            get
            {
                // Stored as given; no length limit is applied here.
                return _StokCinsi;
            }

            set
            {
                _StokCinsi = value;
            }
        }

        /// <summary>
        /// Ana Kaydı
        /// </summary>
        public Int32 RefNo
        {
            get
            {
                // A plain int, set to 0 by the constructor, and any value, negative included, is
                // stored as is.
                return _RefNo;
            }

            set
            {
                _RefNo = value;
            }
        }

        /// <summary>
        /// Faturanın kesildiği İşletme(Firma) veya Şubenin Depo koduna kayıtlıdır.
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
        /// İlgili Stok Referansı
        /// </summary>
        public Int32 StokRefNo
        {
            get
            {
                // StokRefNo, StokKodu and StokCinsi are separate stores. Setting one does not look
                // up or check the others.
                return _StokRefNo;
            }

            set
            {
                _StokRefNo = value;
            }
        }

        /// <summary>
        /// Stok kodu
        /// </summary>
        public string StokKodu
        {
            get
            {
                return _StokKodu;
            }

            set
            {
                _StokKodu = value;
            }
        }

        /// <summary>
        /// Birinci birim(BirimAdi)
        /// </summary>
        public string Birim
        {
            get
            {
                // Birim and Birim2 are stored text. The factors below are not applied to them or
                // to the quantities.
                return _Birim;
            }

            set
            {
                _Birim = value;
            }
        }

        /// <summary>
        /// İkinci Birim(BirimAdi)
        /// </summary>
        public string Birim2
        {
            get
            {
                return _Birim2;
            }

            set
            {
                _Birim2 = value;
            }
        }

        /// <summary>
        /// 2. Birim nin 1. Birimden Katsayısı
        /// </summary>
        public double Birim2_Katsayi1
        {
            get
            {
                // Any double is stored, including 0, which is the constructor's seed.
                return _Birim2_Katsayi1;
            }

            set
            {
                _Birim2_Katsayi1 = value;
            }
        }


        /// <summary>
        /// 1. Birim nin 2. Birimden Katsayısı
        /// </summary>
        public double Birim2_Katsayi2
        {
            get
            {
                return _Birim2_Katsayi2;
            }

            set
            {
                _Birim2_Katsayi2 = value;
            }
        }


        /// <summary>
        /// Seçilen malzemenin 1. Miktarı oluyor
        /// </summary>
        public double Miktar
        {
            get
            {
                // A double, so fractional quantities such as 2.5 are kept. Miktar2 is not derived
                // from it.
                return _Miktar;
            }

            set
            {
                _Miktar = value;
            }
        }




        /// <summary>
        /// Seçilen Malzemenin 2. Miktarı
        /// </summary>
        public double Miktar2
        {
            get
            {
                return _Miktar2;
            }

            set
            {
                _Miktar2 = value;
            }
        }

        /// <summary>
        /// Birim Fiyatı
        /// </summary>
        public double Fiyat
        {
            get
            {
                // Changing Fiyat does not update Tutar, NetFiyat or DovizFiyat.
                return _Fiyat;
            }

            set
            {
                _Fiyat = value;
            }
        }



        /// <summary>
        /// Satır Toplam Tutarı
        /// </summary>
        public double Tutar
        {
            get
            {
                // Tutar holds only what is assigned; Miktar times Fiyat is not computed here.
                return _Tutar;
            }

            set
            {
                _Tutar = value;
            }
        }

        /// <summary>
        /// Açıklama
        /// </summary>
        public string Aciklama
        {
            get
            {
                return _Aciklama;
            }

            set
            {
                _Aciklama = value;
            }
        }




        /// <summary>
        /// Satırda 1. Kdv oranı
        /// </summary>
        public double KdvOran
        {
            get
            {
                return _KdvOran;
            }

            set
            {
                _KdvOran = value;
            }
        }

        /// <summary>
        /// 1. Satır Iskonto Oran
        /// </summary>
        public double Isk1Oran
        {
            get
            {
                // There is no range check: a rate of 150 or -5 is stored as given, and Isk1Tutar
                // is not recomputed from it.
                return _Isk1Oran;
            }

            set
            {
                _Isk1Oran = value;
            }
        }





        /// <summary>
        /// 2.Satır İskonto Oran
        /// </summary>
        public double Isk2Oran
        {
            get
            {
                return _Isk2Oran;
            }

            set
            {
                _Isk2Oran = value;
            }
        }




        /// <summary>
        /// 3.Satır İskonto Oran
        /// </summary>
        public double Isk3Oran
        {
            get
            {
                return _Isk3Oran;
            }

            set
            {
                _Isk3Oran = value;
            }
        }

        /// <summary>
        /// 4.Satır İskonto Oran
        /// </summary>
        public double Isk4Oran
        {
            get
            {
                return _Isk4Oran;
            }

            set
            {
                _Isk4Oran = value;
            }
        }




        /// <summary>
        /// 5.Satır İskonto Oran
        /// </summary>
        public double Isk5Oran
        {
            get
            {
                return _Isk5Oran;
            }

            set
            {
                _Isk5Oran = value;
            }
        }





        /// <summary>
        /// 6.Satır İskonto Oran
        /// </summary>
        public double Isk6Oran
        {
            get
            {
                return _Isk6Oran;
            }

            set
            {
                _Isk6Oran = value;
            }
        }





        /// <summary>
        /// 1.Satır İskonto Tutar
        /// </summary>
        public double Isk1Tutar
        {
            get
            {
                // Each Isk amount is stored apart from its rate. With Tutar 100 and Isk1Oran 10,
                // Isk1Tutar still reads 0 until a caller assigns an amount.
                return _Isk1Tutar;
            }

            set
            {
                _Isk1Tutar = value;
            }
        }





        /// <summary>
        /// 2.Satır İskonto Tutar
        /// </summary>
        public double Isk2Tutar
        {
            get
            {
                return _Isk2Tutar;
            }

            set
            {
                _Isk2Tutar = value;
            }
        }





        /// <summary>
        /// 3.Satır İskonto Tutar
        /// </summary>
        public double Isk3Tutar
        {
            get
            {
                return _Isk3Tutar;
            }

            set
            {
                _Isk3Tutar = value;
            }
        }





        /// <summary>
        /// 4.Satır İskonto Tutar
        /// </summary>
        public double Isk4Tutar
        {
            get
            {
                return _Isk4Tutar;
            }

            set
            {
                _Isk4Tutar = value;
            }
        }





        /// <summary>
        /// 5.Satır İskontosu Tutar
        /// </summary>
        public double Isk5Tutar
        {
            get
            {
                return _Isk5Tutar;
            }

            set
            {
                _Isk5Tutar = value;
            }
        }





        /// <summary>
        /// 6.Satır İskonto Tutar
        /// </summary>
        public double Isk6Tutar
        {
            get
            {
                return _Isk6Tutar;
            }

            set
            {
                _Isk6Tutar = value;
            }
        }





        /// <summary>
        /// Döviz Cins 1.Satır İskonto Tutarı
        /// </summary>
        public double DovizIsk1Tutar
        {
            get
            {
                // The Doviz discount amounts are a separate set. None is converted from Isk1Tutar
                // to Isk6Tutar with DovizKuru here.
                return _DovizIsk1Tutar;
            }

            set
            {
                _DovizIsk1Tutar = value;
            }
        }




        /// <summary>
        /// Döviz Cins 2.Satır İskonto Tutarı
        /// </summary>
        public double DovizIsk2Tutar
        {
            get
            {
                return _DovizIsk2Tutar;
            }

            set
            {
                _DovizIsk2Tutar = value;
            }
        }




        /// <summary>
        /// Döviz Cins 3.Satır İskonto Tutarı
        /// </summary>
        public double DovizIsk3Tutar
        {
            get
            {
                return _DovizIsk3Tutar;
            }

            set
            {
                _DovizIsk3Tutar = value;
            }
        }





        /// <summary>
        /// Döviz Cins 4.Satır İskonto Tutarı
        /// </summary>
        public double DovizIsk4Tutar
        {
            get
            {
                return _DovizIsk4Tutar;
            }

            set
            {
                _DovizIsk4Tutar = value;
            }
        }




        /// <summary>
        /// Döviz Cins 5.Satır İskonto Tutarı
        /// </summary>
        public double DovizIsk5Tutar
        {
            get
            {
                return _DovizIsk5Tutar;
            }

            set
            {
                _DovizIsk5Tutar = value;
            }
        }




        /// <summary>
        /// Döviz Cins 6.Satır İskonto Tutarı
        /// </summary>
        public double DovizIsk6Tutar
        {
            get
            {
                return _DovizIsk6Tutar;
            }

            set
            {
                _DovizIsk6Tutar = value;
            }
        }




        /// <summary>
        /// Toplam Genel Iskonto Tutarı. Her bir iskontoyu topladıktan sonraki çıkan iskonto
        /// </summary>
        public double GenelIskontoTutar
        {
            get
            {
                // Returns only what was assigned. With Isk1Tutar 5 and Isk2Tutar 3, it still reads
                // 0 until a caller stores a total such as 8.
                return _GenelIskontoTutar;
            }

            set
            {
                _GenelIskontoTutar = value;
            }
        }

        /// <summary>
        /// Döviz İskonto satır toplamı
        /// </summary>
        public double DovizGenelIskontoTutar
        {
            get
            {
                // Independent of the six DovizIsk amounts, in the same way GenelIskontoTutar is
                // independent of the local ones.
                return _DovizGenelIskontoTutar;
            }

            set
            {
                _DovizGenelIskontoTutar = value;
            }
        }

        /// <summary>
        /// Toplam İskonto Satırı
        /// </summary>
        public double IskontoToplam
        {
            get
            {
                // A stored value, not a sum; the getter reads no other member.
                return _IskontoToplam;
            }

            set
            {
                _IskontoToplam = value;
            }
        }

        /// <summary>
        /// Döviz İskonto Toplam satırdaki her iskontoyu topladıktan sonraki toplam iskonto
        /// </summary>
        public double DovizIskontoToplam
        {
            get
            {
                return _DovizIskontoToplam;
            }

            set
            {
                _DovizIskontoToplam = value;
            }
        }




        /// <summary>
        /// KDV Matrahı
        /// </summary>
        public double KdvMatrah
        {
            get
            {
                // KdvMatrah and KdvTutar are both stored. Changing KdvOran or either discount
                // total updates neither.
                return _KdvMatrah;
            }

            set
            {
                _KdvMatrah = value;
            }
        }




        /// <summary>
        /// Satır Kdv Tutarı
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
        /// Döviz KDV Matrahı Tutar
        /// </summary>
        public double DovizKdvMatrah
        {
            get
            {
                return _DovizKdvMatrah;
            }

            set
            {
                _DovizKdvMatrah = value;
            }
        }



        public double DovizKdvTutar
        {
            get
            {
                // Starts at 0 like the other Doviz totals and is not derived from DovizKdvMatrah.
                return _DovizKdvTutar;
            }

            set
            {
                _DovizKdvTutar = value;
            }
        }




        /// <summary>
        /// Satır Toplamı
        /// </summary>
        public double SatirToplam
        {
            get
            {
                // SatirToplam, NetTutar and their Doviz counterparts are separate doubles, so
                // binary rounding from the caller's arithmetic is stored as is; for example, 0.1 +
                // 0.2 arrives as 0.30000000000000004.
                return _SatirToplam;
            }

            set
            {
                _SatirToplam = value;
            }
        }




        /// <summary>
        /// Döviz Satır Toplamı
        /// </summary>
        public double DovizSatirToplam
        {
            get
            {
                return _DovizSatirToplam;
            }

            set
            {
                _DovizSatirToplam = value;
            }
        }




        /// <summary>
        /// Hesaplanan net tutar
        /// </summary>
        public double NetTutar
        {
            get
            {
                return _NetTutar;
            }

            set
            {
                _NetTutar = value;
            }
        }



        public double NetFiyat
        {
            get
            {
                // NetFiyat is stored apart from NetTutar and Miktar. Dividing one by the other is
                // left to callers, who must handle a Miktar of 0.
                return _NetFiyat;
            }

            set
            {
                _NetFiyat = value;
            }
        }

        /// <summary>
        /// Hesaplanan net DÖVİZ tutar
        /// </summary>
        public double DovizNetTutar
        {
            get
            {
                return _DovizNetTutar;
            }

            set
            {
                _DovizNetTutar = value;
            }
        }


        /// <summary>
        /// Hesaplanan net DÖVİZ fiyat
        /// </summary>
        public double DovizNetFiyat
        {
            get
            {
                return _DovizNetFiyat;
            }

            set
            {
                _DovizNetFiyat = value;
            }
        }




        /// <summary>
        /// Belgenin Teslim Tarihi
        /// </summary>
        public DateTime TeslimTarihi
        {
            get
            {
                // A line-level date, seeded to today's midnight and independent of the header's
                // TeslimTarihi; assigning one does not change the other.
                return _TeslimTarihi;
            }

            set
            {
                _TeslimTarihi = value;
            }
        }


        /// <summary>
        /// Net Hacim
        /// </summary>
        public double NetHacim
        {
            get
            {
                // The net and gross volume and weight values start at 0, and nothing checks that
                // gross is at least net.
                return _NetHacim;
            }

            set
            {
                _NetHacim = value;
            }
        }



        public double NetAgirlik
        {
            get
            {
                return _NetAgirlik;
            }

            set
            {
                _NetAgirlik = value;
            }
        }




        public double BrutHacim
        {
            get
            {
                return _BrutHacim;
            }

            set
            {
                _BrutHacim = value;
            }
        }




        public double BrutAgirlik
        {
            get
            {
                return _BrutAgirlik;
            }

            set
            {
                _BrutAgirlik = value;
            }
        }




        /// <summary>
        /// Döviz kodu
        /// </summary>
        public string DovizKodu
        {
            get
            {
                // Returns "" on a new line and null if null was assigned.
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
                // Starts at 0, so a caller converting Fiyat to DovizFiyat with it must handle that
                // 0.
                return _DovizKuru;
            }

            set
            {
                _DovizKuru = value;
            }
        }




        /// <summary>
        /// Satırın döviz fiyatı
        /// </summary>
        public double DovizFiyat
        {
            get
            {
                return _DovizFiyat;
            }

            set
            {
                _DovizFiyat = value;
            }
        }




        /// <summary>
        /// Satırın döviz tutarı
        /// </summary>
        public double DovizTutar
        {
            get
            {
                return _DovizTutar;
            }

            set
            {
                _DovizTutar = value;
            }
        }



        public string RafKodu
        {
            // RafKodu starts as "" and is stored without checks.
            get
            {
                return _RafKodu;
            }

            set
            {
                _RafKodu = value;
            }
        }


        /// <summary>
        /// Malzeme Özel Kod1
        /// </summary>
        public string OzelKod1
        {
            get
            {
                // OzelKod1 and OzelKod2 start as "" and, like all strings here, read null if null
                // is assigned.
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

        public string Resim
        {
            get
            {
                // Resim is a string starting as ""; nothing here reads or checks its content.
                return _Resim;
            }

            set
            {
                _Resim = value;
            }
        }


        /// <summary>
        /// ANAMAL=0,MALZEME=1,HIZMET=2,EXTRA=3,DURUM=4,UYARI=5,BASLIK=6,YORUM=7,YENISAYFA=8,TOPLAM=9,VARYANT=11
        /// </summary>
        public int SatirTipi
        {
            get
            {
                // Any int is stored, and nothing limits it to the values listed in the summary. A
                // new line reads 0 because the constructor skips it.
                return _SatirTipi;
            }

            set
            {
                _SatirTipi = value;
            }
        }

        /// <summary>
        /// Satır Adı Stok Kodu ve Cinsi Birleşmiş hali
        /// </summary>
        public string SatirAdi
        {
            get
            {
                // Not built from StokKodu and StokCinsi here. It reads null on a new line until a
                // caller assigns it.
                return _SatirAdi;
            }

            set
            {
                _SatirAdi = value;
            }
        }

        public string VaryantKodu
        {
            get
            {
                // VaryantKodu reads null on a new line while Varyant reads "", so the pair differs
                // in its unset value.
                return _VaryantKodu;
            }

            set
            {
                _VaryantKodu = value;
            }
        }


        public string Varyant
        {
            get
            {
                // Stored as given and not derived from VaryantKodu.
                return _Varyant;
            }

            set
            {
                _Varyant = value;
            }
        }
    }
}
