/*
 * Runs both ends of a gate link over loopback in one process. One GateConnection accepts and one
 * connects; the connecting end sends namespaces, a package and an action, and every text read is
 * printed with nulls shown as bars.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RdtGate;

// Plays both ends of a gate link on 127.0.0.1: the connecting end puts a package and an action,
// the accepting end prints what it reads. Usage: GateExample.exe [security]
class GateExample
{
    /// <summary>
    /// Prints each non-empty read while connected; an RdtException ends the loop quietly.
    /// </summary>
    static bool Receive(GateConnection con)
    {
        try {
            while (con.isConnected) {
                string data = "";
                if (con.Read(ref data) > 0)
                    Console.WriteLine("gate read: " + data.Replace("\0", "|").Replace("\r\n", "/"));
            }
        } catch (RdtException) { }
        return false;
    }

    static void Main(string[] args)
    {
        string security = args.Length > 0 ? args[0] : null;
        // Port 0 lets the system choose a free port, which is read back through LocalEndpoint.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        ManualResetEvent ready = new ManualResetEvent(false);
        // The accepting end's reader waits on ready, so it starts only after Client and, with
        // security, encryption are set.
        GateConnection gate = new GateConnection(null, con => { ready.WaitOne(); return Receive(con); }, false, security);
        GateConnection console = new GateConnection((IPEndPoint)listener.LocalEndpoint, Receive, "TeacherConsole", false, security);
        gate.Client = listener.AcceptTcpClient();
        if (security != null)
            gate.enableEncryption();
        ready.Set();

        GatePackage package = new GatePackage();
        package.Namespace = "Clients";
        package.Name = "PC01";
        package.Data = Encoding.ASCII.GetBytes("hello gate");
        console.setNamespaces(new List<string> { "Clients" }, null);
        console.putPackages(new List<GatePackage> { package }, null);
        console.sendAction("lockInternet", package, null);
        Thread.Sleep(500);
        console.disconnect();
        Thread.Sleep(200);
        gate.Client = null;
    }
}
