using System;
using System.Linq;
using System.Net;
using Android.Runtime;
using Newtonsoft.Json.Linq;
using RalriRa.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalriRa.Tests
{
    // Base of the tests: a fresh server state and device, the app started from its launcher by the host.
    public abstract class AppTest : IDisposable
    {
        protected readonly Host Host = new Host();

        protected AppTest()
        {
            Call("POST", "/_stub/reset");
            Device.ExitEndsProcess = false;
            Device.Reset();
            Host.Launch();
        }

        public void Dispose() => Device.Reset();

        protected static string Call(string method, string path)
        {
            using (var web = new WebClient())
                return method == "GET" ? web.DownloadString("https://www.shop.example" + path)
                    : web.UploadString("https://www.shop.example" + path, "");
        }

        // What the server stored in a table.
        protected static JArray Stored(string table) => JArray.Parse(Call("GET", "/_stub/state/" + table));

        protected void LogIn(string user = "demo", string password = "demo123")
        {
            Host.Type("username", user);
            Host.Type("password", password);
            Host.Tap("buttonLogin");
        }

        protected string Screen => Host.Screen();

        // The texts of the views with this id inside a list, top to bottom.
        protected string[] Column(string list, string id)
        {
            var view = Host.Find(list);
            var want = Android.Content.Res.Resources.IdValue(id);
            return Device.Run(() => Host.Tree(view).Where(v => v.Id == want).Select(v => ((Android.Widget.TextView)v).Text).ToArray());
        }
    }
}
