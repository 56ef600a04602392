// Stand-in for Java.IO.File (Mono.Android binding): a path.
namespace Java.IO
{
    public class File
    {
        public File(string pathname)
        {
            // Unlike Java's getAbsolutePath, GetFullPath also collapses "." and ".." segments.
            AbsolutePath = System.IO.Path.GetFullPath(pathname);
        }

        public string AbsolutePath { get; private set; }
    }
}
