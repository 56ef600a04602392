/*
 * Plain holder of two integer codes and a NAME, with no defaults or checks.
 */
namespace PriroVik.EntityMain.Order
{
    public class eOrderType
    {
        public int TRCODE { get; set; }
        public int IOCODE { get; set; }
        public string NAME { get; set; }
    }
}
