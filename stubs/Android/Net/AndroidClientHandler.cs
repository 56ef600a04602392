// Stand-in for Xamarin.Android.Net.AndroidClientHandler (Mono.Android): the platform HTTP handler, here the ordinary one.
namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : System.Net.Http.HttpClientHandler
    {
    }
}
