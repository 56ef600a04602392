/*
 * Holds a stock-in-warehouse report: a header naming one stock by code and name with no date, and
 * lines pairing a stock with a DepoKodu, DepoAdi and Bakiye.
 */
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Stock.StockInWarehouse
{
    public class eStockInWarehouseHeader
    {
        public string StokKodu { get; set; }
        public string StokCinsi { get; set; }
    }

    public class eStockInWarehouseLines
    {
        public string StokKodu { get; set; }
        public string StokCinsi { get; set; }
        public string DepoKodu { get; set; }
        public string DepoAdi { get; set; }
        public double Bakiye { get; set; }
    }

    public class eStockInWarehouseReport
    {
        public eStockInWarehouseHeader FisBaslik { get; set; }
        public List<eStockInWarehouseLines> Hareketler { get; set; }
    }
}
