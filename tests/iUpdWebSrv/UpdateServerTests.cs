/*
 * Runs iUpdWebServer on a free loopback port with a temporary root and fetches files over raw
 * HTTP. The test writes a random 100000-byte file with a space in its name under the root and a
 * text file one level above it. It then starts the server and waits for the "Listening On"
 * message. Next it checks a 200 reply with its headers and body, and 404 replies for a missing
 * file and for a path that leaves the root. Finally it checks the logged messages, and that the
 * port refuses connections after Stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using iUpdWebSrv;
using Xunit;

namespace Tests.iUpdWebSrv
{
    public class UpdateServerTests
    {
        /// <summary>
        /// Asks the system for a free port by binding to port 0, then releases the port for the
        /// server to use.
        /// </summary>
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Sends one GET and reads until the server closes the connection, so the helper depends on
        /// the server closing after each reply.
        /// </summary>
        static byte[] Get(int port, string path)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            using (NetworkStream ns = client.GetStream()) {
                byte[] request = Encoding.ASCII.GetBytes("GET " + path + " HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
                ns.Write(request, 0, request.Length);
                MemoryStream ms = new MemoryStream();
                ns.CopyTo(ms);
                return ms.ToArray();
            }
        }

        [Fact]
        public void ServesFilesUnderTheRootAnd404sTheRest()
        {
            string web = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webroot");
            string root = Path.Combine(web, "updates");
            Directory.CreateDirectory(root);
            byte[] content = new byte[100000];
            // A fixed seed gives the same content on every run.
            new Random(7).NextBytes(content);
            File.WriteAllBytes(Path.Combine(root, "client update.bin"), content);
            File.WriteAllText(Path.Combine(web, "secret.txt"), "outside the root");

            int port = FreePort();
            iUpdWebServer server = new iUpdWebServer { Port = port, RootDir = root };
            List<string> messages = new List<string>();
            server.OnMessage += e => { lock (messages) messages.Add(e.Message); };
            server.Start();
            // Waits up to about two seconds (100 × 20 ms) for the listening message, since the
            // listener may come up after Start returns.
            for (int i = 0; i < 100 && !messages.Exists(m => m.StartsWith("Listening On")); i++)
                Thread.Sleep(20);

            byte[] reply = Get(port, "/client%20update.bin");
            string text = Encoding.ASCII.GetString(reply);
            // The server ends its headers with two bare LFs, not CRLFs, so the body starts two
            // bytes after the first "\n\n".
            int body = text.IndexOf("\n\n") + 2;
            Assert.StartsWith("HTTP/1.1 200 Ok\n", text);
            Assert.Contains("Content-Length: 100000\n", text);
            // The header carries the decoded name with its space, while the log message checked
            // below keeps the %20 from the request.
            Assert.Contains("Content-Disposition: filename= client update.bin\n", text);
            Assert.Equal(content, new ArraySegment<byte>(reply, body, reply.Length - body));

            Assert.Equal("HTTP/1.1 404 Not Found\n\n", Encoding.ASCII.GetString(Get(port, "/missing.bin")));
            // A path that climbs out of the root gets the same bare 404 as a missing file, so
            // secret.txt is not served.
            Assert.Equal("HTTP/1.1 404 Not Found\n\n", Encoding.ASCII.GetString(Get(port, "/../secret.txt")));
            lock (messages) {
                Assert.Contains("Client: 127.0.0.1 request File: client%20update.bin", messages);
                Assert.Contains("File not Found: missing.bin", messages);
            }

            server.Stop();
            // Stop is given up to about two seconds as well before IsRunning is checked.
            for (int i = 0; i < 100 && server.IsRunning(); i++)
                Thread.Sleep(20);
            Assert.False(server.IsRunning());
            // With the server stopped, a connection to the port is refused.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
        }
    }
}
