/*
 * Adds an auto-increment SQLite key to the base general-discount entity.
 */
namespace PriroVik.Model.lorlarixProcess.Fiche
{
    public class eGeneralDiscount: PriroVik.EntityMain.i2bProcess.Fiche.eGeneralDiscount
    {
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID { get; set; }
    }
}
