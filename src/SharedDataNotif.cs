/*
 * Static, process-wide CrewMember list kept apart from SharedData.CrewManifest.
 */
using System.Collections.Generic;

namespace RalriRa
{
	static class SharedDataNotif
	{
		public static List<CrewMember> CrewManifestNotif { get; set; }
	}
}
