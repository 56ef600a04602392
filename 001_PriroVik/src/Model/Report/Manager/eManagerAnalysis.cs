/*
 * Bundles a manager analysis header with its list of lines; both start null.
 */
using System.Collections.Generic;

namespace PriroVik.Model.Report.Manager
{
    public class eManagerAnalysis
    {
        public eManagerAnalysisHeader FisBaslik { get; set; }
        public List<eManagerAnalysisLines> Hareketler { get; set; }
    }
}
