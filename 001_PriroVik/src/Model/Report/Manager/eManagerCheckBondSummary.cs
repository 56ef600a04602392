/*
 * One summary row: int Module and Status, two names, a double Total and an int Amonut, all at type
 * defaults until set.
 */
namespace PriroVik.Model.Report.Manager
{
    public class eManagerCheckBondSummary
    {
        public int Module { get; set; }
        public int Status { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public double Total { get; set; }
        public int Amonut { get; set; }
    }
}
