// Stand-in for Android.Content.Intent (Mono.Android): a plain description of what to start.
using System;
using System.Collections.Generic;

namespace Android.Content
{
    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(string action)
        {
            Action = action;
        }

        /// <summary>
        /// The context is ignored in this stub, which keeps only the type. Android builds the
        /// component name from the context's package and the class.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public string Action { get; set; }

        public Type ComponentType { get; private set; }

        public Android.Net.Uri Data { get; private set; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Android.Net.Uri value)
        {
            extras[name] = value;
            return this;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.extras[ExtraIntent] = target;
            chooser.extras[ExtraTitle] = title;
            return chooser;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        NoHistory = 0x40000000,
        NewTask = 0x10000000,
        ClearTop = 0x4000000
    }
}
