/*
 * Adds optional product-list filters to the paging fields, and ProductService.GetAll skips each
 * filter that is left null.
 */
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Utilities;
using System;

namespace Infrastructure.Modules.Restaurants.Requests
{
    public class GetProductRequest : PaginationRequest
    {
        public AddressType? AddressType { get; set; }
        public Guid? RestaurantId { get; set; }
    }
}
