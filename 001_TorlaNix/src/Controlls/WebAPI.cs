/*
 * Wraps the client's HTTP calls to its server as static helpers, each taking a full URL. Call and
 * CallPost return the raw response text. Most other methods serialize a request object to indented
 * JSON, POST it as application/json, read the whole reply synchronously and deserialize it into
 * the return type. Most methods catch any exception, log it through LogManager with the URL and
 * usually the payload, and return null, an empty string, -1 or false. SendRequest and SendSerials
 * have no catch, so their exceptions reach the caller. The only shared state is the host string
 * behind UrlHost.
 */
using TorlaNix.Controlls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using TorlaNix.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace TorlaNix.Controlls
{
    /// <summary>
    /// Stateless apart from _host; every method builds its own request, so the calls do not depend
    /// on one another and need no set-up order.
    /// </summary>
    public class WebAPI
    {
        /// <summary>
        /// Read from AppSetings.Settings.Host when the class is first used; if that read throws,
        /// the type initializer fails and every later use of WebAPI throws
        /// TypeInitializationException. No method here combines it with its url argument.
        /// </summary>
        private static string _host = AppSetings.Settings.Host;
        /// <summary>
        /// Sends a GET to url and returns the whole response body as text. Any failure yields an
        /// empty string, which is also what an empty body gives, so callers cannot tell the two
        /// apart. This includes a non-success HTTP status, which GetResponse reports as a
        /// WebException.
        /// </summary>
        public static string Call(string url)
        {
            // Starts empty so that the catch path returns "" rather than null.
            var result = string.Empty;
            try
            {
                WebRequest request = WebRequest.Create(url);
                request.Method = WebRequestMethods.Http.Get;

                request.ContentType = "text/xml";
                // A GET carries no body, so the length is zero; the content type only labels the
                // request.
                request.ContentLength = 0;
                // This is a process-wide ServicePointManager setting, not a per-request one, so it
                // affects the connection limit of service points created afterwards anywhere in
                // the application.
                ServicePointManager.DefaultConnectionLimit = 200;
                using (WebResponse response = request.GetResponse())
                {
                    Stream dataStream = response.GetResponseStream();
                    var reader = new StreamReader(dataStream);
                    // ReadToEnd decodes with StreamReader's default, UTF-8 unless the stream
                    // starts with a byte-order mark.
                    result = reader.ReadToEnd();
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                // Only the URL goes to the log, as a one-item list; the exception object carries
                // the rest of the detail.
                var l = new List<string>();
                l.Add(url);
                LogManager.WriteLog(e, "WebAPI.Call", l);
            }
            return result;
        }

        /// <summary>
        /// Same as Call but with the POST verb and a form body, empty unless one is given. Failures
        /// are logged under the name "WebAPI.Call" with the URL only, so log entries do not show
        /// which of the two methods failed, nor the body.
        /// </summary>
        public static string CallPost(string url, string body = "")
        {
            var result = string.Empty;
            try
            {
                WebRequest request = WebRequest.Create(url);
                request.Method = WebRequestMethods.Http.Post;

                // Content-Length must count bytes, not characters, so a body of "q=é" is sent as 4
                // UTF-8 bytes, not 3.
                byte[] byteArray = Encoding.UTF8.GetBytes(body);
                // An empty body means a text/xml request with Content-Length 0; any other body,
                // such as "id=5", is labelled as a URL-encoded form. The body is sent exactly as
                // given, with no escaping applied here.
                request.ContentType = body == "" ? "text/xml" : "application/x-www-form-urlencoded";
                request.ContentLength = byteArray.Length;
                ServicePointManager.DefaultConnectionLimit = 200;
                // The request stream is written and closed before GetResponse. HttpWebRequest
                // holds the write to the declared Content-Length, so writing more or fewer bytes
                // than byteArray.Length throws.
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }
                using (WebResponse response = request.GetResponse())
                {
                    Stream dataStream = response.GetResponseStream();
                    var reader = new StreamReader(dataStream);
                    result = reader.ReadToEnd();
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                LogManager.WriteLog(e, "WebAPI.Call", l);
            }
            return result;
        }
        /// <summary>
        /// POSTs the FormRequest as JSON and deserializes the reply into a FormResult. Returns null
        /// after logging when the request, the HTTP status or the JSON parsing fails.
        /// </summary>
        public static FormResult CallForm(string url, FormRequest request)
        {
            try
            {


            var jsonSerializer = new JsonSerializer();
            // Indented formatting only adds whitespace; the server receives the same JSON values
            // compact output would give.
            string json = JsonConvert.SerializeObject(request, Formatting.Indented);

            byte[] byteArray = Encoding.UTF8.GetBytes(json);

            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.ContentLength = byteArray.Length;
            httpWebRequest.Method = "POST";

            using (var stream = httpWebRequest.GetRequestStream())
            {
                stream.Write(byteArray, 0, byteArray.Length);
            }

            // Both the response and the reader are disposed when this block ends.
            using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                var result = streamReader.ReadToEnd();
                // Malformed or mismatched JSON makes DeserializeObject throw, and the catch turns
                // that into a logged null.
                return JsonConvert.DeserializeObject<FormResult>(result);
                }

            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                LogManager.WriteLog(e, "WebAPI.CallForm", l);
                return null;
            }


        }

        public static bool IsWebAccessible()
        {
            HttpWebRequest webRequest = null;
            HttpWebResponse webResponse = null;
            string urlServer = "http://www.google.com/";
            bool returnValue = false;

            try
            {
            }
            catch (WebException webex)
            {
                returnValue = false;
            }
            catch (Exception ex)
            {
                returnValue = false;
            }
            finally
            {
                webRequest = null;
                webResponse = null;
            }
            return true;
        }

        /// <summary>
        /// POSTs the DocumentHeader as JSON and returns true once a response has been read. Nothing
        /// is caught, so a network error, a non-success status or a bad URL throws to the caller
        /// instead of returning false.
        /// </summary>
        public static bool SendRequest(string url, DocumentHeader doc)
        {
            var jsonSerializer = new JsonSerializer();
            string json = JsonConvert.SerializeObject(doc, Formatting.Indented);

            byte[] byteArray = Encoding.UTF8.GetBytes(json);

            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.ContentLength = byteArray.Length;
            httpWebRequest.Method = "POST";

            using (var stream = httpWebRequest.GetRequestStream())
            {
                stream.Write(byteArray, 0, byteArray.Length);
            }

            HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                var result = streamReader.ReadToEnd();
                // The body is read but not inspected, so any successful status counts as success.
                return true;
            }
        }

        /// <summary>
        /// Same flow as SendRequest for a list of SerialNo; an empty list is sent as the JSON array
        /// [], and exceptions likewise reach the caller.
        /// </summary>
        public static bool SendSerials(string url,List<SerialNo> list) {
            var jsonSerializer = new JsonSerializer();
            string json = JsonConvert.SerializeObject(list, Formatting.Indented);

            byte[] byteArray = Encoding.UTF8.GetBytes(json);

            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.ContentLength = byteArray.Length;
            httpWebRequest.Method = "POST";

            using (var stream = httpWebRequest.GetRequestStream())
            {
                stream.Write(byteArray, 0, byteArray.Length);
            }

            HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                var result = streamReader.ReadToEnd();
                return true;
            }
        }

        /// <summary>
        /// Saves document lines to server
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="line">Document line</param>
        public static bool SendNewQuanty(string url, object line, out string response)
        {
            // The out parameter is assigned on both paths: the raw reply text on success, null in
            // the catch. Check the returned bool before reading it.
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(line, Formatting.Indented);


                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    response = streamReader.ReadToEnd();
                    return true;
                }


            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                // Unlike Call, the log entry also receives the object that was sent, so the
                // failing payload can be inspected.
                LogManager.WriteLog(e, "WebAPI.SendNewQuanty", l, line);
                response = null;
                return false;
            }

            
        }


        /// <summary>
        /// Sends the criteria in obj as JSON and returns the server's list of DocumentHeader. A
        /// reply of [] gives an empty list. Null comes from the catch after logging, or from a
        /// reply that is the JSON literal null.
        /// </summary>
        public static List<DocumentHeader> SearchDocumentHeader(string url, object obj)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);

                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return JsonConvert.DeserializeObject<List<DocumentHeader>>(result);
                }
            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                LogManager.WriteLog(e, "WebAPI.SearchDocumentHeader", l, obj);
                return null;
            }
        }

        /// <summary>
        /// Same request flow as SearchDocumentHeader, but the reply must be a single JSON object
        /// that maps onto DocumentLinesResult. An array reply fails to deserialize, is logged and
        /// returns null.
        /// </summary>
        public static DocumentLinesResult SearchDocument(string url, object obj)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);

                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return JsonConvert.DeserializeObject<DocumentLinesResult>(result);
                }
            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                LogManager.WriteLog(e, "WebAPI.SearchDocument", l, obj);
                return null;
            }
        }

        /// <summary>
        /// Identical to SearchDocument except that it deserializes into
        /// BasePackage.Models.uDocumentLinesResult.
        /// </summary>
        public static BasePackage.Models.uDocumentLinesResult uSearchDocument(string url, object obj)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);

                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return JsonConvert.DeserializeObject<BasePackage.Models.uDocumentLinesResult>(result);
                }
            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                // Logged under the name "WebAPI.SearchDocument", so failures here and in
                // SearchDocument share one log name and differ only by URL and payload.
                LogManager.WriteLog(e, "WebAPI.SearchDocument", l, obj);
                return null;
            }
        }


        /// <summary>
        /// POSTs obj as JSON and returns the reply parsed as a RevisionResult, or null after
        /// logging any failure.
        /// </summary>
        public static RevisionResult SearchRevision(string url, object obj)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);

                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return JsonConvert.DeserializeObject<RevisionResult>(result);
                }
            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                LogManager.WriteLog(e, "WebAPI.SearchRevision", l, obj);
                return null;
            }
        }

        /// <summary>
        /// Returns the list of SerialNo parsed from the reply to obj, or null after logging any
        /// failure; a reply of [] gives an empty list.
        /// </summary>
        public static List<SerialNo> SerachSerials(string url, object obj)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);

                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return JsonConvert.DeserializeObject<List<SerialNo>>(result);
                }
            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                LogManager.WriteLog(e, "WebAPI.SerachSerials", l, obj);
                return null;
            }
        }

        /// <summary>
        /// POSTs obj and parses the reply as a LocationResult, or returns null after logging.
        /// </summary>
        public static LocationResult CallForLocation(string url, object obj)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);


                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return JsonConvert.DeserializeObject<LocationResult>(result);
                }

            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                // This log name is also used by SearchRevision and CloseDocument, so only the URL
                // and payload in the entry tell these calls apart.
                LogManager.WriteLog(e, "WebAPI.SearchRevision", l, obj);
                return null;
            }
        }

        /// <summary>
        /// Returns the server's list of DistributionResponse for the request in obj, or null after
        /// logging.
        /// </summary>
        public static List<DistributionResponse> CallItemDistribution(string url, object obj)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);


                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return JsonConvert.DeserializeObject<List<DistributionResponse>>(result);
                }

            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                LogManager.WriteLog(e, "WebAPI.CallItemDistribution", l, obj);
                return null;
            }
        }

        /// <summary>
        /// Counterpart of CallItemDistribution that parses the reply into
        /// DistributionPurchResponse.
        /// </summary>
        public static List<DistributionPurchResponse> CallPurchItemDistribution(string url, object obj)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);


                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return JsonConvert.DeserializeObject<List<DistributionPurchResponse>>(result);
                }

            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                // Uses the same log name as CallItemDistribution, so entries from the two are told
                // apart by URL and payload.
                LogManager.WriteLog(e, "WebAPI.CallItemDistribution", l, obj);
                return null;
            }
        }

        /// <summary>
        /// POSTs obj and expects the reply body to be a plain integer.
        /// </summary>
        public static int CloseDocument(string url, object obj)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(obj, Formatting.Indented);


                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    // int.Parse accepts surrounding whitespace and a sign, so a body of " 12"
                    // followed by a newline gives 12. A body such as OK, or 12 wrapped in JSON
                    // quotes, throws FormatException and ends in the catch.
                    return int.Parse(result);
                }

            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                LogManager.WriteLog(e, "WebAPI.SearchRevision", l, obj);
                // A reply of -1 comes back the same way, so callers see one value for both that
                // reply and any failure.
                return -1;
            }
        }

        /// <summary>
        /// Takes a typed ResourceRequest rather than an object and returns the list of
        /// ResourceField from the reply, or null on failure.
        /// </summary>
        public static List<ResourceField> CallResourceList(string url, ResourceRequest request)
        {
            try
            {
                var jsonSerializer = new JsonSerializer();
                string json = JsonConvert.SerializeObject(request, Formatting.Indented);

                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteArray.Length;
                httpWebRequest.Method = "POST";

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }

                using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    return JsonConvert.DeserializeObject<List<ResourceField>>(result);
                }
            }
            catch (Exception e)
            {
                var l = new List<string>();
                l.Add(url);
                // Logged under "WebAPI.CallForm" with the URL only, without the request.
                LogManager.WriteLog(e, "WebAPI.CallForm", l);
                return null;
            }


        }

        /// <summary>
        /// Static access to _host; a value set here is shared by every caller in the process and
        /// replaces the settings value until set again.
        /// </summary>
        public static string UrlHost
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
            }
        }
    }
}
