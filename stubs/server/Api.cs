// Stand-in for the shop's backend: routes the app's api.php calls, its POSTed form API and other paths to the parts.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

/// <summary>
/// Routes each request to a registered handler. A path containing /api.php/ gives the folder,
/// function, table and args. Otherwise the function comes from the POSTed form field function, used
/// only when no registered path prefix matches, or from the query field function. Names or path
/// parts in Failing get a 500 page, and a request without a function goes to the first matching
/// prefix or gets a 404. Handlers run one at a time under Lock, and a string result goes back as
/// plain text, any other result as JSON.
/// </summary>
public interface IPart { void Register(Api api); }

public sealed class Req
{
    public string Host, Folder, Function, Table, Method;
    public string[] Args = new string[0];
    public IFormCollection FormData;
    public IFormFileCollection Files;
    public HttpContext Http;
    public string Arg(int i) => i < Args.Length ? Args[i] : "";
    public string Form(string name) => FormData != null && FormData.ContainsKey(name) ? (string)FormData[name] : null;
}

public sealed class Api
{
    public static readonly object Lock = new object();
    // Functions or path parts that answer with a server error page (set by the tests through /_stub/fail).
    public static readonly HashSet<string> Failing = new HashSet<string>();
    static readonly JsonSerializerOptions Json = new JsonSerializerOptions();
    readonly Dictionary<string, Func<Req, object>> functions = new Dictionary<string, Func<Req, object>>();
    readonly List<KeyValuePair<string, Func<HttpContext, Task>>> paths = new List<KeyValuePair<string, Func<HttpContext, Task>>>();

    public void On(string function, Func<Req, object> handler) => functions[function] = handler;
    public void Path(string prefix, Func<HttpContext, Task> handler) => paths.Add(new KeyValuePair<string, Func<HttpContext, Task>>(prefix, handler));

    public async Task Handle(HttpContext ctx)
    {
        var raw = ctx.Request.Path.Value ?? "/";
        var req = new Req { Host = ctx.Request.Host.Host, Method = ctx.Request.Method, Http = ctx };
        if (ctx.Request.HasFormContentType)
        {
            req.FormData = await ctx.Request.ReadFormAsync();
            req.Files = req.FormData.Files;
        }
        var at = raw.IndexOf("/api.php/", StringComparison.Ordinal);
        if (at >= 0)
        {
            var segs = raw.Substring(at + 9).Split('/').Select(Uri.UnescapeDataString).ToArray();
            req.Folder = raw.Substring(0, at).Trim('/');
            req.Function = segs[0];
            req.Table = segs.Length > 1 ? segs[1] : "";
            req.Args = segs.Skip(2).ToArray();
        }
        else if (req.Form("function") != null && !paths.Any(p => raw.StartsWith(p.Key, StringComparison.Ordinal)))
            req.Function = req.Form("function");
        if (req.Function == null && ctx.Request.Query.ContainsKey("function")) req.Function = ctx.Request.Query["function"];
        if (Failing.Any(f => f == req.Function || raw.Contains("/" + f)))
        {
            ctx.Response.StatusCode = 500;
            await ctx.Response.WriteAsync("<html><body>500 Internal Server Error</body></html>");
            return;
        }
        if (req.Function == null)
        {
            foreach (var p in paths)
                if (raw.StartsWith(p.Key, StringComparison.Ordinal)) { await p.Value(ctx); return; }
            ctx.Response.StatusCode = 404;
            return;
        }
        if (!functions.TryGetValue(req.Function, out var handler))
        {
            Console.Error.WriteLine("[server] unknown function " + req.Function + " " + raw);
            ctx.Response.StatusCode = 404;
            return;
        }
        object result;
        lock (Lock) result = handler(req);
        await Reply(ctx, result);
    }

    public static Task Reply(HttpContext ctx, object result)
    {
        if (result is string s)
        {
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            return ctx.Response.WriteAsync(s);
        }
        ctx.Response.ContentType = "application/json; charset=utf-8";
        return ctx.Response.WriteAsync(JsonSerializer.Serialize(result, Json));
    }
}

// The reply shapes and the login checks that the backend's parts share.
public static class Reply
{
    public static JsonObject Keterangan(string status, string keterangan) => new JsonObject { ["status"] = status, ["keterangan"] = keterangan };

    public static JsonObject Ixvovia(string code, string keterangan, JsonArray hasil) => new JsonObject
    {
        ["ixvovia"] = new JsonObject { ["status"] = new JsonObject { ["code"] = code, ["keterangan"] = keterangan }, ["hasil"] = hasil }
    };

    // The member's password hash, as the app computes it.
    public static string HashP(JsonObject m) => (string)m["hashP"] ?? Store.Md5((string)m["password"] ?? "");

    // The POSTed form API's hashLogin = md5(md5(username) + loginCode) of the member's current login.
    public static bool HashLoginOk(Req r)
    {
        var m = Store.Member(r.Form("username") ?? "");
        var code = m == null ? "" : (string)m["loginCode"] ?? "";
        return m != null && code != "" && Store.Md5(Store.Md5((string)m["username"]) + code) == r.Form("hashLogin");
    }
}
