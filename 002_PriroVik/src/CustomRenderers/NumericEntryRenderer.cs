/*
 * Limits controls of the custom mNumericEntry type on Android to digit and separator keys. For a
 * newly attached element, focusing the field selects all of its text, so typing replaces the
 * value.
 */
using Android.Text.Method;
using PriroVik.Droid.CustomRenderers;
using PriroVik;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(PriroVik.CustomControls.mNumericEntry), typeof(NumericEntryRenderer))]

namespace PriroVik.Droid.CustomRenderers
{
    public class NumericEntryRenderer : EntryRenderer
    {
        public NumericEntryRenderer()
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            try
            {
                if (Control != null)
                {
                    // The listener accepts only the ten digits plus both '.' and ',', so either
                    // decimal separator works, e.g. "3,5" or "3.5".
                    Control.KeyListener = DigitsKeyListener.GetInstance("1234567890.,");
                }
                try
                {
                    // A null OldElement means this is the first attachment, not a reuse.
                    if (e.OldElement == null)
                    {
                        var editText = Control;
                        editText.SetSelectAllOnFocus(true);
                    }
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {               
            }
        }
    }
}
