/*
 * Groups server and database connection settings, a second login pair with its own on/off flag, a
 * config file path, a web service address and a device-registration flag. There is no constructor,
 * so every string starts null and every bool starts false.
 */
namespace PriroVik.EntityMain.Common.Database
{
    public class eDatabase
    {
        public string Server { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string MasterDatabase { get; set; }
        public string CompanyDatabase { get; set; }
        public string FirmNumber { get; set; }
        public string FirmPeriod { get; set; }
        public string LWorkDatabase { get; set; }

        public bool UseLogoObject { get; set; }
        public string LogoUserName { get; set; }
        public string LogoUserPassword { get; set; }

        public string SpecificConfigFile { get; set; }

        public string WebServiceAddress { get; set; }

        public bool ApprovedDeviceRegister { get; set; }
    }
}
