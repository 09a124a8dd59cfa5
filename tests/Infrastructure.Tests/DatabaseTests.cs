/*
 * Checks the migrations against the model: every entity type's table is listed in SQLite's
 * sqlite_master, the model has 12 entity types, and exactly two roles are seeded with their fixed
 * ids.
 */
using Infrastructure.Modules.Users.Entities;
using Infrastructure.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Tests;

public class DatabaseTests
{
    [Fact]
    public async Task Migrate_CreatesEveryConfiguredTable_AndSeedsTheTwoRoles()
    {
        using var host = new TestHost();
        var db = host.Get<ApplicationDbContext>();

        // The column is aliased Value because SqlQueryRaw for a scalar type reads the single
        // column of that name.
        var tables = await db.Database
            .SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE type = 'table'").ToListAsync();
        foreach (var entity in db.Model.GetEntityTypes())
            Assert.Contains(entity.GetTableName(), tables);
        // Adding or removing an entity type needs this count changed too.
        Assert.Equal(12, db.Model.GetEntityTypes().Count());

        var roles = await db.Set<Role>().OrderBy(x => x.Name).ToListAsync();
        Assert.Equal(new[] { "Restaurant", "Shipper" }, roles.Select(x => x.Name));
        Assert.Equal(new[] { Role.RestaurantRoleId, Role.ShipperRoleId }, roles.Select(x => x.Id));
    }
}
