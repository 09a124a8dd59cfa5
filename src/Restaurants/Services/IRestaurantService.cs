/*
 * Restaurant operations. Update and delete report failure through the returned string, which the
 * tests show is null on success and a message key for a missing id; GetDetailAsync gives null when
 * nothing matches.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Restaurants.Requests;
using Infrastructure.Utilities;

namespace Infrastructure.Modules.Restaurants.Services
{
    public interface IRestaurantService
    {
        Task<Restaurant> GetDetailAsync(Guid restaurantId);
        Task<PaginationResponse<Restaurant>> GetAllAsync(GetRestaurantRequest request);
        Task<Restaurant> CreateAsync(CreateRestaurantRequest request);
        Task<(Restaurant, string)> UpdateAsync(Guid restaurantId, UpdateRestaurantRequest request);
        Task<string> DeleteAsync(Guid restaurantId);
    }
}
