// Stand-in for Plugin.Media (CrossMedia.Current, IMedia, MediaFile, StoreCameraMediaOptions, PickMediaOptions): the camera and the gallery give a blank picture, or the one the device set.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public enum CameraDevice { Rear, Front }

    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public bool SaveToAlbum { get; set; }
        public int CompressionQuality { get; set; } = 100;
        public int CustomPhotoSize { get; set; } = 100;
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int? MaxWidthHeight { get; set; }
        public CameraDevice DefaultCamera { get; set; }
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CompressionQuality { get; set; } = 100;
        public int CustomPhotoSize { get; set; } = 100;
        public int? MaxWidthHeight { get; set; }
    }

    public sealed class MediaFile : IDisposable
    {
        readonly byte[] bytes;

        public MediaFile(string path, byte[] bytes)
        {
            Path = path;
            this.bytes = bytes ?? new byte[0];
        }

        public string Path { get; }

        public Stream GetStream() => new MemoryStream(bytes, false);

        public void Dispose() { }
    }

    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }
}

namespace Plugin.Media
{
    using Plugin.Media.Abstractions;

    public class MediaImplementation : IMedia
    {
        /// <summary>A 1x1 white PNG: the picture the camera takes when the device set none.</summary>
        public static readonly byte[] BlankPicture = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");

        /// <summary>The picture the next photo or pick gives (once); null gives the blank picture.</summary>
        public static byte[] NextPicture { get; set; }

        /// <summary>When set, the user cancels the next photo or pick (the call gives null).</summary>
        public static bool CancelNext { get; set; }

        /// <summary>Where pictures are written (a folder of the system's temporary folder unless the device sets another).</summary>
        public static string PictureFolder { get; set; } = Path.Combine(Path.GetTempPath(), "standin-media");

        public bool IsCameraAvailable => true;
        public bool IsTakePhotoSupported => true;
        public bool IsPickPhotoSupported => true;

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult(Next(options?.Directory));

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult(Next(null));

        static MediaFile Next(string directory)
        {
            if (CancelNext)
            {
                CancelNext = false;
                return null;
            }
            byte[] bytes = NextPicture ?? BlankPicture;
            NextPicture = null;
            string folder = string.IsNullOrWhiteSpace(directory) ? PictureFolder : Path.Combine(PictureFolder, directory);
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
            File.WriteAllBytes(path, bytes);
            return new MediaFile(path, bytes);
        }
    }

    public static class CrossMedia
    {
        static readonly IMedia current = new MediaImplementation();

        public static IMedia Current => current;
    }
}
