/*
 * Contract for writing an object at a path in Firebase.
 */
namespace Infrastructure.Modules.Firebase.Services
{
    public interface IFirebaseService
    {
        Task AddAsync(string path, object data);
    }
}
