/*
 * Static, process-wide slot for a list of Keranjang_isi_list_member items; null until something
 * assigns it.
 */
using System.Collections.Generic;

namespace RalriRa
{
	static class BagiDataKeranjang
	{
		public static List<Keranjang_isi_list_member> Keranjang_isi_list { get; set; }
	}
}
