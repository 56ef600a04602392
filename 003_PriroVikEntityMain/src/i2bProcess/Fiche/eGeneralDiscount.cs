/*
 * Carries a fiche id, a discount percentage and a total as three plain settable properties.
 */
using PriroVik.EntityMain.i2bProcess.ItemLine;

namespace PriroVik.EntityMain.i2bProcess.Fiche
{
    public class eGeneralDiscount
    {
        public int FICHE_ID { get; set; }
        public double DISCPER { get; set; }
        public double TOTAL { get; set; }
    }
}
