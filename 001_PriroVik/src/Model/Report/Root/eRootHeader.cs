/*
 * Report header holding only the PlasiyerKodu and PlasiyerAdi strings, both null by default.
 */
namespace PriroVik.Model.Report.Root
{
    public class eRootHeader
    {
        public string PlasiyerKodu { get; set; }
        public string PlasiyerAdi { get; set; }
    }
}
