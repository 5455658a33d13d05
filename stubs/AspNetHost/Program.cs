// STAND-IN for Mono's xsp4 web server. Debian's mono-xsp4 4.2 does not start under Mono 6.8: it
// needs the Mono.Security.Protocol.Tls types that Mono 6.8 removed (mono/mono issue 18500). This
// small host serves an ASP.NET application directory on 127.0.0.1 the way xsp4 does: an
// HttpListener takes each request and hands it to System.Web's HttpRuntime in the application's
// own AppDomain (ApplicationHost). It does nothing else (no TLS, no directory listing).
// Usage: mono AspNetHost.exe <application directory> <port>; the exe must also be in <dir>/bin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace AspNetHost
{
    [Serializable]
    public class Request
    {
        public string Verb, Path, Query, Version = "HTTP/1.1", RemoteAddress;
        public int LocalPort, RemotePort;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];
    }

    [Serializable]
    public class Response
    {
        public int Status = 200;
        public List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        public byte[] Body = new byte[0];
    }

    /// <summary>Runs in the application's AppDomain and passes one request through HttpRuntime.</summary>
    public class Host : MarshalByRefObject
    {
        public Response Process(Request request)
        {
            WorkerRequest worker = new WorkerRequest(request);
            HttpRuntime.ProcessRequest(worker);
            worker.Done.WaitOne();
            worker.Response.Body = worker.Output.ToArray();
            return worker.Response;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    internal class WorkerRequest : HttpWorkerRequest
    {
        private readonly Request request;
        internal readonly Response Response = new Response();
        internal readonly MemoryStream Output = new MemoryStream();
        internal readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);

        internal WorkerRequest(Request request)
        {
            this.request = request;
        }

        public override string GetUriPath() { return request.Path; }
        public override string GetQueryString() { return request.Query; }
        public override string GetRawUrl() { return string.IsNullOrEmpty(request.Query) ? request.Path : request.Path + "?" + request.Query; }
        public override string GetHttpVerbName() { return request.Verb; }
        public override string GetHttpVersion() { return request.Version; }
        public override string GetRemoteAddress() { return request.RemoteAddress; }
        public override int GetRemotePort() { return request.RemotePort; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return request.LocalPort; }
        public override string GetServerName() { return "127.0.0.1"; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePath() { return request.Path; }
        public override string GetFilePathTranslated()
        {
            return Path.Combine(HttpRuntime.AppDomainAppPath, request.Path.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }
        public override string MapPath(string virtualPath)
        {
            return Path.Combine(HttpRuntime.AppDomainAppPath, virtualPath.TrimStart('~', '/').Replace('/', Path.DirectorySeparatorChar));
        }
        public override string GetKnownRequestHeader(int index)
        {
            string value;
            return request.Headers.TryGetValue(GetKnownRequestHeaderName(index), out value) ? value : null;
        }
        public override string GetUnknownRequestHeader(string name)
        {
            string value;
            return request.Headers.TryGetValue(name, out value) ? value : null;
        }
        public override byte[] GetPreloadedEntityBody() { return request.Body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override void SendStatus(int statusCode, string statusDescription) { Response.Status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value)
        {
            Response.Headers.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
        }
        public override void SendUnknownResponseHeader(string name, string value)
        {
            Response.Headers.Add(new KeyValuePair<string, string>(name, value));
        }
        public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                file.Position = offset;
                byte[] data = new byte[length];
                int read = file.Read(data, 0, data.Length);
                Output.Write(data, 0, read);
            }
        }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { throw new NotSupportedException(); }
        /// <summary>
        /// Flushing sends nothing in this host: all output stays in Output until EndOfRequest
        /// releases Process, whereas xsp4 writes flushed output to the client as it goes.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { Done.Set(); }
    }

    public static class Program
    {
        /// <summary>The data of a chunked body: hex size lines, each chunk closed by CRLF, up to size 0.</summary>
        private static byte[] Unchunk(byte[] body)
        {
            MemoryStream data = new MemoryStream();
            int i = 0;
            while (i < body.Length)
            {
                int end = i;
                while (end + 1 < body.Length && (body[end] != 13 || body[end + 1] != 10))
                    end++;
                string line = System.Text.Encoding.ASCII.GetString(body, i, end - i).Trim();
                i = end + 2;
                if (line.Length == 0)
                    continue;
                int size = Convert.ToInt32(line.Split(';')[0], 16);
                if (size == 0)
                    break;
                data.Write(body, i, size);
                i += size;
            }
            return data.ToArray();
        }

        public static void Main(string[] args)
        {
            string root = Path.GetFullPath(args[0]);
            int port = int.Parse(args[1]);
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:" + port + "/");
            // Requests are served one after another, each GetContext waiting until the previous
            // response is closed, whereas xsp4 handles several connections at once.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Request request = new Request();
                    request.Verb = context.Request.HttpMethod;
                    request.Path = context.Request.Url.AbsolutePath;
                    request.Query = context.Request.Url.Query.TrimStart('?');
                    request.LocalPort = port;
                    request.RemoteAddress = context.Request.RemoteEndPoint.Address.ToString();
                    request.RemotePort = context.Request.RemoteEndPoint.Port;
                    foreach (string name in context.Request.Headers.AllKeys)
                        request.Headers[name] = context.Request.Headers[name];
                    using (MemoryStream body = new MemoryStream())
                    {
                        context.Request.InputStream.CopyTo(body);
                        request.Body = body.ToArray();
                    }
                    Response response = host.Process(request);
                    context.Response.StatusCode = response.Status;
                    foreach (KeyValuePair<string, string> header in response.Headers)
                    {
                        if (string.Equals(header.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
                            continue;
                        // After Response.Flush System.Web frames the body in chunks; it is sent whole
                        // with its length instead.
                        if (string.Equals(header.Key, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                        {
                            response.Body = Unchunk(response.Body);
                            continue;
                        }
                        if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                            context.Response.ContentType = header.Value;
                        else
                            context.Response.AddHeader(header.Key, header.Value);
                    }
                    context.Response.ContentLength64 = response.Body.Length;
                    context.Response.OutputStream.Write(response.Body, 0, response.Body.Length);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }
    }
}
