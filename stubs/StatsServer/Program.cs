// Stand-in of the stats backend that EZNetworkUtil reports to. Listens on 127.0.0.1:PORT (the first
// argument), prints one line per report (start, data, adv, cost) with its fields, answers each with
// the reply shape the game parses, and answers the ad-config GET from statsserver.json beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;

class Program
{
    static readonly string[] Reports = { "start", "data", "adv", "cost" };

    static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: StatsServer PORT");
            return 2;
        }
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"listening on http://127.0.0.1:{port}/");
        while (true)
        {
            var ctx = listener.GetContext();
            try { Handle(ctx); }
            catch (Exception e) { Console.Error.WriteLine("error: " + e.Message); ctx.Response.StatusCode = 500; }
            ctx.Response.Close();
        }
    }

    static void Handle(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        string path = req.Url.AbsolutePath.TrimEnd('/');
        string kind = path.StartsWith("/report/count/") ? path.Substring("/report/count/".Length) : null;
        using var settings = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "statsserver.json")));
        string reply;
        if (req.HttpMethod == "POST" && Reports.Contains(kind))
        {
            string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            using (var doc = JsonDocument.Parse(body))
                Console.WriteLine(kind + " " + string.Join(" ", Fields(doc.RootElement, "")));
            // Ad reports get the code id to use next (data.codeId); the others only a status.
            reply = kind == "adv"
                ? "{\"busCode\":0,\"busMsg\":\"ok\",\"data\":" + settings.RootElement.GetProperty("adData").GetRawText() + "}"
                : "{\"busCode\":0,\"busMsg\":\"ok\"}";
        }
        else if (req.HttpMethod == "GET" && path == "/analyze/online/param")
        {
            Console.WriteLine("param " + string.Join(" ", req.QueryString.AllKeys.Select(k => k + "=" + req.QueryString[k])));
            reply = settings.RootElement.GetProperty("adConfig").GetRawText();
        }
        else
        {
            ctx.Response.StatusCode = 404;
            return;
        }
        var bytes = Encoding.UTF8.GetBytes(reply);
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
    }

    // Top-level fields as name=value; a nested object's fields as outer.name=value, deeper ones as {...}.
    static IEnumerable<string> Fields(JsonElement obj, string prefix)
    {
        foreach (var p in obj.EnumerateObject())
        {
            var v = p.Value;
            if (v.ValueKind == JsonValueKind.Object && prefix == "")
                foreach (var f in Fields(v, p.Name + ".")) yield return f;
            else
                yield return prefix + p.Name + "=" + (v.ValueKind == JsonValueKind.Object ? "{...}"
                    : v.ValueKind == JsonValueKind.Array ? $"[{v.GetArrayLength()}]"
                    : v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText());
        }
    }
}
