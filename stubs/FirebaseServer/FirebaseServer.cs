// Stand-in for the Firebase Realtime Database: its REST protocol on 127.0.0.1, one JSON tree kept in memory.
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

public static class FirebaseServer
{
    static readonly JObject root = new JObject();
    static long keys;

    static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Thread.Sleep(Timeout.Infinite);
    }

    public static void Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    var request = context.Request;
                    var path = request.Url.AbsolutePath[..^".json".Length].Split('/', StringSplitOptions.RemoveEmptyEntries);
                    var body = new StreamReader(request.InputStream).ReadToEnd();
                    context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(Answer(request.HttpMethod, path, JToken.Parse(body is "" ? "null" : body)).ToString()));
                }
                catch (Exception) { context.Response.StatusCode = 400; }
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }

    static JToken Answer(string method, string[] path, JToken body)
    {
        switch (method)
        {
            case "GET": return path.Aggregate((JToken)root, (node, key) => (node as JObject)?[key]) ?? JValue.CreateNull();
            case "PUT": return Set(path, body);
            case "POST":
                // Push keys are "-" followed by a twelve-digit counter (the first is
                // "-000000000001"), unlike the 20-character time-based keys that Firebase
                // generates.
                var key = "-" + (++keys).ToString("D12");
                Set([.. path, key], body);
                return new JObject { ["name"] = key };
            case "DELETE": return Set(path, JValue.CreateNull());
            default: throw new NotSupportedException(method);
        }
    }

    static JToken Set(string[] path, JToken value)
    {
        var node = root;
        foreach (var key in path[..^1]) node = node[key] as JObject ?? (JObject)(node[key] = new JObject());
        if (value.Type == JTokenType.Null) node.Remove(path[^1]);
        else node[path[^1]] = value;
        return value;
    }
}
