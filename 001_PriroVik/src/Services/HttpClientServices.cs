/*
 * Obtains an HttpClient from the platform IClient service and adds an Accept header for
 * application/json before returning it.
 */
using PriroVik.Helper;
using System.Net.Http;
using Xamarin.Forms;

namespace PriroVik.Services
{
    public class HttpClientServices : WorkerBase
    {
        public HttpClient GetClient()
        {
            var client = DependencyService.Get<Helper.HttpClient.IClient>().GetHttpClient();
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            return client;
        }
    }
}
