// Stand-in for Java.Lang.Thread (Mono.Android binding): sleeping the current thread.
namespace Java.Lang
{
    public static class Thread
    {
        public static void Sleep(long millis)
        {
            // Java throws on any negative value, but here -1 sleeps forever.
            System.Threading.Thread.Sleep((int)millis);
        }
    }
}
