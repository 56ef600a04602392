/*
 * Entry, Editor and Frame subclasses that serve as the app's input controls. Their bindable
 * properties mostly only store values: nothing in this code reads the appearance properties,
 * IsEditable or KeyboardType. Two property-changed callbacks turn flags into keyboard settings:
 * IsEntryNumber on mEntry switches to a numeric keyboard, and HasNextButton on mNumericEntry picks
 * the return key.
 */
using Xamarin.Forms;

namespace PriroVik.CustomControls
{
    /// <summary>
    /// Uygulamanın metin girişi (stlEntryMicro/Small/Medium stilleri uygulanır)
    /// </summary>
    public class mEntry : Entry
    {
        /// <summary>
        /// Only a change to true sets Keyboard.Numeric. Setting the property back to false leaves
        /// the numeric keyboard in place. Because the default is false, setting it to true on a
        /// fresh control does trigger the callback.
        /// </summary>
        public static readonly BindableProperty IsEntryNumberProperty = BindableProperty.Create(nameof(IsEntryNumber), typeof(bool), typeof(mEntry), false,
            propertyChanged: (b, o, n) => { if ((bool)n) ((mEntry)b).Keyboard = Keyboard.Numeric; });

        /// <summary>
        /// This property and the four below have neutral defaults: false, a width and radius of 0,
        /// and Color.Default. The class only stores them; none of them changes behaviour here.
        /// </summary>
        public static readonly BindableProperty IsLogoMaterialProperty = BindableProperty.Create(nameof(IsLogoMaterial), typeof(bool), typeof(mEntry), false);
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(mEntry), 0d);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(mEntry), Color.Default);
        public static readonly BindableProperty CursorColorProperty = BindableProperty.Create(nameof(CursorColor), typeof(Color), typeof(mEntry), Color.Default);
        public static readonly BindableProperty OuterBorderRadiusProperty = BindableProperty.Create(nameof(OuterBorderRadius), typeof(double), typeof(mEntry), 0d);

        /// <summary>
        /// Sadece sayı girilecekse true: sayısal klavye açılır
        /// </summary>
        public bool IsEntryNumber
        {
            get { return (bool)GetValue(IsEntryNumberProperty); }
            set { SetValue(IsEntryNumberProperty, value); }
        }

        #region Görünüm (platform çizimi için)
        public bool IsLogoMaterial
        {
            get { return (bool)GetValue(IsLogoMaterialProperty); }
            set { SetValue(IsLogoMaterialProperty, value); }
        }
        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
        public Color CursorColor
        {
            get { return (Color)GetValue(CursorColorProperty); }
            set { SetValue(CursorColorProperty, value); }
        }
        public double OuterBorderRadius
        {
            get { return (double)GetValue(OuterBorderRadiusProperty); }
            set { SetValue(OuterBorderRadiusProperty, value); }
        }
        #endregion
    }

    /// <summary>
    /// Çerçevesiz metin girişi (giriş sayfası; 002 NoneBorderEntryRenderer)
    /// </summary>
    public class mEntryNoneBorder : Entry
    {
    }

    /// <summary>
    /// Sayısal giriş (miktar, fiyat); IsEditable false: değeri kod yazıyor (ItemLine: false, Text = ..., true), giriş kapanmaz (NewCustomer vergi no)
    /// </summary>
    public class mNumericEntry : Entry
    {
        /// <summary>
        /// Defaults to true. No code in this class reads it, so setting it to false does not by
        /// itself stop typing.
        /// </summary>
        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(mNumericEntry), true);
        /// <summary>
        /// Defaults to true here, unlike mEntry where it defaults to false. It has no callback,
        /// because the constructor already sets the numeric keyboard.
        /// </summary>
        public static readonly BindableProperty IsEntryNumberProperty = BindableProperty.Create(nameof(IsEntryNumber), typeof(bool), typeof(mNumericEntry), true);
        /// <summary>
        /// True maps to ReturnType.Next and false maps to ReturnType.Done. A callback runs only
        /// when the value changes, so a new control keeps Entry's default ReturnType until
        /// HasNextButton is set to false (and, if needed, back to true).
        /// </summary>
        public static readonly BindableProperty HasNextButtonProperty = BindableProperty.Create(nameof(HasNextButton), typeof(bool), typeof(mNumericEntry), true,
            propertyChanged: (b, o, n) => ((mNumericEntry)b).ReturnType = (bool)n ? ReturnType.Next : ReturnType.Done);

        /// <summary>
        /// The numeric keyboard is set unconditionally, whatever IsEntryNumber holds.
        /// </summary>
        public mNumericEntry()
        {
            Keyboard = Keyboard.Numeric;
        }

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        public bool IsEntryNumber
        {
            get { return (bool)GetValue(IsEntryNumberProperty); }
            set { SetValue(IsEntryNumberProperty, value); }
        }

        /// <summary>
        /// Klavyede "ileri" tuşu gösterilsin mi (false: "bitti")
        /// </summary>
        public bool HasNextButton
        {
            get { return (bool)GetValue(HasNextButtonProperty); }
            set { SetValue(HasNextButtonProperty, value); }
        }

        /// <summary>
        /// Klavye tipi ("Integer", "Decimal"); ikisinde de sayısal klavye açılır
        /// </summary>
        public string KeyboardType { get; set; }
    }

    /// <summary>
    /// Uygulamanın çok satırlı metin girişi (stlEditorMicro)
    /// </summary>
    public class mEditor : Editor
    {
    }

    /// <summary>
    /// Uygulamanın çerçevesi (stlFrame)
    /// </summary>
    public class mFrame : Frame
    {
    }
}
