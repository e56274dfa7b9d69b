// The device stand-in, which is the start: `dotnet run --project stubs/Device -- DATA_DIR`.
// It starts the delivery server stand-in on a free loopback port (rules from rules.json), points the
// app's server setting at it, launches the app with DATA_DIR as its files folder and prints the
// screen; then it takes one touch command a line and prints the screen after each.
using System;
using System.IO;
using Android.App;
using DeliveryMobile;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project stubs/Device -- DATA_DIR");
                return 2;
            }
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            using var server = DeliveryServer.Server.Start(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "rules.json")));
            Host.FilesDir = args[0];
            Directory.CreateDirectory(Host.FilesDir);
            AppSettings.ServerUrl = server.Url;
            Host.Launch(typeof(TabHostForm).Assembly);
            Console.Write(Screen.Render());
            string line;
            while (Host.IsRunning && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                string error = Screen.Do(line);
                if (error != null)
                {
                    Console.WriteLine(error);
                }
                Console.Write(Screen.Render());
            }
            return 0;
        }
    }
}
