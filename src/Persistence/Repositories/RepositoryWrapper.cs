/*
 * Gathers one repository per entity over the single context handed in, which the registration
 * makes scoped, so every repository within a scope shares one change tracker. Since each write
 * saves the whole context, a save through one repository also commits changes pending through
 * another.
 */
using Infrastructure.Modules.Orders.Entities;
using Infrastructure.Modules.Register.Entities;
using Infrastructure.Modules.Restaurants.Entities;
using Infrastructure.Modules.Users.Entities;
using Infrastructure.Persistence.Contexts;

namespace Infrastructure.Persistence.Repositories
{
    public interface IRepositoryWrapper
    {
        IRepositoryBase<Cart> Carts { get; }
        IRepositoryBase<Order> Orders { get; }
        IRepositoryBase<RegisterShipper> RegisterShippers { get; }
        IRepositoryBase<User> Users { get; }
        IRepositoryBase<Role> Roles { get; }
        IRepositoryBase<Restaurant> Restaurants { get; }
        IRepositoryBase<Product> Products { get; }
        IRepositoryBase<ProductType> ProductTypes { get; }
    }

    public class RepositoryWrapper : IRepositoryWrapper
    {
        private readonly ApplicationDbContext _context;

        public RepositoryWrapper(ApplicationDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Each read of a property builds a new repository; that costs little, as the repository
        /// holds nothing but the shared context.
        /// </summary>
        public IRepositoryBase<Cart> Carts => new RepositoryBase<Cart>(_context);
        public IRepositoryBase<Order> Orders => new RepositoryBase<Order>(_context);
        public IRepositoryBase<RegisterShipper> RegisterShippers => new RepositoryBase<RegisterShipper>(_context);
        public IRepositoryBase<User> Users => new RepositoryBase<User>(_context);
        public IRepositoryBase<Role> Roles => new RepositoryBase<Role>(_context);
        public IRepositoryBase<Restaurant> Restaurants => new RepositoryBase<Restaurant>(_context);
        public IRepositoryBase<Product> Products => new RepositoryBase<Product>(_context);
        public IRepositoryBase<ProductType> ProductTypes => new RepositoryBase<ProductType>(_context);
    }
}
