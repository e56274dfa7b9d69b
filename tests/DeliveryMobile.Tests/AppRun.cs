using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DeliveryMobile.Tests
{
    /// <summary>
    /// The app as the device runs it: the example data (stubs/Device/example) in a new files folder,
    /// and the server stand-in with the rules of stubs/DeliveryServer/rules.json on a free port.
    /// </summary>
    public sealed class AppRun : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "dm-" + Path.GetRandomFileName());
        public readonly DeliveryServer.Server Server = DeliveryServer.Server.Start(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "rules.json")));

        public AppRun(bool withBasket = true)
        {
            Directory.CreateDirectory(Dir);
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "example")))
            {
                if (withBasket || Path.GetFileName(file) != "basket.json")
                {
                    File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
                }
            }
            Host.FilesDir = Dir;
            AppSettings.ServerUrl = Server.Url;
        }

        public void Write(string name, string json) => File.WriteAllText(Path.Combine(Dir, name), json);

        public string Launch()
        {
            Host.Launch(typeof(TabHostForm).Assembly);
            return Screen.Render();
        }

        public string Do(string command)
        {
            Assert.Null(Screen.Do(command));
            return Screen.Render();
        }

        /// <summary>The lines of row <paramref name="n"/> of the list on a screen.</summary>
        public static string Row(string screen, int n) =>
            Regex.Match(screen, $@"^#{n}\n((?:  .*\n)*)", RegexOptions.Multiline).Groups[1].Value;

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
