/*
 * Defines a menu category that belongs to one restaurant and can be hidden, plus its EF Core
 * configuration, which makes Id the key.
 */
using Core.Bases;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Infrastructure.Modules.Restaurants.Entities
{
    public class Category : BaseEntity
    {
        public string Name { get; set; }
        [ForeignKey("Restaurant")]
        public Guid RestaurantId { get; set; }
        public Restaurant Restaurant { get; set; }
        /// <summary>
        /// New categories start with this set to true; a caller must set it to false to hide one.
        /// </summary>
        public bool IsShow { get; set; } = true;
    }
    public class CategoryConfiguration : IEntityTypeConfiguration<Category>
    {
        public void Configure(EntityTypeBuilder<Category> builder)
        {
            builder.HasKey(x => x.Id);
        }
    }
}
