/*
 * Behavior that blocks non-numeric typing in an Entry. It hooks TextChanged when attached and
 * unhooks it when detached. On each change it tries to parse the new text and, if parsing fails,
 * puts the previous text back.
 */
using PriroVik.Helper;
using System.Globalization;
using Xamarin.Forms;

namespace PriroVik.CustomControls
{
    /// <summary>
    /// Entry'ye sadece sayı (ondalık ayırıcı ve eksi işaretiyle) girilmesine izin verir
    /// </summary>
    public class EntryNumericValidation : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private static void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            string text = args.NewTextValue;
            // Empty text and a lone minus sign are let through, so the user can clear the field or
            // start typing a negative number.
            if (string.IsNullOrEmpty(text) || text == "-")
                return;

            NumberFormatInfo format = sData.numberFormat ?? CultureInfo.CurrentCulture.NumberFormat;
            double value;
            // The app's number format, with thousands separators, is tried first. Text it rejects
            // is retried with the invariant culture, which uses a period as the decimal point and
            // allows no thousands separators.
            bool isValid = double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, format, out value)
                        || double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value);

            // Restoring OldTextValue undoes the keystroke, so the rejected character never stays
            // in the field.
            if (!isValid)
                ((Entry)sender).Text = args.OldTextValue;
        }
    }
}
