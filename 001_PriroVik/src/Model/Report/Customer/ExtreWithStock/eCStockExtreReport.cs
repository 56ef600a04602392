/*
 * Reuses the statement header and lines from the Extre namespace unchanged, and adds a separate
 * list of eFicheDetailLines.
 */
using System.Collections.Generic;
using PriroVik.Model.Report.Customer.Extre;
using PriroVik.Model.Report.FicheGeneral;
namespace PriroVik.Model.Report.Customer.ExtreWithStock
{
    public class eCStockExtreReport
    {
        public eCExtreHeader FisBaslik { get; set; }
        public List<eCExtreLines> Hareketler { get; set; }
        public List<eFicheDetailLines> FaturaHareketleri { get; set; }
    }
}
