/*
 * ACTIVE is 0 and PASSIVE is 1, following declaration order.
 */
namespace PriroVik.EntityMain.Common.Licence
{
    public enum Status
    {
        ACTIVE, PASSIVE
    }
}
