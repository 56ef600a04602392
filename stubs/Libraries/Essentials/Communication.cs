// Stand-in for Xamarin.Essentials messaging and launching (Email, Sms, PhoneDialer, Share, Map, Browser): each request is kept and written out as the phone would show it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using StandIn;

namespace Xamarin.Essentials
{
    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; } = new List<string>();
    }

    public static class Email
    {
        /// <summary>
        /// Logs the recipients and subject only, leaving out the body, and completes at once;
        /// Xamarin.Essentials instead opens the platform mail composer.
        /// </summary>
        public static Task ComposeAsync(EmailMessage message)
        {
            DeviceLog.Write("email", "to " + string.Join(";", message?.To ?? new List<string>()) + " subject: " + message?.Subject);
            return Task.CompletedTask;
        }
    }

    public class SmsMessage
    {
        public SmsMessage(string body, IEnumerable<string> recipients)
        {
            Body = body;
            Recipients = recipients == null ? new List<string>() : new List<string>(recipients);
        }

        public string Body { get; set; }
        public List<string> Recipients { get; set; }
    }

    public static class Sms
    {
        public static Task ComposeAsync(SmsMessage message)
        {
            DeviceLog.Write("sms", "to " + string.Join(";", message?.Recipients ?? new List<string>()) + ": " + message?.Body);
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number)) throw new ArgumentNullException(nameof(number));
            DeviceLog.Write("call", number);
        }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath) { FullPath = fullPath; }
        public string FullPath { get; set; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }
        public ShareFile File { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            DeviceLog.Write("share", request?.Title + ": " + request?.File?.FullPath);
            return Task.CompletedTask;
        }
    }

    public enum NavigationMode { None, Default }

    public class MapLaunchOptions
    {
        public NavigationMode NavigationMode { get; set; }
    }

    public static class Map
    {
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            if (location == null) throw new ArgumentNullException(nameof(location));
            DeviceLog.Write("map", location.Latitude.ToString(CultureInfo.InvariantCulture) + "," + location.Longitude.ToString(CultureInfo.InvariantCulture));
            return Task.CompletedTask;
        }
    }

    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Browser
    {
        /// <summary>
        /// Always reports true and checks neither uri nor launchMode, whereas Xamarin.Essentials
        /// builds a Uri from the string and launches the browser.
        /// </summary>
        public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            DeviceLog.Write("browser", uri);
            return Task.FromResult(true);
        }
    }
}
