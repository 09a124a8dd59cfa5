/*
 * Maps a shipper registration application, keyed on Id. Status starts false;
 * RegisterShipperService.ChangeStatusAsync sets it to true and creates a User from the
 * application.
 */
using Core.Bases;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Modules.Register.Entities;

public class RegisterShipper : BaseEntity
{
    public string EmailAddress { get; set; }
    public string FullName { get; set; }
    public string PhoneNumber { get; set; }
    public string PasswordHash { get; set; }
    public bool Status { get; set; }
}

public class RegisterShipperConfiguration : IEntityTypeConfiguration<RegisterShipper>
{
    public void Configure(EntityTypeBuilder<RegisterShipper> builder)
    {
        builder.HasKey(x => x.Id);
    }
}
