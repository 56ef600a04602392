/*
 * Launcher activity that shows the splash layout, waits a quarter second on a pool thread and then
 * starts MainActivity on the UI thread; NoHistory drops it from the back stack.
 */
using System.Threading;
using Android.App;
using Android.Graphics;
using Android.OS;
namespace PriroVik.Droid
{
    [Activity(Label = "MIROLIA Logo", Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.splash);
            ThreadPool.QueueUserWorkItem(o => LoadActivity());
        }

        void LoadActivity()
        {
            Thread.Sleep(250);
            RunOnUiThread(() =>
            {
                this.StartActivity(typeof(MainActivity));
            });
        }
    }
}
