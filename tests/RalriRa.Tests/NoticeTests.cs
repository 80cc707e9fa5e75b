/*
 * Drives the app through a test host and a simulated device to check notices. It covers the notice
 * service that starts once the main menu is exited, push messages and notification taps, the
 * server's notice of the day, losing and regaining the network, the scanner store links and a few
 * remaining screens. Each test logs in, acts by taps, backs and launches, then reads the device's
 * notifications, started intents, dialogs and HUD texts, and the server's stored rows.
 * Notifications are posted from the app's worker threads, so Titles and Notice lock the table
 * while reading. Conditions that depend on background work are polled by Until on the device's
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Xunit;
using Res = Android.Content.Res.Resources;

namespace RalriRa.Tests
{
    // Notifications, push, server notice, connection loss, scanner app and the remaining screens (issue 10).
    public class NoticeTests : AppTest
    {
        /// <summary>
        /// Exiting the menu starts one pass of the notice service, which posts each pending notice
        /// under its own id and marks it sent on the server; a second exit must post nothing.
        /// </summary>
        [Fact]
        public void LeavingTheMenuPostsTheServersNoticesOnceAndATapOpensTheProduct()
        {
            LogIn();
            Exit();
            // The service posts from a worker thread, so the test waits for the last title rather
            // than reading the table at once.
            Until(() => Titles().Contains("Produk baru"));
            // Each notice of the pass keeps its own notification.
            Assert.Equal(new[] { "Admin IxvoVia", "SN Hokki", "Artikel baru", "Produk baru" }, Titles());
            int produk;
            // The id is looked up under the lock because the service may still be adding entries;
            // Single fails if two notifications share this title.
            lock (Device.Notifications) produk = Device.Notifications.Single(n => n.Value.ContentTitle == "Produk baru").Key;
            Assert.Equal("Dijon Man sudah tersedia", Notice(produk).ContentText);
            // Every stored notice row reads status "1" after the pass, and the transaction notice
            // reads dikirim "1"; the second round below depends on these marks.
            Assert.All(Stored("notifikasi"), n => Assert.Equal("1", (string)n["status"]));
            Assert.Equal("1", (string)Stored("notif_transaksi")[0]["dikirim"]);

            // Tapping starts the notification's intent, and the product screen loads in the
            // background, hence the wait.
            Host.TapNotification(produk);
            Until(() => Host.Top is CrewMemberProfileActivityIdProduk);
            Assert.Equal("Dijon Man", Host.Text("CrewMemberDetailName"));

            // The next round (the menu left again) sends nothing already sent.
            Host.Back();
            // The table is cleared under the lock, so anything the second pass posts is what
            // Assert.Empty sees.
            lock (Device.Notifications) Device.Notifications.Clear();
            Exit();
            // When the expected result is that nothing is posted, there is no condition to wait
            // on, so a fixed 5 s gives the pass time to post.
            Thread.Sleep(5000);
            Assert.Empty(Device.Notifications);
        }

        [Fact]
        public void ALoginReplacedElsewhereGetsNoAdminNotices()
        {
            LogIn();
            // Logs the same account in directly against the server's API, outside the app, so the
            // login the app holds is replaced before the menu is left.
            using (var web = new WebClient())
                web.UploadValues("https://www.ixvovia.example/lanrono_2/api.php",
                    new NameValueCollection { { "function", "login" }, { "username", "demo" }, { "password", "demo123" } });
            Exit();
            Until(() => Titles().Contains("Admin IxvoVia"));
            // The sleep lets any further notice arrive before the exact one-title comparison.
            Thread.Sleep(5000);
            Assert.Equal(new[] { "Admin IxvoVia" }, Titles());
            // Notices that were not posted keep status "0" on the server.
            Assert.All(Stored("notifikasi"), n => Assert.Equal("0", (string)n["status"]));
        }

        [Fact]
        public void ANoticesPageGoesWhereTheCodeSendsIt()
        {
            LogIn();
            // Each code is sent as "code|0" in the pergiKe extra; "redeem" and "menang" both lead
            // to the Redeem page of the menu.
            foreach (var (target, title) in new[] { ("snhokki", "SN Hokki"), ("redeem", "Redeem"), ("menang", "Redeem") })
            {
                Host.Launch(Notified(target));
                Assert.IsType<MenuUtama>(Host.Top);
                Assert.Equal(title, Host.Text("txtJudulHalaman"));
            }
            // These three codes leave the app for the browser, so only their ActionView intents
            // are compared, in launch order.
            foreach (var target in new[] { "artikel", "event", "news" })
                Host.Launch(Notified(target));
            Assert.Equal(new[] { "https://blog.tokosepatu.example/article2", "https://blog.tokosepatu.example/event", "https://blog.tokosepatu.example/news" },
                Device.StartedIntents.Where(i => i.Action == Intent.ActionView).Select(i => i.Data.ToString()));
        }

        [Fact]
        public void APushMessageIsShownAndItsTapOpensTheApp()
        {
            LogIn();
            Host.Push("Diskon 20% hari ini");
            // A push message is shown as notification 0 with a fixed title and the message as its
            // text.
            Assert.Equal(("IxvoVia Admin", "Diskon 20% hari ini"), (Notice(0).ContentTitle, Notice(0).ContentText));
            var menu = Host.Top;

            Host.TapNotification(0);
            Assert.IsType<MenuUtama>(Host.Top);
            // NotSame checks that the tap starts a new menu rather than bringing the old one back.
            Assert.NotSame(menu, Host.Top);
            // Notice returns null for an absent id, so this checks that the tap cancelled the
            // notification.
            Assert.Null(Notice(0));

            // A token refresh (the system calls the listener) registers again.
            var listener = typeof(MainActivity).Assembly.GetType("RalriRa.MyInstanceIDListenerService");
            Device.Run(() => listener.GetMethod("OnTokenRefresh").Invoke(Activator.CreateInstance(listener, true), null));
            // The idle wait lets the registration service the listener starts be created before
            // Device.Services is read.
            Host.Idle();
            Assert.Contains(Device.Services, s => s is RegistrationIntentService);
        }

        [Fact]
        public void TheBidBalangOpenedNotificationLeadsToTheGame()
        {
            LogIn();
            Host.Tap("left_drawer#1");
            Host.Tap("btnNotifBidbalang");
            // The BidBalang page's button posts its notice under the fixed id 1000.
            Assert.Equal("BidBalang Telah Dibuka", Notice(1000).ContentTitle);

            Host.TapNotification(1000);
            Until(() => Host.Top is BidBalang);
            Assert.Null(Notice(1000));
        }

        /// <summary>
        /// Without a login, the launch goes through the login screen, which shows the server's
        /// notice of the day before anything else.
        /// </summary>
        [Fact]
        public void TheServersNoticeOfTheDayIsShownAtLaunch()
        {
            Assert.IsType<MainActivity>(Host.Top);
            // Sets the stub server's clock so that the launch falls on a day that has a server
            // notice.
            Call("POST", "/_stub/clock?at=2030-01-01T10:00:00");
            Host.Launch();
            // The photo is downloaded after the screen shows, so the test also waits for the HUD
            // to close.
            Until(() => Host.Top is InfoServer && !Device.HudShowing);
            // The notice has fewer lines than the screen has fields; txtinfo4 and txtinfo5 stay
            // empty.
            Assert.Equal(new[] { "Pemeliharaan Server", "Layanan IxvoVia", "Server sedang dalam pemeliharaan", "Transaksi tetap tersimpan",
                "Mohon maaf atas ketidaknyamanannya", "", "" },
                new[] { "txtjudul", "txtsubjudul", "txtinfo1", "txtinfo2", "txtinfo3", "txtinfo4", "txtinfo5" }.Select(Host.Text));
            // The bitmap is read on the device's thread; 250x250 is the downloaded photo's size.
            var photo = Device.Run(() => Host.Find<ImageView>("imageView1").ImageBitmap);
            Assert.Equal((250, 250), (photo.Width, photo.Height));

            // Offline, the photo's download fails: the screen stays, without the photo and the HUD.
            Host.Network(false);
            // Starts the notice screen directly with only a title and a photo name, with the
            // network already off.
            Device.StartIntent(new Intent(Application.Context, typeof(InfoServer)).PutExtra("judul", "Info").PutExtra("foto", "info_server.png"));
            Until(() => Host.Top is InfoServer && Host.Text("txtjudul") == "Info" && !Device.HudShowing);
            Assert.Null(Device.Run(() => Host.Find<ImageView>("imageView1").ImageBitmap));
            // The failed download must leave no reported error, only a missing bitmap.
            Assert.Empty(Device.Errors);
        }

        [Fact]
        public void WhenTheConnectionComesBackTheLauncherOpensAgain()
        {
            LogIn();
            // Offline leaves the app on the reconnect screen; turning the network back on must
            // lead it to the menu by itself.
            Offline();
            Host.Network(true);
            Until(() => Host.Top is MenuUtama);
            Assert.Equal("Beranda", Host.Text("txtJudulHalaman"));
            // A single entry on the stack means the reconnect screen and the earlier screens are
            // gone, leaving only the new menu.
            Assert.Single(Device.Stack);
        }

        // Offline, the finished menu starts the notice service, whose pass fails too: the app's process lives on the
        // reconnect screen. Run as the start command runs it (this test host survives an exception on a worker thread).
        [Fact]
        public void GoingOfflineOnTheMenuLeavesTheAppOnTheReconnectScreen()
        {
            // Collects the child process's output; the lock is needed because OutputDataReceived
            // fires on a thread-pool thread while the test thread reads.
            var shown = new System.Text.StringBuilder();
            // The host prints a "== " line for each screen it shows; this looks for the reconnect
            // screen's line.
            bool Reconnecting() { lock (shown) return shown.ToString().Contains("== InternetReconnect"); }
            // Runs the host assembly under mono as its own process; UseShellExecute must be false
            // for standard input and output to be redirected.
            var start = new ProcessStartInfo("mono", typeof(Example.Host).Assembly.Location)
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (var app = Process.Start(start))
            {
                app.OutputDataReceived += (_, line) => { lock (shown) shown.AppendLine(line.Data); };
                app.BeginOutputReadLine();
                // The same steps as LogIn and Offline, sent as text commands; the last tap exits
                // the menu, which also starts the notice service.
                foreach (var command in new[] { "type username demo", "type password demo123", "tap buttonLogin", "tap left_drawer#3", "tap btnBeliTimer", "network off", "tap btnSetujuBid" })
                    app.StandardInput.WriteLine(command);
                var until = DateTime.UtcNow + Example.Host.Limit;
                while (!app.HasExited && !Reconnecting() && DateTime.UtcNow < until) Thread.Sleep(50);
                Thread.Sleep(3000); // the service's pass
                // The process must still be alive after the service's failed pass.
                Assert.False(app.HasExited);
                app.StandardInput.WriteLine("quit");
                // WaitForExit without a timeout also waits for the redirected output's events to
                // finish, so every printed line is collected before the final check.
                app.WaitForExit();
            }
            Assert.True(Reconnecting());
        }

        [Fact]
        public void WhileStillOfflineTheDialogOnlyLetsTheUserQuit()
        {
            LogIn();
            Offline();
            // While still offline, the reconnect screen's delayed check shows a dialog; the test
            // waits for it.
            Until(() => Device.Dialogs.Count > 0);
            // Back closes the dialog but leaves the reconnect screen on top.
            Host.Back();
            Assert.IsType<InternetReconnect>(Host.Top);
            // The cancel button ends the app with exit code 0 and no screen left.
            Host.Tap("btn_batal");
            Assert.Equal(0, Device.ExitCode);
            Assert.Null(Host.Top);
        }

        [Fact]
        public void TheScannerButtonsOpenTheStorePagesWhenTheAppIsAbsent()
        {
            LogIn();
            Host.Tap("left_drawer#2");
            Host.Tap("btnScanner");
            Host.Tap("btnScannerVR");
            // No scanner app is installed on the simulated device, so each button opens its store
            // page; the order of the intents follows the taps.
            Assert.Equal(new[] { "market://details?id=com.IxvoVia.IxvoViaScan", "market://details?id=com.ELLAREX.ScannerVR" },
                Device.StartedIntents.Select(i => i.Data.ToString()));
            Assert.IsType<MenuUtama>(Host.Top);
        }

        [Fact]
        public void TheRemainingScreensShowWhatTheyLoad()
        {
            LogIn();
            Host.Tap("btnToko");
            // The shop button opens a web view on a fixed page.
            Assert.Equal("https://www.shoestore.example/lanrono_2/webfolder/index.html", Host.Find<WebView>("tamagoWeb").Url);
            Host.Back();

            Host.Tap("left_drawer#6");
            Host.Tap("btnSecond");
            Assert.StartsWith("You clicked the button", Host.Text("textView1"));
            Host.Back();

            // Drawer items 7, 8 and 9 each show the same welcome text with their own image, e.g.
            // item 8 (i = 1) shows speakers_image_home.
            var tabs = new[] { Resource.Drawable.sessions_image_home, Resource.Drawable.speakers_image_home, Resource.Drawable.whatsOn_image_home };
            for (int i = 0; i < 3; i++)
            {
                Host.Tap("left_drawer#" + (7 + i));
                Assert.Equal("Selamat datang di IxvoVia", Host.Text("home_name"));
                Assert.Equal(tabs[i], Device.Run(() => Host.Find<ImageView>("home_image").ImageResource));
            }
        }

        [Fact]
        public void TheCartScreenListsTheMembersCartLines()
        {
            LogIn();
            Host.Tap("btnManShoes");
            // Each fetching screen is waited on before the next tap, because the tap targets only
            // exist once the list or detail has loaded.
            Loaded();
            Host.Tap("recyclerView#0");
            Loaded();
            Host.Tap("buttonCrewMemberBeli");
            // Picks the third size and the third colour; the cart below shows "Hitam" for the
            // colour.
            Host.Tap("spinnerUkuran#2");
            Host.Tap("spinnerWarna#2");
            Host.Tap("buttonYes");
            Loaded();

            // Launching again returns to the menu because the login is remembered.
            Host.Launch();
            Host.Tap("btnKeranjang");
            // The cart loads behind a dialog, so the test waits until no dialog is left.
            Until(() => Host.Top is SlidingPaneLayoutActivity && !Device.Dialogs.Any());
            Assert.Equal(new[] { "Dijon Man" }, Column("crewmembers_recycler_view", "KeranjangItem_name"));
            Assert.Equal(new[] { "Warna : Hitam" }, Column("crewmembers_recycler_view", "KeranjangItem_warna"));
            Assert.Equal(new[] { "1" }, Column("crewmembers_recycler_view", "KeranjangItem_jumlah"));
        }

        // Back on the menu, then "exit" in its dialog: the menu is destroyed and the notice service starts.
        void Exit()
        {
            Host.Back();
            Host.Tap("btnSetujuBid");
        }

        // A T.I.M ticket purchase of the menu fails with the network off: the reconnect screen shows (and waits 3 s before it checks).
        void Offline()
        {
            // Drawer item 3 is the T.I.M page, whose ticket purchase sends a request to the
            // server.
            Host.Tap("left_drawer#3");
            Host.Tap("btnBeliTimer");
            Host.Network(false);
            // Clicked on the device's thread instead of through Host.Tap, and Until is called with
            // idle false, so no idle wait runs before the HUD text is read.
            Device.Run(() => Host.Find("btnSetujuBid").PerformClick());
            Until(() => Host.Top is InternetReconnect, idle: false);
            Assert.Equal("Koneksi server terputus, menghubungkan ke server...", Device.LastHud);
        }

        // A screen that fetches shows a HUD or a progress dialog until it has loaded.
        void Loaded() => Until(() => !Device.HudShowing && !Device.Dialogs.Any(d => d is ProgressDialog));

        // The launcher intent a notice's notification starts.
        static Intent Notified(string page) => new Intent(Intent.ActionMain).PutExtra("pergiKe", page + "|0");

        // The titles of the shown notifications, by id.
        static string[] Titles()
        {
            // Ordering by key makes the array follow the notification ids, e.g. four notices come
            // out in the order they were posted, whatever the dictionary's own order.
            lock (Device.Notifications) return Device.Notifications.OrderBy(n => n.Key).Select(n => n.Value.ContentTitle).ToArray();
        }

        static Notification Notice(int id)
        {
            lock (Device.Notifications) return Device.Notifications.TryGetValue(id, out var n) ? n : null;
        }

        // Waits until the condition holds (the app's worker threads and fetches can outlast the host's idle wait).
        void Until(Func<bool> done, bool idle = true)
        {
            // Polls the condition on the device's thread every 50 ms until the host's time limit;
            // if it never holds, the final Assert.True fails.
            var until = DateTime.UtcNow + Example.Host.Limit;
            while (DateTime.UtcNow < until && !Device.Run(done)) Thread.Sleep(50);
            // The idle wait runs even after a success, so the screen has settled before the
            // caller's next assertions.
            if (idle) Host.Idle();
            Assert.True(Device.Run(done));
        }
    }
}
