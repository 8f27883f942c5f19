/*
 * Exercises the GateConnection protocol over a real loopback link. The main theory sends every
 * command the connecting end offers, with and without a security string, and waits for each
 * command's wire text at the accepting end, whose collector receives it through Read. A PUT is
 * also deserialized back and compared field by field. Other tests cover authentication for action
 * handlers and high security, and the RdtException thrown by an unconnected connection or a name
 * containing NUL. Further tests cover a peer closing in the middle of a packet, and the copying
 * and escaping of packages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RdtGate;
using Xunit;

namespace Tests.RdtGate
{
    public class GateLinkTests
    {
        /// <summary>
        /// Every package is in the Clients namespace with version 3 and ASCII data taken from text.
        /// </summary>
        static GatePackage Package(string name, string text)
        {
            GatePackage p = new GatePackage();
            p.Namespace = "Clients";
            p.Name = name;
            p.Version = 3;
            p.Data = Encoding.ASCII.GetBytes(text);
            return p;
        }

        [Theory]
        [InlineData(null)]
        [InlineData("classroom-secret")]
        public void EverythingTheConnectingEndOffersArrivesThroughRead(string security)
        {
            using (GateLink link = new GateLink(security, "TeacherConsole")) {
                // The connecting end authenticates with its product name as soon as the link is
                // up, before any command.
                link.WaitAtAccepting("AUTH TeacherConsole\0\0");
                GatePackage sent = Package("PC01", "record of PC01");
                link.Connecting.putPackages(new List<GatePackage> { sent }, null);
                string text = link.WaitAtAccepting("PUT 1\0");
                // The serialized package is the text from after "PUT 1" and its NUL up to the next
                // NUL, where 6 is the length of "PUT 1\0".
                string serialized = text.Substring(text.IndexOf("PUT 1\0") + 6).Split('\0')[0];
                GatePackage back = GatePackage.deserialize(serialized);
                // TimeStamp, isLocal and isOnline must survive the round trip as well as the
                // fields set in Package.
                Assert.Equal(new object[] { sent.Namespace, sent.Name, sent.TimeStamp, sent.Version, sent.isLocal, sent.isOnline },
                             new object[] { back.Namespace, back.Name, back.TimeStamp, back.Version, back.isLocal, back.isOnline });
                Assert.Equal(sent.Data, back.Data);
                Assert.Equal(sent.MD5, back.MD5);

                // The echoless variants go out under their own command names.
                link.Connecting.putPackagesEcholess(new List<GatePackage> { Package("PC02", "x") }, null);
                link.WaitAtAccepting("PUT_ECHOLESS 1\0");
                link.Connecting.queryPackages(new List<GatePackage> { sent }, null);
                // GET, HEAD, DEL and ACTION are matched by a leading NUL, the command, its count
                // and a space, so the package list after them is not checked.
                link.WaitAtAccepting("\0GET 1 ");
                link.Connecting.headPackages(new List<GatePackage> { sent }, null);
                link.WaitAtAccepting("\0HEAD 1 ");
                link.Connecting.delPackages(new List<GatePackage> { sent }, null);
                link.WaitAtAccepting("\0DEL 1 ");
                link.Connecting.delPackagesEcholess(new List<GatePackage> { sent }, null);
                link.WaitAtAccepting("\0DEL_ECHOLESS 1 ");
                link.Connecting.sendAction("lock", sent, null);
                // A single action is matched by its payload: the action string, then the namespace
                // and the name, each ended by CRLF.
                link.WaitAtAccepting(" lock\0Clients\r\nPC01\r\n");
                link.Connecting.sendActions("unlock", new List<GatePackage> { sent, Package("PC02", "y") }, null);
                link.WaitAtAccepting("\0ACTION 2 ");
                // The empty name and "_gui_" are left out of what is sent, so only Clients is
                // counted.
                link.Connecting.setNamespaces(new List<string> { "Clients", "", "_gui_" }, null);
                link.WaitAtAccepting("SETNS 1\0Clients\0\0");
                // The call returns 1 for the one namespace not already set, then sends the whole
                // list of two.
                Assert.Equal(1, link.Connecting.addNamespaces(new List<string> { "Clients", "Rooms" }));
                link.WaitAtAccepting("SETNS 2\0Clients\0Rooms\0\0");
                link.Connecting.delNamespaces(new List<string> { "Rooms" }, null);
                link.WaitAtAccepting("DELNS 1\0Rooms\0\0");
                link.Connecting.setConfig(new RdtGateConfig { GateName = "Room 12", MemoryFlushInterval = 5 }, null);
                // The header announces ten entries, but only the first seven are matched, sorted
                // by key ignoring case, with an empty LocalSecurity and MemoryManagement sent as
                // the number 0.
                link.WaitAtAccepting("SET_CONFIG 10\0acceptRemoteIncoming=True\0GateName=Room 12\0isPrivateProxy=False\0LocalPort=25652\0LocalSecurity=\0MemoryFlushInterval=5\0MemoryManagement=0\0");
                link.Connecting.putRemoteStatus(RdtGateConnectionState.RemoteEstablished, null);
                // RemoteEstablished travels as 1.
                link.WaitAtAccepting("PUT_REMOTE_STATUS 1\0\0");
                link.Connecting.renameProduct("Console2", null);
                link.WaitAtAccepting("RENAMEPRODUCT Console2\0\0");
                link.Connecting.shutGate();
                link.WaitAtAccepting("TERMINATE\0\0");
                link.Connecting.reconnect();
                link.WaitAtAccepting("RECONNECT\0\0");
                // After RECONNECT the connecting end reports itself as not connected.
                Assert.False(link.Connecting.isConnected);
            }
        }

        [Fact]
        public void DisconnectAndHighSecurityArriveAndActionHandlersAuthenticateForActions()
        {
            using (GateLink link = new GateLink("key", "Gatekeeper", true)) {
                // With receiveActions true, the connecting end authenticates with AUTHFORACTIONS
                // instead of AUTH.
                link.WaitAtAccepting("AUTHFORACTIONS Gatekeeper\0\0");
                Assert.True(link.Connecting.isActionHandler);
                // the gate turns its side on first; from the HS packet on both ends change the key after every packet
                link.Accepting.HighSecurity = true;
                link.Connecting.enableHighSecurity();
                link.WaitAtAccepting("HS\0\0");
                Assert.True(link.Connecting.HighSecurity);
                // Once high security is on, it cannot be turned off again.
                Assert.Throws<RdtException>(() => link.Connecting.HighSecurity = false);
                link.Connecting.disconnect();
                link.WaitAtAccepting("DISCONNECT\0\0");
            }
        }

        [Fact]
        public void ErrorPathsThrowRdtException()
        {
            // No endpoint is given and no client is assigned, so this connection is never
            // connected, and every send below throws.
            GateConnection unconnected = new GateConnection(null, con => false, false);
            List<GatePackage> one = new List<GatePackage> { Package("PC01", "x") };
            Assert.Throws<RdtException>(() => unconnected.putPackages(one, null));
            Assert.Throws<RdtException>(() => unconnected.queryPackages(one, null));
            Assert.Throws<RdtException>(() => unconnected.setNamespaces(new List<string> { "Clients" }, null));
            Assert.Throws<RdtException>(() => unconnected.putRemoteStatus(RdtGateConnectionState.RemoteClosed, null));
            Assert.Throws<RdtException>(() => unconnected.shutGate());
            Assert.Throws<RdtException>(() => unconnected.renameProduct("", null));
            Assert.Throws<RdtException>(() => unconnected.putRemoteStatus(RdtGateConnectionState.RemoteConnecting, null));
            // isActionHandler can be set only once; a second set throws even when the value is the
            // same.
            unconnected.isActionHandler = true;
            Assert.Throws<RdtException>(() => unconnected.isActionHandler = true);
            // A package name may not contain NUL, the character that separates fields on the wire.
            Assert.Throws<RdtException>(() => new GatePackage().Name = "a\0b");
        }

        [Fact]
        public async Task ARemoteEndClosingInsideAPacketEndsTheReadWithRdtException()
        {
            // Each input ends the stream before a packet is complete: once before any NUL and once
            // with content after a NUL.
            foreach (string cutOff in new[] { "12", "12\0abc" }) {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                TcpClient remote = new TcpClient();
                remote.Connect((IPEndPoint)listener.LocalEndpoint);
                GateConnection gate = new GateConnection(null, con => false, false);
                gate.Client = listener.AcceptTcpClient();
                listener.Stop();
                remote.GetStream().Write(Encoding.ASCII.GetBytes(cutOff), 0, cutOff.Length);
                remote.Close();
                // Waits until the bytes are buffered locally, so Read meets the data first and
                // then the close.
                while (!gate.GetStream().DataAvailable)
                    Thread.Sleep(10);
                string data = "";
                // Read runs on a task so that a read that hangs shows up as a failed wait and does
                // not block the test.
                Task<Exception> read = Task.Run(() => Record.Exception(() => gate.Read(ref data)));
                // WhenAny returning the read task proves that Read ended within 5 seconds.
                Assert.Same(read, await Task.WhenAny(read, Task.Delay(5000)));
                Assert.IsType<RdtException>(await read);
            }
        }

        [Fact]
        public void CopiedPackagesSerializeAndUnescapingLeavesTheCharacterListAsItWas()
        {
            GatePackage original = Package("PC01", "record of PC01");
            // The copy constructor must keep every field that serialize writes.
            Assert.Equal(original.serialize(), new GatePackage(original).serialize());

            string[] chars = { "\0", "\r\n" };
            string text = "a\0b\r\n";
            GatePackage.escapeString(chars, ref text);
            // unescapeString restores what escapeString changed, and neither call alters the chars
            // array.
            GatePackage.unescapeString(chars, ref text);
            Assert.Equal("a\0b\r\n", text);
            Assert.Equal(new[] { "\0", "\r\n" }, chars);
        }
    }
}
