// Stands in for Xamarin.Forms: value types (Color, Thickness, Rectangle, Point, Size, GridLength, LayoutOptions) and enums.
using System;
using System.Globalization;

namespace Xamarin.Forms
{
    public struct Color : IEquatable<Color>
    {
        readonly bool _isDefault;

        public Color(double r, double g, double b, double a)
        {
            R = Clamp(r); G = Clamp(g); B = Clamp(b); A = Clamp(a);
            _isDefault = false;
        }
        public Color(double r, double g, double b) : this(r, g, b, 1) { }
        public Color(double value) : this(value, value, value, 1) { }

        Color(bool isDefault) { R = G = B = A = -1; _isDefault = isDefault; }

        static double Clamp(double v) => v < 0 ? 0 : v > 1 ? 1 : v;

        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }
        public bool IsDefault => _isDefault;

        public static Color Default => new Color(true);

        public static Color FromRgb(int r, int g, int b) => FromRgba(r, g, b, 255);
        public static Color FromRgb(double r, double g, double b) => new Color(r, g, b, 1);
        public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);

        public static Color FromHex(string hex)
        {
            if (string.IsNullOrWhiteSpace(hex)) return Default;
            var h = hex.Trim().TrimStart('#');
            // A character that is not a hex digit makes int.Parse throw FormatException in this
            // stub, whereas Xamarin.Forms reads such a character as zero.
            int V(int i, int len) => int.Parse(len == 1 ? new string(h[i], 2) : h.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            switch (h.Length)
            {
                case 3: return FromRgb(V(0, 1), V(1, 1), V(2, 1));
                case 4: return FromRgba(V(1, 1), V(2, 1), V(3, 1), V(0, 1));
                case 6: return FromRgb(V(0, 2), V(2, 2), V(4, 2));
                case 8: return FromRgba(V(2, 2), V(4, 2), V(6, 2), V(0, 2));
                default: return Default;
            }
        }

        public string ToHex()
        {
            if (IsDefault) return "";
            int C(double v) => (int)Math.Round(v * 255);
            return "#" + C(A).ToString("X2") + C(R).ToString("X2") + C(G).ToString("X2") + C(B).ToString("X2");
        }

        public bool Equals(Color other) => _isDefault == other._isDefault && R == other.R && G == other.G && B == other.B && A == other.A;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => (R, G, B, A, _isDefault).GetHashCode();
        public static bool operator ==(Color a, Color b) => a.Equals(b);
        public static bool operator !=(Color a, Color b) => !a.Equals(b);
        /// <summary>
        /// This stub gives "Default" or the #AARRGGBB hex text, whereas Xamarin.Forms gives a
        /// bracketed list of A, R, G, B, hue, saturation and luminosity.
        /// </summary>
        public override string ToString() => IsDefault ? "Default" : ToHex();

        public static readonly Color Transparent = FromRgba(255, 255, 255, 0);
        public static readonly Color White = FromRgb(255, 255, 255);
        public static readonly Color Black = FromRgb(0, 0, 0);
        public static readonly Color Red = FromRgb(255, 0, 0);
        public static readonly Color Green = FromRgb(0, 128, 0);
        public static readonly Color Blue = FromRgb(0, 0, 255);
        public static readonly Color Gray = FromRgb(128, 128, 128);
        public static readonly Color LightGray = FromRgb(211, 211, 211);
        public static readonly Color Maroon = FromRgb(128, 0, 0);
        public static readonly Color Teal = FromRgb(0, 128, 128);
        public static readonly Color Pink = FromRgb(255, 192, 203);
        public static readonly Color DarkGreen = FromRgb(0, 100, 0);
        public static readonly Color LightBlue = FromRgb(173, 216, 230);
        public static readonly Color LightCoral = FromRgb(240, 128, 128);
        public static readonly Color LightYellow = FromRgb(255, 255, 224);
        public static readonly Color LightSkyBlue = FromRgb(135, 206, 250);
        public static readonly Color LightSeaGreen = FromRgb(32, 178, 170);
        public static readonly Color LightPink = FromRgb(255, 182, 193);
        public static readonly Color LightGreen = FromRgb(144, 238, 144);
        public static readonly Color LightCyan = FromRgb(224, 255, 255);
        public static readonly Color CornflowerBlue = FromRgb(100, 149, 237);
    }

    public struct Thickness : IEquatable<Thickness>
    {
        public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize) { }
        public Thickness(double horizontalSize, double verticalSize) : this(horizontalSize, verticalSize, horizontalSize, verticalSize) { }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        public static implicit operator Thickness(double uniformSize) => new Thickness(uniformSize);
        public bool Equals(Thickness o) => Left == o.Left && Top == o.Top && Right == o.Right && Bottom == o.Bottom;
        public override bool Equals(object obj) => obj is Thickness t && Equals(t);
        public override int GetHashCode() => (Left, Top, Right, Bottom).GetHashCode();
        public static bool operator ==(Thickness a, Thickness b) => a.Equals(b);
        public static bool operator !=(Thickness a, Thickness b) => !a.Equals(b);
        public override string ToString() => $"{Left},{Top},{Right},{Bottom}";
    }

    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct Size
    {
        public Size(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public struct Rectangle
    {
        public Rectangle(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public Rectangle(Point loc, Size sz) : this(loc.X, loc.Y, sz.Width, sz.Height) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Point Location => new Point(X, Y);
        public Size Size => new Size(Width, Height);
    }

    public enum GridUnitType { Absolute, Star, Auto }

    public struct GridLength
    {
        public GridLength(double value) : this(value, GridUnitType.Absolute) { }
        /// <summary>
        /// This stub accepts any value and type, whereas Xamarin.Forms throws ArgumentException for
        /// a negative or NaN value or for a type outside the GridUnitType members.
        /// </summary>
        public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }
        public double Value { get; }
        public GridUnitType GridUnitType { get; }
        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);
        public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);
        public static implicit operator GridLength(double absoluteValue) => new GridLength(absoluteValue);
        public override string ToString() => GridUnitType == GridUnitType.Auto ? "Auto" : GridUnitType == GridUnitType.Star ? Value + "*" : Value.ToString(CultureInfo.InvariantCulture);
    }

    public enum LayoutAlignment { Start, Center, End, Fill }

    public struct LayoutOptions
    {
        public LayoutOptions(LayoutAlignment alignment, bool expands) { Alignment = alignment; Expands = expands; }
        public LayoutAlignment Alignment { get; set; }
        public bool Expands { get; set; }
        public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);
    }

    [Flags] public enum FontAttributes { None = 0, Bold = 1, Italic = 2 }
    [Flags] public enum TextDecorations { None = 0, Underline = 1, Strikethrough = 2 }
    public enum FlowDirection { MatchParent, LeftToRight, RightToLeft }
    public enum TextTransform { None, Default, Lowercase, Uppercase }
    public enum TextAlignment { Start, Center, End }
    public enum LineBreakMode { NoWrap, WordWrap, CharacterWrap, HeadTruncation, TailTruncation, MiddleTruncation }
    public enum StackOrientation { Vertical, Horizontal }
    public enum ScrollOrientation { Vertical, Horizontal, Both, Neither }
    public enum NamedSize { Default, Micro, Small, Medium, Large, Body, Header, Title, Subtitle, Caption }
    public enum ReturnType { Default, Done, Go, Next, Search, Send }
    public enum SeparatorVisibility { Default, None }
    public enum ListViewCachingStrategy { RetainElement = 0, RecycleElement = 1, RecycleElementAndDataTemplate = 3 }
    public enum ToolbarItemOrder { Default, Primary, Secondary }
    public enum MasterBehavior { Default, Popover, Split, SplitOnLandscape, SplitOnPortrait }
    public enum TargetIdiom { Unsupported, Phone, Tablet, Desktop, TV, Watch }
    [Flags] public enum AbsoluteLayoutFlags { None = 0, XProportional = 1, YProportional = 2, WidthProportional = 4, HeightProportional = 8, PositionProportional = 3, SizeProportional = 12, All = ~0 }
}
