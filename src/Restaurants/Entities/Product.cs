/*
 * Defines a product sold by one restaurant and classed under one product type, with an EF Core
 * configuration that keys it on Id.
 */
using Core.Bases;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Infrastructure.Modules.Restaurants.Entities
{
    public class Product : BaseEntity
    {
        public string Name { get; set; }
        /// <summary>
        /// This is nullable here although CreateProductRequest always sends a number, so rows can
        /// exist without a price.
        /// </summary>
        public double? Price { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Holds the string that IStorageService.SaveFileAsync returns for the uploaded file in
        /// ProductService.AddAsync.
        /// </summary>
        public string Image { get; set; }
        [ForeignKey("ProductType")]
        public Guid ProductTypeId { get; set; }
        [ForeignKey("Restaurant")]
        public Guid RestaurantId { get; set; }
        public Restaurant Restaurant { get; set; }
        public ProductType ProductType { get; set; }
    }
    public class ProductConfiguration : IEntityTypeConfiguration<Product>
    {
        public void Configure(EntityTypeBuilder<Product> builder)
        {
            builder.HasKey(x => x.Id);
        }
    }
}
