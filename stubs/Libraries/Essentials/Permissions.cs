// Stand-in for Xamarin.Essentials permissions (Permissions, PermissionStatus): every check and request gets the device's answer, kept in a settable static.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static class Permissions
    {
        /// <summary>What the device answers to every permission check and request (Granted unless the console device changes it).</summary>
        public static PermissionStatus DeviceAnswer { get; set; } = PermissionStatus.Granted;

        public abstract class BasePermission
        {
            public virtual Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(DeviceAnswer);

            /// <summary>
            /// No prompt, unlike Xamarin.Essentials; a request leaves DeviceAnswer unchanged.
            /// </summary>
            public virtual Task<PermissionStatus> RequestAsync() => Task.FromResult(DeviceAnswer);
        }

        public class Camera : BasePermission { }

        public class LocationWhenInUse : BasePermission { }

        public class StorageRead : BasePermission { }

        public class StorageWrite : BasePermission { }
    }
}
