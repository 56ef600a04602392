// Stands in for Xamarin.Forms: DataTemplate and ContentPropertyAttribute.
using System;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public class DataTemplate
    {
        readonly Func<object> _loadTemplate;
        public DataTemplate() { }
        public DataTemplate(Func<object> loadTemplate) { _loadTemplate = loadTemplate; }
        /// <summary>
        /// A null type is accepted here and fails only when CreateContent runs, whereas
        /// Xamarin.Forms throws ArgumentNullException in the constructor.
        /// </summary>
        public DataTemplate(Type type) : this(() => Activator.CreateInstance(type)) { }

        public object CreateContent()
        {
            if (_loadTemplate == null) throw new InvalidOperationException("The template has nothing to create.");
            return _loadTemplate();
        }
    }

    internal static class TemplateHelper
    {
        /// <summary>Makes the content for one item: the template creates, the item becomes its BindingContext.</summary>
        public static object Realize(DataTemplate template, object item)
        {
            object content = template?.CreateContent();
            if (content is BindableObject bo) bo.BindingContext = item;
            return content;
        }
    }
}
