/*
 * Maps a placed order: delivery details, its creator, its detail lines and its totals. A new order
 * starts as Processing with a shipping fee of 10000, which OrderService adds into Total.
 */
using Core.Bases;
using Infrastructure.Modules.Users.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace Infrastructure.Modules.Orders.Entities;

public class Order : BaseEntity
{
    [ForeignKey(nameof(Creator))] public Guid UserId { get; set; } 
    /// <summary>
    /// No foreign key or navigation is declared for the shipper, so nothing here links this id to
    /// another entity.
    /// </summary>
    public Guid ShipperId { get; set; }
    public string Address { get; set; }
    public string PhoneNumber { get; set; }
    public string Note { get; set; }
    public double? Total { get; set; }
    public long ShippingFee { get; set; } = 10000;
    public OrderStatus? OrderStatus { get; set; } = Entities.OrderStatus.Processing;

    public User Creator { get; set; }
    public List<OrderDetail> OrderDetails { get; set; }
}

public class OrderConfiguration : IEntityTypeConfiguration<Order>
{
    public void Configure(EntityTypeBuilder<Order> builder)
    {
        builder.HasKey(x => x.Id);
    }
}
