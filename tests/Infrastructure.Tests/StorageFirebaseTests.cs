/*
 * Exercises the file storage service against a temporary web root and the Firebase service against
 * a realtime database server started in-process. Each test builds its own TestHost, so services
 * come from a fresh container, folder and database.
 */
using Infrastructure.Modules.FileStorage.Services;
using Infrastructure.Modules.Firebase.Services;
using RealtimeDatabase;

namespace Infrastructure.Tests;

public class StorageFirebaseTests
{
    [Fact]
    public async Task SaveFileAsync_WritesUnderANewNameInTheWebRoot_AndDeleteFileAsyncRemovesIt()
    {
        using var host = new TestHost();
        var storage = host.Get<IStorageService>();

        var name = await storage.SaveFileAsync(TestHost.Image("menu.png", "menu"));
        var path = Path.Combine(host.WebRoot, name);

        // The stored name differs from the uploaded one but keeps its extension.
        Assert.NotEqual("menu.png", name);
        Assert.EndsWith(".png", name);
        Assert.Equal("menu", File.ReadAllText(path));
        // The URL given for a stored file is its bare name.
        Assert.Equal(name, storage.GetFileUrl(name));
        await storage.DeleteFileAsync(name);
        Assert.False(File.Exists(path));
        // Deleting a name that was never stored must not throw.
        await storage.DeleteFileAsync("missing.png");
        await Assert.ThrowsAsync<ArgumentException>(() => storage.SaveFileAsync(TestHost.Image("menu.html")));
        // No file is left behind: the rejected upload wrote nothing and the saved one was removed.
        Assert.Empty(Directory.GetFiles(host.WebRoot));
    }

    [Fact]
    public async Task AddAsync_WritesTheDataAtItsPathOfTheRealtimeDatabase()
    {
        // Port 0 lets the OS choose a free port, and Urls reports the one actually bound.
        await using var database = await RealtimeDatabaseServer.StartAsync("http://127.0.0.1:0");
        var url = database.Urls.Single();
        // Set before the host is built, because the host's constructor registers and builds the
        // services.
        Environment.SetEnvironmentVariable("FIREBASE_BASE_PATH", url + "/");
        using var host = new TestHost();

        await host.Get<IFirebaseService>().AddAsync("orders/42", new { Total = 145000, Status = "Processing" });

        using var http = new HttpClient();
        Assert.Equal("{\"Total\":145000,\"Status\":\"Processing\"}", await http.GetStringAsync(url + "/orders/42.json"));
        // A path that was never written reads back as JSON null.
        Assert.Equal("null", await http.GetStringAsync(url + "/orders/43.json"));
    }
}
