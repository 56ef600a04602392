/*
 * Plain data holder of seven integer codes and a NAME string. Its automatic properties apply no
 * defaults or checks, so NAME starts as null.
 */
namespace PriroVik.EntityMain.Invoice
{
    public class eInvoiceType
    {
        public int TRCODE { get; set; }
        public int MODULENR { get; set; }
        public int GRPCODE { get; set; }
        public int IOCODE { get; set; }
        public int VATINC { get; set; }
        public string NAME { get; set; }
        public int FROMKASA { get; set; }
        public int RETURN_PROCESS { get; set; }
    }
}
