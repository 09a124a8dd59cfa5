/*
 * Defines a user role with its member users and two fixed role ids, plus an EF Core configuration
 * that keys roles on Id and requires Name.
 */
using Core.Bases;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Collections.Generic;

namespace Infrastructure.Modules.Users.Entities
{
    public class Role : BaseEntity
    {
        // The ids of the roles that the init migration seeds.
        public static readonly Guid RestaurantRoleId = new("6c1a3f4e-2b7d-4e0a-9f31-8d5b2c7e1a01");
        /// <summary>
        /// Being static readonly, these ids are fixed for the process, shared by every Role
        /// instance and not mapped as columns.
        /// </summary>
        public static readonly Guid ShipperRoleId = new("6c1a3f4e-2b7d-4e0a-9f31-8d5b2c7e1a02");
        public string Name { get; set; }
        public List<User> Users { get; set; }
    }
    public class RoleConfiguration : IEntityTypeConfiguration<Role>
    {
        public void Configure(EntityTypeBuilder<Role> builder)
        {
            builder.HasKey(x => x.Id);
            builder.Property(x => x.Name).IsRequired();
        }
    }
}
