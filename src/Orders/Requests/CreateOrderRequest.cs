/*
 * Delivery details sent to place an order, mapped onto a new Order.
 */
namespace Infrastructure.Modules.Orders.Requests;

public class CreateOrderRequest
{
    public string Address { get; set; }
    public string PhoneNumber { get; set; }
    public string Note { get; set; }
}
