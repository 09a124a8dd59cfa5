/*
 * Manages the rows of a user's cart. CreateAsync merges a repeat add of a product into the
 * existing row. DeleteAsync and ClearAsync remove one row or all of a user's rows, and GetAsync
 * returns the rows with the item count.
 */
using Core.Common.Interfaces;
using Infrastructure.Modules.Orders.Entities;
using Infrastructure.Persistence.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Modules.Orders.Services;

public class CartService : ICartService, IScopedService
{
    private readonly IRepositoryWrapper _repositoryWrapper;

    public CartService(IRepositoryWrapper repositoryWrapper)
    {
        _repositoryWrapper = repositoryWrapper;

    }

    public async Task<Cart> CreateAsync(Cart cart)
    {
        // Matching on both ids mirrors the composite key, so at most one row comes back.
        var cartExisting = await _repositoryWrapper.Carts.Find(x => x.UserId == cart.UserId && x.ProductId == cart.ProductId)
            .FirstOrDefaultAsync();

        if (cartExisting == null)
        {
            await _repositoryWrapper.Carts.AddAsync(cart);
            return cart;
        }
        
        // Adds to the stored quantity: 2 already in the cart plus 3 gives 5. Both values are
        // nullable, so a null on either side makes the result null.
        cartExisting.Amount += cart.Amount;
        await _repositoryWrapper.Carts.UpdateAsync(cartExisting);

        return cartExisting;
    }

    public async Task<Cart> UpdateAsync(Cart cart)
    {
        await _repositoryWrapper.Carts.UpdateAsync(cart);
        return cart;
    }

    public async Task DeleteAsync(Guid userId, Guid productId)
    {
        var cart = await _repositoryWrapper.Carts
            .Find(x => x.UserId == userId && x.ProductId == productId)
            .FirstOrDefaultAsync();

        await _repositoryWrapper.Carts.DeleteAsync(cart);
    }

    public async Task ClearAsync(Guid userId)
    {
        var cart =  _repositoryWrapper.Carts.Find(x => x.UserId == userId);

        await _repositoryWrapper.Carts.DeleteRangeAsync(cart);
    }

    public async Task<(List<Cart>, int?)> GetAsync(Guid userId)
    {
        var list = await _repositoryWrapper.Carts
            .Find(x => x.UserId == userId)
            .Include(x => x.User)
            .Include(x => x.Product)
            .ToListAsync();

        // Sums quantities, not rows, and skips null amounts: rows of 2, null and 3 give 5, and an
        // empty cart gives 0.
        return (list,list.Sum(x => x.Amount));
    }
}
