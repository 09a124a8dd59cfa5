/*
 * Ids of the restaurant applications to change, given as strings rather than Guids.
 */
namespace Infrastructure.Modules.Register.Requests
{
    public class ChangeStatusRegisterRestaurantRequest
    {
        public List<string> Ids { get; set; }
    }
}
