/*
 * Holds a licence record: code, name, device limit, update and verification types, status,
 * contract dates and a version enum. The constructor uses BY_AGREEMENT, OFFLINE, ACTIVE and GO as
 * defaults and sets the device limit to zero.
 */
using System;

namespace PriroVik.EntityMain.Common.Licence
{
    public class eLicenceInfo
    {
        public eLicenceInfo()
        {
            Code = "";
            Name = "";
            DeviceLimit = 0;
            UpdateType = UpdateTypes.BY_AGREEMENT;
            VerificationType = VerificationTypes.OFFLINE;
            Status = Status.ACTIVE;
            // Both contract dates are built from the same fixed DateTime and formatted with the
            // pattern yyyy-MM-dd. They are therefore stored as equal ten-character strings: a
            // four-digit year, then a two-digit month and day, joined by hyphens.
            ContractStartDate = new DateTime(2000, 01, 01).ToString("yyyy-MM-dd");
            ContractEndDate = new DateTime(2000, 01, 01).ToString("yyyy-MM-dd");
            Version = LogoVersion.GO;
        }

        private string _Code;
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private int _DeviceLimit;
        public int DeviceLimit
        {
            get { return _DeviceLimit; }
            set { _DeviceLimit = value; }
        }

        private UpdateTypes _UpdateType;
        public UpdateTypes UpdateType
        {
            get { return _UpdateType; }
            set { _UpdateType = value; }
        }

        private VerificationTypes _VerificationType;
        public VerificationTypes VerificationType
        {
            get { return _VerificationType; }
            set { _VerificationType = value; }
        }

        private Status _Status;
        /// <summary>
        /// The property and its enum type share the name Status. In the constructor, Status.ACTIVE
        /// still resolves to the enum member through C#'s rule for a member named the same as its
        /// type.
        /// </summary>
        public Status Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private string _ContractStartDate;
        public string ContractStartDate
        {
            get { return _ContractStartDate; }
            set { _ContractStartDate = value; }
        }

        private string _ContractEndDate;
        public string ContractEndDate
        {
            get { return _ContractEndDate; }
            set { _ContractEndDate = value; }
        }

        private LogoVersion _Version;
        public LogoVersion Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
    }
}
