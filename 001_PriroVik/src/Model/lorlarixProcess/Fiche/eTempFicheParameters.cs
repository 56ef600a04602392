/*
 * Extends the base fiche parameters and adds the numeric source codes used to tell the fiche kinds
 * apart.
 */
namespace PriroVik.Model.lorlarixProcess.Fiche
{
    public class eTempFicheParameters : PriroVik.EntityMain.i2bProcess.Fiche.eTempFicheParameters
    {
        public eTempFicheParameters()
        {

        }

        /// <summary>
        /// FicheSource değerleri
        /// </summary>
        public enum Source
        {
            /// <summary>
            /// The codes start at 1, so default(Source), which is 0, matches none of the named
            /// members.
            /// </summary>
            Invoice = 1,
            Waybill = 2,
            Order = 3
        }
    }
}
