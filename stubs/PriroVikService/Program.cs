// The PriroVik service replacement: the program (dotnet run --project stubs/PriroVikService -- --urls http://127.0.0.1:5080 [--data FOLDER] [--seed FILE]).
using System;
using System.IO;

namespace PriroVikService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string url = "http://127.0.0.1:5080";
            string data = Environment.GetEnvironmentVariable("PRIROVIK_SERVICE_DATA");
            string seed = null;
            for (int i = 0; i < args.Length; i++)
            {
                var a = args[i];
                string next = i + 1 < args.Length ? args[i + 1] : null;
                if (a == "--urls" && next != null) { url = next.Split(';')[0]; i++; }
                else if (a.StartsWith("--urls=")) url = a.Substring(7).Split(';')[0];
                else if (a == "--data" && next != null) { data = next; i++; }
                else if (a == "--seed" && next != null) { seed = next; i++; }
                else
                {
                    Console.Error.WriteLine("usage: PriroVikService --urls http://127.0.0.1:PORT [--data FOLDER] [--seed FILE]");
                    return 2;
                }
            }
            if (string.IsNullOrEmpty(data))
                data = Path.Combine(AppContext.BaseDirectory, "data");

            ServiceHost host;
            try
            {
                host = Server.Start(url, data, seed, line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + line));
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }

            Console.WriteLine("PriroVik service replacement listening on " + host.Url + " (data: " + host.DataFolder + "); Ctrl+C stops it.");
            host.WaitForShutdown();
            host.Dispose();
            return 0;
        }
    }
}
