// Stands in for Xamarin.Forms: platform-specific configuration (On<iOS>(), iOSSpecific / AndroidSpecific); nothing is rendered, values are kept.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms
{
    public interface IConfigPlatform { }

    public interface IConfigElement<out T> where T : Element
    {
        T Element { get; }
    }

    public interface IPlatformElementConfiguration<out TPlatform, out TElement> : IConfigElement<TElement>
        where TPlatform : IConfigPlatform where TElement : Element
    {
    }

    internal sealed class PlatformElementConfiguration<TPlatform, TElement> : IPlatformElementConfiguration<TPlatform, TElement>
        where TPlatform : IConfigPlatform where TElement : Element
    {
        public PlatformElementConfiguration(TElement element) { Element = element; }
        public TElement Element { get; }
    }

    public partial class Page
    {
        /// <summary>
        /// Each call makes a new configuration object, while Xamarin.Forms keeps one per platform.
        /// Values are still stored on the page itself, so they survive between calls.
        /// </summary>
        public IPlatformElementConfiguration<T, Page> On<T>() where T : IConfigPlatform => new PlatformElementConfiguration<T, Page>(this);
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    public sealed class iOS : IConfigPlatform { }
    public sealed class Android : IConfigPlatform { }
}

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
    using FormsElement = Xamarin.Forms.Page;

    public static class Page
    {
        public static readonly BindableProperty UseSafeAreaProperty = BindableProperty.Create("UseSafeArea", typeof(bool), typeof(Page), false);

        public static IPlatformElementConfiguration<iOS, FormsElement> SetUseSafeArea(this IPlatformElementConfiguration<iOS, FormsElement> config, bool value)
        {
            config.Element.SetValue(UseSafeAreaProperty, value);
            return config;
        }
    }
}

namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
    // only the namespace is named by the app (a using); this keeps it in existence
    public enum ImeFlags { Default = 0, None, Done }
}
