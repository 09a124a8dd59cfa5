/*
 * Turns a user's cart into an order and reads orders back. CreateAsync maps the delivery fields,
 * prices the cart rows, copies each row into a detail line, then deletes the cart rows and adds
 * the order.
 */
using AutoMapper;
using Core.Common.Interfaces;
using Infrastructure.Modules.Orders.Entities;
using Infrastructure.Modules.Orders.Requests;
using Infrastructure.Persistence.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Modules.Orders.Services;

public class OrderService : IOrderService, IScopedService
{
    private readonly IRepositoryWrapper _repositoryWrapper;
    private readonly IMapper _mapper;

    public OrderService(IRepositoryWrapper repositoryWrapper, IMapper mapper)
    {
        _repositoryWrapper = repositoryWrapper;
        _mapper = mapper;
    }

    public async Task<Order> CreateAsync(CreateOrderRequest request, Guid userId)
    {
        var carts = _repositoryWrapper.Carts.Find(x => x.UserId == userId)
            .Include(x => x.Product);

        var order = _mapper.Map<Order>(request);
        order.UserId = userId;
        // With 2 items at 20000 and 1 at 15000, this gives 55000 plus the default 10000 fee, or
        // 65000.
        order.Total = carts.Sum(x => x.Product.Price * x.Amount) + order.ShippingFee;

        order.OrderDetails = new List<OrderDetail>();
        // Enumerating the query runs it again, separately from the Sum above.
        foreach (var x in carts)
        {
            var detail = new OrderDetail()
            {
                Amount = x.Amount,
                ProductId = x.ProductId
            };
            order.OrderDetails.Add(detail);
        }

        await _repositoryWrapper.Carts.DeleteRangeAsync(carts);
        await _repositoryWrapper.Orders.AddAsync(order);

        return order;
    }

    public async Task<Order> GetDetail(Guid orderId)
    {
        // Returns null for an unknown id; detail lines and creator are not loaded.
        return await _repositoryWrapper.Orders.Find(x => x.Id == orderId).FirstOrDefaultAsync();
    }
}
