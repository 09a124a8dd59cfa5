/*
 * Defines a restaurant owned by one user and holding its categories and products, with an EF Core
 * configuration keyed on Id.
 */
using Core.Bases;
using Infrastructure.Modules.Users.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Infrastructure.Modules.Restaurants.Entities
{
    public class Restaurant : BaseEntity
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string Banner { get; set; }
        /// <summary>
        /// New restaurants start active, and UpdateRestaurantRequest carries IsActive so an update
        /// can change it.
        /// </summary>
        public bool IsActive { get; set; } = true;
        [ForeignKey("User")]
        public Guid UserId { get; set; }
        /// <summary>
        /// Null means no address type is set, so the service list filters leave out such
        /// restaurants whenever a type is asked for.
        /// </summary>
        public AddressType? AddressType { get; set; }
        public User User { get; set; }
        public List<Category> Categories { get; set; }
        public List<Product> Products { get; set; }
    }
    public class RestaurantConfiguration : IEntityTypeConfiguration<Restaurant>
    {
        public void Configure(EntityTypeBuilder<Restaurant> builder)
        {
            builder.HasKey(x => x.Id);
        }
    }
}
