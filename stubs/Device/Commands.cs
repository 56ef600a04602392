// The device program: the typed commands, their words and arguments.
using System;
using System.Collections.Generic;
using System.Text;

namespace PriroVik.Device
{
    static class Commands
    {
        public const string Help =
@"show                       the page on top: title, then its elements
type NAME TEXT             type TEXT into an entry (by x:Name or placeholder)
enter NAME                 press the keyboard's enter key in an entry
tap NAME                   tap a button, tool-bar item, tab, or anything with a tap gesture (x:Name or shown text)
tap LAYOUT NUMBER          tap the NUMBERth view with a tap gesture in a layout (a picture with no name)
toggle NAME                flip a switch or check box
pick NAME TEXT|NUMBER      choose in a picker or segmented control (NUMBER counts from 1)
date NAME yyyy-MM-dd       set a date picker
item NAME NUMBER           tap a list row (NUMBER counts from 1; NAME may be left out when one list is shown)
answer TEXT                answer the open alert or action sheet
back                       the phone's back key
scan CODE                  the camera scanner reads a barcode
gps LAT LON                the device's location
wait [ms]                  let time pass (default 1000 ms)
tree                       the element tree of the page on top (types, names, hidden/disabled, tap)
quit                       end
A NAME with spaces goes in double quotes.";

        /// <summary>The command word (lower case) and the rest of the line.</summary>
        public static string Verb(string line, out string rest)
        {
            line = line.Trim();
            int space = IndexOfSpace(line);
            if (space < 0)
            {
                rest = "";
                return line.ToLowerInvariant();
            }
            rest = line.Substring(space + 1).Trim();
            return line.Substring(0, space).ToLowerInvariant();
        }

        /// <summary>Splits off the first argument (quoted or one word) and gives the rest of the line.</summary>
        public static string First(string text, out string rest)
        {
            text = (text ?? "").Trim();
            if (text.StartsWith("\"", StringComparison.Ordinal))
            {
                int close = text.IndexOf('"', 1);
                if (close > 0)
                {
                    rest = text.Substring(close + 1).Trim();
                    return text.Substring(1, close - 1);
                }
            }
            int space = IndexOfSpace(text);
            if (space < 0)
            {
                rest = "";
                return text;
            }
            rest = text.Substring(space + 1).Trim();
            return text.Substring(0, space);
        }

        /// <summary>A whole-line argument, with surrounding quotes taken off.</summary>
        public static string Unquote(string text)
        {
            text = (text ?? "").Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"') return text.Substring(1, text.Length - 2);
            return text;
        }

        static int IndexOfSpace(string s)
        {
            for (int i = 0; i < s.Length; i++)
                if (s[i] == ' ' || s[i] == '\t') return i;
            return -1;
        }
    }
}
