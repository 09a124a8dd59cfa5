/*
 * Kinds of area a restaurant lies in, used as a listing filter.
 */
namespace Infrastructure.Modules.Restaurants.Entities
{
    public enum AddressType
    {
        Urban,
        Suburban,
        Rural
    }
}
