/*
 * Carries five int values and the string NAME as auto-properties with no constructor, so the ints
 * start at 0 and NAME starts null.
 */
namespace PriroVik.EntityMain.Waybill
{
    public class eWaybillType
    {
        public int TRCODE { get; set; }
        public int GRPCODE { get; set; }
        public int IOCODE { get; set; }
        public string NAME { get; set; }
        public int VATINC { get; set; }
        public int RETURN_PROCESS { get; set; }
    }
}
