// Stand-in for Android.Content.Context / ContextWrapper (Mono.Android): starting activities, resources, app folders.
using System.IO;
using Android.App;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context
    {
        Resources resources;

        public virtual Resources Resources
        {
            get { return resources ?? (resources = new Resources()); }
        }

        // The app's own folder (files/) and its external files folder, both under the device's data folder.
        public virtual Java.IO.File FilesDir
        {
            get { return Folder("files"); }
        }

        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            return Folder(string.IsNullOrEmpty(type) ? "external" : Path.Combine("external", type));
        }

        // An intent naming an activity class starts that activity; other intents (share, chooser) have no receiver here.
        public virtual void StartActivity(Intent intent)
        {
            if (intent == null || intent.ComponentType == null)
                return;
            var instrumentation = new Instrumentation();
            var activity = instrumentation.NewActivity(intent.ComponentType);
            activity.Intent = intent;
            instrumentation.CallActivityOnCreate(activity, null);
        }

        static Java.IO.File Folder(string name)
        {
            var path = Path.Combine(PCLStorage.FileSystem.LocalStoragePath, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }

    public class ContextWrapper : Context
    {
    }
}
