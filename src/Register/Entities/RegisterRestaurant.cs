/*
 * Maps a restaurant registration application, keyed on Id. It holds the restaurant's name, address
 * and address type, the applicant's contact details and a Status flag.
 */
using Core.Bases;
using Infrastructure.Modules.Restaurants.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Modules.Register.Entities
{
    public class RegisterRestaurant : BaseEntity
    {
        public string RestaurantName { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Nullable, so an application may leave the address type unset.
        /// </summary>
        public AddressType? AddressType { get; set; }
        public string EmailAddress { get; set; }
        public string FullName { get; set; }
        public string PhoneNumber { get; set; }
        public bool Status { get; set; }
    }

    public class RegisterRestaurantConfiguration : IEntityTypeConfiguration<RegisterRestaurant>
    {
        public void Configure(EntityTypeBuilder<RegisterRestaurant> builder)
        {
            builder.HasKey(x => x.Id);
        }
    }
}
