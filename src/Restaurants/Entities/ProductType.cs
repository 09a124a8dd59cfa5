/*
 * Defines a product type that groups products, each Product pointing back to it through
 * ProductTypeId, with an EF Core configuration keyed on Id.
 */
using Core.Bases;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Collections.Generic;

namespace Infrastructure.Modules.Restaurants.Entities
{
    public class ProductType : BaseEntity
    {
        public string Name { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// The shown services never Include this list, so their queries return product types
        /// without it loaded.
        /// </summary>
        public List<Product> Products { get; set; }
    }
    public class ProductTypeConfiguration : IEntityTypeConfiguration<ProductType>
    {
        public void Configure(EntityTypeBuilder<ProductType> builder)
        {
            builder.HasKey(x => x.Id);
        }
    }
}
