// Stand-in for Syncfusion.Licensing (SyncfusionLicenseProvider): no key is valid here, so the controls run unlicensed and say so once, as the trial does.
using System;
using StandIn;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        static readonly object gate = new object();
        static bool noticeShown;

        /// <summary>The key the application registered (null when none).</summary>
        public static string RegisteredKey { get; private set; }

        /// <summary>A key is a licence only when the maker issued it; this stand-in holds no issued key, so no key makes the controls licensed.</summary>
        public static bool IsLicensed => false;

        /// <summary>Raised once, the first time a control is used without a licence, with the notice text.</summary>
        public static event Action<string> TrialNotice;

        public static void RegisterLicense(string licenseKey)
        {
            RegisteredKey = licenseKey;
        }

        /// <summary>Called by every control when it is created: shows the unlicensed notice once per run.</summary>
        internal static void ControlCreated(string controlName)
        {
            if (IsLicensed) return;
            lock (gate)
            {
                if (noticeShown) return;
                noticeShown = true;
            }
            string notice = "No valid Syncfusion licence is registered" +
                            (string.IsNullOrEmpty(RegisteredKey) ? "" : " (the registered key is not a licence)") +
                            "; " + controlName + " and the other controls run as an unlicensed trial.";
            DeviceLog.Write("syncfusion", notice);
            TrialNotice?.Invoke(notice);
        }
    }
}
