// Stand-in plumbing, not part of the program: a small HTTP server on 127.0.0.1 with a table of
// routes, on which the stand-ins for the servers that can't be reached here are built.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BRARITIA.Stubs
{
    public class StubReply
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public byte[] Body = new byte[0];
        public List<string> Cookies = new List<string>();

        public static StubReply Text(string text, string contentType = "text/plain; charset=utf-8")
        {
            return new StubReply { Body = Encoding.UTF8.GetBytes(text), ContentType = contentType };
        }
    }

    public class StubRequest
    {
        public string Path = string.Empty;
        public string Query = string.Empty;
        public byte[] Body = new byte[0];
        public string BodyText { get { return Encoding.UTF8.GetString(Body); } }
        public string ContentType = string.Empty;
        public string Cookie = string.Empty;

        public string QueryValue(string name)
        {
            foreach (string part in Query.TrimStart('?').Split('&'))
            {
                int i = part.IndexOf('=');
                if (i > 0 && part.Substring(0, i) == name)
                    return Uri.UnescapeDataString(part.Substring(i + 1));
            }
            return string.Empty;
        }
    }

    public class StubServer
    {
        private HttpListener listener;

        /// <summary>
        /// http://127.0.0.1:port/
        /// </summary>
        public string Url = string.Empty;

        /// <summary>
        /// Routes by path (without the query); a missing route answers 404.
        /// </summary>
        public readonly Dictionary<string, Func<StubRequest, StubReply>> Routes = new Dictionary<string, Func<StubRequest, StubReply>>();

        /// <summary>
        /// Every request received, in order.
        /// </summary>
        public readonly List<StubRequest> Received = new List<StubRequest>();

        public void Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (listener != null)
                listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            StubRequest request = new StubRequest
            {
                Path = context.Request.Url.AbsolutePath,
                Query = context.Request.Url.Query,
                ContentType = context.Request.ContentType ?? string.Empty,
                Cookie = context.Request.Headers["Cookie"] ?? string.Empty
            };
            using (MemoryStream body = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(body);
                request.Body = body.ToArray();
            }
            lock (Received)
                Received.Add(request);
            Func<StubRequest, StubReply> route;
            StubReply reply;
            lock (Routes)
                Routes.TryGetValue(request.Path, out route);
            try
            {
                reply = route == null ? new StubReply { Status = 404 } : route(request);
            }
            catch (Exception ex)
            {
                reply = StubReply.Text(ex.ToString());
                reply.Status = 500;
            }
            try
            {
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                foreach (string cookie in reply.Cookies)
                    context.Response.Headers.Add("Set-Cookie", cookie);
                context.Response.ContentLength64 = reply.Body.Length;
                context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                context.Response.Close();
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is HttpListenerException || ex is IOException)
            {
                // stopped, or the client went away, while a held request was being answered
            }
        }

        /// <summary>
        /// The requests received on one path, in order.
        /// </summary>
        public List<StubRequest> ReceivedOn(string path)
        {
            lock (Received)
                return Received.FindAll(r => r.Path == path);
        }
    }
}
