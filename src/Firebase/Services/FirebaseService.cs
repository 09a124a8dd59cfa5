/*
 * Writes objects into a realtime database through one FireSharp client per service instance. The
 * client's base path comes from the FIREBASE_BASE_PATH environment variable, or a fixed default
 * when that variable is unset, and AddAsync sets the data at the given path.
 */
using Core.Common.Interfaces;
using FireSharp;
using FireSharp.Config;
using FireSharp.Interfaces;

namespace Infrastructure.Modules.Firebase.Services
{
    public class FirebaseService : IFirebaseService, IScopedService
    {
        private readonly IFirebaseClient _client = new FirebaseClient(new FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = Environment.GetEnvironmentVariable("FIREBASE_BASE_PATH") ?? "https://realtime-db.example/"
        });

        public async Task AddAsync(string path, object data)
        {
            await _client.SetAsync(path, data);
        }
    }
}
