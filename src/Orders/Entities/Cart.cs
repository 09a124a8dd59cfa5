/*
 * Maps a user's cart line, which holds a quantity of one product. Its key on both ids lets
 * CartService find an existing line and merge repeat additions into it.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Users.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace Infrastructure.Modules.Orders.Entities
{
    public class Cart
    {
        [ForeignKey(nameof(User))] public Guid UserId { get; set; }
        [ForeignKey(nameof(Product))] public Guid ProductId { get; set; }
        public int? Amount { get; set; }

        public User User { get; set; }
        public Product Product { get; set; }
    }

    public class CartConfiguration : IEntityTypeConfiguration<Cart>
    {
        public void Configure(EntityTypeBuilder<Cart> builder)
        {
            // The composite key allows at most one row per product per user.
            builder.HasKey(x => new { x.ProductId, x.UserId });
        }
    }
}
