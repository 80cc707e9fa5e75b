/*
 * Drives the BidBalang game end to end through the host and checks toasts, HUDs, the activity
 * stack and the rows the server stored. Each test logs in, opens the game's drawer page, buys a
 * ticket, then walks the lobby and the bid screen, built from helpers that chain in that order:
 * OpenPage, Buy, Play, a bid tap, then Answer, which BidOnce bundles. The constructor sets the
 * server clock to a Wednesday at 10:00 after AppTest's constructor has reset server and device,
 * and tests move it on with Clock to cross the cooldown, the closing time or the day. Tests run
 * one at a time, since they share the server and Device's static state.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.Runtime;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RalriRa.Tests
{
    // The BidBalang game (issue 8): ticket purchase, lobby, bid screen with its captcha, reminder.
    public class BidBalangTests : AppTest
    {
        /// <summary>
        /// The HUD text of every successful ticket purchase, compared exactly with Device.LastHud.
        /// </summary>
        const string Bought = "Pembelian Berhasil, Anda Diperbolehkan Mengikuti BidBalang";
        /// <summary>
        /// The reconnect screen's HUD; the failure tests search all HUDs for it, not only the last.
        /// </summary>
        const string Reconnect = "Koneksi server terputus, menghubungkan ke server...";
        /// <summary>
        /// A weekday at 10:00, inside the 00:10 to 23:50 window that TheLobbyLetsOnlyPaidMembersIn
        /// tests.
        /// </summary>
        static readonly DateTime Wednesday = new DateTime(2025, 6, 11, 10, 0, 0);

        /// <summary>
        /// Runs after the base constructor, so every test starts from this server time whatever an
        /// earlier test set.
        /// </summary>
        public BidBalangTests() => Clock(Wednesday);

        // The server clock runs on from the time set.
        static void Clock(DateTime at) => Call("POST", "/_stub/clock?at=" + at.ToString("yyyy-MM-ddTHH:mm:ss"));

        /// <summary>
        /// The single row of a table for one user, or null when there is none (no payment, no bid
        /// row yet); SingleOrDefault throws if the server stored two.
        /// </summary>
        static JToken Row(string table, string user = "demo") => Stored(table).SingleOrDefault(r => (string)r["username"] == user);

        /// <summary>
        /// The view is found first, then its Enabled flag is read inside Device.Run.
        /// </summary>
        bool Enabled(string id) { var view = Host.Find(id); return Device.Run(() => view.Enabled); }

        /// <summary>
        /// True only when all five bid buttons, tv_bid1 to tv_bid5, are enabled; used to see the
        /// buttons handed back after a bid that scored nothing.
        /// </summary>
        bool BidButtonsEnabled() => Enumerable.Range(1, 5).All(i => Enabled("tv_bid" + i));

        // The seconds of the last "Tunggu N detik lagi" HUD (the lobby opened after it shows its own).
        static int Cooldown()
        {
            // Locks the HUD list while reading it, as the reconnect test does. Last picks the
            // newest cooldown message, so with HUDs "Tunggu 298 detik lagi" then a lobby HUD the
            // result is 298; it throws if no HUD matches.
            lock (Device.Huds)
                return int.Parse(Device.Huds.Select(h => Regex.Match(h, @"^Tunggu (\d+) detik lagi$")).Last(m => m.Success).Groups[1].Value);
        }

        // Logs in and opens the BidBalang page of the drawer.
        void OpenPage(string user = "demo", string password = "demo123")
        {
            LogIn(user, password);
            // Needs the login to have reached the main menu, whose drawer holds the BidBalang
            // page.
            Host.Tap("left_drawer#1");
        }

        // Buys a BidBalang ticket of a package (1-3) on the BidBalang page.
        void Buy(int paket)
        {
            // Order matters: the package, the availability box, then confirm; confirming with the
            // box unticked only toasts a reminder, as BuyingATicketPaysItsPackage shows.
            Host.Tap("btnBidbalang");
            Host.Tap("rdoPaket" + paket);
            Host.Tap("cbxBarangSediaNew");
            Host.Tap("btnSetujuBid");
        }

        // From the BidBalang page: the lobby, then "Main Lagi".
        void Play()
        {
            // The lobby first, then Main Lagi, which opens the bid screen only for a paid member
            // inside opening hours and past the cooldown; otherwise a toast or another screen
            // follows.
            Host.Tap("btnMainBidbalang");
            Host.Tap("buttonMainLagi");
        }

        // Answers the captcha shown after a bid button (the right answer is the first name of the sentence) and taps
        // "Benar", which sits on either of the dialog's buttons.
        void Answer(bool right)
        {
            // The captcha sentence is split on single spaces and its first word is the answer.
            var first = Host.Text("tv_token").Split(' ')[0];
            // Any other text is wrong; "salah" is typed for the wrong case.
            Host.Type("input_jawab", right ? first : "salah");
            // The dialog's two buttons swap labels, so the one currently reading "Benar" is
            // tapped; First throws if neither does.
            Host.Tap(new[] { "btnBenar", "btnHapus" }.First(id => Host.Text(id) == "Benar"));
        }

        // Buys a ticket, plays and scores one bid.
        void BidOnce()
        {
            // Leaves one bid scored, the lobby on top and its 300 s cooldown running.
            OpenPage();
            Buy(1);
            Play();
            Host.Tap("tv_bid1");
            Answer(true);
        }

        [Fact]
        public void BuyingATicketPaysItsPackage()
        {
            OpenPage();
            Host.Tap("btnBidbalang");
            Host.Tap("rdoPaket3");
            Host.Tap("btnSetujuBid");
            // Confirming before the box is ticked charges nothing: gold stays at 500.
            Assert.Equal("Silahkan tekan checklist di atas terlebih dahulu", Device.LastToast);
            Assert.Equal("500", (string)Row("members")["gold"]);
            Host.Tap("cbxBarangSediaNew");
            Host.Tap("btnSetujuBid");

            Assert.Equal(Bought, Device.LastHud);
            Assert.Empty(Device.Dialogs);
            // Package 3 costs 150 gold: 500 to 350.
            Assert.Equal("350", (string)Row("members")["gold"]);
            var paid = Row("status_bayar");
            // The payment row holds the paid flag, the type and the package, all as strings.
            Assert.Equal(new[] { "1", "bid", "3" }, new[] { "status_bayar_bid", "jenis_bid", "paket_bid" }.Select(f => (string)paid[f]));
        }

        [Fact]
        public void BuyingTheSecondTicketNeedsTheBoxTicked()
        {
            OpenPage();
            Host.Tap("btnBidbalang2");
            // Unlike the first ticket, confirm here stays disabled until cbxSetuju is ticked.
            Assert.False(Enabled("btnSetujuBid"));
            Host.Tap("cbxSetuju");
            Assert.True(Enabled("btnSetujuBid"));
            Host.Tap("btnSetujuBid");

            Assert.Equal(Bought, Device.LastHud);
            // The second ticket costs 100 gold: 500 to 400.
            Assert.Equal("400", (string)Row("members")["gold"]);
            var paid = Row("status_bayar");
            Assert.Equal(new[] { "1", "bid2" }, new[] { "status_bayar_bid2", "jenis_bid" }.Select(f => (string)paid[f]));
        }

        [Fact]
        public void WithoutEnoughGoldOnlyASharerWithAnSnGetsTheSecondTicket()
        {
            OpenPage("miskin", "miskin123");
            Host.Tap("btnBidbalang");
            // Cancel closes the dialog without buying.
            Host.Tap("btnBatalBid");
            Assert.Empty(Device.Dialogs);
            Buy(1);
            Assert.StartsWith("Pembelian Gagal, Poin Anda Tidak Mencukupi", Device.LastHud);
            Host.Tap("btnBidbalang2");
            Host.Tap("cbxSetuju");
            Host.Tap("btnSetujuBid");
            Assert.Equal("Gold Anda kurang dan Anda belum menginput SN Hokki", Device.LastHud);
            // Both refusals leave the 5 gold and the missing payment row untouched.
            Assert.Equal("5", (string)Row("members", "miskin")["gold"]);
            Assert.Null(Row("status_bayar", "miskin"));

            // miskin has shared the event (seed); with an SN entered the second ticket is free.
            Host.Tap("left_drawer#2");
            // The SN is entered on the SN Hokki page of the drawer; Back leaves it before the
            // BidBalang page is opened again.
            Host.Tap("btnInputSN");
            Host.Type("txtKupon", "RLR1001A");
            Host.Tap("btnDaftarKupon");
            Host.Back();
            Host.Tap("left_drawer#1");
            Host.Tap("btnBidbalang2");
            Host.Tap("cbxSetuju");
            Host.Tap("btnSetujuBid");
            Assert.Equal(Bought, Device.LastHud);
            // Gold goes from 5 to 0 and the second ticket is marked paid.
            Assert.Equal("0", (string)Row("members", "miskin")["gold"]);
            Assert.Equal("1", (string)Row("status_bayar", "miskin")["status_bayar_bid2"]);
        }

        [Fact]
        public void TheLobbyShowsTheRoundAndLetsAPaidMemberPlay()
        {
            OpenPage();
            Buy(1);
            Host.Tap("btnMainBidbalang");
            Assert.IsType<Bidbalang_tunggu>(Host.Top);
            Assert.Equal("Sepatu Lari RalriRa", Host.Text("judul"));
            Assert.Equal("Hadiah BidBalang minggu ini", Host.Text("subJudul"));
            Assert.EndsWith("/images/iklan/bidbalang.jpg", Host.Find<Android.Widget.ImageView>("imageInfo").LoadedUrl);
            // No bids yet, so the three leaders are empty with 0 points.
            Assert.Equal("1.-(0), 2.-(0), 3.-(0)", Host.Text("info2"));
            Assert.Equal("Peringkat anda : 0 dengan poin : 0", Host.Text("info3"));
            // 36 chances a day, the limit After36PressesADayTheGameWaitsForTheNextDay reaches.
            Assert.StartsWith("Kesempatan hari ini : 36 (dapatkan ", Host.Text("info4"));
            Host.Tap("buttonHalamanUtama");
            Assert.IsType<MenuUtama>(Host.Top);

            Play();
            Assert.IsType<BidBalang>(Host.Top);
            Assert.Equal("BidBalang Sepatu Lari (12)", Host.Text("tvJudul"));
            Assert.Equal("Sepatu Lari RalriRa", Host.Text("tvHadiah"));
            Assert.Equal("1. demo", Host.Text("tvRank1"));
            Assert.Equal("Peringkat Anda = 1", Host.Text("tvRankKu"));
            Assert.Equal("Jumlah Skor Anda = 0", Host.Text("tvPoinKu"));
            // Opening the bid screen creates the member's bid row at 0 points; before payment
            // there is none.
            Assert.Equal("0", (string)Row("tb_bid")["poin"]);
        }

        [Fact]
        public void ARightAnswerScoresABidAndStartsTheCooldown()
        {
            OpenPage();
            Buy(1);
            Play();
            Host.Tap("tv_bid3");
            // While the captcha is open the other bid buttons are disabled.
            Assert.False(Enabled("tv_bid1"));
            Host.Tap("rdo_booster3");
            Answer(true);

            Assert.IsType<Bidbalang_tunggu>(Host.Top);
            var bid = Row("tb_bid");
            var poin = (string)bid["poin"];
            // The score is random, checked inclusively from 1 to 100.
            Assert.InRange(int.Parse(poin), 1, 100);
            // One press recorded, with the booster value this radio stores.
            Assert.Equal(new[] { "1", "2" }, new[] { "tekan", "booster" }.Select(f => (string)bid[f]));
            Assert.Equal("Peringkat anda : 1 dengan poin : " + poin, Host.Text("info3"));
            // One press used: 36 to 35.
            Assert.StartsWith("Kesempatan hari ini : 35 ", Host.Text("info4"));
            Assert.Contains(Device.Services, s => s is BidbalangService); // the reminder, due in 300 s

            Host.Tap("buttonMainLagi");
            // Read after Main Lagi: 300 s less the seconds since the bid, so 290 to 300 allows for
            // elapsed time.
            Assert.InRange(Cooldown(), 290, 300);
            Assert.IsType<Bidbalang_tunggu>(Host.Top);
            // Six minutes after 10:00 is 360 s, past the 300 s cooldown.
            Clock(Wednesday.AddMinutes(6));
            Host.Tap("buttonMainLagi");
            Assert.IsType<BidBalang>(Host.Top);
            Assert.Equal("Jumlah Skor Anda = " + poin, Host.Text("tvPoinKu"));
        }

        [Fact]
        public void TheRemindersTapOpensTheGameWhichStillKeepsTheCooldown()
        {
            BidOnce();
            // What the reminder's notification starts when tapped.
            Host.Launch(new Intent(Intent.ActionMain).PutExtra("pergiKe", "bidbalang|0"));
            // The bid screen opens directly, without passing the lobby.
            Assert.IsType<BidBalang>(Host.Top);

            Host.Tap("tv_bid2");
            // A bid tap during the cooldown sends back to the lobby with the wait HUD, opens no
            // captcha and leaves the press count at 1.
            Assert.InRange(Cooldown(), 290, 300);
            Assert.Empty(Device.Dialogs);
            Assert.IsType<Bidbalang_tunggu>(Host.Top);
            Assert.Equal("1", (string)Row("tb_bid")["tekan"]);
        }

        [Fact]
        public void AWrongAnswerACancelOrAServerRefusalScoresNothing()
        {
            OpenPage();
            Buy(1);
            Play();
            Host.Tap("tv_bid1");
            // Batal sits on whichever button does not read Benar.
            Host.Tap(new[] { "btnBenar", "btnHapus" }.First(id => Host.Text(id) == "Batal"));
            Assert.Empty(Device.Dialogs);
            Assert.True(BidButtonsEnabled());

            Host.Tap("tv_bid2");
            Answer(false);
            Assert.Equal("Jawaban anda salah", Device.LastToast);
            Assert.Empty(Device.Dialogs);
            Assert.True(BidButtonsEnabled());

            // The server closes the game at 23:50 even for a screen opened before.
            Clock(Wednesday.Date.AddHours(23).AddMinutes(55));
            // 23:55 is past the 23:50 close, though this screen opened at 10:00.
            Host.Tap("tv_bid3");
            Answer(true);
            Assert.Equal("Bidbalang sudah ditutup", Device.LastToast);
            Assert.IsType<BidBalang>(Host.Top);
            // None of the three attempts added points or presses.
            Assert.Equal(new[] { "0", "0" }, new[] { "poin", "tekan" }.Select(f => (string)Row("tb_bid")[f]));
        }

        [Fact]
        public void TheLobbyLetsOnlyPaidMembersInAndOnlyFrom0010To2350()
        {
            OpenPage();
            // Before buying, Play only toasts, returns to the menu and creates no bid row.
            Play();
            Assert.Equal("Anda belum melakukan pembayaran game Bidbalang, coba lagi", Device.LastToast);
            Assert.IsType<MenuUtama>(Host.Top);
            Assert.Null(Row("tb_bid"));

            Buy(1);
            // 23:50 itself counts as closed, and 00:05 falls before the 00:10 opening.
            foreach (var closed in new[] { Wednesday.Date.AddHours(23).AddMinutes(50), Wednesday.Date.AddMinutes(5) })
            {
                Clock(closed);
                Play();
                Assert.Equal("Bidbalang sudah ditutup", Device.LastToast);
                Assert.IsType<BidBalangTutup>(Host.Top);
                Host.Back();
                Assert.IsType<MenuUtama>(Host.Top);
            }
        }

        [Fact]
        public void After36PressesADayTheGameWaitsForTheNextDay()
        {
            OpenPage();
            Buy(1);
            Play();
            var at = Wednesday;
            // Each pass bids, answers right, moves the clock six minutes past the cooldown and
            // asks for the game again; 36 passes end at 13:36 the same day, still Wednesday.
            for (int i = 0; i < 36; i++)
            {
                Host.Tap("tv_bid1");
                Answer(true);
                Clock(at = at.AddMinutes(6)); // past the cooldown
                Host.Tap("buttonMainLagi");
            }
            Assert.IsType<BidbalangTotalLebih>(Host.Top);
            Assert.Equal("Kesempatan hari ini sudah habis, coba lagi besok", Device.LastHud);
            Assert.Equal("36", (string)Row("tb_bid")["tekan"]);
            Host.Back();
            Assert.StartsWith("Kesempatan hari ini : 0 ", Host.Text("info4"));

            // The next day at 10:00, later than 13:36, gives a fresh daily allowance.
            Clock(Wednesday.AddDays(1));
            Host.Tap("buttonMainLagi");
            Assert.IsType<BidBalang>(Host.Top);
        }

        // A server date or bidder check that fails as the game opens goes to the reconnect screen, not on to the game.
        [Fact]
        public void AFailedDateOrBidderCheckOnOpeningTheGameGoesToTheReconnectScreen()
        {
            LogIn();
            foreach (var function in new[] { "ambil_waktu", "cek_apakah_ada_bidder" })
            {
                // Reset before each pass so only one function fails at a time.
                Call("POST", "/_stub/reset");
                Call("POST", "/_stub/fail?function=" + function);
                // Opens the game as the reminder's notification does, skipping the lobby.
                Host.Launch(new Intent(Intent.ActionMain).PutExtra("pergiKe", "bidbalang|0"));
                Assert.Contains(Reconnect, Device.Huds);
                Assert.DoesNotContain(Device.Stack, a => a is BidBalang);
            }
            // Neither failure recorded an error.
            Assert.Empty(Device.Errors);
        }

        // A points save that fails opens no lobby and no reminder; a captcha token the server refuses shows its
        // message and gives the bid buttons back.
        [Fact]
        public void AFailedSaveOrARefusedCaptchaTokenScoresNothing()
        {
            OpenPage();
            Buy(1);
            Play();
            // Set after the bid screen opened, so only the points save fails.
            Call("POST", "/_stub/fail?function=acakSimpanPoin");
            Host.Tap("tv_bid1");
            Answer(true);
            Assert.DoesNotContain(Device.Stack, a => a is Bidbalang_tunggu);
            Assert.DoesNotContain(Device.Services, s => s is BidbalangService);

            Host.Launch(new Intent(Intent.ActionMain).PutExtra("pergiKe", "bidbalang|0"));
            // The captcha token request fails on the relaunched bid screen.
            Call("POST", "/_stub/fail?function=request_token_cptch");
            Host.Tap("tv_bid1");
            Assert.Equal("Token tidak valid", Device.LastHud);
            Assert.Empty(Device.Dialogs);
            Assert.True(BidButtonsEnabled());
            // Neither failure counted a press.
            Assert.Equal("0", (string)Row("tb_bid")["tekan"]);
        }

        // A request of the lobby's play flow that fails opens the reconnect screen once, and no game.
        [Fact]
        public void AFailedRequestOfThePlayFlowOpensTheReconnectScreenOnce()
        {
            OpenPage();
            Buy(1);
            Host.Tap("btnMainBidbalang");
            // The lobby is already open; the failure hits the play flow started by Main Lagi.
            Call("POST", "/_stub/fail?function=ambil_waktu");
            Host.Tap("buttonMainLagi");
            // Exactly one reconnect HUD, under the same lock as Cooldown.
            lock (Device.Huds) Assert.Single(Device.Huds, h => h == Reconnect);
            Assert.DoesNotContain(Device.Stack, a => a is BidBalang);
            Assert.Empty(Device.Errors);
        }

        // A member kept from "bid" at the weekend (blokir 2) plays on a weekday of the device in its own language.
        [Fact]
        public void AWeekdayMemberPlaysOnAnIndonesianDevice()
        {
            OpenPage("blokir", "blokir123");
            Buy(1);
            // The device culture is saved on the device and restored in finally, so later tests
            // keep their culture.
            var culture = Device.Run(() => Thread.CurrentThread.CurrentCulture);
            try
            {
                Device.Run(() => Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("id-ID"));
                Play();
                // Branches on this machine's weekday, not on the server clock.
                if (DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                    Assert.StartsWith("Maaf anda bisa memainkan bidbalang", Device.LastToast);
                else
                    Assert.IsType<BidBalang>(Host.Top);
            }
            finally
            {
                Device.Run(() => Thread.CurrentThread.CurrentCulture = culture);
            }
        }
    }
}
