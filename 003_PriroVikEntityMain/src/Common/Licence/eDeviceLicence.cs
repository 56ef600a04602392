/*
 * Holds per-device licence data: a language, an order number, a count, a device number, an
 * identifier and a user name. LicenceOrder starts at 1 while LicenceCount and DeviceNumber start
 * at 0, so the order is the only non-zero number on a new instance.
 */
using MobileLanguages;

namespace PriroVik.EntityMain.Common.Licence
{
    public class eDeviceLicence
    {
        public eDeviceLicence()
        {
            Language = Languages.TURKISH;
            LicenceOrder = 1;
            LicenceCount = 0;
            DeviceNumber = 0;
            DeviceIdentifier = "";
            UserName = "";
        }

        private Languages _Language;
        public Languages Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        private int _LicenceOrder;
        public int LicenceOrder
        {
            get { return _LicenceOrder; }
            set { _LicenceOrder = value; }
        }


        private int _LicenceCount;
        public int LicenceCount
        {
            get { return _LicenceCount; }
            set { _LicenceCount = value; }
        }

        private int _DeviceNumber;
        public int DeviceNumber
        {
            get { return _DeviceNumber; }
            set { _DeviceNumber = value; }
        }

        /// <summary>
        /// The identifier and the user name start empty but have no null fallback, so a null
        /// assigned later is returned as null.
        /// </summary>
        private string _DeviceIdentifier;
        public string DeviceIdentifier
        {
            get { return _DeviceIdentifier; }
            set { _DeviceIdentifier = value; }
        }

        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
    }
}
