/*
 * Exercises the cart and order services through TestHost, whose helpers add restaurants and
 * products and whose Get resolves services. Cart tests check that adding the same product twice
 * merges into one line, that GetAsync totals amounts across lines, and that update, delete and
 * clear touch only the named user's lines. The order test checks that an order is built from the
 * cart's lines, priced with a fixed extra amount, stored with its contact fields, and leaves the
 * cart empty.
 */
using Infrastructure.Modules.Orders.Entities;
using Infrastructure.Modules.Orders.Requests;
using Infrastructure.Modules.Orders.Services;

namespace Infrastructure.Tests;

public class CartOrderTests
{
    [Fact]
    public async Task CreateAsync_MergesTheSameProduct_AndGetAsyncSumsTheAmounts()
    {
        using var host = new TestHost();
        var restaurant = await host.AddRestaurantAsync("Pho 24");
        var pho = await host.AddProductAsync(restaurant.UserId, "Pho bo", 45000);
        var tea = await host.AddProductAsync(restaurant.UserId, "Tra da", 5000);

        // Two lines for the same product and one for another: the first two merge, giving 3 for
        // that product and 4 for the other, 7 in all over 2 lines.
        await host.Get<ICartService>().CreateAsync(new Cart { UserId = restaurant.UserId, ProductId = pho.Id, Amount = 2 });
        await host.Get<ICartService>().CreateAsync(new Cart { UserId = restaurant.UserId, ProductId = pho.Id, Amount = 1 });
        await host.Get<ICartService>().CreateAsync(new Cart { UserId = restaurant.UserId, ProductId = tea.Id, Amount = 4 });
        var (lines, amount) = await host.Get<ICartService>().GetAsync(restaurant.UserId);

        Assert.Equal(7, amount);
        Assert.Equal(2, lines.Count);
        var phoLine = lines.Single(x => x.ProductId == pho.Id);
        // The merged line comes back with its Product and User navigations loaded.
        Assert.Equal((3, "Pho bo", "Lan Nguyen"), (phoLine.Amount, phoLine.Product.Name, phoLine.User.FullName));
    }

    [Fact]
    public async Task UpdateDeleteAndClear_ChangeOnlyTheirLines()
    {
        using var host = new TestHost();
        var owner = (await host.AddRestaurantAsync("Pho 24")).UserId;
        var other = (await host.AddRestaurantAsync("Pho Hoa")).UserId;
        var pho = await host.AddProductAsync(owner, "Pho bo", 45000);
        var tea = await host.AddProductAsync(owner, "Tra da", 5000);
        // Two lines for the owner and one for the other user on the same product, so a change
        // leaking across users would show in the last check.
        foreach (var line in new[] { (owner, pho), (owner, tea), (other, pho) })
            await host.Get<ICartService>().CreateAsync(new Cart { UserId = line.Item1, ProductId = line.Item2.Id, Amount = 1 });

        // A fresh Cart object with the same user and product replaces the stored amount 1 with 5.
        await host.Get<ICartService>().UpdateAsync(new Cart { UserId = owner, ProductId = pho.Id, Amount = 5 });
        await host.Get<ICartService>().DeleteAsync(owner, tea.Id);
        var (lines, amount) = await host.Get<ICartService>().GetAsync(owner);
        // With the second product deleted, one line remains and the total amount equals its 5.
        Assert.Equal((pho.Id, 5), (Assert.Single(lines).ProductId, amount));

        await host.Get<ICartService>().ClearAsync(owner);
        Assert.Empty((await host.Get<ICartService>().GetAsync(owner)).Item1);
        // Clearing the owner's cart leaves the other user's line in place.
        Assert.Single((await host.Get<ICartService>().GetAsync(other)).Item1);
    }

    [Fact]
    public async Task CreateAsync_MakesTheOrderFromTheCart_AndEmptiesIt()
    {
        using var host = new TestHost();
        var user = (await host.AddRestaurantAsync("Pho 24")).UserId;
        var pho = await host.AddProductAsync(user, "Pho bo", 45000);
        var tea = await host.AddProductAsync(user, "Tra da", 5000);
        await host.Get<ICartService>().CreateAsync(new Cart { UserId = user, ProductId = pho.Id, Amount = 2 });
        await host.Get<ICartService>().CreateAsync(new Cart { UserId = user, ProductId = tea.Id, Amount = 3 });

        var request = new CreateOrderRequest { Address = "1 Le Loi", PhoneNumber = "0900000000", Note = "No onions" };
        var order = await host.Get<IOrderService>().CreateAsync(request, user);

        // The lines give 2 x 45000 + 3 x 5000 = 105000; the expected total adds 10000 more,
        // 115000.
        Assert.Equal(2 * 45000 + 3 * 5000 + 10000, order.Total);
        // Placing the order empties the cart.
        Assert.Empty((await host.Get<ICartService>().GetAsync(user)).Item1);
        var stored = await host.Get<IOrderService>().GetDetail(order.Id);
        // The order reloaded through GetDetail keeps the request's fields and the user id, and
        // starts as Processing.
        Assert.Equal((user, "1 Le Loi", "0900000000", "No onions", OrderStatus.Processing),
            (stored.UserId, stored.Address, stored.PhoneNumber, stored.Note, stored.OrderStatus));
        // Details are sorted by amount, 2 before 3, so the check does not depend on stored order;
        // a null Amount counts as 0 here and would fail the match.
        Assert.Equal(new[] { (pho.Id, 2), (tea.Id, 3) },
            order.OrderDetails.Select(x => (x.ProductId, x.Amount ?? 0)).OrderBy(x => x.Item2));
        // An unknown id gives null rather than an exception.
        Assert.Null(await host.Get<IOrderService>().GetDetail(Guid.NewGuid()));
    }
}
