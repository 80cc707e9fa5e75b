// Stand-in for the shop's backend, timercheck.io and api.ipify.org: one HTTPS app for every host name the app calls.
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Server.Kestrel.Core;

var builder = WebApplication.CreateBuilder(args);
var certFile = Environment.GetEnvironmentVariable("RALRIRA_CERT") ?? "/etc/ralrira-stub/server.pfx";
var port = int.Parse(Environment.GetEnvironmentVariable("RALRIRA_PORT") ?? "443");
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(k =>
{
    k.Limits.MaxRequestBodySize = null;
    k.Listen(System.Net.IPAddress.Loopback, port, l =>
    {
        l.Protocols = HttpProtocols.Http1;
        l.UseHttps(X509CertificateLoader.LoadPkcs12FromFile(certFile, ""));
    });
});
var app = builder.Build();
var api = new Api();
foreach (var type in typeof(Api).Assembly.GetTypes().Where(t => typeof(IPart).IsAssignableFrom(t) && !t.IsInterface))
    ((IPart)Activator.CreateInstance(type)).Register(api);

var placeholder = Convert.FromBase64String(
    "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAIAAACQkWg2AAAAFklEQVR4nGP8z0AaYCJR/aiGUQ1DSAMAQC4BH2kfuYQAAAAASUVORK5CYII=");

app.Run(async ctx =>
{
    var host = ctx.Request.Host.Host;
    var path = ctx.Request.Path.Value ?? "/";
    if (host == "api.ipify.org")
    {
        // The real api.ipify.org answers with the caller's public address. This server listens on
        // loopback only, so the address it returns is always 127.0.0.1.
        await ctx.Response.WriteAsync(ctx.Connection.RemoteIpAddress?.MapToIPv4().ToString() ?? "127.0.0.1");
        return;
    }
    if (host == "timercheck.io")
    {
        var parts = path.Trim('/').Split('/');
        object reply;
        var now = Clock.Now;
        if (parts.Length > 1 && int.TryParse(parts[1], out var seconds))
            Timers.Set(parts[0], seconds);
        var timer = Timers.Get(parts[0]);
        if (timer == null)
        {
            ctx.Response.StatusCode = 404;
            reply = new { errorMessage = "timer not found", timer = parts[0] };
        }
        else
        {
            var (start, length) = timer.Value;
            var elapsed = (int)(now - start).TotalSeconds;
            var remaining = length - elapsed;
            var unix = (int)new DateTimeOffset(now).ToUnixTimeSeconds();
            if (remaining <= 0 && parts.Length < 2) ctx.Response.StatusCode = 504;
            reply = new
            {
                timer = parts[0], request_id = Guid.NewGuid().ToString("N"), status = remaining > 0 ? "ok" : "expired",
                now = unix, start_time = unix - elapsed, start_seconds = length, seconds_elapsed = elapsed,
                seconds_remaining = Math.Max(remaining, 0), message = remaining > 0 ? "Timer still running" : "Timer has expired",
                errorMessage = remaining > 0 ? null : "timer expired"
            };
        }
        await Api.Reply(ctx, reply);
        return;
    }
    if (path.StartsWith("/_stub/"))
    {
        lock (Api.Lock)
        {
            if (path == "/_stub/reset")
            {
                Store.Reset();
                Clock.Offset = TimeSpan.Zero;
                Timers.Clear();
                Api.Failing.Clear();
            }
            else if (path == "/_stub/fail")
                Api.Failing.Add(ctx.Request.Query["function"]);
            else if (path == "/_stub/clock")
                Clock.Offset = DateTime.Parse(ctx.Request.Query["at"]) - DateTime.Now;
        }
        if (path.StartsWith("/_stub/state/"))
        {
            string json;
            lock (Api.Lock) json = Store.Rows(path.Substring(13)).ToJsonString();
            await Api.Reply(ctx, System.Text.Json.Nodes.JsonNode.Parse(json));
        }
        else await ctx.Response.WriteAsync("ok");
        return;
    }
    var ext = System.IO.Path.GetExtension(path).ToLowerInvariant();
    if (ctx.Request.Method == "GET" && (ext == ".png" || ext == ".jpg" || ext == ".jpeg"))
    {
        ctx.Response.ContentType = "image/png";
        await ctx.Response.Body.WriteAsync(placeholder);
        return;
    }
    await api.Handle(ctx);
});
app.Run();
