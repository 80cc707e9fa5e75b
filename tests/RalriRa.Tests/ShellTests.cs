/*
 * Checks the login screen, the main menu with its drawer, the help and exit dialogs, logout, and
 * ticket purchases whose requests fail. The server's members row for the demo account holds its
 * loginCode and gold, which the tests read to see whether a login or purchase reached the server.
 */
using System.Linq;
using Android.Runtime;
using Xunit;

namespace RalriRa.Tests
{
    // Launcher, login, drawer and logout (issue: build, start and CI).
    public class ShellTests : AppTest
    {
        [Fact]
        public void LogInWithTheRightPasswordOpensTheMainMenuAndIsRemembered()
        {
            LogIn();
            Assert.IsType<MenuUtama>(Host.Top);
            Assert.Equal("Beranda", Host.Text("txtJudulHalaman"));
            // A right password stores a non-empty login code on the server, and the next launch
            // skips the login form.
            Assert.NotEqual("", (string)Stored("members")[0]["loginCode"]);

            Host.Launch();
            Assert.IsType<MenuUtama>(Host.Top);
        }

        [Fact]
        public void AWrongPasswordShowsTheServersMessageAndStays()
        {
            LogIn("demo", "salah");
            Assert.IsType<MainActivity>(Host.Top);
            Assert.False(string.IsNullOrEmpty(Device.LastToast));
            // A wrong password keeps the login form and leaves the stored login code empty.
            Assert.Equal("", (string)Stored("members")[0]["loginCode"]);
        }

        [Fact]
        public void TheDrawerOpensEachPage()
        {
            LogIn();
            // Drawer positions 0 to 6 in order; each page sets both the title view and the action
            // bar's title.
            string[] titles = { "Beranda", "BidBalang", "SN Hokki", "T.I.M", "Transaksi", "Logout", "Redeem" };
            for (int i = 0; i < titles.Length; i++)
            {
                Host.Tap("left_drawer#" + i);
                Assert.Equal(titles[i], Host.Text("txtJudulHalaman"));
                Assert.Equal(titles[i], Host.Top.ActionBar.Title);
            }
        }

        [Fact]
        public void HelpShowsItsDialogAndBackAsksBeforeLeaving()
        {
            LogIn();
            Host.Tap("action_Bantuan");
            Assert.Contains("Bantuan", Screen);
            Host.Back();
            Assert.Empty(Device.Dialogs);

            // Back on the menu asks before leaving; cancelling keeps the menu, agreeing closes it,
            // leaving no screen.
            Host.Back();
            Host.Tap("btnBatalBid");
            Assert.Empty(Device.Dialogs);
            Assert.IsType<MenuUtama>(Host.Top);
            Host.Back();
            Host.Tap("btnSetujuBid");
            Assert.Null(Host.Top);
        }

        [Fact]
        public void LogoutReturnsToTheLoginForm()
        {
            LogIn();
            Host.Tap("left_drawer#5");
            Host.Tap("btnLogout");
            // Logout asks twice: the page's button, then the confirmation.
            Host.Tap("btnLogoutYakin");
            Assert.IsType<MainActivity>(Host.Top);
            Host.Find("buttonLogin");

            // After logout, a new launch shows the login form again.
            Host.Launch();
            Assert.IsType<MainActivity>(Host.Top);
        }

        // A ticket purchase whose request fails goes to the reconnect screen: not shown as bought, no crash.
        [Fact]
        public void AFailedTicketPurchaseIsNotShownAsBought()
        {
            LogIn();
            // Makes the stub server fail the ticket purchase; the member's gold must stay at 500
            // and no success HUD must appear.
            Call("POST", "/_stub/fail?function=goldlebih");
            Host.Tap("left_drawer#3");
            Host.Tap("btnBeliTimer");
            Host.Tap("btnSetujuBid");
            Assert.DoesNotContain(Device.Huds, h => h.StartsWith("Pembelian Berhasil"));
            Assert.Equal("500", (string)Stored("members")[0]["gold"]);

            // The points check of a BidBalang ticket fails.
            Call("POST", "/_stub/fail?function=cek_poin");
            Host.Tap("left_drawer#1");
            Host.Tap("btnBidbalang");
            // Chooses package 1 and ticks the availability box before agreeing, so that the points
            // check is sent.
            Host.Tap("rdoPaket1");
            Host.Tap("cbxBarangSediaNew");
            Host.Tap("btnSetujuBid");
            // Two reconnect HUDs: one for the failed ticket purchase and one for the failed points
            // check.
            Assert.Equal(2, Device.Huds.Count(h => h == "Koneksi server terputus, menghubungkan ke server..."));
            Assert.IsType<MenuUtama>(Host.Top);
            Assert.Empty(Device.Errors);
        }
    }
}
