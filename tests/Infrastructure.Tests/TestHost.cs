/*
 * Gives each test an isolated service container, with one temporary folder holding both the web
 * root and the SQLite file. Every service resolved through Get has its own scope, and that scope
 * is kept open until the host is disposed. The helpers build in-memory uploads and seed
 * restaurants and products through the real services, so the data passes the same validation and
 * persistence as application data. Dispose releases the scopes, then the application, and only
 * then deletes the folder.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Restaurants.Requests;
using Infrastructure.Modules.Restaurants.Services;
using Infrastructure.Modules.Users.Entities;
using Infrastructure.Modules.Users.Requests;
using Infrastructure.Persistence.Contexts;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Infrastructure.Tests;

/// <summary>
/// Builds the services as the example does: a web application builder with a temporary web root,
/// the registration, and Migrate on a fresh SQLite file.
/// </summary>
public sealed class TestHost : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor, so the folder already exists when WebRoot is
    /// first used.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
    /// <summary>
    /// Scopes are kept rather than disposed at once, so services handed out by Get stay usable for
    /// the whole test.
    /// </summary>
    private readonly List<IServiceScope> _scopes = new();
    private readonly WebApplication _app;

    public string WebRoot => Path.Combine(_folder, "wwwroot");

    public TestHost()
    {
        // The web root is created before the builder is given its path.
        Directory.CreateDirectory(WebRoot);
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { WebRootPath = WebRoot });
        // Overrides the connection string so each host uses its own database file inside its
        // folder.
        builder.Configuration["ConnectionStrings:DefaultConnection"] = $"Data Source={Path.Combine(_folder, "test.db")}";
        builder.Services.AddInfrastructure(builder.Configuration);
        _app = builder.Build();
        // Creates the schema in the new, empty file before any test uses the services.
        Get<ApplicationDbContext>().Database.Migrate();
    }

    /// <summary>
    /// Resolves a service in a scope of its own, as one web request would.
    /// </summary>
    public T Get<T>() where T : notnull
    {
        // ^1 is the scope just added.
        _scopes.Add(_app.Services.CreateScope());
        return _scopes[^1].ServiceProvider.GetRequiredService<T>();
    }

    /// <summary>
    /// The text becomes the file's content, and fileName decides the extension that the storage
    /// service checks.
    /// </summary>
    public static IFormFile Image(string fileName, string text = "image")
    {
        var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text));
        // Headers is assigned before ContentDisposition because setting ContentDisposition writes
        // into Headers.
        return new FormFile(stream, 0, stream.Length, "Image", fileName)
        {
            Headers = new HeaderDictionary(),
            ContentDisposition = $"form-data; name=\"Image\"; filename=\"{fileName}\""
        };
    }

    /// <summary>
    /// Without ownerEmail, each call gets a new GUID-based address, so repeated calls never reuse
    /// an email.
    /// </summary>
    public Task<Restaurant> AddRestaurantAsync(string name, string ownerEmail = null)
    {
        return Get<IRestaurantService>().CreateAsync(new CreateRestaurantRequest
        {
            Name = name,
            Address = "1 Le Loi",
            User = new CreateUserRequest
            {
                FullName = "Lan Nguyen",
                EmailAddress = ownerEmail ?? $"{Guid.NewGuid():N}@test.example",
                Password = "secret-123",
                RoleId = Role.RestaurantRoleId
            }
        });
    }

    public async Task<Product> AddProductAsync(Guid ownerId, string name, double price)
    {
        // Each call adds a new product type, even when one with the same name already exists.
        var type = await Get<IProductTypeService>().AddAsync(new CreateProductTypeRequest { Name = "Noodles" });
        return await Get<IProductService>().AddAsync(new CreateProductRequest
        {
            Name = name, Price = price, ProductTypeId = type.Id, Image = Image("dish.png")
        }, ownerId);
    }

    public void Dispose()
    {
        _scopes.ForEach(scope => scope.Dispose());
        // Dispose is synchronous, so it blocks until the application's async disposal finishes.
        _app.DisposeAsync().AsTask().Wait();
        Directory.Delete(_folder, true);
    }
}
