using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.Device;
using PriroVik.EntityMain.Common.Company;
using PriroVikService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriroVik.Tests
{
    /// <summary>
    /// One test's run: the service replacement on a free loopback port with its own data, and the phone started
    /// through the device's own start with its own data folder. Commands are the device's typed commands.
    /// The phone runs on a thread of its own, as a phone's UI thread (its UI loop and culture stay there).
    /// </summary>
    public sealed class Session : IDisposable
    {
        public ServiceHost Service { get; }
        public Phone Phone { get; } = new Phone();
        public string Screen { get; private set; }
        readonly string root = Path.Combine(Path.GetTempPath(), "prirovik-tests", Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every phone action goes through this queue, so all of them run in order on the one phone
        /// thread.
        /// </summary>
        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        public Session()
        {
            // A background thread does not keep the test process alive. It ends once the queue is
            // closed and empty.
            new Thread(() => { foreach (var a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true, Name = "phone" }.Start();
            Service = Server.Start("http://127.0.0.1:" + FreePort(), Path.Combine(root, "service"));
            // The phone starts on its own thread like every other phone call, and its first screen
            // becomes Screen.
            Screen = OnPhone(() => Phone.Start(Path.Combine(root, "phone")));
        }

        /// <summary>
        /// Runs f on the phone thread and blocks until it finishes. An exception is rethrown here
        /// with its original stack trace.
        /// </summary>
        T OnPhone<T>(Func<T> f)
        {
            T result = default;
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { result = f(); }
                    catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
                    finally { done.Set(); }
                });
                // The wait must finish before done is disposed at the end of the using block.
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        /// <summary>Runs the commands in turn and returns all they printed.</summary>
        public string Run(params string[] commands)
        {
            var all = "";
            foreach (var c in commands)
                all += OnPhone(() => Phone.Run(c));
            // Screen keeps only the output of the last Run call, not the output of earlier ones.
            return Screen = all;
        }

        /// <summary>Closes the app and starts it again on the same data, as the phone does.</summary>
        public string Restart()
        {
            return Screen = OnPhone(() =>
            {
                // The folder is read before Dispose so the app restarts on the same data.
                var folder = Phone.DataFolder;
                Phone.Dispose();
                return Phone.Start(folder);
            });
        }

        /// <summary>Points the app at the service as a user does: gear, server settings, address, save.</summary>
        public string UseService(string address = null)
        {
            return Run("tap btnSettings", "answer Sunucu Ayarları", "type txtWan3Address " + (address ?? Service.Url), "tap btnSave", "back");
        }

        /// <summary>Server settings, then the user logs in.</summary>
        public string LogIn(string user = "demo", string password = "demo")
        {
            UseService();
            return Run("type txtUserName " + user, "type txtUserPassword " + password, "tap btnLogin", "show");
        }

        /// <summary>The service's store on its data folder, and its company (1 Demo Gıda Dağıtım unless another is asked).</summary>
        public static Store StoreOf(string folder, out eCompanyInfo company, int companyId = 1)
        {
            var store = new Store(folder);
            company = store.Companies().First(c => c.ID == companyId);
            return store;
        }

        /// <summary>One call to the service as the app makes it (the body as JSON, or already JSON text), its answer.</summary>
        public static JObject Post(string url, string call, object body)
        {
            using (var http = new HttpClient())
            {
                // A string body is sent as it is, and anything else is serialized. The call blocks
                // until the answer arrives.
                var answer = http.PostAsync(url + "/" + call, new StringContent(body as string ?? JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).Result;
                return JObject.Parse(answer.Content.ReadAsStringAsync().Result);
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped so the
            // service can bind to that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            // The phone is disposed on its own thread before the queue closes. After
            // CompleteAdding, OnPhone can no longer add work.
            OnPhone(() => { Phone.Dispose(); return 0; });
            work.CompleteAdding();
            Service.Dispose();
            // A folder that cannot be deleted is left behind rather than failing the test.
            try { Directory.Delete(root, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
