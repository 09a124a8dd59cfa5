namespace Infrastructure.Modules.Users.Services
{
    /// <summary>
    /// Taken by RegisterShipperService, which calls no member of it.
    /// </summary>
    public interface IUserService
    {
    }
}
