using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RalriRa.Tests
{
    // The two T.I.M games (issue 9): the entry, the old button game (waiting room and timed rounds), the product quiz,
    // the closed page and the links that lead to the hub.
    public class TimTests : AppTest
    {
        const string NoPrize = "Rp0 | 0 medali | 0 tiket";
        TimeSpan clock = TimeSpan.Zero; // the server's clock ahead of the real one (a reset sets it back)

        void MoveClock(TimeSpan by)
        {
            clock += by;
            Call("POST", "/_stub/clock?at=" + (DateTime.Now + clock).ToString("yyyy-MM-ddTHH:mm:ss"));
        }

        // The round's loops poll the timers once a second: the host does not wait for what they start.
        void Until(Func<bool> done)
        {
            var limit = Stopwatch.StartNew();
            while (!done() && limit.Elapsed < TimeSpan.FromSeconds(15)) Thread.Sleep(100);
            Host.Idle();
        }

        static JObject Row(string table, string user = "demo") => (JObject)Stored(table).Single(r => (string)r["username"] == user);

        // Log in and open the T.I.M page of the drawer.
        void OpenTimPage(string user = "demo", string password = "demo123")
        {
            LogIn(user, password);
            Host.Tap("left_drawer#3");
        }

        void BuyEntry()
        {
            Host.Tap("btnBeliTimer");
            Host.Tap("btnSetujuBid");
        }

        // ---- old game ----

        // The button that shows the picture of the right answer to the question on the screen
        // (btnClicked = 1, btn2Clicked = 2, btn3Clicked = 3); with right false, another one.
        string Picture(bool right = true)
        {
            int answer = (int)Stored("tim_soal").Single(s => (string)s["soal"] == Host.Text("txtSoal"))["jawaban"];
            if (!right) answer = answer % 3 + 1;
            var picture = new[] { Resource.Drawable.btnClicked, Resource.Drawable.btn2Clicked, Resource.Drawable.btn3Clicked }[answer - 1];
            return new[] { "button1", "button2", "button3" }.Single(b => Device.Run(() => Host.Find(b).BackgroundResource) == picture);
        }

        void StartRound()
        {
            Host.Tap("btnSelanjutnya");
            Assert.IsType<TIM>(Host.Top);
        }

        void TapAndWaitForTheRoom(string button)
        {
            Host.Tap(button);
            Until(() => Host.Top is TimTunggu);
            Assert.IsType<TimTunggu>(Host.Top);
        }

        [Fact]
        public void BuyingAnEntryTakesTenGoldAndOpensTheRound()
        {
            OpenTimPage();
            BuyEntry();
            Assert.Equal("Pembelian Berhasil, Anda Diperbolehkan Mengikuti T.I.M", Device.LastHud);
            Assert.Empty(Device.Dialogs);
            Assert.Equal("490", (string)Row("members")["gold"]);
            Assert.Equal("1", (string)Row("tim_cek_hari")["dipakai"]);
            Assert.Equal(0, (int)Row("tb_tim")["status_masuk_tim"]);
        }

        [Fact]
        public void TooLittleGoldBuysNoEntryAndTheRoomStaysShut()
        {
            OpenTimPage("miskin", "miskin123");
            BuyEntry();
            Assert.Equal("Pembelian Gagal, Poin Anda Tidak Mencukupi", Device.LastToast);
            Assert.Empty(Device.Dialogs);
            Assert.Equal("5", (string)Row("members", "miskin")["gold"]);
            Assert.Empty(Stored("tim_cek_hari"));

            Host.Tap("btnTim");
            Host.Tap("btnTim");
            Assert.StartsWith("Waktu anda habis, silahkan tunggu sampai T.I.M dibuka kembali.", Host.Text("txtJudulTIm"));
            Host.Tap("btnSelanjutnya");
            Assert.IsType<GameTimV2>(Host.Top);
        }

        [Fact]
        public void TheWaitingRoomShowsTheNextQuestionTheTopThreeAndTheServersPokeReply()
        {
            OpenTimPage();
            BuyEntry();
            Host.Tap("btnTim");
            Assert.IsType<GameTimV2>(Host.Top);
            Host.Tap("btnTim");
            Assert.IsType<TimTunggu>(Host.Top);
            Assert.Equal("Tekan Selanjutnya Untuk Melanjutkan ke Soal Nomor", Host.Text("txtJudulTIm"));
            Assert.Equal("1", Host.Text("txtNomorSoal"));
            Assert.Equal("1. demo | 0", Host.Text("txtPeringkat1"));
            Assert.Equal("2. - | 0", Host.Text("txtPeringkat2"));
            Assert.Equal("Skor Anda = 0", Host.Text("txtPoinKu"));
            Assert.False(Device.HudShowing);

            Host.Tap("btnPoke");
            Assert.Equal("Lengkapi provinsi anda terlebih dahulu untuk mencolek teman", Device.LastToast);
        }

        [Fact]
        public void TappingTheRightPictureScoresAndMovesToTheNextQuestion()
        {
            OpenTimPage();
            BuyEntry();
            Host.Tap("btnTim");
            Host.Tap("btnTim");
            StartRound();
            Assert.Equal("TOMBOL INDONESIA MAKMUR 1", Host.Text("txtJudulTim"));
            Assert.StartsWith("Batas waktu T.I.M : 09m:", Host.Text("txtTimer"));
            Assert.Matches(@"^Waktu anda untuk menjawab : 0[1-5]s$", Host.Text("txtTimerMini"));
            TapAndWaitForTheRoom(Picture());

            Assert.Equal("2", Host.Text("txtNomorSoal"));
            Assert.Equal("Skor Anda = 10", Host.Text("txtPoinKu"));
            Assert.Equal("1. demo | 10", Host.Text("txtPeringkat1"));
            var tim = Row("tb_tim");
            Assert.Equal(1, (int)tim["nomor_soal"]);
            Assert.Equal(10, (int)tim["skor"]);
        }

        [Fact]
        public void AWrongPictureOrTheAnswerTimeRunningOutScoresNothing()
        {
            OpenTimPage();
            BuyEntry();
            Host.Tap("btnTim");
            Host.Tap("btnTim");
            StartRound();
            TapAndWaitForTheRoom(Picture(right: false));
            Assert.Equal("2", Host.Text("txtNomorSoal"));

            StartRound();
            MoveClock(TimeSpan.FromSeconds(10)); // past the 5 seconds to answer
            Until(() => Host.Top is TimTunggu);
            Assert.Equal("3", Host.Text("txtNomorSoal"));
            Assert.Equal("Skor Anda = 0", Host.Text("txtPoinKu"));
            var tim = Row("tb_tim");
            Assert.Equal(2, (int)tim["nomor_soal"]);
            Assert.Equal(0, (int)tim["skor"]);
        }

        [Fact]
        public void AtTheRoundsEndTheRoomWaitsForTheNextDayThenStartsAFreshRound()
        {
            OpenTimPage();
            BuyEntry();
            Host.Tap("btnTim");
            Host.Tap("btnTim");
            StartRound();
            TapAndWaitForTheRoom(Picture());
            var room = Host.Top;

            // The closed round's timer loop has stopped: the round's end does not pull the member out of the room.
            MoveClock(TimeSpan.FromMinutes(11));
            Thread.Sleep(2500);
            Assert.Same(room, Host.Top);
            Assert.Single(Device.Stack.OfType<TimTunggu>());

            // Opened again, the room still offers the rest of this round, not a restart that resets the score.
            Host.Back();
            Host.Tap("btnTim");
            Assert.Equal("Tekan Selanjutnya Untuk Melanjutkan ke Soal Nomor", Host.Text("txtJudulTIm"));
            room = Host.Top;

            // The next round sees the end, closes T.I.M for today and goes back to the room.
            Host.Tap("btnSelanjutnya");
            Until(() => Host.Top is TimTunggu && Host.Top != room);
            Assert.StartsWith("Waktu anda habis, silahkan tunggu sampai T.I.M dibuka kembali.", Host.Text("txtJudulTIm"));
            Assert.Equal("1", Host.Text("txtNomorSoal"));
            Assert.Equal(1, (int)Row("tb_tim")["status_masuk_tim"]);
            Host.Tap("btnSelanjutnya");
            Assert.IsType<GameTimV2>(Host.Top);

            MoveClock(TimeSpan.FromDays(1));
            Host.Tap("btnTim");
            Assert.StartsWith("Anda bisa mengikuti tim kembali, tetapi nilai yang sudah anda kumpulkan akan direset ulang.", Host.Text("txtJudulTIm"));
            StartRound();
            Assert.Equal("TOMBOL INDONESIA MAKMUR 2", Host.Text("txtJudulTim"));
            var tim = Row("tb_tim");
            Assert.Equal(0, (int)tim["nomor_soal"]);
            Assert.Equal(0, (int)tim["skor"]);
            Assert.Equal(0, (int)tim["status_masuk_tim"]);

            // One round a day: when this round ends, the room waits for the day after.
            TapAndWaitForTheRoom(Picture());
            room = Host.Top;
            MoveClock(TimeSpan.FromMinutes(11));
            Host.Tap("btnSelanjutnya");
            Until(() => Host.Top is TimTunggu && Host.Top != room);
            Assert.StartsWith("Waktu anda habis, silahkan tunggu sampai T.I.M dibuka kembali.", Host.Text("txtJudulTIm"));

            // A restart whose reset request fails starts no round: the room stays, with its exit dialog.
            Host.Tap("btnSelanjutnya");
            MoveClock(TimeSpan.FromDays(1));
            Host.Tap("btnTim");
            Call("POST", "/_stub/fail?function=tim_cek_ganti_hari");
            Host.Tap("btnSelanjutnya");
            Assert.IsType<TimTunggu>(Host.Top);
            Assert.NotEmpty(Device.Dialogs);
            Assert.DoesNotContain(Device.Stack, a => a is TIM);
        }

        // After the 20th question the room says every question is answered and offers no 21st.
        [Fact]
        public void AfterTheLastQuestionTheRoomOffersNoMore()
        {
            OpenTimPage();
            BuyEntry();
            Host.Tap("btnTim");
            Host.Tap("btnTim");
            for (int i = 0; i < 20; i++)
            {
                StartRound();
                TapAndWaitForTheRoom(Picture());
            }
            Assert.StartsWith("Anda sudah selesai menjawab semua soal yang disediakan", Host.Text("txtJudulTIm"));
            Assert.Equal("20", Host.Text("txtNomorSoal"));
        }

        // Requests of the room that fail leave for one reconnect screen, and the room goes no further.
        [Fact]
        public void FailedRequestsOfTheRoomLeaveForOneReconnectScreen()
        {
            OpenTimPage();
            BuyEntry();
            Host.Tap("btnTim");
            Call("POST", "/_stub/fail?function=ambil_nomor_soal");
            Call("POST", "/_stub/fail?function=ambil_peringkat_tim");
            Host.Tap("btnTim");
            // The one reconnect screen has gone on to the menu, now right above the hub.
            Assert.Equal(new[] { "MenuUtama", "GameTimV2", "MenuUtama" }, Device.Stack.Select(a => a.GetType().Name));
        }

        // A failed request of the round leaves it without ending the app: the server's date on a server error, the
        // timers offline.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AFailedRequestLeavesTheRoundWithoutACrash(bool offline)
        {
            OpenTimPage();
            BuyEntry();
            Host.Tap("btnTim");
            Host.Tap("btnTim");
            if (!offline) Call("POST", "/_stub/fail?function=ambil_waktu");
            Host.Tap("btnSelanjutnya");
            if (offline) Host.Network(false);
            Until(() => !Device.Stack.OfType<TIM>().Any());
            Assert.Empty(Device.Errors);
            Assert.DoesNotContain(Device.Stack, a => a is TIM);
        }

        // ---- quiz ----

        // The member's current quiz question, as the server handed it out, and its product.
        static JObject Question() => (JObject)Stored("tim_kuis").Single(q => (string)q["no"] == (string)Row("tim_kuis_main")["kuis_no"]);
        static JObject Product(JObject q) => (JObject)Stored("tim_galeri").SingleOrDefault(p => (string)p["idProduk"] == (string)q["idProduk"]);

        // Answers the question on the screen as a player who knows the answer (or misses it).
        void Answer(JObject q, bool right = true, bool tap = true)
        {
            var p = Product(q);
            string type = (string)q["id_kategori_soal"], name = (string)p?["namaProduk"], price = ((string)p?["hargaProduk"])?.Replace(".00", "");
            string answer = (string)q["jawaban"] ?? (type == "5" || type == "7" ? name : price);
            if (type == "2" || type == "5")
                Host.Tap(new[] { "rdoA", "rdoB", "rdoC" }.First(r => (Host.Text(r) == answer) == right));
            else
            {
                if (type == "1") Host.Type("txtInputaaaaaan", name);
                Host.Type(type == "1" || type == "3" || type == "8" ? "txtInputaaaaaan2" : "txtInputaaaaaan", right ? answer : "1");
            }
            if (tap) Host.Tap("button1");
        }

        bool ReminderStarted => Device.Run(() => Device.Services.OfType<TimService>().Any());

        [Fact]
        public void EachQuestionTypeShowsItsQuestionAndARightAnswerWinsItsPrize()
        {
            OpenTimPage();
            Host.Tap("btnTim");
            var adverts = Stored("tim_iklan").Select(a => (string)a["judul"]).ToList();
            for (int i = 0; i < 8; i++)
            {
                if (i > 0) MoveClock(TimeSpan.FromMinutes(10)); // T.I.M opens again 10 minutes after a win
                Host.Tap("btnTimNew");
                Assert.IsType<GameTimPlay>(Host.Top);
                var q = Question();
                var p = Product(q);
                string type = (string)q["id_kategori_soal"], price = ((string)p?["hargaProduk"])?.Replace(".00", "");
                Assert.Equal((string)q["pertanyaan"], Host.Text("textView2"));
                if (type != "1") Assert.Equal("Rp" + q["saldoTingkat"], Host.Text("txtSaldoTingkat"));
                if (type == "1" || type == "2" || type == "3" || type == "8") Assert.Equal((string)p["namaProduk"], Host.Text("textView3"));
                if (type == "1") Assert.Equal(price, Host.Text("textView4"));
                if (type == "5") Assert.Equal((string)p["hargaProduk"], Host.Text("textView4"));
                if (type == "7") Assert.Equal("Rp" + price, Host.Text("textView4"));
                if (type == "6") Assert.Equal((string)q["link_youtube"], Device.Run(() => Host.Find<WebView>("webView1").Url));
                else Assert.EndsWith(type == "4" ? "/images/soal_tim/" + q["link_gambar"] : "/images/galeri/" + p["link_gambar"],
                    Host.Find<ImageView>("imageView2").LoadedUrl);

                Answer(q);
                Assert.Equal($"Rp{q["saldoTingkat"]} | {q["medali"]} medali | {q["tiket"]} tiket", Host.Text("txtNilaiTrx"));
                Assert.Contains(Host.Text("txtJudulIklan"), adverts);
                Assert.False(Device.HudShowing);
                Assert.True(ReminderStarted); // its notification comes 10 real minutes later: not waited for here
                Host.Tap("closedialog");
                Assert.IsType<GameTimV2>(Host.Top);
            }
            var member = Row("members");
            Assert.Equal(new[] { "42000", "9", "9" }, new[] { "saldo", "medali", "tiket" }.Select(f => (string)member[f]));

            // Closed for 10 minutes after a win.
            Host.Tap("btnTimNew");
            Assert.Equal("T.I.M bisa dimainkan lagi dalam 10 menit", Device.LastToast);
            Assert.IsType<TimTutup>(Host.Top);
            Assert.Contains("T.I.M sedang ditutup, silahkan tunggu sampai T.I.M dibuka kembali.", Screen);
            Host.Back();
            MoveClock(TimeSpan.FromMinutes(10));
            Host.Tap("btnTimNew");
            Assert.IsType<GameTimPlay>(Host.Top);
        }

        [Fact]
        public void TheGalleryListsTheProductsAndEmptyWrongOrLateAnswersWinNothing()
        {
            OpenTimPage();
            Host.Tap("btnTim");
            Host.Tap("btnTimNew");
            var q = Question();

            Host.Tap("button2");
            var gallery = Stored("tim_galeri");
            Assert.Equal(18, gallery.Count);
            Assert.Equal((string)gallery[0]["namaProduk"], Host.Text("textView9"));
            Assert.Equal((string)gallery[0]["hargaProduk"], Host.Text("textView11"));
            Assert.Equal((string)gallery[17]["namaProduk"], Host.Text("textView94"));
            Assert.Equal((string)gallery[17]["hargaProduk"], Host.Text("textView96"));
            Assert.EndsWith("/images/galeri/" + gallery[17]["link_gambar"], Host.Find<ImageView>("imageView18").LoadedUrl);
            Host.Tap("closedialog");
            Assert.Empty(Device.Dialogs);

            Host.Tap("button1");
            Assert.Equal((string)q["id_kategori_soal"] == "2" || (string)q["id_kategori_soal"] == "5" ? "Pilih Jawaban anda" : "Silahkan isi jawaban anda", Device.LastToast);
            Assert.IsType<GameTimPlay>(Host.Top);
            Until(() => Host.Text("textView6") != "");
            Assert.InRange(int.Parse(Host.Text("textView6").TrimEnd('s')), 40, 60); // counting down from the question's 60 seconds

            Answer(q, right: false);
            Assert.Equal(NoPrize, Host.Text("txtNilaiTrx"));
            Host.Tap("closedialog");

            Host.Tap("btnTimNew");
            q = Question();
            MoveClock(TimeSpan.FromMinutes(2)); // past the question's 60 seconds on the server's clock
            Answer(q);
            Assert.Equal(NoPrize, Host.Text("txtNilaiTrx"));
            Assert.False(ReminderStarted);
            Assert.Null(Row("members")["saldo"]);
        }

        // Offline, a gallery tap or an answer leaves the question open for another try; with the adverts failing, the
        // answer still shows its result and the screen closes.
        [Fact]
        public void AFailedAnswerKeepsTheQuestionOpenAndAFailedAdvertStillShowsTheResult()
        {
            OpenTimPage();
            Host.Tap("btnTim");
            Host.Tap("btnTimNew");
            var q = Question();
            Answer(q, tap: false);
            Host.Network(false);
            Host.Tap("button2");
            Assert.Empty(Device.Dialogs);
            Host.Tap("button1");
            Assert.Equal("Gagal menghubungkan ke server, coba lagi...", Device.LastToast);
            Assert.True(Device.Run(() => Host.Find("button1").Enabled));
            Assert.False(Device.HudShowing);

            Host.Network(true);
            Call("POST", "/_stub/fail?function=iklan");
            Host.Tap("button1");
            Assert.Equal($"Rp{q["saldoTingkat"]} | {q["medali"]} medali | {q["tiket"]} tiket", Host.Text("txtNilaiTrx"));
            Assert.False(Device.HudShowing);
            Host.Tap("closedialog");
            Assert.IsType<GameTimV2>(Host.Top);
            Assert.Empty(Device.Errors);
        }

        // ---- links ----

        Intent Link(string pergiKe) => new Intent(Intent.ActionMain).PutExtra("pergiKe", pergiKe);

        [Fact]
        public void TheReminderLinkOpensTheHubAndTheHompimpaLinkOpensHompimpa()
        {
            LogIn();
            Host.Launch(Link("tim|0")); // what TimService's notification opens
            Assert.IsType<GameTimV2>(Host.Top);
            Host.Launch(Link("hompimpa|0"));
            Assert.IsType<Hompimpa>(Host.Top);
        }
    }
}
