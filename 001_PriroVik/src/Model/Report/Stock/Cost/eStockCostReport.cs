/*
 * Pairs an eStockCostHeader with its list of eStockCostLines; both start null.
 */
using System.Collections.Generic;

namespace PriroVik.Model.Report.Stock.Cost
{
    public class eStockCostReport
    {
        public eStockCostHeader FisBaslik { get; set; }
        public List<eStockCostLines> Hareketler { get; set; }
    }

}
