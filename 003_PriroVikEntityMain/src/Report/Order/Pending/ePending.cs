/*
 * Describes a pending-order report as a header with two dates and one CariKodu and CariUnvan pair,
 * plus a list of lines. No type here has a constructor, so strings start null and dates at
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Order.Pending
{
    public class eOrderPendingHeader
    {
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
    }

    public class eOrderPendingLines
    {
        public DateTime Tarih { get; set; }
        public DateTime TeslimTarih { get; set; }
        public string CariKodu { get; set; }
        public string CariUnvan { get; set; }
        public string EvrakNo { get; set; }
        public string StokKodu { get; set; }
        public string StokCins { get; set; }
        public string TeslimAmbar { get; set; }
        public string Birim { get; set; }
        /// <summary>
        /// Miktar, TeslimMiktar and KalanMiktar are three stored values; KalanMiktar is not derived
        /// from the other two here, so whoever fills a line sets all three.
        /// </summary>
        public double Miktar { get; set; }
        public double TeslimMiktar { get; set; }
        public double KalanMiktar { get; set; }
        /// <summary>
        /// Tutar, KdvTutar and NetTutar are likewise stored separately, with no sum kept between
        /// them in this class.
        /// </summary>
        public double Tutar { get; set; }
        public double KdvTutar { get; set; }
        public double NetTutar { get; set; }
        public string PlasiyerKodu { get; set; }
        public string Aciklama { get; set; }
    }

    public class eOrderPendingReport
    {
        public eOrderPendingHeader FisBaslik { get; set; }
        public List<eOrderPendingLines> Hareketler { get; set; }
    }
}
