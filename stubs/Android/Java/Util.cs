// Stand-in for Java.Util.Locale and Java.Util.UUID (Mono.Android bindings): plain values.
using System;

namespace Java.Util
{
    public class Locale
    {
        /// <summary>
        /// Fixed at tr-TR in this stub, whereas Java takes the device's locale.
        /// </summary>
        static Locale defaultLocale = new Locale("tr-TR");

        public Locale(string language)
        {
            Language = language;
        }

        public string Language { get; private set; }

        public static Locale Default
        {
            get { return defaultLocale; }
            set { defaultLocale = value; }
        }

        public override string ToString()
        {
            return Language;
        }
    }

    public sealed class UUID
    {
        readonly Guid value;

        UUID(Guid value)
        {
            this.value = value;
        }

        public static UUID FromString(string name)
        {
            return new UUID(Guid.Parse(name));
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
