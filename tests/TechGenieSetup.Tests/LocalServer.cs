/*
 * Serves test responses over HttpListener. The constructor claims the whole host and port and
 * starts a background thread that answers requests until Dispose closes the listener. UnusedUrl
 * finds a free local port, so a test can aim at nothing or start a server there.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TechGenieSetup.Tests
{
    /// <summary>
    /// Serves one body at one URL on localhost until disposed; any other path gets 404.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public LocalServer(string url, string body)
        {
            Uri uri = new Uri(url);
            // The prefix covers every path on that host and port, and Serve compares the path
            // itself; HttpListener prefixes must end with a slash.
            _listener.Prefixes.Add(uri.GetLeftPart(UriPartial.Authority) + "/");
            _listener.Start();
            Thread thread = new Thread(() => Serve(uri.AbsolutePath, Encoding.UTF8.GetBytes(body)));
            // As a background thread it does not keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// A localhost URL with the given path on a port where nothing listens.
        /// </summary>
        public static string UnusedUrl(string path)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://localhost:" + port + path;
        }

        private void Serve(string path, byte[] body)
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until a request arrives and throws once the listener is
                    // closed, which ends the loop.
                    HttpListenerContext context = _listener.GetContext();
                    if (context.Request.Url.AbsolutePath == path)
                    {
                        // The status code stays at its default, 200.
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
