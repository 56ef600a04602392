/*
 * Supplies an HttpClient built on the Android native handler, falling back to the default handler
 * if creating that one throws.
 */
using PriroVik.Helper.HttpClient;
using System;

namespace PriroVik.Droid.Helper
{
    public class GetHttpClient : IClient
    {
        System.Net.Http.HttpClient IClient.GetHttpClient()
        {
            try
            {
                return new System.Net.Http.HttpClient(new Xamarin.Android.Net.AndroidClientHandler());
            }
            catch (Exception)
            {
                return new System.Net.Http.HttpClient();    
            }
        }
    }
}
