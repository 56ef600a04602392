/*
 * Wraps the base collection entity and adds nothing beyond calling its constructor.
 */
namespace PriroVik.Model.lorlarixProcess.Collection
{
    public class eCollectionSP : PriroVik.EntityMain.lorlarixProcess.Collection.eCollectionSP
    {
        public eCollectionSP() : base()
        { 

        }
    }
}
