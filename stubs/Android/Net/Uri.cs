// Stand-in for Android.Net.Uri (Mono.Android): a file uri.
namespace Android.Net
{
    public class Uri
    {
        Uri(string value)
        {
            this.value = value;
        }

        readonly string value;

        public static Uri FromFile(Java.IO.File file)
        {
            // Unlike Android, the path is not percent-encoded.
            return new Uri("file://" + file.AbsolutePath);
        }

        public override string ToString()
        {
            return value;
        }
    }
}
