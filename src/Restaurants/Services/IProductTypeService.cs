/*
 * Adds product categories and exposes them as a query, so callers filter, sort or materialize it
 * themselves.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Restaurants.Requests;

namespace Infrastructure.Modules.Restaurants.Services
{
    public interface IProductTypeService
    {
        Task<ProductType> AddAsync(CreateProductTypeRequest request);
        IQueryable<ProductType> GetAll();
    }
}
