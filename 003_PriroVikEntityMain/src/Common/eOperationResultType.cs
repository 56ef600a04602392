/*
 * Succeeded is 0, so an unassigned field defaults to it.
 */
namespace PriroVik.EntityMain.Common
{
    public enum eOperationResultType
    {
        Succeeded, 
        Failed
    }
}
