// Stand-in for Android.Net of Mono.Android (Uri, connectivity).
using System;

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        /// <summary>
        /// A null string gives null here, where Android's Uri.parse throws a NullPointerException.
        /// </summary>
        public static Uri Parse(string uriString) => uriString == null ? null : new Uri(uriString);
        public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(System.IO.Path.GetFullPath(file.Path)).AbsoluteUri);

        public string Scheme { get { var i = text.IndexOf(':'); return i > 0 ? text.Substring(0, i) : null; } }
        /// <summary>The path part, unescaped (for file: URIs the file's path).</summary>
        public string Path
        {
            get
            {
                if (Scheme == null) return text;
                var rest = text.Substring(Scheme.Length + 1);
                if (rest.StartsWith("//")) { var slash = rest.IndexOf('/', 2); rest = slash < 0 ? "" : rest.Substring(slash); }
                var q = rest.IndexOfAny(new[] { '?', '#' });
                return System.Uri.UnescapeDataString(q < 0 ? rest : rest.Substring(0, q));
            }
        }
        public override string ToString() => text;
    }
}
