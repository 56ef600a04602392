/*
 * UNLIMITED is 0 and BY_AGREEMENT is 1, by declaration order.
 */
namespace PriroVik.EntityMain.Common.Licence
{
    public enum UpdateTypes
    {
        UNLIMITED, BY_AGREEMENT
    }
}
