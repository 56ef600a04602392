/*
 * Bundles one document for transfer or processing. It holds the company, the fiche header, the
 * item lines, the general discounts, the serial numbers and the user. With no constructor, every
 * member starts as null.
 */
using System.Collections.Generic;


namespace PriroVik.Model.lorlarixProcess.Fiche
{
    public class FICHE
    {
        public PriroVik.EntityMain.Common.Company.eCompanyInfo Company { get; set; }
        public eTempFiche FicheHeader { get; set; }
        public List<ItemLine.eTempItemLine> FicheLines { get; set; }
        public List<eGeneralDiscount> GeneralDiscounts { get; set; }
        public List<ItemLine.eStockSerialNumber> SerialNumbers { get; set; }
        public PriroVik.EntityMain.User.eUser User { get; set; }
    }
}
