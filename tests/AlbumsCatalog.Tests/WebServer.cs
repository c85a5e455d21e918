/*
 * Test fixture that runs the built web app as a child dotnet process on a free loopback port. It
 * puts the address in the RIA_SITE_URL environment variable. The constructor blocks until the
 * server answers, so tests never run before it is up. Dispose kills the process.
 */
namespace AlbumsCatalog.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// Starts the built web server on 127.0.0.1 and a free port, and points the client's site setting at it.
    /// </summary>
    public sealed class WebServer : IDisposable
    {
        private readonly Process process;

        public WebServer()
        {
            this.Address = "http://127.0.0.1:" + FreePort();
            // Maps the test output folder to the web project's output folder. For example,
            // repo/tests/AlbumsCatalog.Tests/bin/Debug/ becomes repo/AlbumsCatalog.Web/bin/Debug/,
            // so both projects must build to the same relative layout.
            string directory = AppContext.BaseDirectory.Replace(Path.Combine("tests", "AlbumsCatalog.Tests"), "AlbumsCatalog.Web");
            this.process = Process.Start(new ProcessStartInfo("dotnet", new[] { "AlbumsCatalog.Web.dll", "--urls", this.Address })
            {
                WorkingDirectory = directory,
                RedirectStandardOutput = true
            });
            // Reading the redirected output asynchronously keeps the pipe drained, so the server
            // is not blocked by a full buffer.
            this.process.BeginOutputReadLine();
            Environment.SetEnvironmentVariable("RIA_SITE_URL", this.Address);
            using (var http = new HttpClient())
            {
                // Any HTTP response counts as ready, since GetAsync only fails when it cannot
                // connect. Attempts 0–149 sleep 200 ms each, about 30 seconds in all. At attempt
                // 150 the filter no longer matches, so the exception escapes and the fixture
                // fails.
                for (int attempt = 0; ; attempt++)
                {
                    try
                    {
                        http.GetAsync(this.Address).Wait();
                        return;
                    }
                    catch (AggregateException) when (attempt < 150)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
        }

        public string Address { get; }

        public static int FreePort()
        {
            // Port 0 lets the operating system pick a free port. Stopping the listener releases it
            // for the caller, but nothing holds it afterwards.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            this.process.Kill();
            this.process.Dispose();
        }
    }
}
