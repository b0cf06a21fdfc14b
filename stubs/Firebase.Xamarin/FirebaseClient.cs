// Stand-in for the Firebase.Xamarin client library: the calls eDic makes, over REST while the phone is online.
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Xamarin.Database
{
    public class FirebaseObject<T>
    {
        public FirebaseObject(string key, T obj) => (Key, Object) = (key, obj);
        public string Key { get; }
        public T Object { get; }
    }

    public class FirebaseClient : ChildQuery
    {
        public FirebaseClient(string baseUrl) : base(baseUrl.TrimEnd('/')) { }
    }

    public class ChildQuery
    {
        static readonly HttpClient http = new HttpClient();
        readonly string path;

        protected ChildQuery(string path) => this.path = path;

        public ChildQuery Child(string name) => new ChildQuery(path + "/" + name);

        async Task<string> Send(HttpMethod method, object body = null)
        {
            // When offline, the stub throws its own HttpRequestException before sending anything,
            // whereas the real client would attempt the network.
            if (!Android.App.Phone.Online) throw new HttpRequestException("No network");
            await Task.Yield();
            var request = new HttpRequestMessage(method, path + ".json");
            if (body != null) request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = await http.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>() =>
            (JsonConvert.DeserializeObject<Dictionary<string, T>>(await Send(HttpMethod.Get)) ?? new Dictionary<string, T>())
                .Select(p => new FirebaseObject<T>(p.Key, p.Value)).ToList();

        public async Task<FirebaseObject<T>> PostAsync<T>(T obj) => new FirebaseObject<T>((string)JObject.Parse(await Send(HttpMethod.Post, obj))["name"], obj);

        public Task PutAsync<T>(T obj) => Send(HttpMethod.Put, obj);

        public Task DeleteAsync() => Send(HttpMethod.Delete);
    }
}
