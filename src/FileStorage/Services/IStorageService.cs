/*
 * Contract for storing uploaded files and turning a stored name into a URL.
 */
using Microsoft.AspNetCore.Http;

namespace Infrastructure.Modules.FileStorage.Services
{
    public interface IStorageService
    {
        string GetFileUrl(string fileName);
        Task<string> SaveFileAsync(IFormFile file);
        Task DeleteFileAsync(string fileName);
    }
}
