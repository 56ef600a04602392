// Stands in for Xamarin.Forms.Xaml's attributes and markup-extension interfaces (XamlCompilation, XamlFilePath, IMarkupExtension, IProvideValueTarget).
using System;

namespace Xamarin.Forms.Xaml
{
    [Flags]
    public enum XamlCompilationOptions
    {
        Skip = 1 << 0,
        Compile = 1 << 1,
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { XamlCompilationOptions = xamlCompilationOptions; }
        public XamlCompilationOptions XamlCompilationOptions { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class XamlFilePathAttribute : Attribute
    {
        /// <summary>
        /// FilePath stays "" unless a caller passes it, whereas Xamarin.Forms marks this parameter
        /// CallerFilePath so the compiler fills in the source file's path.
        /// </summary>
        public XamlFilePathAttribute(string filePath = "") { FilePath = filePath; }
        public string FilePath { get; }
    }

    public interface IMarkupExtension
    {
        object ProvideValue(IServiceProvider serviceProvider);
    }

    public interface IMarkupExtension<out T> : IMarkupExtension
    {
        new T ProvideValue(IServiceProvider serviceProvider);
    }

    public interface IProvideValueTarget
    {
        object TargetObject { get; }
        object TargetProperty { get; }
    }
}
