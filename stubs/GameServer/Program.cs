// Stand-in for the game's server and the ad network's (Tapsell) reward validation; reached as an HTTP proxy.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

var port = args[0];
var file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data.json");
var opt = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
var gifts = 0;
JsonNode Data() => JsonNode.Parse(File.ReadAllText(file));
IResult Json(JsonNode n) => Results.Text(n.ToJsonString(opt), "application/json; charset=utf-8");

var b = WebApplication.CreateBuilder();
b.Logging.SetMinimumLevel(LogLevel.Warning);
b.WebHost.UseUrls($"http://127.0.0.1:{port}");
var app = b.Build();
app.Use((c, next) => { Console.WriteLine($"{c.Request.Method} {c.Request.Host}{c.Request.Path}"); return next(); });

app.MapGet("/", () => "ok");
app.MapPost("/kodmxais/jbuuinc.php", () =>
{
    var d = Data();
    return Json(new JsonObject { ["ounkgf"] = d["ounkgf"].DeepClone(), ["hunjs"] = d["hunjs"].DeepClone(), ["doimmaf"] = d["doimmaf"].DeepClone() });
});
app.MapPost("/kodmxais/uxyjso.php", async (HttpRequest r) =>
{
    var f = await r.ReadFormAsync();
    Console.WriteLine($"daily-gift report #{++gifts}: {f["xucosocncuowmcb"]} {f["dounsoxmsmsodxs"]}");
    return Json(new JsonObject { ["ok"] = 1 });
});
app.MapPost("/kodmxais/yoma.php", () =>
{
    var d = Data()["daily"];
    return Json((int)d["its"] == 9 ? new JsonObject { ["its"] = 9 } : d.DeepClone());
});
app.MapPost("/v2/suggestions/validate-suggestion", async (HttpRequest r) =>
{
    var ok = false;
    try { ok = (await JsonNode.ParseAsync(r.Body))?["suggestionId"] is JsonValue v && v.TryGetValue(out string s) && s != ""; } catch { }
    return Json(new JsonObject { ["valid"] = ok });
});

await app.StartAsync();
Console.WriteLine($"listening on {port}");
await app.WaitForShutdownAsync();
