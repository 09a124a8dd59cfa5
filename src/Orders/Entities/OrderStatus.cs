/*
 * States of an order; the tests expect new orders to be Processing.
 */
namespace Infrastructure.Modules.Orders.Entities;

public enum OrderStatus
{
    Processing
}
