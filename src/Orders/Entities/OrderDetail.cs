/*
 * Maps one product line of an order and the quantity ordered; OrderService creates one line from
 * each cart row.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace Infrastructure.Modules.Orders.Entities;

public class OrderDetail
{
    [ForeignKey(nameof(Order))] public Guid OrderId { get; set; }
    [ForeignKey(nameof(Product))] public Guid ProductId { get; set; }
    public int? Amount { get; set; }

    public Order Order { get; set; }
    public Product Product { get; set; }
}

public class OrderDetailConfiguration : IEntityTypeConfiguration<OrderDetail>
{
    public void Configure(EntityTypeBuilder<OrderDetail> builder)
    {
        // The composite key allows one line per product within an order.
        builder.HasKey(x => new { x.OrderId, x.ProductId });
    }
}
