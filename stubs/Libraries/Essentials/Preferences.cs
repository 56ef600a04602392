// Stand-in for Xamarin.Essentials Preferences and Vibration: preferences kept in memory for the run, vibrations counted.
using System;
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static readonly object gate = new object();

        public static string Get(string key, string defaultValue)
        {
            lock (gate) return values.TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void Set(string key, string value)
        {
            lock (gate)
            {
                if (value == null) values.Remove(key);
                else values[key] = value;
            }
        }
    }

    public static class Vibration
    {
        /// <summary>How often the phone vibrated in this run.</summary>
        public static int Count { get; private set; }

        public static void Vibrate(TimeSpan duration) { Count++; }
    }
}
