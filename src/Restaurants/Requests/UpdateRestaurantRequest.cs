/*
 * Carries the restaurant fields that RestaurantService.UpdateAsync maps onto an existing
 * restaurant.
 */
namespace Infrastructure.Modules.Restaurants.Requests
{
    public class UpdateRestaurantRequest
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public bool IsActive { get; set; }
        public string Banner { get; set; }
    }
}
