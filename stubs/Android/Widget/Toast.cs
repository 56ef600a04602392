// Stand-in for Android.Widget.Toast and ToastLength (Mono.Android): a short notice; Show() hands its text to the device, which writes it out.
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast
    {
        Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; private set; }

        public ToastLength Duration { get; private set; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text, duration);
        }

        public void Show()
        {
            StandIn.DeviceLog.Write("toast", Text);
        }
    }
}
