/*
 * Plays a remote gate on a loopback listener and checks that the console connects, authenticates,
 * selects a namespace, lists the clients the gate pushes, updates and removes them, reconnects
 * after a drop, and disconnects when the option is turned off. Client records are the marshalled
 * bytes of tClientDataDefault, wrapped in GatePackage objects that are put or deleted through the
 * accepted GateConnection. Everything the console sends is collected in the shared received
 * buffer, which is locked on every read and clear here. A second test checks the logged-on user
 * tooltips.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LanreRix;
using RdtGate;
using Xunit;

namespace Tests.PrideMex
{
    [Collection("StartupPath")]
    public class RemoteGateTests : ConsoleTestBase
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; the test reads it back from LocalEndpoint.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly StringBuilder received = new StringBuilder();

        public override void Dispose()
        {
            base.Dispose();
            listener.Stop();
        }

        static byte[] Record(string name, string ip, bool online)
        {
            // Each byte array is allocated at a fixed size and the text is copied to its start,
            // while NameLen, IPLen and MacLen give how many of those bytes count.
            tClientDataDefault record = new tClientDataDefault {
                Name = new byte[50], Signature = new byte[0x20], PWD = new byte[0x40], Mac = new byte[0x11], IP = new byte[0x40],
                AdminPWD = new byte[0x20], MasterPWD = new byte[0x20], SeminarPWD = new byte[0x20],
                NameLen = (byte)name.Length, IPLen = (byte)ip.Length, MacLen = 17, ClientReference = 2001, Online = online ? 1 : 0, Version = 12002003 };
            Encoding.ASCII.GetBytes(name).CopyTo(record.Name, 0);
            Encoding.ASCII.GetBytes(ip).CopyTo(record.IP, 0);
            Encoding.ASCII.GetBytes("00:1A:2B:3C:4D:07").CopyTo(record.Mac, 0);
            byte[] bytes = new byte[Marshal.SizeOf(record)];
            // The buffer is pinned so StructureToPtr can write into it, and the handle is freed as
            // soon as the copy is made.
            GCHandle pinned = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(record, pinned.AddrOfPinnedObject(), false);
            pinned.Free();
            return bytes;
        }

        static GatePackage Package(byte[] data)
        {
            GatePackage package = new GatePackage();
            package.Namespace = "Clients";
            package.Name = "PC07";
            package.Data = data;
            return package;
        }

        /// <summary>
        /// Polls the condition, pumping 20 between checks so the form keeps handling gate traffic,
        /// and throws a TimeoutException carrying what after 10 seconds.
        /// </summary>
        void WaitUntil(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition()) {
                if (watch.ElapsedMilliseconds > 10000)
                    throw new TimeoutException(what);
                Pump(20);
            }
        }

        /// <summary>Plays the gate: accepts the console's link and collects what the console sends.</summary>
        GateConnection AcceptConsole()
        {
            // The accept is polled with Pump rather than awaited, so the form keeps running while
            // it connects.
            var accepted = listener.AcceptTcpClientAsync();
            WaitUntil(() => accepted.IsCompleted, "the console connects");
            GateConnection gate = Tests.RdtGate.GateLink.AcceptingEnd(accepted.Result, received);
            return gate;
        }

        bool Received(string text)
        {
            lock (received) return received.ToString().Contains(text);
        }

        [Fact]
        public void TheConsoleKeepsALinkToTheRemoteGateAndListsItsClients()
        {
            listener.Start();
            // Setting these options alone is enough to make the running console open the link.
            console.MainTCOptions.UseRemoteGate = true;
            console.MainTCOptions.GateHost = "127.0.0.1";
            console.MainTCOptions.GatePort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            GateConnection gate = AcceptConsole();
            // The commands are matched with their NUL separators and the trailing NUL pair, so a
            // partial command does not count.
            WaitUntil(() => Received("AUTH TeacherConsole\0\0") && Received("SETNS 1\0Clients\0\0"), "AUTH and namespace");
            WaitUntil(() => Get<NotifyIcon>("notifyIcon1").Text == "Teacher console - remote gate connected", "tray text");

            gate.putPackages(new List<GatePackage> { Package(Record("PC07", "10.1.2.7", true)) }, null);
            WaitUntil(() => Row("PC07") != null, "the gate's client is listed");
            // The record's version, 12002003, shows as "12.2.3" in the last column.
            Assert.Equal(new[] { "Not active", "10.1.2.7", "00:1A:2B:3C:4D:07", "12.2.3" }, new[] { Row("PC07").SubItems[1].Text, Row("PC07").SubItems[3].Text, Row("PC07").SubItems[4].Text, Row("PC07").SubItems[5].Text });
            Assert.Equal(2001ul, Clients.GetInstance().Clientlist["PC07"].ClientReference);
            // The same record sent again with online false updates the existing row instead of
            // adding a second one.
            gate.putPackages(new List<GatePackage> { Package(Record("PC07", "10.1.2.7", false)) }, null);
            WaitUntil(() => Row("PC07").SubItems[1].Text == "Offline", "the row is updated");
            // The deletion carries no data; namespace and name alone remove both the row and the
            // Clientlist entry.
            gate.delPackages(new List<GatePackage> { Package(new byte[0]) }, null);
            WaitUntil(() => Row("PC07") == null, "the deleted client's row goes");
            Assert.False(Clients.GetInstance().Clientlist.ContainsKey("PC07"));

            // the gate drops the link: the console comes back
            lock (received) received.Length = 0;
            // The buffer is cleared first so the AUTH seen next can only come from the reconnect
            // after this drop.
            gate.Client = null;
            GateConnection again = AcceptConsole();
            WaitUntil(() => Received("AUTH TeacherConsole\0\0"), "the console reconnects");

            console.MainTCOptions.UseRemoteGate = false;
            WaitUntil(() => Received("DISCONNECT\0\0"), "no remote gate closes the link");
            WaitUntil(() => Get<NotifyIcon>("notifyIcon1").Text == "Teacher console", "tray text");
            again.Client = null;
        }

        [Fact]
        public void TheLoggedOnUsersOfOnlineClientsShowAsTooltips()
        {
            // Online clients show a user name as their tooltip, while the offline PC03 shows none,
            // both after waking it and after a timer tick, and PC01 keeps its name.
            Assert.Equal(new[] { "anna", "ben", "" }, new[] { Row("PC01").ToolTipText, Row("PC02").ToolTipText, Row("PC03").ToolTipText });
            Click("button_WakeOnLAN");
            Assert.Equal("", Row("PC03").ToolTipText);
            Invoke("timer_VerifyCurrentlyLogedOnUserNames_Tick", console, EventArgs.Empty);
            Assert.Equal("", Row("PC03").ToolTipText);
            Assert.Equal("anna", Row("PC01").ToolTipText);
        }
    }
}
