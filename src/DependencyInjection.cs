/*
 * Registers the infrastructure layer in one call: a SQLite context from the DefaultConnection
 * string, the repository wrapper, the AutoMapper profile, every FluentValidation validator in the
 * assembly, and each concrete IScopedService class. That last step scans the assembly by
 * reflection, so a new service is found once it implements IScopedService and its own interface.
 */
using Core.Common.Interfaces;
using FluentValidation;
using Infrastructure.Mappings;
using Infrastructure.Persistence.Contexts;
using Infrastructure.Persistence.Repositories;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Infrastructure
{
    public static class DependencyInjection
    {
        /// <summary>
        /// Adds the database, repositories, maps, validators and every IScopedService class under
        /// its other interfaces.
        /// </summary>
        public static IServiceCollection AddInfrastructure(this IServiceCollection services, IConfiguration configuration)
        {
            var assembly = typeof(DependencyInjection).Assembly;
            services.AddDbContext<ApplicationDbContext>(o => o.UseSqlite(configuration.GetConnectionString("DefaultConnection")));
            services.AddScoped<IRepositoryWrapper, RepositoryWrapper>();
            services.AddAutoMapper(typeof(MappingProfile));
            services.AddValidatorsFromAssembly(assembly);
            foreach (var type in assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && typeof(IScopedService).IsAssignableFrom(t)))
            {
                // Leaving out the marker keeps IScopedService itself unregistered; a class with
                // two interfaces gets two separate scoped registrations, so each resolves its own
                // instance within a scope.
                foreach (var contract in type.GetInterfaces().Where(i => i != typeof(IScopedService)))
                {
                    services.AddScoped(contract, type);
                }
            }
            return services;
        }
    }
}
