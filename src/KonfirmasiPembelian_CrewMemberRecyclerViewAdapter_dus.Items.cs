/*
 * Holds the adapter's rows and builds the adapter from a list and a context.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Content;
using Java.Lang;
using System.Globalization;
using Android.Runtime;
using static Android.Views.ViewGroup;
using static Android.Support.V7.Util.SortedList;
using Android.Graphics;

namespace RalriRa
{
    public partial class KonfirmasiPembelian_CrewMemberRecyclerViewAdapter_dus : RecyclerView.Adapter
    {
        public List<KonfirmasiPembelian_CrewMember_dus> mItems;

        public KonfirmasiPembelian_CrewMemberRecyclerViewAdapter_dus(List<KonfirmasiPembelian_CrewMember_dus> _crewMember, Context _context)
        {
            mContext = _context;
            // The list reference is kept, not copied, so the caller and the adapter share the same
            // rows. Changes need a notify call on the adapter before they are redrawn.
            mItems = _crewMember;
        }
    }
}
