/*
 * Holds a set of per-module boolean flags together with names, a device count, a package and a
 * demo flag. Only three members get explicit defaults: the integer version is set to 1, the
 * package to TamPaket, and ServiceControl is on. Every other flag starts false, DeviceCount starts
 * at 0 and both names start null.
 */
namespace PriroVik.EntityMain.Common.Modules
{
    public class eModuleConfig
    {
        public eModuleConfig()
        {
            LogoVersion = 1;
            Package = Packages.TamPaket;
            ServiceControl = true;
        }

        public string ShortName { get; set; }
        public string FullName { get; set; }
        public bool ManagerReport { get; set; }
        public bool Invoice { get; set; }
        public bool Waybill { get; set; }
        public bool Order { get; set; }
        public bool Collection { get; set; }
        public bool Customer { get; set; }
        public bool Stock { get; set; }
        public bool Reports { get; set; }
        public bool Currency { get; set; }
        public bool Company { get; set; }
        public int DeviceCount { get; set; }
        public bool Root { get; set; }
        public bool GPS { get; set; }
        public bool Confirm { get; set; }
        public bool Delivery { get; set; }
        public bool Visit { get; set; }
        public int LogoVersion { get; set; }
        public bool LanguageSupport { get; set; }
        public Packages Package { get; set; }
        public bool isDemo { get; set; }
        public bool ServiceControl { get; set; }
    }
}
