// Stand-in for Android.Runtime.ResourceIdManager (Mono.Android): resource ids are fixed here, nothing to update.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
