/*
 * Carries the name for a new product type, mapped onto ProductType.
 */
namespace Infrastructure.Modules.Restaurants.Requests
{
    public class CreateProductTypeRequest
    {
        public string Name { get; set; }
    }
}
