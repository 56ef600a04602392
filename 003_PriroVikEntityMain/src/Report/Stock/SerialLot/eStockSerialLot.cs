/*
 * Holds a serial and lot report: a header with a Kodu and Aciklama, and lines each naming a Tip,
 * an SLKodu and SLAdi, a Bakiye, and stock, Depo and Cari details.
 */
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Stock.SerialLot
{
    public class eSerialLotHeader
    {
        public string Kodu { get; set; }
        public string Aciklama { get; set; }
    }

    public class eSerialLotLines
    {
        public string Tip { get; set; }
        public string SLKodu { get; set; }
        public string SLAdi { get; set; }
        public double Bakiye { get; set; }
        /// <summary>
        /// IlkHareketTarihi is a string, not a DateTime, so its format is whatever the filling code
        /// writes, and it cannot be compared as a date without parsing.
        /// </summary>
        public string IlkHareketTarihi { get; set; }
        public string StokKodu { get; set; }
        public string StokAdi { get; set; }
        public string Depo { get; set; }
        public string CariKodu { get; set; }
        public string CariAdi { get; set; }
    }

    public class eSerialLotReport
    {
        public eSerialLotHeader FisBaslik { get; set; }
        public List<eSerialLotLines> Hareketler { get; set; }
    }
}
