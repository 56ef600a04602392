/*
 * Four members numbered by declaration order, ONLINE 0 through PARTNER 3.
 */
namespace PriroVik.EntityMain.Common.Licence
{
    public enum VerificationTypes
    {
        ONLINE, OFFLINE, DEMO, PARTNER
    }
}
