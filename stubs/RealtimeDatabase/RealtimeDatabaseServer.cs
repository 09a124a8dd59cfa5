// Stand-in for the Firebase Realtime Database, which cannot be had here: a small HTTP server on a
// loopback address that holds JSON in memory by path. PUT stores the body at the path and answers
// it; GET answers what is stored there, or null. The ?auth= secret is not checked.
// By hand: dotnet run --project stubs/RealtimeDatabase -- http://127.0.0.1:9000
using System.Collections.Concurrent;

namespace RealtimeDatabase;

public static class RealtimeDatabaseServer
{
    public static async Task Main(string[] args)
    {
        await using var app = await StartAsync(args.FirstOrDefault() ?? "http://127.0.0.1:9000");
        Console.WriteLine($"Realtime Database stand-in listening on {app.Urls.First()}");
        await app.WaitForShutdownAsync();
    }

    /// <summary>
    /// Starts the server at the URL; port 0 takes a free port, which app.Urls then gives.
    /// </summary>
    public static async Task<WebApplication> StartAsync(string url)
    {
        var app = WebApplication.Create();
        app.Urls.Add(url);
        var store = new ConcurrentDictionary<string, string>();
        app.MapPut("/{**path}", async (string path, HttpRequest request) =>
        {
            store[path] = await new StreamReader(request.Body).ReadToEndAsync();
            return Results.Content(store[path], "application/json");
        });
        app.MapGet("/{**path}", (string path) => Results.Content(store.GetValueOrDefault(path, "null"), "application/json"));
        await app.StartAsync();
        return app;
    }
}
