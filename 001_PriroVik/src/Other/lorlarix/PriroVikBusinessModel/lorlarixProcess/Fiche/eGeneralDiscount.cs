namespace PriroVik.Model.lorlarixProcess.Fiche
{
    public class eGeneralDiscount: PriroVik.EntityMain.lorlarixProcess.Fiche.eGeneralDiscount
    {
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID { get; set; }
    }
}
