/*
 * Four members numbered from 0 by declaration order, TamPaket first.
 */
namespace PriroVik.EntityMain.Common.Modules
{
    public enum Packages
    {
        TamPaket,
        SatisPaketi,
        RaporPaketi,
        StarterPaket
    }
}
