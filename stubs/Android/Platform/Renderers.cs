// Stand-in for the Xamarin.Forms.Platform.Android renderer base classes: a Forms element paired with a plain native control.
using System;
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; private set; }

        public TElement NewElement { get; private set; }
    }

    public abstract class ViewRenderer<TView, TNativeView> where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context)
        {
            Context = context;
        }

        protected ViewRenderer() : this(global::Android.App.Application.Context)
        {
        }

        public Context Context { get; private set; }

        public TView Element { get; private set; }

        public TNativeView Control { get; private set; }

        // The platform hands the renderer its element; the native control is made the first time.
        public void SetElement(TView element)
        {
            var oldElement = Element;
            Element = element;
            // Here the control is made before OnElementChanged runs. In Xamarin.Forms, the Entry,
            // Picker and DatePicker renderers make it inside their own OnElementChanged, so
            // Control exists only after base.OnElementChanged.
            if (Control == null && element != null)
                Control = CreateNativeControl();
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, element));
        }

        protected virtual TNativeView CreateNativeControl()
        {
            return (TNativeView)Activator.CreateInstance(typeof(TNativeView), Context);
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }

        [Obsolete("Use EntryRenderer(Context) instead.")]
        public EntryRenderer()
        {
        }
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        public DatePickerRenderer(Context context) : base(context)
        {
        }

        [Obsolete("Use DatePickerRenderer(Context) instead.")]
        public DatePickerRenderer()
        {
        }
    }

    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context)
        {
        }

        [Obsolete("Use PickerRenderer(Context) instead.")]
        public PickerRenderer()
        {
        }
    }
}
