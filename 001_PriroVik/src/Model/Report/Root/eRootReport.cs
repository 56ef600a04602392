/*
 * Pairs an eRootHeader with its list of eRootLines; both start null.
 */
using System.Collections.Generic;

namespace PriroVik.Model.Report.Root
{
    public class eRootReport
    {
        public eRootHeader FisBaslik { get; set; }
        public List<eRootLines> Hareketler { get; set; }
    }
}
