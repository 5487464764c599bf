// Stands in for the WMS server the client talks to over HTTP (WebAPI.UrlHost). This file holds the
// listener, the routing table and the helpers that read requests and write replies; the endpoints
// live in the other parts of the partial class Server, one file per area.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace WmsServer
{
    /// <summary>
    /// Marks a handler of the partial class Server with the path it answers ("api/Controller/Action").
    /// A path ending in "/*" answers every path below it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class RouteAttribute : Attribute
    {
        public RouteAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    /// <summary>A reply written as JSON (also for null, which is written as "null").</summary>
    public class Json
    {
        public Json(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public partial class Server
    {
        private static readonly JsonSerializerSettings JsonOut = new JsonSerializerSettings { Converters = { new PlainDecimalConverter() } };
        private readonly Dictionary<string, Func<Call, object>> routes = new Dictionary<string, Func<Call, object>>(StringComparer.OrdinalIgnoreCase);
        private readonly object gate = new object();
        private HttpListener listener;
        private Thread loop;
        private int port;

        public Server(string seedPath)
        {
            Data = Seed.Load(seedPath);
            foreach (var method in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                foreach (RouteAttribute route in method.GetCustomAttributes(typeof(RouteAttribute), false))
                {
                    routes.Add(route.Path, (Func<Call, object>)Delegate.CreateDelegate(typeof(Func<Call, object>), this, method));
                }
            }
        }

        /// <summary>The server's state: the seed as loaded, changed by the calls since.</summary>
        public Seed Data { get; private set; }

        /// <summary>Where each request is logged, one line each; null = no log.</summary>
        public TextWriter Log { get; set; }

        public void Start(int port)
        {
            this.port = port;
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            loop = new Thread(Listen) { IsBackground = true, Name = "WmsServer" };
            loop.Start();
        }

        public void Stop()
        {
            if (listener == null)
            {
                return;
            }
            listener.Close();
            listener = null;
        }

        /// <summary>A loopback port no one listens on now.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int free = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return free;
        }

        private void Listen()
        {
            var current = listener;
            while (current != null && current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    WriteLog("! " + e.Message);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var call = new Call(context.Request);
            string path = call.Path;
            Func<Call, object> handler;
            int slash = path.LastIndexOf('/');
            if (!routes.TryGetValue(path, out handler) && slash > 0)
            {
                routes.TryGetValue(path.Substring(0, slash) + "/*", out handler);
            }
            var response = context.Response;
            object reply = null;
            if (handler == null)
            {
                response.StatusCode = 404;
            }
            else
            {
                try
                {
                    lock (gate)
                    {
                        reply = handler(call);
                    }
                }
                catch (Exception e)
                {
                    response.StatusCode = e is FileNotFoundException ? 404 : 500;
                    reply = e.Message;
                }
            }
            byte[] body;
            response.ContentType = Write(reply, out body);
            // A form body (the login's password) is left out of the log.
            string logged = context.Request.ContentType == "application/x-www-form-urlencoded" ? "" : Regex.Replace(call.Text, @"\s+", " ");
            WriteLog(string.Format("{0} {1} {2} {3}", context.Request.HttpMethod, context.Request.Url.PathAndQuery, logged, response.StatusCode));
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        /// <summary>
        /// XML without declaration or indentation, JSON, PNG bytes, or plain text (numbers in the
        /// invariant culture, whole ones without a fraction).
        /// </summary>
        private static string Write(object reply, out byte[] body)
        {
            if (reply is byte[])
            {
                body = (byte[])reply;
                return "image/png";
            }
            if (reply is XElement)
            {
                body = Encoding.UTF8.GetBytes(((XElement)reply).ToString(SaveOptions.DisableFormatting));
                return "application/xml; charset=utf-8";
            }
            if (reply is Json)
            {
                body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(((Json)reply).Value, JsonOut));
                return "application/json; charset=utf-8";
            }
            string text = reply is decimal ? Num((decimal)reply) : Convert.ToString(reply, CultureInfo.InvariantCulture) ?? "";
            body = Encoding.UTF8.GetBytes(text);
            return "text/plain; charset=utf-8";
        }

        private void WriteLog(string line)
        {
            var log = Log;
            if (log != null)
            {
                log.WriteLine(line);
            }
        }

        /// <summary>A quantity as the client parses it: invariant, no trailing zeros (5, 2.5).</summary>
        public static string Num(decimal value)
        {
            return value.ToString("0.####", CultureInfo.InvariantCulture);
        }

        /// <summary>The element of an XML reply; a decimal is written as Num does, a bool as true/false.</summary>
        private static XElement X(string name, params object[] content)
        {
            return new XElement(name, content.Select(v => v is decimal ? Num((decimal)v) : v is DateTime ? ((DateTime)v).ToString("yyyy-MM-ddTHH:mm:ss") : v));
        }

        /// <summary>An XML number reply such as &lt;int&gt;1&lt;/int&gt;.</summary>
        private static XElement XInt(int value)
        {
            return X("int", value);
        }

        /// <summary>One request: its query values and its JSON body.</summary>
        public class Call
        {
            private readonly HttpListenerRequest request;

            public Call(HttpListenerRequest request)
            {
                this.request = request;
                Path = request.Url.AbsolutePath.Trim('/');
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    Text = reader.ReadToEnd();
                }
            }

            /// <summary>The path without the leading '/': "api/Document/GetDocuments".</summary>
            public string Path { get; private set; }

            /// <summary>The body as sent.</summary>
            public string Text { get; private set; }

            /// <summary>A query value, "" when missing.</summary>
            public string Query(string name)
            {
                return request.QueryString[name] ?? "";
            }

            /// <summary>The JSON body (names match case-insensitively); an empty body gives a new T.</summary>
            public T Body<T>() where T : new()
            {
                return string.IsNullOrWhiteSpace(Text) ? new T() : JsonConvert.DeserializeObject<T>(Text) ?? new T();
            }
        }

        /// <summary>Writes decimals as Num does: 5 rather than 5.0, so an int.Parse of it works.</summary>
        private class PlainDecimalConverter : JsonConverter<decimal>
        {
            public override void WriteJson(JsonWriter writer, decimal value, JsonSerializer serializer)
            {
                writer.WriteRawValue(Num(value));
            }

            public override decimal ReadJson(JsonReader reader, Type objectType, decimal existingValue, bool hasExistingValue, JsonSerializer serializer)
            {
                return Convert.ToDecimal(reader.Value, CultureInfo.InvariantCulture);
            }
        }
    }
}
