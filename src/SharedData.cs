/*
 * Static, process-wide CrewMember list; Galeri replaces it on every fetch.
 */
using System.Collections.Generic;

namespace RalriRa
{
	static class SharedData
	{
		public static List<CrewMember> CrewManifest { get; set; }
	}
}
