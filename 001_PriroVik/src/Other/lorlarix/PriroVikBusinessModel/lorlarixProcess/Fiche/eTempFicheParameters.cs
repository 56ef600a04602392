namespace PriroVik.Model.lorlarixProcess.Fiche
{
    public class eTempFicheParameters : PriroVik.EntityMain.lorlarixProcess.Fiche.eTempFicheParameters
    {
        public eTempFicheParameters()
        {

        }
    }
}
