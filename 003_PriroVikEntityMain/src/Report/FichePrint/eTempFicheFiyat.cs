/*
 * Gives the header and line types used for fiche printing defined starting values, and adds a
 * plain row type for VAT totals. Each constructor sets the text members it names to empty strings,
 * numbers to 0.0 and dates to today's date, so none of those members is null after construction.
 * Members of the base types that are not named here keep whatever the base types give them.
 */
using System;
using PriroVik.EntityMain.FicheGeneral;


namespace PriroVik.EntityMain.Report.FichePrint
{
    public class eTempFicheHeader : eFicheHeader
    {
        /// <summary>
        /// These assignments run after the eFicheHeader constructor, so each value here replaces
        /// whatever the base set.
        /// </summary>
        public eTempFicheHeader()
        {
            this.RefNo = 0;
            this.CariRefNo = 0;
            // DateTime.Now.Date is the local date with the time cut to midnight; the time of day
            // goes into FisSaati as a string, which starts empty.
            this.FisTarihi = DateTime.Now.Date;
            this.FisSaati = "";
            this.Isyeri = "";
            this.Bolum = "";
            this.Fabrika = "";
            this.DepoKodu = "";
            this.SaticiKodu = "";
            this.SaticiAdi = "";

            this.CariKodu = "";
            this.CariUnvan = "";
            this.Adres1 = "";
            this.Adres2 = "";
            this.Adres3 = "";
            this.Ulke = "";
            this.IL = "";
            this.Ilce = "";
            this.VergiDairesi = "";
            this.VergiNo = "";

            // Every date member reads the clock again, so a header built exactly at midnight can
            // get VadeTarihi, DovizTarihi or TeslimTarihi one day apart from FisTarihi.
            this.VadeTarihi = DateTime.Now.Date; 
            this.EvrakNo = "";

            this.OzelKod1 = "";
            this.OzelKod2 = "";
            this.OzelKod3 = "";

            this.MusteriSiparisNo = "";

            this.Aciklama1 = "";
            this.Aciklama2 = "";
            this.Aciklama3 = "";
            this.Aciklama4 = "";
            this.Aciklama5 = "";
            this.Aciklama6 = "";

            this.KdvOran = 0.0;
            this.KdvTutar = 0.0;

            this.MalToplam = 0.0;
            this.KalemIskontoToplam = 0.0;
            this.AraToplam = 0.0;

            this.GenelIndirimToplam = 0.0;
            this.GenelIndirimOran = "";
            this.GenelToplam = 0.0;

            this.DovizTarihi = DateTime.Now.Date;
            // DovizKodu starts as a single space, not an empty string, so a test for empty text
            // will not see it as unset.
            this.DovizKodu = " ";
            this.DovizKuru = 0.0;
            this.DovizTutar = 0.0;

            this.TeslimTarihi = DateTime.Now.Date;

            // Evaluated once, after both discount totals above were set to 0.0, so it starts at
            // 0.0 (0.0 + 0.0); it must stay below those lines, and this constructor does not keep
            // it in step when they change later.
            this.IskontolarToplam = this.KalemIskontoToplam + this.GenelIndirimToplam;
            this.NakliYekunToplam = 0.0;
            this.NakliYekunTutar = 0.0;

            this.Telefon1 = "";
            this.Telefon2 = "";
            this.Fax1 = "";

            this.Yetkili = "";
            this.Yetkili2 = "";
            this.Yetkili3 = "";

            this.WebAdres = "";
            this.Email = "";
            this.Email2 = "";
            this.Email3 = "";

            this.TeslimTipKodu = "";
            this.TeslimTipAdi = "";
            this.TasiyiciKodu = "";
            this.TasiyiciAdi = "";
            this.OncekiBakiye = 0.0;
            this.YeniBakiye = 0.0;
            this.GenelToplamYazi="";

            this.OdemePlani = "";
            this.ProjeKodu = "";
            this.ProjeAdi = "";
        }

    }
    public class eTempFicheLines : PriroVik.EntityMain.FicheGeneral.eFicheLine
    {
        /// <summary>
        /// Runs after the eFicheLine constructor and overwrites the members it names with empty
        /// strings, 0.0 and, for TeslimTarihi, today's date.
        /// </summary>
        public eTempFicheLines()
        {
            this.DepoKodu = "";
            this.StokRefNo = 0;
            this.StokKodu = "";
            this.StokCinsi = "";
            this.Birim = "";
            this.BarkodKodu = "";

            this.Miktar = 0.0;
            this.Miktar2 = 0.0;
            this.Fiyat = 0.0;
            this.Tutar = 0.0;
            this.Aciklama = "";

            this.KdvOran = 0.0;
            this.Isk1Oran = 0.0;
            this.Isk2Oran = 0.0;
            this.Isk3Oran = 0.0;
            this.Isk4Oran = 0.0;
            this.Isk5Oran = 0.0;
            this.Isk6Oran = 0.0;
            // Each IskNTutar has a DovizIskNTutar counterpart, as do GenelIskontoTutar,
            // IskontoToplam, KdvMatrah, KdvTutar, SatirToplam, NetTutar and NetFiyat; both members
            // of every pair start at 0.0, while the IskNOran rates have no Doviz form.
            this.Isk1Tutar = 0.0;
            this.DovizIsk1Tutar = 0.0;
            this.Isk2Tutar = 0.0;
            this.DovizIsk2Tutar = 0.0;
            this.Isk3Tutar = 0.0;
            this.DovizIsk3Tutar = 0.0;
            this.Isk4Tutar = 0.0;
            this.DovizIsk4Tutar = 0.0;
            this.Isk5Tutar = 0.0;
            this.DovizIsk5Tutar = 0.0;
            this.Isk6Tutar = 0.0;
            this.DovizIsk6Tutar = 0.0;

            this.GenelIskontoTutar = 0.0;
            this.DovizGenelIskontoTutar = 0.0;

            this.IskontoToplam = 0.0;
            this.DovizIskontoToplam = 0.0;

            this.KdvMatrah = 0.0;
            this.DovizKdvMatrah = 0.0;
            this.KdvTutar = 0.0;
            this.DovizKdvTutar = 0.0;
            this.SatirToplam = 0.0;
            this.DovizSatirToplam = 0.0;
            this.NetTutar = 0.0;
            this.DovizNetTutar = 0.0;

            this.NetFiyat = 0.0;
            this.DovizNetFiyat = 0.0;
            this.TeslimTarihi = DateTime.Now.Date;

            this.OzelKod1 = "";
            this.OzelKod2 = "";

            this.Varyant="";

        }
    }

    /// <summary>
    /// One row of the KdvToplam list in eTempFichePrintReport; with no constructor, Aciklama starts
    /// null and the three numbers at 0.0.
    /// </summary>
    public class eTempFicheVatTotals
    {
        public string Aciklama { get; set; }
        public double Matrah { get; set; }
        public double Tutar { get; set; }
        public double KdvOran { get; set; }
    }
}
