/*
 * Calls a printer service at the address from sData.PrinterAdress plus the method name and reads
 * its JSON reply as eOperationResult<T>. When Parameters are given, they are POSTed as a JSON
 * body; otherwise a GET is sent. Any exception becomes a failed result carrying the printer error
 * message.
 */
using PriroVik.Helper;
using PriroVik.Model;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Printer;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace PriroVik.Services
{
    public class PrinterService<T> where T : class
    {
        public async Task<eOperationResult<T>> PrintData(double TimeOut, string ServiceMethod, object Parameters)
        {
            using (var clientServices = new HttpClientServices())
            {
                HttpClient client = clientServices.GetClient();
                // TimeOut is in seconds, so 30 gives a 30 second limit for the request.
                client.Timeout = TimeSpan.FromSeconds(TimeOut);
                string readContent = "";
                try
                {
                    if (Parameters != null)
                    {
                        // The response status code is not checked, so an error reply body is
                        // deserialized like a normal one.
                        var r = await client.PostAsync(sData.PrinterAdress() + "/" + ServiceMethod, new StringContent(JsonConvert.SerializeObject(Parameters), Encoding.UTF8, "application/json"));
                        readContent = await r.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        readContent = await client.GetStringAsync(sData.PrinterAdress() + "/" + ServiceMethod);
                    }
                    return JsonConvert.DeserializeObject<eOperationResult<T>>(readContent);
                }
                catch (Exception)
                {
                    // Timeouts, connection errors and malformed JSON all end here with the same
                    // message and no return data.
                    return new eOperationResult<T>
                    {
                        IsSucceeded = false,
                        Message = lngPrinter.PrinterServiceErrorMessage + lngCommon.CheckServerAddressCorrectErrorMessage,
                        ReturnData = null
                    };
                }
            }
        }
    }
}
