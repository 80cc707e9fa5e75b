/*
 * Binds a list of CrewMember records to RecyclerView rows. Each row shows a name, a joined list of
 * warna values with bahan, a price formatted for the id-ID culture and a centre-cropped photo
 * loaded through Picasso. Rows come from the CrewMemberItemView layout, and each holder is handed
 * OnClick so that row taps surface as the ItemClick event with the row position. The ImageManager
 * built in the constructor is released in Dispose.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using RalriRa.Resources;
using Square.Picasso;
using Java.Lang;
using Android.Content;

namespace RalriRa
{
    public class CrewMemberRecyclerViewAdapter : RecyclerView.Adapter
    {
        public event System.EventHandler<int> ItemClick;
        private List<CrewMember> _crewMembers;
        private ImageManager _imageManager;
        /// <summary>
        /// Static, so every adapter shares the application context, and Picasso loads use it rather
        /// than an activity context.
        /// </summary>
        public static Context mContext = Android.App.Application.Context;

        public CrewMemberRecyclerViewAdapter(List<CrewMember> crewMembers, Android.Content.Res.Resources resources)
        {
            _crewMembers = crewMembers;
            _imageManager = new ImageManager(resources);
        }
                
        public override int ItemCount { get { return _crewMembers.Count; } }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CrewMemberItemView, parent, false);
            // OnClick is passed as the holder's callback, so ItemClick subscribers get whatever
            // position the holder reports.
            return new CrewMemberItemViewHolder(itemView, OnClick);
        }
        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as CrewMemberItemViewHolder;
            var crewMember = _crewMembers[position];

            vh.CrewMemberName.Text = crewMember.nama;

            // Values are appended only while each next one is non-empty: wrn "A", warna1 "B", an
            // empty warna2 and warna3 "C" give "Warna : A, B", so warna3 is skipped.
            string warna = "Warna : " + crewMember.wrn;
            if (crewMember.warna1 != null && crewMember.warna1 != "")
            {
                warna = warna + ", " + crewMember.warna1;
                if (crewMember.warna2 != null && crewMember.warna2 != "")
                {
                    warna = warna + ", " + crewMember.warna2;
                    if (crewMember.warna3 != null && crewMember.warna3 != "")
                    {
                        warna = warna + ", " + crewMember.warna3;
                        if (crewMember.warna4 != null && crewMember.warna4 != "")
                        {
                            warna = warna + ", " + crewMember.warna4;
                            if (crewMember.warna5 != null && crewMember.warna5 != "")
                            {
                                warna = warna + ", " + crewMember.warna5;
                            }
                        }
                    }
                }
            }

            // This compares the enum's name, so only Invisible blanks both texts; a view set to
            // Gone still gets filled in the else branch.
            if (vh.Warna.Visibility.ToString() == "Invisible")
            {
                vh.Warna.Text = "";
                vh.RankAndPosting.Text = "";
            }
            else
            {
                vh.RankAndPosting.Text = $"Bahan : {crewMember.bahan}";
                vh.Warna.Text = warna;
            }

            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("id-ID");
            // Parsing with the invariant culture treats '.' as the decimal point, so "150000.50"
            // becomes 150000.50 before it is written in id-ID currency format; a harga that is not
            // a number throws here.
            vh.Harga.Text = decimal.Parse(crewMember.harga, System.Globalization.CultureInfo.InvariantCulture).ToString("C", ci);

            string imageUrl;
            imageUrl = "https://www.shoeshop.example/images/galeri/kecil/" + crewMember.fotou;

            Picasso.With(mContext)
                        .Load(imageUrl)
                        .Transform(new CropSquareTransformation())
                        .Into(vh.CrewMemberPhoto);
        }

        void OnClick(int position)
        {
            // With no subscribers the tap is ignored.
            if (ItemClick != null)
                ItemClick(this, position);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_imageManager != null)
                _imageManager.Dispose();
        }

        /// <summary>
        /// Stretches the whole source bitmap into a new width-by-height ARGB_8888 bitmap and leaves
        /// the source untouched.
        /// </summary>
        public Bitmap getRoundedShape(Bitmap scaleBitmapImage, int width, int height)
        {
            int targetWidth = width;
            int targetHeight = height;
            Bitmap targetBitmap = Bitmap.CreateBitmap(targetWidth, targetHeight, Bitmap.Config.Argb8888);

            Canvas canvas = new Canvas(targetBitmap);
            Bitmap sourceBitmap = scaleBitmapImage;
            canvas.DrawBitmap(sourceBitmap, new Rect(0, 0, sourceBitmap.Width, sourceBitmap.Height), new Rect(0, 0, targetWidth, targetHeight), null);
            return targetBitmap;
        }

        public class CropSquareTransformation : Java.Lang.Object, ITransformation
        {
            /// <summary>
            /// Takes the largest centred square: a 400x300 source gives size 300, x 50 and y 0.
            /// CreateBitmap can return the source itself when the crop covers all of it, so the
            /// source is recycled only when a new bitmap was made.
            /// </summary>
            public Bitmap Transform(Bitmap source)
            {
                int size = System.Math.Min(source.Width, source.Height);
                int x = (source.Width - size) / 2;
                int y = (source.Height - size) / 2;
                Bitmap result = Bitmap.CreateBitmap(source, x, y, size, size);
                if (result != source)
                    source.Recycle();
                return result;
            }

            /// <summary>
            /// Picasso uses this key to cache transformed images, so it has to differ from the keys
            /// of other transformations.
            /// </summary>
            public string Key { get { return "square()"; } }
        }
    }
}
