/*
 * Builds one page of the main menu from the page number in its arguments. The number picks the
 * layout and the title, and pages 7 to 9 also load a tab fragment. Every button the page might
 * have is then wired to its action through tekan, which skips ids the inflated layout lacks, so
 * one method serves all pages. Actions either start an activity or call a method on the hosting
 * MenuUtama.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace RalriRa
{
    /// <summary>
    /// Halaman menu utama, satu untuk tiap pilihan di navigation drawer (planets_array).
    /// </summary>
    public class PlanetFragment : Fragment
    {
        public const string ArgPlanetNumber = "planet_number";

        //0 Beranda, 1 BidBalang, 2 SN Hokki, 3 T.I.M, 4 Transaksi, 5 Logout, 6 Redeem (Second Activity), 7-9 tab Sessions, Speakers, What's On
        static readonly int[] layoutHalaman = {
            Resource.Layout.planet_beranda, Resource.Layout.planet_bidbalang, Resource.Layout.planet_snhokki,
            Resource.Layout.planet_tim, Resource.Layout.planet_transaksi, Resource.Layout.planet_logout, Resource.Layout.planet_redeem,
            Resource.Layout.planet_tab, Resource.Layout.planet_tab, Resource.Layout.planet_tab
        };
        //Kategori galeri 1..6
        static readonly int[] tombolKategori = {
            Resource.Id.btnManShoes, Resource.Id.btnLadyShoes, Resource.Id.btnKidShoes,
            Resource.Id.btnLadySandals, Resource.Id.btnMenSandals, Resource.Id.btnRunningShoes
        };

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The number indexes both layoutHalaman and planets_array. It must be 0 to 9, and the
            // string array must have more entries than the number.
            int i = Arguments.GetInt(ArgPlanetNumber);
            View rootView = inflater.Inflate(layoutHalaman[i], container, false);
            // Every layout in layoutHalaman must contain txtJudulHalaman; unlike the buttons, this
            // lookup is not null-checked.
            rootView.FindViewById<TextView>(Resource.Id.txtJudulHalaman).Text = Activity.Resources.GetStringArray(Resource.Array.planets_array)[i];
            // The cast throws unless the fragment is hosted by MenuUtama, even on pages that call
            // none of its methods.
            MenuUtama menu = (MenuUtama)Activity;

            //Tab: fragment dimuat ke dalam halaman ini
            if (i >= 7)
            {
                // 7 gives SessionsFragment, 8 SpeakersFragment and 9 WhatsOnFragment. The cast on
                // the middle branch gives the conditional expression one type.
                Fragment tab = i == 7 ? new SessionsFragment() : i == 8 ? (Fragment)new SpeakersFragment() : new WhatsOnFragment();
                Activity.FragmentManager.BeginTransaction().Replace(Resource.Id.frameTab, tab).Commit();
            }

            //Beranda: kategori galeri, pembelian dus, notifikasi transaksi
            for (int k = 0; k < tombolKategori.Length; k++)
            {
                // kategori is declared inside the loop, so each lambda captures its own value:
                // btnManShoes sends "1" and btnRunningShoes sends "6".
                string kategori = (k + 1) + "";
                tekan(rootView, tombolKategori[k], () =>
                {
                    Intent Main = new Intent(Activity, typeof(Galeri));
                    Main.PutExtra("kategori", kategori);
                    Activity.StartActivity(Main);
                });
            }
            tekan(rootView, Resource.Id.btnPembelianDus, () => Activity.StartActivity(typeof(Pembelian_dus)));
            tekan(rootView, Resource.Id.btnNotifTransaksi, () => menu.bukaNotifTransaksi());
            tekan(rootView, Resource.Id.btnToko, () => Activity.StartActivity(typeof(tamago)));
            tekan(rootView, Resource.Id.btnKeranjang, () => Activity.StartActivity(typeof(SlidingPaneLayoutActivity)));

            //BidBalang
            tekan(rootView, Resource.Id.btnBidbalang, () => menu.bayarBidbalang());
            tekan(rootView, Resource.Id.btnBidbalang2, () => menu.bayarBidbalang2());
            tekan(rootView, Resource.Id.btnMainBidbalang, () => Activity.StartActivity(typeof(Bidbalang_tunggu)));
            tekan(rootView, Resource.Id.btnNotifBidbalang, () => menu.ButtonOnClick());

            //SN Hokki
            tekan(rootView, Resource.Id.btnInputSN, () => Activity.StartActivity(typeof(DaftarInputSNHome)));
            tekan(rootView, Resource.Id.btnScanner, () => menu.bukaApp());
            tekan(rootView, Resource.Id.btnScannerVR, () => menu.cobaBukaApp());

            //T.I.M
            tekan(rootView, Resource.Id.btnTim, () => Activity.StartActivity(typeof(GameTimV2)));
            tekan(rootView, Resource.Id.btnBeliTimer, () => menu.bayarTimmer());

            //Transaksi
            tekan(rootView, Resource.Id.btnTransaksi, () =>
            {
                Intent Main = new Intent(Activity, typeof(Histori_pembelian_main));
                Main.PutExtra("kategori", "1");
                Activity.StartActivity(Main);
            });

            //Redeem
            tekan(rootView, Resource.Id.btnSecond, () => Activity.StartActivity(typeof(SecondActivity)));

            //Logout
            tekan(rootView, Resource.Id.btnLogout, () => menu.logout());

            return rootView;
        }

        //Pasang aksi pada tombol bila ada di halaman ini
        void tekan(View rootView, int id, Action aksi)
        {
            // FindViewById returns null when the id is not in this page's layout, so the action is
            // simply not attached there.
            Button tombol = rootView.FindViewById<Button>(id);
            if (tombol != null)
                tombol.Click += (b, c) => aksi();
        }
    }
}
