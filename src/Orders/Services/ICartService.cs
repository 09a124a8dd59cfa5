/*
 * Per-user cart of product lines; GetAsync returns the lines with the sum of their amounts.
 */
using Infrastructure.Modules.Orders.Entities;

namespace Infrastructure.Modules.Orders.Services;

public interface ICartService
{
    Task<Cart> CreateAsync(Cart cart);
    Task<Cart> UpdateAsync(Cart cart);
    Task DeleteAsync(Guid userId, Guid productId);
    Task ClearAsync(Guid userId);
    Task<(List<Cart>, int?)> GetAsync(Guid userId);
}
