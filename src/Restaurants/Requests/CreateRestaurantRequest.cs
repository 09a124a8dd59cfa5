/*
 * Carries a new restaurant's name, address and banner together with a nested CreateUserRequest.
 */
using Infrastructure.Modules.Users.Requests;

namespace Infrastructure.Modules.Restaurants.Requests
{
    public class CreateRestaurantRequest
    {
        public CreateUserRequest User { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Banner { get; set; }
    }
}
