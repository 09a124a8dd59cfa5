/*
 * Keeps uploaded images in the web root folder. SaveFileAsync takes only the extension from the
 * client's Content-Disposition file name, rejects non-image types, writes the bytes under a fresh
 * GUID name and returns that name. DeleteFileAsync joins that name back onto the same folder, and
 * GetFileUrl returns it unchanged.
 */
using Core.Common.Interfaces;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using System.Net.Http.Headers;
using System.IO;

namespace Infrastructure.Modules.FileStorage.Services
{
    public class FileStorageService : IStorageService, IScopedService
    {
        /// <summary>
        /// Matched case-insensitively below, so ".PNG" passes as well as ".png".
        /// </summary>
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };
        private readonly string _userContentFolder;

        public FileStorageService(IWebHostEnvironment webHostEnvironment)
        {
            _userContentFolder = webHostEnvironment.WebRootPath;
        }

        public string GetFileUrl(string fileName)
        {
            return fileName;
        }

        public async Task<string> SaveFileAsync(IFormFile file)
        {
            var content = ContentDispositionHeaderValue.Parse(file.ContentDisposition);
            // A header without a file name leaves this null, so the extension is null and the
            // check below throws.
            var fileName = content.FileName?.Trim('"');
            var extension = Path.GetExtension(fileName);
            if (!ImageExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
                throw new ArgumentException($"File type '{extension}' is not allowed.", nameof(file));
            // Only the extension survives from the client name: "Cat.PNG" is stored as
            // "<guid>.PNG".
            fileName = $"{Guid.NewGuid()}{extension}";
            var output = Path.Combine(_userContentFolder, fileName);
            using var fs = new FileStream(output, FileMode.Create);
            await file.OpenReadStream().CopyToAsync(fs);
            return fileName;
        }

        public async Task DeleteFileAsync(string fileName)
        {
            var filePath = Path.Combine(_userContentFolder, fileName);

            if (File.Exists(filePath))
            {
                await Task.Run(() => { File.Delete(filePath); });
            }
        }
    }
}
