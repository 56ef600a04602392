/*
 * Holds a per-depot stock balance report: a header with one Tarih, DepoKod and DepoAd, and lines
 * with StokKodu, StokCinsi, Bakiye, Rezerve and Fark.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Report.Stock.WareHouseBalance
{
public class eStockWarehouseBalanceHeader
{
    public DateTime Tarih { get; set; }
    public string DepoKod { get; set; }
    public string DepoAd { get; set; }
}

public class eStockWarehouseBalanceLines
{
    public string StokKodu { get; set; }
    public string StokCinsi { get; set; }
    public double Bakiye { get; set; }

    /// <summary>
    /// Rezerve and Fark are stored, not derived from Bakiye here; unlike eStockBalanceLines, there
    /// is no StokGrup.
    /// </summary>
    public double Rezerve { get; set; }

    public double Fark { get; set; }
}

public class eStockWarehouseBalanceReport
{
    public eStockWarehouseBalanceHeader FisBaslik { get; set; }
    public List<eStockWarehouseBalanceLines> Hareketler { get; set; }
}
}
