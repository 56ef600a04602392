// The PriroVik service replacement: the web host (127.0.0.1 only), startable in-process by tests.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;

namespace PriroVikService
{
    /// <summary>
    /// Starts the service: <c>using (var s = Server.Start("http://127.0.0.1:5080", dataFolder)) { ... }</c>.
    /// The data folder is made from seed.json on first start and kept between starts.
    /// </summary>
    public static class Server
    {
        /// <summary>The server version the service reports (eUserDetail.ServerVersion).</summary>
        public const string Version = "1.0.92.0";

        public static ServiceHost Start(string url, string dataFolder)
        {
            return Start(url, dataFolder, null, null);
        }

        /// <param name="url">http://127.0.0.1:PORT (port 0 picks a free one; see ServiceHost.Url)</param>
        /// <param name="dataFolder">where the service keeps its rows</param>
        /// <param name="seedFile">seed file; null: seed.json beside the program</param>
        /// <param name="log">one line a call, or null</param>
        public static ServiceHost Start(string url, string dataFolder, string seedFile, Action<string> log)
        {
            var uri = new Uri(url);
            if (uri.Scheme != "http" || uri.Host != "127.0.0.1")
                throw new ArgumentException("The service listens only on http://127.0.0.1:PORT", nameof(url));
            var listen = "http://127.0.0.1:" + uri.Port;

            var store = new Store(dataFolder);
            store.EnsureCreated(ReadSeed(seedFile));
            var endpoints = new Endpoints(store);

            // an empty builder: no configuration files or watchers (tests start many of these in one process)
            var builder = WebApplication.CreateEmptyBuilder(new WebApplicationOptions
            {
                ApplicationName = typeof(Server).Assembly.GetName().Name,
                ContentRootPath = AppContext.BaseDirectory,
            });
            builder.WebHost.UseKestrelCore();
            builder.WebHost.UseUrls(listen);
            var app = builder.Build();

            // every call is POST (GET when the app sends no body) to /Ctrl/Action
            app.Run(async ctx =>
            {
                var method = (ctx.Request.Path.Value ?? "").Trim('/');
                string body = null;
                if (HttpMethods.IsPost(ctx.Request.Method))
                    using (var reader = new StreamReader(ctx.Request.Body, Encoding.UTF8))
                        body = await reader.ReadToEndAsync();

                PriroVik.Model.eOperationResult<object> result;
                if ((HttpMethods.IsPost(ctx.Request.Method) || HttpMethods.IsGet(ctx.Request.Method)) && endpoints.Knows(method))
                {
                    result = await Task.Run(() => endpoints.Call(method, body));
                }
                else
                {
                    ctx.Response.StatusCode = 404;
                    result = Endpoints.Failed(Messages.UnknownMethod(method));
                }
                log?.Invoke(ctx.Request.Method + " /" + method + " -> " + (result.IsSucceeded ? "ok" : "failed") + (string.IsNullOrEmpty(result.Message) ? "" : ": " + result.Message));
                ctx.Response.ContentType = "application/json; charset=utf-8";
                await ctx.Response.WriteAsync(JsonConvert.SerializeObject(result), Encoding.UTF8);
            });

            app.StartAsync().GetAwaiter().GetResult();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()?.Addresses.FirstOrDefault() ?? listen;
            return new ServiceHost(app, address.Replace("[::1]", "127.0.0.1").TrimEnd('/'), store.DataFolder);
        }

        /// <summary>The seed: the given file, else seed.json beside the program, else the copy built into it.</summary>
        public static string ReadSeed(string seedFile)
        {
            if (!string.IsNullOrEmpty(seedFile))
                return File.ReadAllText(seedFile);
            foreach (var dir in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(typeof(Server).Assembly.Location) })
            {
                if (string.IsNullOrEmpty(dir))
                    continue;
                var f = Path.Combine(dir, "seed.json");
                if (File.Exists(f))
                    return File.ReadAllText(f);
            }
            var asm = typeof(Server).Assembly;
            var name = asm.GetManifestResourceNames().First(n => n.EndsWith("seed.json", StringComparison.OrdinalIgnoreCase));
            using (var s = asm.GetManifestResourceStream(name))
            using (var r = new StreamReader(s, Encoding.UTF8))
                return r.ReadToEnd();
        }
    }

    /// <summary>A running service; Dispose (or Stop) ends it.</summary>
    public sealed class ServiceHost : IDisposable
    {
        private WebApplication _app;

        internal ServiceHost(WebApplication app, string url, string dataFolder)
        {
            _app = app;
            Url = url;
            DataFolder = dataFolder;
        }

        /// <summary>The address the app's settings point at, e.g. http://127.0.0.1:5080</summary>
        public string Url { get; }

        public string DataFolder { get; }

        /// <summary>Blocks until the service is stopped (Ctrl+C, SIGTERM, or Stop).</summary>
        public void WaitForShutdown()
        {
            var app = _app;
            if (app != null)
                app.WaitForShutdownAsync().GetAwaiter().GetResult();
        }

        public void Stop()
        {
            var app = _app;
            _app = null;
            if (app == null)
                return;
            app.StopAsync().GetAwaiter().GetResult();
            ((IAsyncDisposable)app).DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
