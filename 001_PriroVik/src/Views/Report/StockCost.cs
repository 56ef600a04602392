/*
 * A plain data holder pairing two string values, Code and Name.
 */
using System;

namespace PriroVik.Views.Report
{
    internal class StockCost
    {
        public String Code { get; set; }
        public String Name { get; set; }

    }
}
