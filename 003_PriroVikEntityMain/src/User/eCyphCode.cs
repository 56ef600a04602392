/*
 * Pairs a CyphCodes value with a code string and an Active flag. A new object holds
 * CyphCodes.AllProcess, an empty code and Active false, so it reads as inactive until a caller
 * sets Active.
 */
namespace PriroVik.EntityMain.User
{
    public class eCyphCode
    {
        private CyphCodes _ModuleName;
        private string _CyphCode;
        private bool _Active;
        public eCyphCode()
        {
            ModuleName = CyphCodes.AllProcess;
            CyphCode = "";
            Active = false;
        }

        public CyphCodes ModuleName
        {
            get { return _ModuleName; }
            set { _ModuleName = value; }
        }

        public string CyphCode
        {
            get { return _CyphCode; }
            set { _CyphCode = value; }
        }

        public bool Active
        {
            get { return _Active; }
            set { _Active = value; }
        }
    }
}
