/*
 * Calls the main service at the address from sData.ServiceAdress plus the method name and reads
 * its JSON reply as eOperationResult<T>. Non-null Parameters are POSTed as JSON; otherwise a GET
 * is issued. Any failure becomes a failed result with the server connection message.
 */
using PriroVik.Helper;
using PriroVik.Model;
using MobileLanguages.Language.Common;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace PriroVik.Services
{
    public class ServiceObject<T>
    {
        public async Task<eOperationResult<T>> GetData(double TimeOut, string ServiceMethod, object Parameters)
        {
            using (HttpClientServices clientServices = new HttpClientServices())
            {
                HttpClient client = clientServices.GetClient();
                // TimeOut is in seconds. For example, 15 limits the request to 15 seconds.
                client.Timeout = TimeSpan.FromSeconds(TimeOut);
                string readContent = "";
                string ServicePath = sData.ServiceAdress() + "/" + ServiceMethod;
                try
                {
                    if (Parameters != null)
                    {
                        // The status code is not inspected, so whatever body comes back is
                        // deserialized.
                        HttpResponseMessage r = await client.PostAsync(ServicePath, new StringContent(JsonConvert.SerializeObject(Parameters), Encoding.UTF8, "application/json"));
                        readContent = await r.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        readContent = await client.GetStringAsync(ServicePath);
                    }
                    return JsonConvert.DeserializeObject<eOperationResult<T>>(readContent);
                }
                catch (Exception)
                {
                    // Every exception, whether from the network, a timeout or JSON parsing, is
                    // reduced to this one result, and its detail is discarded.
                    return new eOperationResult<T>()
                    {
                        IsSucceeded = false,
                        Message = lngCommon.ServerConnectionErrorMessage,
                        ReturnData = null
                    };
                }
            }
        }
    }
}
