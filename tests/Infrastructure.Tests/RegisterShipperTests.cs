/*
 * Tests the shipper registration service through TestHost. Registrations are stored unapproved
 * with the fields given, PasswordHash included as passed; listing searches names, filters by
 * status, sorts and pages; approving ids sets their status and creates a shipper-role user from
 * the registration, only once even when the same id is approved twice.
 */
using Infrastructure.Modules.Register.Requests;
using Infrastructure.Modules.Register.Services;
using Infrastructure.Modules.Users.Entities;
using Infrastructure.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Tests;

public class RegisterShipperTests
{
    /// <summary>
    /// Builds every field from the name: the email is the lower-cased name at a fixed domain and
    /// PasswordHash is the name with a prefix, so each field can be checked.
    /// </summary>
    private static Task<Modules.Register.Entities.RegisterShipper> Register(TestHost host, string name) =>
        host.Get<IRegisterShipperService>().AddAsync(new CreateRegisterShipperRequest
        {
            FullName = name, EmailAddress = $"{name.ToLower()}@ship.example", PhoneNumber = "0911111111", PasswordHash = "hash-" + name
        });

    [Fact]
    public async Task AddAsync_StoresTheRegistrationUnapproved()
    {
        using var host = new TestHost();
        var added = await Register(host, "Minh");

        var stored = Assert.Single((await host.Get<IRegisterShipperService>().GetAllAsync(new GetRegisterShipperRequest())).Data);
        // Status false means a new registration starts unapproved; PasswordHash is stored as
        // given, not hashed again.
        Assert.Equal((added.Id, "minh@ship.example", "Minh", "0911111111", "hash-Minh", false),
            (stored.Id, stored.EmailAddress, stored.FullName, stored.PhoneNumber, stored.PasswordHash, stored.Status));
    }

    [Fact]
    public async Task GetAllAsync_SearchesFiltersSortsAndPages()
    {
        using var host = new TestHost();
        foreach (var name in new[] { "Minh", "Mai", "Tuan", "Mo" })
            await Register(host, name);
        // One name containing M is approved directly in the database, so the Status filter has
        // something to drop.
        await host.Get<ApplicationDbContext>().Set<Modules.Register.Entities.RegisterShipper>().Where(x => x.FullName == "Mo")
            .ExecuteUpdateAsync(s => s.SetProperty(x => x.Status, true));

        // Trace: three of the four names contain M; Status false drops the approved one, leaving
        // two, which TotalCount gives; FullName descending with PageSize 1 keeps the later of the
        // two alphabetically.
        var request = new GetRegisterShipperRequest { SearchContent = "M", Status = false, OrderByQuery = "FullName desc", PageSize = 1 };
        var page = await host.Get<IRegisterShipperService>().GetAllAsync(request);

        Assert.Equal("Minh", Assert.Single(page.Data).FullName);
        Assert.Equal(2, page.PageInfo.TotalCount);
    }

    [Fact]
    public async Task ChangeStatusAsync_ApprovesTheGivenIds_AndMakesShipperAccounts()
    {
        using var host = new TestHost();
        var minh = await Register(host, "Minh");
        await Register(host, "Tuan");

        await host.Get<IRegisterShipperService>().ChangeStatusAsync(new ChangeStatusRegisterShipperRequest { Ids = new() { minh.Id } });
        // The same id is approved a second time; the single shipper user found below shows no
        // second account is made.
        await host.Get<IRegisterShipperService>().ChangeStatusAsync(new ChangeStatusRegisterShipperRequest { Ids = new() { minh.Id } });

        var all = (await host.Get<IRegisterShipperService>().GetAllAsync(new GetRegisterShipperRequest())).Data;
        Assert.Equal(new[] { ("Minh", true), ("Tuan", false) }, all.Select(x => (x.FullName, x.Status)).OrderBy(x => x.FullName));
        // SingleAsync would throw if approval had created more than one shipper user.
        var user = await host.Get<ApplicationDbContext>().Set<User>().Include(x => x.Role).SingleAsync(x => x.Role.Name == "Shipper");
        // The user takes every field from the registration, with PasswordHash copied unchanged, as
        // the RegisterShipper to User map does.
        Assert.Equal(("minh@ship.example", "Minh", "0911111111", "hash-Minh", Role.ShipperRoleId),
            (user.EmailAddress, user.FullName, user.PhoneNumber, user.PasswordHash, user.RoleId));
    }
}
