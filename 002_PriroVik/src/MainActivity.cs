/*
 * Starts the Android app. After the base activity setup, it initializes Essentials, the popup
 * plugin, user dialogs and Xamarin.Forms. It then registers each platform class against its shared
 * interface in DependencyService and loads the shared App. Registration runs before
 * LoadApplication, so DependencyService.Get calls made while the app starts, such as
 * LoginManager's connection lookup, find an implementation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms;
using PriroVik.Helper;
using PriroVik.Helper.BluetoothManager;
using PriroVik.Helper.HttpClient;
using PriroVik.Helper.ShareDialog;
using PriroVik.Helper.TransferManager;
using PriroVik.Helper.XML;
using PriroVik.Droid.Helper;
using PriroVik.Droid.Language;

namespace PriroVik.Droid
{
    /// <summary>
    /// Listing screen size and orientation changes means rotation does not recreate the activity,
    /// so OnCreate does not run again and the Forms app is not reloaded.
    /// </summary>
    [Activity(Label = "PriroVik", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Rg.Plugins.Popup.Popup.Init(this);
            Acr.UserDialogs.UserDialogs.Init(this);
            // Forms.Init must run before LoadApplication, and the plugins above are set up with
            // this activity first.
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

            // Platform servisleri (hiçbirinde [assembly: Dependency] yok)
            DependencyService.Register<ILocale, Locale_Android>();
            // DependencyService.Get returns null for an interface that is not registered, so an
            // interface left out of this list fails where the shared code first uses its result.
            DependencyService.Register<ISqLiteConnection, GetDroidConnection>();
            DependencyService.Register<IClient, GetHttpClient>();
            DependencyService.Register<XMLHelper, GetXML>();
            DependencyService.Register<IShare, ShareFile>();
            DependencyService.Register<ISharePath, SharePathDroid>();
            DependencyService.Register<IBluetoothManager, BltManager>();
            DependencyService.Register<IDBFiles, DBFile>();
            DependencyService.Register<lorlarix.Helper.IMessage, MessageAndroid>();

            LoadApplication(new App());
        }
    }
}
