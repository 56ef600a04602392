// Stand-in for PCLStorage (FileSystem.Current, IFileSystem, IFolder, IFile, CreationCollisionOption, FileAccess): folders and files on the local disk under the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum CreationCollisionOption { GenerateUniqueName, ReplaceExisting, FailIfExists, OpenIfExists }

    public enum FileAccess { Read, ReadAndWrite }

    /// <summary>
    /// Only Path and OpenAsync are kept here. The PCLStorage IFile also has Name and methods to
    /// delete, rename and move the file, and its OpenAsync also takes an optional cancellation
    /// token.
    /// </summary>
    public interface IFile
    {
        string Path { get; }
        Task<Stream> OpenAsync(FileAccess fileAccess);
    }

    /// <summary>
    /// Only these four members are kept here. The PCLStorage IFolder also has Name and methods to
    /// get, list, check and delete files and folders.
    /// </summary>
    public interface IFolder
    {
        string Path { get; }
        Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option);
        Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option);
        Task<IList<IFolder>> GetFoldersAsync();
    }

    public interface IFileSystem
    {
        IFolder LocalStorage { get; }
        Task<IFolder> GetFolderFromPathAsync(string path);
    }

    public class FileSystemFile : IFile
    {
        public FileSystemFile(string path) { Path = path; }

        public string Path { get; }

        public Task<Stream> OpenAsync(FileAccess fileAccess)
        {
            Stream stream = fileAccess == FileAccess.Read
                ? new FileStream(Path, FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite)
                : new FileStream(Path, FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, FileShare.ReadWrite);
            return Task.FromResult(stream);
        }
    }

    public class FileSystemFolder : IFolder
    {
        public FileSystemFolder(string path) { Path = path; }

        public string Path { get; }

        static string UniqueName(string path)
        {
            string dir = System.IO.Path.GetDirectoryName(path);
            string stem = System.IO.Path.GetFileNameWithoutExtension(path);
            string ext = System.IO.Path.GetExtension(path);
            for (int i = 2; ; i++)
            {
                string candidate = System.IO.Path.Combine(dir, stem + " (" + i + ")" + ext);
                if (!File.Exists(candidate) && !Directory.Exists(candidate)) return candidate;
            }
        }

        /// <summary>Creates the file (a name may also be a full path, as some callers give).</summary>
        public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
        {
            string path = System.IO.Path.Combine(Path, desiredName);
            if (File.Exists(path))
            {
                switch (option)
                {
                    case CreationCollisionOption.OpenIfExists:
                        return Task.FromResult<IFile>(new FileSystemFile(path));
                    case CreationCollisionOption.FailIfExists:
                        throw new IOException("file exists: " + path);
                    case CreationCollisionOption.GenerateUniqueName:
                        path = UniqueName(path);
                        break;
                }
            }
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            using (new FileStream(path, FileMode.Create, System.IO.FileAccess.Write)) { }
            return Task.FromResult<IFile>(new FileSystemFile(path));
        }

        public Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option)
        {
            string path = System.IO.Path.Combine(Path, desiredName);
            if (Directory.Exists(path))
            {
                switch (option)
                {
                    case CreationCollisionOption.FailIfExists:
                        throw new IOException("folder exists: " + path);
                    case CreationCollisionOption.ReplaceExisting:
                        Directory.Delete(path, true);
                        break;
                    case CreationCollisionOption.GenerateUniqueName:
                        path = UniqueName(path);
                        break;
                }
            }
            Directory.CreateDirectory(path);
            return Task.FromResult<IFolder>(new FileSystemFolder(path));
        }

        public Task<IList<IFolder>> GetFoldersAsync()
        {
            IList<IFolder> folders = Directory.Exists(Path)
                ? Directory.GetDirectories(Path).OrderBy(f => f, StringComparer.Ordinal).Select(f => (IFolder)new FileSystemFolder(f)).ToList()
                : new List<IFolder>();
            return Task.FromResult(folders);
        }
    }

    public class DesktopFileSystem : IFileSystem
    {
        public IFolder LocalStorage
        {
            get
            {
                Directory.CreateDirectory(FileSystem.LocalStoragePath);
                return new FileSystemFolder(FileSystem.LocalStoragePath);
            }
        }

        /// <summary>The folder at the path, or null when there is none.</summary>
        public Task<IFolder> GetFolderFromPathAsync(string path)
            => Task.FromResult<IFolder>(Directory.Exists(path) ? new FileSystemFolder(path) : null);
    }

    public static class FileSystem
    {
        static readonly IFileSystem current = new DesktopFileSystem();

        /// <summary>The app's own data folder (the device program sets it before the app starts).</summary>
        public static string LocalStoragePath { get; set; } =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "PriroVik");

        public static IFileSystem Current => current;
    }
}
