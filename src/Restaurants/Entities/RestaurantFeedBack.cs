/*
 * Maps a user's feedback on a product: its text and a like flag. Foreign keys link it to the
 * product and to the user, and the ProductFeedBackConfiguration class sets its key.
 */
using Core.Bases;
using Infrastructure.Modules.Users.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace Infrastructure.Modules.Restaurants.Entities
{
    public class RestaurantFeedBack : BaseEntity
    {
        public string Content { get; set; }
        public bool IsLike { get; set; }

        [ForeignKey(nameof(Product))]
        public Guid ProductId { get; set; }

        [ForeignKey(nameof(User))]
        public Guid UserId { get; set; }

        public Product Product { get; set; }
        public User User { get; set; }
    }

    public class ProductFeedBackConfiguration : IEntityTypeConfiguration<RestaurantFeedBack>
    {
        public void Configure(EntityTypeBuilder<RestaurantFeedBack> builder)
        {
            // Keyed on Id only, so nothing here stops one user from leaving several feedback rows
            // for the same product.
            builder.HasKey(x => x.Id);
        }
    }
}
