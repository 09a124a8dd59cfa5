using Core.Bases;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Collections.Generic;

namespace Infrastructure.Modules.Users.Entities
{
    /// <summary>
    /// A named user role; each user points to exactly one role.
    /// </summary>
    public class Role : BaseEntity
    {
        public string Name { get; set; }
        public List<User> Users { get; set; }
    }
    public class RoleConfiguration : IEntityTypeConfiguration<Role>
    {
        public void Configure(EntityTypeBuilder<Role> builder)
        {
            builder.HasKey(x => x.Id);
            // A role must have a name before it can be saved.
            builder.Property(x => x.Name).IsRequired();
        }
    }
}
