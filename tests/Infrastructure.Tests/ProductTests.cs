/*
 * Tests the product and product type services through TestHost. They check that adding a product
 * writes the uploaded content to a file under the web root and links the product to the owner's
 * restaurant and its type, that listing filters by search text, address type and restaurant before
 * sorting and paging, and that product types are stored and listed back.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Restaurants.Requests;
using Infrastructure.Modules.Restaurants.Services;
using Infrastructure.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Tests;

public class ProductTests
{
    [Fact]
    public async Task AddAsync_SavesTheImage_AndAttachesTheProductToTheOwnersRestaurant()
    {
        using var host = new TestHost();
        var restaurant = await host.AddRestaurantAsync("Pho 24");
        var type = await host.Get<IProductTypeService>().AddAsync(new CreateProductTypeRequest { Name = "Noodles" });
        var request = new CreateProductRequest
        {
            Name = "Pho bo", Price = 45000, ProductTypeId = type.Id, Image = TestHost.Image("pho.png", "picture")
        };

        var product = await host.Get<IProductService>().AddAsync(request, restaurant.UserId);

        // The stored name keeps the upload's extension and is a path relative to host.WebRoot, as
        // the next line reads it.
        Assert.EndsWith(".png", product.Image);
        Assert.Equal("picture", File.ReadAllText(Path.Combine(host.WebRoot, product.Image)));
        var detail = await host.Get<IProductService>().GetDetail(product.Id);
        Assert.Equal((restaurant.Id, "Noodles", product.Image), (detail.Restaurant.Id, detail.ProductType.Name, detail.Image));
        // An unknown id gives null.
        Assert.Null(await host.Get<IProductService>().GetDetail(Guid.NewGuid()));
    }

    [Fact]
    public async Task GetAll_FiltersBySearchTextAddressTypeAndRestaurant_SortsAndPages()
    {
        using var host = new TestHost();
        var first = await host.AddRestaurantAsync("Pho 24");
        var second = await host.AddRestaurantAsync("Pho Hoa");
        await host.AddProductAsync(first.UserId, "Pho bo", 45000);
        await host.AddProductAsync(first.UserId, "Pho ga", 40000);
        await host.AddProductAsync(first.UserId, "Banh mi", 20000);
        await host.AddProductAsync(second.UserId, "Pho chay", 35000);
        // ExecuteUpdateAsync writes straight to the database, past any tracked entities, making
        // every restaurant Urban.
        await host.Get<ApplicationDbContext>().Set<Restaurant>()
            .ExecuteUpdateAsync(s => s.SetProperty(x => x.AddressType, AddressType.Urban));

        // Trace: the search matches names regardless of case, so PHO finds the three Pho products;
        // the restaurant filter drops the second restaurant's, leaving 45000 and 40000; Price
        // ascending puts 40000 first; PageSize 1 keeps it, and TotalCount 2 is counted before
        // paging.
        var request = new GetProductRequest
        {
            SearchContent = "PHO", AddressType = AddressType.Urban, RestaurantId = first.Id, OrderByQuery = "Price", PageSize = 1
        };
        var page = await host.Get<IProductService>().GetAll(request);

        Assert.Equal("Pho ga", Assert.Single(page.Data).Name);
        Assert.Equal(2, page.PageInfo.TotalCount);
        // No restaurant is Rural, so the same request then finds nothing.
        request.AddressType = AddressType.Rural;
        Assert.Empty((await host.Get<IProductService>().GetAll(request)).Data);
    }

    [Fact]
    public async Task ProductTypes_AreStored_AndAllListed()
    {
        using var host = new TestHost();
        await host.Get<IProductTypeService>().AddAsync(new CreateProductTypeRequest { Name = "Noodles" });
        await host.Get<IProductTypeService>().AddAsync(new CreateProductTypeRequest { Name = "Drinks" });

        // GetAll returns a query, so the test sorts and runs it itself.
        var names = await host.Get<IProductTypeService>().GetAll().Select(x => x.Name).OrderBy(x => x).ToListAsync();

        Assert.Equal(new[] { "Drinks", "Noodles" }, names);
    }
}
