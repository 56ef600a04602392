// Stand-in for Plugin.DeviceInfo (CrossDeviceInfo.Current, IDeviceInfo, Platform): a fixed plain phone whose Id the device may set.
namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform { Unknown, Android, iOS }

    public interface IDeviceInfo
    {
        string Id { get; }
        string Model { get; }
        string Version { get; }
        Platform Platform { get; }
    }
}

namespace Plugin.DeviceInfo
{
    using Plugin.DeviceInfo.Abstractions;

    public class DeviceInfoImplementation : IDeviceInfo
    {
        public string Id => CrossDeviceInfo.DeviceId;
        /// <summary>
        /// Fixed here; the real plugin reports the running phone's model.
        /// </summary>
        public string Model => "StandIn Phone";
        public string Version => "10";
        public Platform Platform => Platform.Android;
    }

    public static class CrossDeviceInfo
    {
        static readonly IDeviceInfo current = new DeviceInfoImplementation();

        /// <summary>The phone's identifier (the device program may set it before the app starts).</summary>
        public static string DeviceId { get; set; } = "standin-device-0001";

        public static IDeviceInfo Current => current;
    }
}
