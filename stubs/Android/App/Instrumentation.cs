// Stand-in for Android.App.Instrumentation (Mono.Android): how the system (here the device program) starts an activity.
using System;
using Android.OS;

namespace Android.App
{
    public class Instrumentation
    {
        public virtual Activity NewActivity(Type type)
        {
            return (Activity)Activator.CreateInstance(type);
        }

        public virtual void CallActivityOnCreate(Activity activity, Bundle icicle)
        {
            activity.PerformCreate(icicle);
        }
    }
}
