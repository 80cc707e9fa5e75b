/*
 * Lets the user choose between the single-item cart (Keranjang) and the wholesale cart
 * (KeranjangDus). Each button starts its cart with the NewTask flag and then finishes this screen,
 * so going back does not return to this chooser. The action bar's home arrow also just closes it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace RalriRa
{
    [Activity(Label = "Pilih Keranjang")]
    public class PilihKeranjang : Activity
    {
        private DrawerLayout _drawer;
        private MyActionBarDrawerToggle _drawerToggle;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.PilihJenisPembelian);

            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetHomeButtonEnabled(true);

            var btnSatuan = FindViewById<Button>(Resource.Id.btnKeranjangSatuan);
            var btnGrosir = FindViewById<Button>(Resource.Id.btnKeranjangGrosir);

            btnSatuan.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(Keranjang));
                // NewTask starts the cart as a new task, and the Finish call right after removes
                // this chooser from the back stack.
                intent.SetFlags(ActivityFlags.NewTask);
                this.StartActivity(intent);
                Finish();
            };

            btnGrosir.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(KeranjangDus));
                intent.SetFlags(ActivityFlags.NewTask);
                this.StartActivity(intent);
                Finish();
            };

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            switch (id)
            {
                // The up arrow closes the chooser without opening any cart.
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        
    }
}
