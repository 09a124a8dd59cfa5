// The start: registers the Infrastructure layer, migrates the database, then walks through the
// services as the web API would call them, with input of its own.
using Infrastructure;
using Infrastructure.Modules.Orders.Entities;
using Infrastructure.Modules.Orders.Requests;
using Infrastructure.Modules.Orders.Services;
using Infrastructure.Modules.Restaurants.Requests;
using Infrastructure.Modules.Restaurants.Services;
using Infrastructure.Modules.Users.Entities;
using Infrastructure.Modules.Users.Requests;
using Infrastructure.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;

// The context and the services are registered as scoped, so they are resolved from this scope,
// which is disposed when the program ends.
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddInfrastructure(builder.Configuration);
var app = builder.Build();

using var scope = app.Services.CreateScope();
var services = scope.ServiceProvider;
// Migrations run before any service call, or the first query would find no tables.
services.GetRequiredService<ApplicationDbContext>().Database.Migrate();

var productType = await services.GetRequiredService<IProductTypeService>()
    .AddAsync(new CreateProductTypeRequest { Name = "Noodles" });

var restaurants = services.GetRequiredService<IRestaurantService>();
// The request carries the owner's account too; the user map hashes its password, and the fresh
// Guid gives the email a different value on each run.
var restaurant = await restaurants.CreateAsync(new CreateRestaurantRequest
{
    Name = "Pho 24",
    Address = "24 Ly Tu Trong",
    User = new CreateUserRequest
    {
        FullName = "Lan Nguyen",
        EmailAddress = $"owner-{Guid.NewGuid():N}@pho24.example",
        Password = "secret-123",
        RoleId = Role.RestaurantRoleId
    }
});

// A few bytes serve as the upload's content; the product service saves them as a file.
var image = new MemoryStream(new byte[] { 0x89, 0x50, 0x4E, 0x47 });
// Headers is set because FormFile leaves it null and its ContentType getter reads through it. The
// product is attached to the restaurant owned by the given user.
var product = await services.GetRequiredService<IProductService>().AddAsync(new CreateProductRequest
{
    Name = "Pho bo",
    Price = 45000,
    ProductTypeId = productType.Id,
    Image = new FormFile(image, 0, image.Length, "Image", "pho-bo.png")
    {
        Headers = new HeaderDictionary(),
        ContentDisposition = "form-data; name=\"Image\"; filename=\"pho-bo.png\""
    }
}, restaurant.UserId);

var cart = services.GetRequiredService<ICartService>();
// Two lines for one product merge into a single line of amount 3, which the printed total assumes.
await cart.CreateAsync(new Cart { UserId = restaurant.UserId, ProductId = product.Id, Amount = 2 });
await cart.CreateAsync(new Cart { UserId = restaurant.UserId, ProductId = product.Id, Amount = 1 });

var order = await services.GetRequiredService<IOrderService>().CreateAsync(
    new CreateOrderRequest { Address = "1 Le Loi", PhoneNumber = "0900000000", Note = "No onions" }, restaurant.UserId);
Console.WriteLine($"Order total: {order.Total} (3 x {product.Price} + {order.ShippingFee} shipping)");

// TotalCount counts every match, while Data holds only the first page.
var page = await restaurants.GetAllAsync(new GetRestaurantRequest { OrderByQuery = "Name" });
Console.WriteLine($"Restaurants, page 1 ({page.PageInfo.TotalCount} in all):");
foreach (var item in page.Data)
    Console.WriteLine($"- {item.Name}, {item.Address}: {item.Products.Count} product(s)");
