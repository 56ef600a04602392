/*
 * Two plain property bags for printed output: eCollectionHeader carries one document's number,
 * date and time, party, address, tax, seller, project, notes and balance fields, and
 * eCollectionLine carries a row's dates, bank, cheque and amount fields. Neither class validates,
 * computes or links anything, so any relation between a header and its lines, or between fields,
 * is set by the code that fills them.
 */
using System;

namespace PriroVik.EntityMain.Printer.Objects
{
    //TAHSİLAT MAKBUZU BAŞLIĞI
    public class eCollectionHeader
    {
        public string TahsilatTipi { get; set; }
        public string EvrakNo { get; set; }
        public DateTime FisTarihi { get; set; }
        /// <summary>
        /// The time is a separate string beside the DateTime FisTarihi, so its format is whatever
        /// the caller writes.
        /// </summary>
        public string Saat { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
        public string Adres1 { get; set; }
        public string Adres2 { get; set; }
        public string IL { get; set; }
        public string Ilce { get; set; }
        public string Ulke { get; set; }
        public string TCKNo { get; set; }
        public string VergiDairesi { get; set; }
        public string VergiNo { get; set; }
        public string SaticiKodu { get; set; }
        public string SaticiAdi { get; set; }
        public string ProjeKodu { get; set; }
        public string ProjeAdi { get; set; }
        public string Aciklama1 { get; set; }
        public string Aciklama2 { get; set; }
        /// <summary>
        /// Both balances are plain doubles; nothing here derives YeniBakiye from OncekiBakiye and
        /// the line amounts.
        /// </summary>
        public double OncekiBakiye { get; set; }
        public double YeniBakiye { get; set; }
    }

    //TAHSİLAT MAKBUZU SATIRI
    public class eCollectionLine
    {
        public DateTime Tarih { get; set; }
        public DateTime VadeTarihi { get; set; }
        public string Aciklama { get; set; }
        public string BankaAd { get; set; }
        public string BankaSube { get; set; }
        public string HesapNo { get; set; }
        public string CekNo { get; set; }
        public double Tutar { get; set; }
        /// <summary>
        /// A separate string; nothing in this class ties its content to Tutar.
        /// </summary>
        public string TutarYAZI { get; set; }
        public string DovizKodu { get; set; }
        public double DovizTutar { get; set; }
    }
}
