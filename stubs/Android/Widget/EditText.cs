// Stand-in for Android.Widget.TextView / EditText (Mono.Android): the native text field as a plain object.
using Android.Content;
using Android.Content.Res;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public GravityFlags Gravity { get; set; }

        public IKeyListener KeyListener { get; set; }

        public bool SelectAllOnFocus { get; private set; }

        /// <summary>
        /// Does nothing in this stub, whereas Android changes the field's input type.
        /// </summary>
        public void SetRawInputType(InputTypes type)
        {
        }

        public void SetHintTextColor(ColorStateList colors)
        {
        }

        public void SetSelectAllOnFocus(bool selectAllOnFocus)
        {
            SelectAllOnFocus = selectAllOnFocus;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }
}
