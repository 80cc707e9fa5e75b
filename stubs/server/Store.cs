// Stand-in for the shop's backend: its database, kept in memory and seeded from data/*.json, and its clock.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

public static class Store
{
    static readonly Dictionary<string, JsonArray> tables = new Dictionary<string, JsonArray>();
    public static string DataDir = System.IO.Path.Combine(AppContext.BaseDirectory, "data");
    public static string UploadDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ralrira-uploads");

    public static JsonArray Rows(string table)
    {
        if (!tables.TryGetValue(table, out var rows))
        {
            var file = System.IO.Path.Combine(DataDir, table + ".json");
            rows = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsArray() : new JsonArray();
            tables[table] = rows;
        }
        return rows;
    }

    public static IEnumerable<JsonObject> All(string table) => Rows(table).Select(r => r.AsObject());

    public static JsonObject Find(string table, string field, string value) =>
        All(table).FirstOrDefault(r => (string)r[field] == value);

    public static JsonObject Member(string username) => Find("members", "username", username);

    public static void Reset() { tables.Clear(); }

    public static string Save(IFormFile file)
    {
        Directory.CreateDirectory(UploadDir);
        var name = Guid.NewGuid().ToString("N").Substring(0, 8) + "_" + System.IO.Path.GetFileName(file.FileName);
        using (var output = File.Create(System.IO.Path.Combine(UploadDir, name))) file.CopyTo(output);
        return name;
    }

    public static string Md5(string text) =>
        string.Concat(MD5.HashData(Encoding.ASCII.GetBytes(text)).Select(b => b.ToString("x2")));
}

public static class Clock
{
    public static TimeSpan Offset = TimeSpan.Zero;
    public static DateTime Now => DateTime.Now + Offset;
}

// timercheck.io's timers, by name: the app sets and reads them over HTTPS, the backend's parts directly.
public static class Timers
{
    static readonly Dictionary<string, (DateTime start, int seconds)> timers = new Dictionary<string, (DateTime, int)>();

    public static void Set(string name, int seconds) { lock (timers) timers[name] = (Clock.Now, seconds); }

    public static (DateTime start, int seconds)? Get(string name)
    {
        lock (timers) return timers.TryGetValue(name, out var t) ? t : null;
    }

    // Running: set, and not all its seconds have passed (timercheck.io answers 200).
    public static bool Running(string name) => Get(name) is (DateTime, int) t && t.seconds - (int)(Clock.Now - t.start).TotalSeconds > 0;

    public static void Clear() { lock (timers) timers.Clear(); }
}
