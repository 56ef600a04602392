// Stands in for Xamarin.Forms: image sources (file, stream, uri) and their string converter; nothing is decoded.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public abstract class ImageSource : Element
    {
        public static ImageSource FromFile(string file) => new FileImageSource { File = file };

        public static ImageSource FromStream(Func<Stream> stream) => new StreamImageSource { Stream = token => Task.Run(stream, token) };

        public static ImageSource FromUri(Uri uri)
        {
            if (!uri.IsAbsoluteUri) throw new ArgumentException("uri is relative");
            return new UriImageSource { Uri = uri };
        }

        public static ImageSource FromResource(string resource, Assembly sourceAssembly = null)
        {
            sourceAssembly = sourceAssembly ?? Assembly.GetCallingAssembly();
            return FromStream(() => sourceAssembly.GetManifestResourceStream(resource));
        }

        public static implicit operator ImageSource(string source) =>
            Uri.TryCreate(source, UriKind.Absolute, out var uri) && uri.Scheme != "file" ? FromUri(uri) : FromFile(source);

        public static implicit operator ImageSource(Uri uri) => uri == null ? null : FromUri(uri);
    }

    public sealed class FileImageSource : ImageSource
    {
        public static readonly BindableProperty FileProperty = BindableProperty.Create(nameof(File), typeof(string), typeof(FileImageSource), null);

        public string File { get => (string)GetValue(FileProperty); set => SetValue(FileProperty, value); }

        public static implicit operator FileImageSource(string file) => (FileImageSource)FromFile(file);
        public static implicit operator string(FileImageSource file) => file?.File;
        public override string ToString() => File;
    }

    public class StreamImageSource : ImageSource
    {
        public static readonly BindableProperty StreamProperty = BindableProperty.Create(nameof(Stream), typeof(Func<CancellationToken, Task<Stream>>), typeof(StreamImageSource), null);

        public virtual Func<CancellationToken, Task<Stream>> Stream
        {
            get => (Func<CancellationToken, Task<Stream>>)GetValue(StreamProperty);
            set => SetValue(StreamProperty, value);
        }
    }

    public sealed class UriImageSource : ImageSource
    {
        /// <summary>
        /// No validation is set here, so a relative Uri is stored; Xamarin.Forms rejects one with
        /// ArgumentException.
        /// </summary>
        public static readonly BindableProperty UriProperty = BindableProperty.Create(nameof(Uri), typeof(Uri), typeof(UriImageSource), null);

        public Uri Uri { get => (Uri)GetValue(UriProperty); set => SetValue(UriProperty, value); }
        public override string ToString() => Uri?.ToString();
    }

    public sealed class ImageSourceConverter
    {
        public object ConvertFromInvariantString(string value)
        {
            // A null string gives null in this stub, unlike the Xamarin.Forms converter, which
            // throws InvalidOperationException.
            if (value == null) return null;
            return (ImageSource)value;
        }
    }
}
