/*
 * Adds a product to the restaurant owned by the given user, lists products with filters and
 * paging, and loads one with its restaurant and type.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Restaurants.Requests;
using Infrastructure.Utilities;

namespace Infrastructure.Modules.Restaurants.Services
{
    public interface IProductService
    {
        Task<Product> AddAsync(CreateProductRequest request, Guid userId);
        Task<PaginationResponse<Product>> GetAll(GetProductRequest request);
        Task<Product> GetDetail(Guid productId);
    }
}
