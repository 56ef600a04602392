// Stand-in for Xamarin.Forms.ExportRendererAttribute: pairs a Forms element type with its platform renderer type.
using System;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : Attribute
    {
        public ExportRendererAttribute(Type elementType, Type rendererType)
        {
            ElementType = elementType;
            RendererType = rendererType;
        }

        public Type ElementType { get; private set; }

        public Type RendererType { get; private set; }
    }
}
