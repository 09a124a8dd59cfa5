/*
 * Turns a user's cart into an order and loads one order by id.
 */
using Infrastructure.Modules.Orders.Entities;
using Infrastructure.Modules.Orders.Requests;

namespace Infrastructure.Modules.Orders.Services;

public interface IOrderService
{
    Task<Order> CreateAsync(CreateOrderRequest request, Guid userId);
    Task<Order> GetDetail(Guid orderId);
}
