/*
 * Wraps a single eUserDetail, which the constructor creates, so UserDetail is non-null until a
 * caller assigns null.
 */
using PriroVik.EntityMain.User;

namespace PriroVik.EntityMain.i2bProcess
{
    public class eAdditionalFields
    {
        public eAdditionalFields()
        {
            UserDetail = new eUserDetail();
        }

        eUserDetail _UserDetail; public eUserDetail UserDetail { get { return _UserDetail; } set { _UserDetail = value; } }
    }
}
