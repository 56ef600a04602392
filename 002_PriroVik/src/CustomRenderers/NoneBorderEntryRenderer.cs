/*
 * Gives controls of the custom mEntryNoneBorder type a borderless look on Android. The native edit
 * text's default background is swapped for a transparent drawable, suggestions are turned off, and
 * hints are drawn in white.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using PriroVik.Droid.CustomRenderers;
using PriroVik;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly:ExportRenderer(typeof(PriroVik.CustomControls.mEntryNoneBorder),typeof(NoneBorderEntryRenderer))]

namespace PriroVik.Droid.CustomRenderers
{
    public class NoneBorderEntryRenderer : EntryRenderer
    {

        public NoneBorderEntryRenderer(Context context) : base(context)
        {
            
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // A transparent GradientDrawable replaces the platform's default background, so no
                // border or underline is drawn around the text.
                GradientDrawable gd = new GradientDrawable();
                gd.SetColor((int)Android.Graphics.Color.Transparent);
                Control.SetBackgroundDrawable(gd);
                Control.SetRawInputType(InputTypes.TextFlagNoSuggestions);
                Control.SetHintTextColor(Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.White));
            }
        }
    }
}
