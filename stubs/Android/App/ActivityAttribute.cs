// Stand-in for Android.App.ActivityAttribute (Mono.Android): the manifest properties an activity declares.
using System;
using Android.Content.PM;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    // The declared attribute of an activity type (default when none is declared).
    internal static class ActivityDeclaration
    {
        internal static ActivityAttribute Of(Type type)
        {
            var attributes = type.GetCustomAttributes(typeof(ActivityAttribute), false);
            return attributes.Length > 0 ? (ActivityAttribute)attributes[0] : new ActivityAttribute();
        }
    }
}
