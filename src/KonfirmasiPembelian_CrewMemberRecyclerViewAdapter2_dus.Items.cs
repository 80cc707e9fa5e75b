/*
 * Holds the adapter's rows, a public list of Ambil_Nota_CrewMember_dus, in this part of the
 * partial class.
 */
using System.Collections.Generic;
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System.Globalization;
using Android.Content.Res;

namespace RalriRa
{
    public partial class KonfirmasiPembelian_CrewMemberRecyclerViewAdapter2_dus : RecyclerView.Adapter
    {
        public List<Ambil_Nota_CrewMember_dus> mItems;
    }
}
