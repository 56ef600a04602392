// The device program: the console phone (dotnet run --project stubs/Device -- --data DIR), a thin loop over Phone.
using System;
using System.IO;

namespace PriroVik.Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = null;
            for (int i = 0; i < args.Length; i++)
            {
                if ((args[i] == "--data" || args[i] == "-d") && i + 1 < args.Length) data = args[++i];
                else if (args[i] == "--help" || args[i] == "-h")
                {
                    Console.WriteLine("usage: PriroVik.Device [--data DIR]   (or set " + Phone.DataFolderVariable + "); then type commands:");
                    Console.WriteLine(Commands.Help);
                    return 0;
                }
            }
            data = data ?? Environment.GetEnvironmentVariable(Phone.DataFolderVariable);
            if (string.IsNullOrWhiteSpace(data))
                data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "PriroVik.Device");

            using (var phone = new Phone())
            {
                Console.Write(phone.Start(data));
                Console.WriteLine("ready (data: " + phone.DataFolder + "); type help for the commands");
                string line;
                while (!phone.HasQuit && (line = Console.ReadLine()) != null)
                {
                    Console.Write(phone.Run(line));
                    Console.Out.Flush();
                }
            }
            return 0;
        }
    }
}
