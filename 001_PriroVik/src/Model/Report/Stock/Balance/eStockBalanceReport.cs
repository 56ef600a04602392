/*
 * Pairs a stock balance header with its list of lines; both start null.
 */
using System.Collections.Generic;

namespace PriroVik.Model.Report.Stock.Balance
{
    public class eStockBalanceReport
    {
        public eStockBalanceHeader FisBaslik { get; set; }
        public List<eStockBalanceLines> Hareketler { get; set; }
    }
}
