/*
 * Looks up e-document user data for a tax number by POSTing a JSON request to a fixed external
 * endpoint and deserializing the reply into eMainDocument. Any failure returns null.
 */
using PriroVik.Model.eInvoice;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace PriroVik.Services
{
    public class eInvoiceServices : IDisposable
    {
        public async Task<eMainDocument> GetData(double TimeOut, string TaxNumber)
        {
            using (var clientServices = new HttpClientServices())
            {
                HttpClient client = clientServices.GetClient();
                client.Timeout = TimeSpan.FromSeconds(TimeOut);
                string url = "https://connectapi.example/EGovernment/EDocumentUser/Get/";
                try
                {
                    // The serialized body nests id and pw under auth and sends the tax number as
                    // tckno.
                    var request = new
                    {
                        auth = new
                        {
                            id = "YOUR_API_ID",
                            pw = "YOUR_API_PASSWORD"
                        },
                        tckno = TaxNumber
                    };
                    var r = await client.PostAsync(url, new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"));
                    // The status code is not checked, so an error body is parsed into
                    // eMainDocument as well.
                    return JsonConvert.DeserializeObject<Model.eInvoice.eMainDocument>(await r.Content.ReadAsStringAsync());
                }
                catch (Exception)
                {
                    // Null covers timeouts, network errors and unreadable replies alike.
                    return null;
                }
            }
        }

        public void Dispose()
        {
            // Holds no resources of its own, so disposal only suppresses finalization.
            GC.SuppressFinalize(this);
        }
    }
}
