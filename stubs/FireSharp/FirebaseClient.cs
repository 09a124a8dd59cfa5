// Stand-in for the FireSharp package, which no registry serves here. It writes to a Firebase
// Realtime Database through its REST form: PUT {BasePath}{path}.json?auth={AuthSecret}.
using System.Text;
using FireSharp.Config;
using FireSharp.Interfaces;
using Newtonsoft.Json;

namespace FireSharp.Config
{
    public class FirebaseConfig
    {
        public string AuthSecret { get; set; }
        public string BasePath { get; set; }
    }
}

namespace FireSharp.Interfaces
{
    public interface IFirebaseClient
    {
        Task SetAsync(string path, object data);
    }
}

namespace FireSharp
{
    public class FirebaseClient : IFirebaseClient
    {
        private static readonly HttpClient Http = new();
        private readonly FirebaseConfig _config;

        public FirebaseClient(FirebaseConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// Stores data as JSON at the path, replacing what was there; throws on an error status.
        /// </summary>
        public async Task SetAsync(string path, object data)
        {
            var url = _config.BasePath + path + ".json?auth=" + _config.AuthSecret;
            var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            using var response = await Http.PutAsync(url, content);
            response.EnsureSuccessStatusCode();
        }
    }
}
