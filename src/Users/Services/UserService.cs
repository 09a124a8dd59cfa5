/*
 * Registered for IUserService by the IScopedService assembly scan.
 */
using Core.Common.Interfaces;

namespace Infrastructure.Modules.Users.Services
{
    public class UserService : IUserService, IScopedService
    {
    }
}
