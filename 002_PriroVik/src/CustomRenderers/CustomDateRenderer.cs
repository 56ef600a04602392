/*
 * Replaces the Android rendering of every Xamarin.Forms DatePicker. After the base renderer builds
 * the native control, it removes that control's background and centres its text. It then copies
 * the current thread culture's two-letter language into the process-wide Java default locale and
 * into the application's resource configuration.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using PriroVik.Droid.CustomRenderers;
using PriroVik;
using System.Threading;
using Android.OS;
using Java.Util;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Android.App.Application;

[assembly: ExportRenderer(typeof(DatePicker), typeof(CustomDateRenderer))]
namespace PriroVik.Droid.CustomRenderers
{
    public class CustomDateRenderer : DatePickerRenderer
    {
        public CustomDateRenderer()
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.Background = null;
                Control.Gravity = GravityFlags.CenterHorizontal;
            }
            // This runs even when Control is null, so the locale is updated on every element
            // change.
            UpdateLocale(Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName);

        }

        void UpdateLocale(string language)
        {
            // A null or empty language name falls back to the fixed tag below. Otherwise a name
            // such as "de" gives a language-only locale.
            Locale currentlocale = string.IsNullOrEmpty(language) ? new Locale("tr-TR") : new Locale(language);
            Locale.Default = currentlocale;
            Configuration config = new Configuration();
            config.Locale = currentlocale;
            Android.Content.Context context = Android.App.Application.Context;
            context.Resources.UpdateConfiguration(config, context.Resources.DisplayMetrics);
        }
    }
}
