/*
 * Groups one document for processing: company info, header, item lines, general discounts, serial
 * numbers and user. No property is initialised here, so each list and object stays null until a
 * caller assigns it.
 */
using System.Collections.Generic;

using PriroVik.EntityMain.i2bProcess.ItemLine;
using PriroVik.EntityMain.User;

namespace PriroVik.EntityMain.i2bProcess.Fiche
{
    public class FICHE
    {
        public Common.Company.eCompanyInfo Company { get; set; }

        public eTempFiche FicheHeader { get; set; }

        public List<eTempItemLine> FicheLines { get; set; }

        public List<eGeneralDiscount> GeneralDiscounts { get; set; }

        public List<eStockSerialNumber> SerialNumbers { get; set; }

        eUser _User;
        public eUser User
        {
            get { return _User; }
            set { _User = value; }

        }
    }
}
