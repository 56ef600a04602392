// Stand-in for Android.OS.Bundle (Mono.Android): saved activity state; the project only passes it on.
namespace Android.OS
{
    public class Bundle
    {
    }
}
