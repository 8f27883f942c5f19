/*
 * Checks the gate's store of bundles, keyed by product, then namespace, then name: adding,
 * finding, replacing and deleting entries, comparing versions by time stamp within the
 * TimeStampFuzziness margin, matching by content, and merging one namespace set into another. A
 * deletion keeps the entry as an emptied tombstone, so it can be listed and passed on to a peer
 * that still holds the live copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using RdtGate;
using Xunit;

namespace Tests.RdtGate
{
    public class BundleStoreTests
    {
        /// <summary>
        /// The margin is taken in ticks so it can be added to the raw time stamps.
        /// </summary>
        static readonly long Fuzz = GateConnection.TimeStampFuzziness.Ticks;

        static GateBundle Bundle(string name, string text, string ns = "Clients", string product = "TeacherConsole")
        {
            GateBundle b = new GateBundle();
            b.Product = product;
            b.Namespace = ns;
            b.Name = name;
            b.Data = Encoding.ASCII.GetBytes(text);
            return b;
        }

        static GateBundle Stamped(GateBundle b, long stamp)
        {
            b.TimeStamp = stamp;
            return b;
        }

        /// <summary>
        /// Builds a connection marked as an action handler with a new, unconnected TcpClient; it is
        /// internal so other test classes can use it.
        /// </summary>
        internal static GateConnection Handler(string product)
        {
            GateConnection con = new GateConnection(null, c => false, false);
            con.Product = product;
            con.Client = new TcpClient();
            con.isActionHandler = true;
            return con;
        }

        [Fact]
        public void AddFindReplaceKeepsTheOwnerAndDeleteLeavesATombstone()
        {
            ProductsDictionary store = new ProductsDictionary();
            GateBundle first = Bundle("PC01", "one");
            Assert.True(store.addGateBundle(first));
            GatePackage probe = new GatePackage { Namespace = "Clients", Name = "PC01", Data = new byte[0] };
            Assert.Same(first, store.findGateBundle(probe, "TeacherConsole"));
            // The same namespace and name under another product are not found, because lookups go
            // through the product first.
            Assert.Null(store.findGateBundle(probe, "OtherProduct"));

            GateConnection owner = Handler("TeacherConsole");
            first.ActionOwner = owner;
            GateBundle second = Bundle("PC01", "two");
            // Replacing PC01 carries the action owner over to the new bundle, and the owner learns
            // of the package.
            store.addGateBundle(second);
            Assert.Same(second, store.findGateBundle(second));
            Assert.Same(owner, second.ActionOwner);
            Assert.True(owner.knowsPackage("Clients", "PC01"));

            // Deletion keeps the same object but empties its data, drops its owner and marks it
            // offline; it then appears among the deletions and not among the packages.
            store.delGateBundle(second);
            GateBundle tombstone = store.findGateBundle(second);
            Assert.Same(second, tombstone);
            Assert.Empty(tombstone.Data);
            Assert.Null(tombstone.ActionOwner);
            Assert.False(tombstone.isOnline);
            BundleDictionary clients = store["TeacherConsole"]["Clients"];
            Assert.Equal(new[] { "PC01" }, clients.ToDeletionsList(null).Select(p => p.Name));
            Assert.Empty(clients.ToPackageList(null));

            // Deleting from an unknown product does not create that product.
            store.delGateBundle(Bundle("PC09", "x", "Clients", "Unknown"));
            Assert.False(store.ContainsKey("Unknown"));

            // A bundle last stamped before the margin: its deletion merges into a peer holding the live copy.
            long lastStamp = DateTime.UtcNow.Ticks - 2 * Fuzz;
            NamespaceDictionary peer = new NamespaceDictionary();
            peer.addGateBundle(Stamped(Bundle("PC05", "live"), lastStamp));
            GateBundle live = Stamped(Bundle("PC05", "live"), lastStamp);
            store.addGateBundle(live);
            store.delGateBundle(live);
            peer.AddRange(store["TeacherConsole"]);
            Assert.True(peer["Clients"]["PC05"].deleted);
            Assert.Empty(peer["Clients"]["PC05"].Data);
        }

        [Fact]
        public void VersionChecksUseTheFuzzinessMarginAndMatchComparesMd5()
        {
            ProductsDictionary store = new ProductsDictionary();
            const long known = 1000000000;
            store.addGateBundle(Stamped(Bundle("PC01", "state"), known));

            // With known as the stamp, known + Fuzz is not newer but known + Fuzz + 1 is; a name
            // not in the store always counts as newer.
            Assert.False(store.isNewerVersion(Stamped(Bundle("PC01", "state"), known + Fuzz)));
            Assert.True(store.isNewerVersion(Stamped(Bundle("PC01", "state"), known + Fuzz + 1)));
            Assert.True(store.isNewerVersion(Bundle("PC02", "state")));
            // Going the other way, known - Fuzz is too old and known - Fuzz + 1 is not, and a
            // namespace that isn't stored is never too old.
            Assert.True(store.isTooOldVersion(Stamped(Bundle("PC01", "state"), known - Fuzz)));
            Assert.False(store.isTooOldVersion(Stamped(Bundle("PC01", "state"), known - Fuzz + 1)));
            Assert.False(store.isTooOldVersion(Bundle("PC01", "state", "Rooms")));

            // A match needs the same name and the same data.
            Assert.True(store.matches(Bundle("PC01", "state")));
            Assert.False(store.matches(Bundle("PC01", "other")));
            Assert.False(store.matches(Bundle("PC02", "state")));
        }

        [Fact]
        public void AddRangeTakesUnknownEntriesAndOnlyClearlyNewerCopies()
        {
            const long known = 1000000000;
            NamespaceDictionary mine = new NamespaceDictionary();
            mine.addGateBundle(Stamped(Bundle("PC01", "mine"), known));
            mine.addGateBundle(Stamped(Bundle("PC02", "mine"), known));

            NamespaceDictionary theirs = new NamespaceDictionary();
            GateBundle newer = Stamped(Bundle("PC01", "theirs"), known + Fuzz + 1);
            theirs.addGateBundle(newer);
            theirs.addGateBundle(Stamped(Bundle("PC02", "theirs"), known + Fuzz));
            GateBundle added = Bundle("PC03", "theirs");
            theirs.addGateBundle(added);
            theirs.addGateBundle(Bundle("R12", "room", "Rooms"));

            // PC01 is replaced because its copy is more than Fuzz newer, PC02 is kept because its
            // copy is exactly Fuzz newer, PC03 is added, and the unknown Rooms namespace is taken
            // over as the same object.
            mine.AddRange(theirs);
            Assert.Same(newer, mine["Clients"]["PC01"]);
            Assert.Equal("mine", Encoding.ASCII.GetString(mine["Clients"]["PC02"].Data));
            Assert.Same(added, mine["Clients"]["PC03"]);
            Assert.Same(theirs["Rooms"], mine["Rooms"]);
        }
    }
}
