/*
 * Tests the restaurant service through TestHost. Creating a restaurant also creates its owner user
 * with the restaurant role and a BCrypt hash of the password; detail loads owner and products;
 * listing filters, sorts and pages; update and delete return null on success and a not-found key
 * for a missing id.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Restaurants.Requests;
using Infrastructure.Modules.Restaurants.Services;
using Infrastructure.Modules.Users.Entities;
using Infrastructure.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Tests;

public class RestaurantTests
{
    [Fact]
    public async Task CreateAsync_StoresOwnerWithHashedPassword_AndDetailLoadsOwnerAndProducts()
    {
        using var host = new TestHost();
        var restaurant = await host.AddRestaurantAsync("Pho 24", "lan@test.example");
        await host.AddProductAsync(restaurant.UserId, "Pho bo", 45000);

        var detail = await host.Get<IRestaurantService>().GetDetailAsync(restaurant.Id);

        Assert.Equal("Pho 24", detail.Name);
        Assert.Equal("lan@test.example", detail.User.EmailAddress);
        Assert.Equal(Role.RestaurantRoleId, detail.User.RoleId);
        // Verify succeeds, so the stored value is a BCrypt hash of that password, made by the user
        // map.
        Assert.True(BCrypt.Net.BCrypt.Verify("secret-123", detail.User.PasswordHash));
        Assert.Equal("Pho bo", Assert.Single(detail.Products).Name);
        Assert.Null(await host.Get<IRestaurantService>().GetDetailAsync(Guid.NewGuid()));
    }

    [Fact]
    public async Task GetAllAsync_FiltersByAddressTypeAndSearchText_SortsAndPages()
    {
        using var host = new TestHost();
        foreach (var name in new[] { "Pho 24", "Pho Hoa", "Pho Ga", "Banh Mi" })
            await host.AddRestaurantAsync(name);
        // Three restaurants become Urban; the one left out also contains Pho, so the address
        // filter must drop it.
        await host.Get<ApplicationDbContext>().Set<Restaurant>().Where(x => x.Name != "Pho Ga")
            .ExecuteUpdateAsync(s => s.SetProperty(x => x.AddressType, AddressType.Urban));

        // Trace: Urban and containing Pho leaves two; Name desc orders them, and page 2 of size 1
        // skips one and holds the other, the alphabetically first.
        var request = new GetRestaurantRequest
        {
            AddressType = AddressType.Urban, SearchContent = "Pho", OrderByQuery = "Name desc", Current = 2, PageSize = 1
        };
        var page = await host.Get<IRestaurantService>().GetAllAsync(request);

        Assert.Equal("Pho 24", Assert.Single(page.Data).Name);
        Assert.Equal(2, page.PageInfo.TotalCount);
        Assert.Equal(2, page.PageInfo.CurrentPage);
    }

    [Fact]
    public async Task UpdateAndDelete_ChangeTheStoredRow_OrGiveTheNotFoundKey()
    {
        using var host = new TestHost();
        var restaurant = await host.AddRestaurantAsync("Pho 24");
        // IsActive false checks that a false value is written, not skipped.
        var update = new UpdateRestaurantRequest { Name = "Pho 25", Address = "25 Le Loi", IsActive = false };

        var (updated, message) = await host.Get<IRestaurantService>().UpdateAsync(restaurant.Id, update);
        Assert.Null(message);
        var stored = await host.Get<IRestaurantService>().GetDetailAsync(restaurant.Id);
        Assert.Equal(("Pho 25", "25 Le Loi", false), (stored.Name, stored.Address, stored.IsActive));
        // An unknown id gives no entity and the not-found message key.
        Assert.Equal((null, "Mes.Restaurants.Id.NotFound"), await host.Get<IRestaurantService>().UpdateAsync(Guid.NewGuid(), update));

        Assert.Null(await host.Get<IRestaurantService>().DeleteAsync(restaurant.Id));
        // After delete, detail gives null, and deleting again gives the not-found key.
        Assert.Null(await host.Get<IRestaurantService>().GetDetailAsync(restaurant.Id));
        Assert.Equal("Mes.Restaurants.Id.NotFound", await host.Get<IRestaurantService>().DeleteAsync(restaurant.Id));
    }
}
