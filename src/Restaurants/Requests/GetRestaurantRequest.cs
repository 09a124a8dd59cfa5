/*
 * Adds an optional address-type filter to paging, and RestaurantService.GetAllAsync ignores it
 * when it is null.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Utilities;

namespace Infrastructure.Modules.Restaurants.Requests
{
    public class GetRestaurantRequest : PaginationRequest
    {
        public AddressType? AddressType { get; set; }
    }
}
