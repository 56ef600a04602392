// Stand-in for Android.App.Activity (Mono.Android): the lifecycle the project calls, as plain objects.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        public Intent Intent { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public virtual void SetContentView(int layoutResID)
        {
        }

        // Runs at once on the UI thread, else is posted to the UI loop.
        public void RunOnUiThread(Action action)
        {
            if (Xamarin.Forms.Device.IsInvokeRequired)
                Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
            else
                action();
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            if (intent.ComponentType != null && ActivityDeclaration.Of(GetType()).NoHistory)
                Finish();
        }

        public virtual void Finish()
        {
        }
    }
}
