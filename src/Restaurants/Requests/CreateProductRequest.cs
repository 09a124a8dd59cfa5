/*
 * Carries the fields for a new product; ProductService stores the uploaded Image file and puts the
 * returned string on the product.
 */
using Microsoft.AspNetCore.Http;
using System;

namespace Infrastructure.Modules.Restaurants.Requests
{
    public class CreateProductRequest
    {
        public string Name { get; set; }
        public double Price { get; set; }
        public string Description { get; set; }
        public IFormFile Image { get; set; }
        public Guid ProductTypeId { get; set; }
    }
}
