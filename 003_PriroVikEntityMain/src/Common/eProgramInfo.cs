/*
 * Holds the program's name and version string. The constructor fills both with fixed texts, which
 * a new instance keeps until a caller replaces them.
 */
namespace PriroVik.EntityMain.Common
{
    public class eProgramInfo
    {
        public eProgramInfo()
        {
            Name = "MBT Mobil";
            VersionNumber = "1.0.92.0";
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _VersionNumber;

        public string VersionNumber
        {
            get { return _VersionNumber; }
            set { _VersionNumber = value; }
        }

    }
}
