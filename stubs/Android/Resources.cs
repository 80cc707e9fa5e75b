// Stand-in for Android's resource system (Resources, DisplayMetrics): reads the app's Resources/ folder at run time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        // kind ("Layout", "Id", ...) -> value -> name, and kind -> name -> value
        readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        readonly Dictionary<string, Dictionary<string, int>> values = new Dictionary<string, Dictionary<string, int>>();
        readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        readonly Dictionary<string, List<string>> arrays = new Dictionary<string, List<string>>();
        readonly Dictionary<int, XElement> layouts = new Dictionary<int, XElement>();

        public static Resources Current { get; private set; } = new Resources(null, null);
        public Assembly App { get; }
        public string Folder { get; }

        Resources(Assembly app, string folder) { App = app; Folder = folder; }

        /// <summary>Reads the app's Resource constants and Resources/ folder (beside the app assembly).</summary>
        public static Resources Init(Assembly app)
        {
            var r = new Resources(app, Path.Combine(Path.GetDirectoryName(app.Location), "Resources"));
            var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            if (resource != null)
                foreach (var kind in resource.GetNestedTypes())
                {
                    var byValue = r.names[kind.Name] = new Dictionary<int, string>();
                    var byName = r.values[kind.Name] = new Dictionary<string, int>();
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int v = (int)f.GetValue(null);
                        byName[f.Name] = v;
                        if (!byValue.ContainsKey(v)) byValue[v] = f.Name;
                    }
                }
            var valuesDir = Path.Combine(r.Folder, "values");
            if (Directory.Exists(valuesDir))
                foreach (var file in Directory.GetFiles(valuesDir, "*.xml"))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                    {
                        string name = (string)e.Attribute("name");
                        if (name == null) continue;
                        if (e.Name.LocalName == "string") r.strings[name] = Unescape(e.Value);
                        else if (e.Name.LocalName.EndsWith("array")) r.arrays[name] = e.Elements("item").Select(i => Unescape(i.Value)).ToList();
                    }
            return Current = r;
        }

        static string Unescape(string s) => s.Trim().Trim('"').Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

        /// <summary>Name of a resource constant of the given kind (Id, Layout, String...), or null.</summary>
        public string NameOf(string kind, int value) => names.TryGetValue(kind, out var d) && d.TryGetValue(value, out var n) ? n : null;
        public int ValueOf(string kind, string name) => values.TryGetValue(kind, out var d) && d.TryGetValue(name, out var v) ? v : 0;

        /// <summary>Host helper: the id name of a view id (Resource.Id constant), or null.</summary>
        public static string IdName(int id) => Current.NameOf("Id", id);
        /// <summary>Host helper: the value of Resource.Id.name (0 if none).</summary>
        public static int IdValue(string name) => Current.ValueOf("Id", name);

        /// <summary>Resolves "@string/x" (or a literal) to text.</summary>
        public string Text(string s)
        {
            if (s == null) return null;
            if (s.StartsWith("@string/")) return strings.TryGetValue(s.Substring(8), out var t) ? t : s;
            return s.Replace("\\n", "\n");
        }

        public string GetString(int id)
        {
            var name = NameOf("String", id);
            if (name != null && strings.TryGetValue(name, out var s)) return s;
            throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }

        public string[] GetStringArray(int id)
        {
            var name = NameOf("Array", id);
            if (name != null && arrays.TryGetValue(name, out var a)) return a.Select(Text).ToArray();
            throw new NotFoundException("Array resource ID #0x" + id.ToString("x"));
        }
        public int[] GetIntArray(int id) => GetStringArray(id).Select(s => int.TryParse(s, out var i) ? i : 0).ToArray();

        /// <summary>The file of a drawable/mipmap id (Resources/drawable/name.png...), or null.</summary>
        public string DrawablePath(int id)
        {
            foreach (var kind in new[] { "Drawable", "Mipmap" })
            {
                var name = NameOf(kind, id);
                if (name == null || Folder == null) continue;
                foreach (var dir in new[] { kind.ToLowerInvariant(), "drawable", "mipmap" })
                    foreach (var ext in new[] { ".png", ".jpg", ".jpeg", ".xml" })
                    {
                        var p = Path.Combine(Folder, dir, name + ext);
                        if (File.Exists(p)) return p;
                    }
            }
            return null;
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            var bmp = Android.Graphics.BitmapFactory.DecodeResource(this, id);
            // An id with no image file gives an empty ColorDrawable here, where Android throws
            // Resources.NotFoundException for an unknown id.
            return bmp != null ? new Android.Graphics.Drawables.BitmapDrawable(bmp) { ResourceId = id } : new Android.Graphics.Drawables.ColorDrawable { ResourceId = id };
        }

        /// <summary>The root element of Resources/layout/name.axml (null with a warning when absent).</summary>
        public XElement Layout(int id)
        {
            if (layouts.TryGetValue(id, out var e)) return e;
            var name = NameOf("Layout", id);
            var path = name == null || Folder == null ? null : Path.Combine(Folder, "layout", name + ".axml");
            if (path != null && !File.Exists(path)) path = Path.Combine(Folder, "layout", name + ".xml");
            if (path != null && File.Exists(path)) e = XDocument.Load(path).Root;
            else Console.Error.WriteLine($"[stub] warning: no layout file for {name ?? "#" + id} (empty LinearLayout used)");
            return layouts[id] = e;
        }

        /// <summary>The root element of Resources/menu/name.xml, or null.</summary>
        public XElement Menu(int id)
        {
            var name = NameOf("Menu", id);
            var path = name == null || Folder == null ? null : Path.Combine(Folder, "menu", name + ".xml");
            if (path != null && File.Exists(path)) return XDocument.Load(path).Root;
            Console.Error.WriteLine($"[stub] warning: no menu file for {name ?? "#" + id}");
            return null;
        }

        internal static string Attr(XElement e, string name) => (string)e.Attribute(A + name);

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // defPackage is ignored and only a plain name matches, while Android also accepts a
            // "package:type/name" form.
            var kind = names.Keys.FirstOrDefault(k => string.Equals(k, defType, StringComparison.OrdinalIgnoreCase));
            return kind == null ? 0 : ValueOf(kind, name);
        }

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public Configuration Configuration { get; } = new Configuration();

        public class NotFoundException : Exception { public NotFoundException(string message) : base(message) { } }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Fixed at 1080 by 1920 pixels and density 2 rather than read from a screen.
        /// </summary>
        public float Density = 2.0f;
        public int WidthPixels = 1080;
        public int HeightPixels = 1920;
        public void SetTo(DisplayMetrics o) { Density = o.Density; WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels; }
    }
}
