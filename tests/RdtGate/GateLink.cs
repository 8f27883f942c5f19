/*
 * Builds both ends of a loopback gate link for tests. The constructor listens on a free port,
 * creates the accepting GateConnection without an endpoint and the connecting one with the
 * listener's endpoint, then hands the accepted TcpClient to the accepting end. Each end's receive
 * callback waits on the ready event, so no read starts until both ends are wired and any
 * encryption is on. Received text collects in one StringBuilder per end, which WaitAtAccepting and
 * WaitAtConnecting poll. Dispose clears both clients.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RdtGate;

namespace Tests.RdtGate
{
    /// <summary>Both ends of one gate link on 127.0.0.1, each end's receiver collecting what Read returns.</summary>
    public sealed class GateLink : IDisposable
    {
        public GateConnection Connecting, Accepting;
        readonly StringBuilder toConnecting = new StringBuilder(), toAccepting = new StringBuilder();
        readonly ManualResetEvent ready = new ManualResetEvent(false);

        public GateLink(string security, string product = "Product", bool receiveActions = false)
        {
            // Port 0 lets the system pick a free port, which is read back through LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Accepting = new GateConnection(null, con => Pump(con, toAccepting), false, security);
            Connecting = new GateConnection((IPEndPoint)listener.LocalEndpoint, con => Pump(con, toConnecting), product, receiveActions, security);
            // AcceptTcpClient blocks until the connection from the connecting end arrives.
            Accepting.Client = listener.AcceptTcpClient();
            listener.Stop();
            if (!string.IsNullOrEmpty(security))
                Accepting.enableEncryption();
            ready.Set();
        }

        bool Pump(GateConnection con, StringBuilder sink)
        {
            // Holds the receiving thread until the constructor has finished setting up both ends.
            ready.WaitOne();
            return Collect(con, sink);
        }

        /// <summary>The accepting end on an accepted client, collecting what it reads into sink.</summary>
        public static GateConnection AcceptingEnd(TcpClient accepted, StringBuilder sink)
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            // Uses the same wait-then-collect scheme as the constructor, with its own ready event
            // for this single end.
            GateConnection gate = new GateConnection(null, con => { ready.WaitOne(); return Collect(con, sink); }, false);
            gate.Client = accepted;
            ready.Set();
            return gate;
        }

        /// <summary>
        /// Reads until the connection drops. An RdtException from a broken read ends the loop
        /// quietly, and false is what the callback returns.
        /// </summary>
        static bool Collect(GateConnection con, StringBuilder sink)
        {
            try {
                while (con.isConnected) {
                    string data = "";
                    // Only reads that return a positive count add text, under the same lock that
                    // WaitFor takes.
                    if (con.Read(ref data) > 0)
                        lock (sink) sink.Append(data);
                }
            } catch (RdtException) { }
            return false;
        }

        public string WaitAtAccepting(string expected) { return WaitFor(toAccepting, expected); }
        public string WaitAtConnecting(string expected) { return WaitFor(toConnecting, expected); }

        static string WaitFor(StringBuilder sink, string expected)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Polls every 10 ms for up to 10 seconds and returns all text collected so far once
            // the expected text appears anywhere in it.
            while (sw.ElapsedMilliseconds < 10000) {
                lock (sink)
                    if (sink.ToString().Contains(expected))
                        return sink.ToString();
                Thread.Sleep(10);
            }
            lock (sink)
                throw new TimeoutException("not received: " + expected.Replace("\0", "|") + " in " + sink.ToString().Replace("\0", "|"));
        }

        public void Dispose()
        {
            // Both ends are released by clearing their clients, the same way the other tests close
            // a connection.
            Connecting.Client = null;
            Accepting.Client = null;
        }
    }
}
