// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that hosts a Forms Application.
using Android.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        // Makes the application current and starts it (OnStart, then its MainPage appears), as the platform does.
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            application.SendStart();
        }
    }
}
