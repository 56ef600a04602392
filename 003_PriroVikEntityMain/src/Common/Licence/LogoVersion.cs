/*
 * Two members without explicit values, so GO is 0 and TIGER 1.
 */
namespace PriroVik.EntityMain.Common.Licence
{
    public enum LogoVersion
    {
        GO, TIGER
    }
}
