/*
 * Input for a restaurant registration application. It carries the same fields as
 * RegisterRestaurant, apart from Status and the key.
 */
using Infrastructure.Modules.Restaurants.Entities;

namespace Infrastructure.Modules.Register.Requests;

public class CreateRegisterRestaurantRequest
{
    public string RestaurantName { get; set; }
    public string Address { get; set; }
    public AddressType? AddressType { get; set; }
    public string EmailAddress { get; set; }
    public string FullName { get; set; }
    public string PhoneNumber { get; set; }
}
