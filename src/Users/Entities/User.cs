/*
 * Defines a user account linked to one role. Its EF Core configuration keys it on Id, requires the
 * email, password hash and full name, and sets up the one-to-many link from Role.Users.
 */
using Core.Bases;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Infrastructure.Modules.Users.Entities
{
    public class User : BaseEntity
    {
        public string EmailAddress { get; set; }
        public string Avatar { get; set; }
        /// <summary>
        /// When Newtonsoft.Json serializes a User, JsonIgnore leaves out this member and the other
        /// marked ones: the password hash, the code and its expiry.
        /// </summary>
        [JsonIgnore]
        public Guid ExternalId { get; set; }
        [JsonIgnore]
        public string PasswordHash { get; set; }
        public string FullName { get; set; }
        public string PhoneNumber { get; set; }
        [ForeignKey("Role")]
        public Guid RoleId { get; set; }
        [JsonIgnore]
        public string Code { get; set; }
        [JsonIgnore]
        public DateTime? CodeExpires { get; set; }
        /// <summary>
        /// New users start active.
        /// </summary>
        public bool IsActive { get; set; } = true;
        public Role Role { get; set; }
    }
    public class UserConfigurations : IEntityTypeConfiguration<User>
    {
        public void Configure(EntityTypeBuilder<User> builder)
        {
            builder.HasKey(x => x.Id);
            builder.Property(x => x.EmailAddress).IsRequired();
            builder.Property(x => x.PasswordHash).IsRequired();
            builder.Property(x => x.FullName).IsRequired();
            builder.HasOne(x => x.Role).WithMany(x => x.Users).HasForeignKey(x => x.RoleId);
        }
    }
}
