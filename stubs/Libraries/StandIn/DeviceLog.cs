// Stand-in helper shared by the library stand-ins: where they say what a real phone would have shown or done (e-mail, SMS, call, share, map, browser, trial notice).
using System.Collections.Generic;
using Xamarin.Forms.Internals;

namespace StandIn
{
    public static class DeviceLog
    {
        static readonly object gate = new object();
        static readonly List<string> lines = new List<string>();

        /// <summary>Everything said so far ("[kind] text"), oldest first.</summary>
        public static IReadOnlyList<string> Lines { get { lock (gate) return lines.ToArray(); } }

        /// <summary>Keeps the line and hands it to the Forms stand-in's notices, which the device writes out as they happen.</summary>
        public static void Write(string kind, string text)
        {
            lock (gate) lines.Add("[" + kind + "] " + text);
            DialogRequests.Notify(kind, text);
        }
    }
}
