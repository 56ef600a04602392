// Stand-in for Android.Text.InputTypes and Android.Text.Method key listeners (Mono.Android): plain values.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 0x1,
        ClassNumber = 0x2,
        TextFlagNoSuggestions = 0x80000
    }

    public interface IKeyListener
    {
    }
}

namespace Android.Text.Method
{
    public class DigitsKeyListener : IKeyListener
    {
        DigitsKeyListener(string accepted)
        {
            Accepted = accepted;
        }

        // The characters the field accepts.
        public string Accepted { get; private set; }

        public static DigitsKeyListener GetInstance(string accepted)
        {
            return new DigitsKeyListener(accepted);
        }
    }
}
