/*
 * Checks how a GateBundle queues actions and which connection carries them out. The first test
 * schedules two actions, checks the service-wide counters and the bundle's single entry in
 * RdtGateService.ActionBundles, then sends the oldest action over a loopback GateLink and checks
 * that it reaches the far end and leaves the log. The second test registers handler connections in
 * RdtGateService.GateConnections and drops the action owner twice. The first time, a same-product
 * handler that knows the package takes over; the second time, with no such handler left, the queue
 * is discarded. Both tests remove what they add to the shared static lists.
 */
using System.Collections.Generic;
using System.Text;
using RdtGate;
using Xunit;

namespace Tests.RdtGate
{
    public class GateActionTests
    {
        /// <summary>
        /// Builds a bundle whose Data is the ASCII bytes of its name, so "PC01" gives four bytes.
        /// </summary>
        static GateBundle Bundle(string name)
        {
            GateBundle b = new GateBundle();
            b.Product = "TeacherConsole";
            b.Namespace = "Clients";
            b.Name = name;
            b.Data = Encoding.ASCII.GetBytes(name);
            return b;
        }

        [Fact]
        public void ScheduledActionsAreCountedAndSentOverTheOwnersLink()
        {
            GateBundle bundle = Bundle("PC01");
            // The counters are static and shared with other tests, so only the increase from these
            // starting values is checked.
            int queued = RdtGateService.NewActionCount, perSecond = RdtGateService.ActionsPerSecondCounter;
            bundle.ScheduleAction("lockInternet");
            bundle.ScheduleAction("lockUsb");
            Assert.Equal(queued + 2, RdtGateService.NewActionCount);
            Assert.Equal(perSecond + 2, RdtGateService.ActionsPerSecondCounter);
            // Two scheduled actions still register the bundle only once.
            Assert.Single(RdtGateService.ActionBundles.FindAll(b => b == bundle));

            using (GateLink link = new GateLink(null)) {
                bundle.ActionOwner = link.Accepting;
                // isLocal is true only for the package made for the connection that owns the
                // actions, and false for the other end.
                Assert.True(bundle.ToGatePackage(link.Accepting).isLocal);
                Assert.False(bundle.ToGatePackage(link.Connecting).isLocal);
                GateAction first = bundle.ActionLog[0];
                bundle.sendAction(first);
                // The action arrives at the far end as its string, then the namespace and the
                // name, each ended by CRLF.
                link.WaitAtConnecting(" lockInternet\0Clients\r\nPC01\r\n");
                // Sending removes the sent action, so only the second one is left.
                Assert.Equal(new[] { "lockUsb" }, bundle.ActionLog.ConvertAll(a => a.ActionString));
            }
            RdtGateService.ActionBundles.Remove(bundle);
        }

        [Fact]
        public void DropActionOwnerHandsOverToAKnowingHandlerElseDropsTheQueue()
        {
            GateBundle bundle = Bundle("PC02");
            GateConnection owner = BundleStoreTests.Handler("TeacherConsole");
            GateConnection otherProduct = BundleStoreTests.Handler("Deploy");
            GateConnection sameProduct = BundleStoreTests.Handler("TeacherConsole");
            foreach (GateConnection knowing in new[] { otherProduct, sameProduct })
                knowing.KnownPackages["Clients"] = new Dictionary<string, GatePackage> { { "PC02", bundle } };
            RdtGateService.GateConnections.AddRange(new[] { owner, otherProduct, sameProduct });
            try {
                bundle.ActionOwner = owner;
                bundle.ScheduleAction("mute");
                bundle.dropActionOwner();
                Assert.Same(sameProduct, bundle.ActionOwner);
                // The old owner no longer knows the package once it has given up ownership.
                Assert.False(owner.knowsPackage("Clients", "PC02"));
                Assert.Single(bundle.ActionLog);

                int queued = RdtGateService.NewActionCount;
                // Clearing the client leaves no connected handler that knows the package.
                sameProduct.Client = null;
                bundle.dropActionOwner();
                Assert.Null(bundle.ActionOwner);
                Assert.False(bundle.isOnline);
                Assert.Null(bundle.ActionLog);
                // Discarding a queue with one pending action lowers the shared counter by one.
                Assert.Equal(queued - 1, RdtGateService.NewActionCount);
            } finally {
                // Runs even when an assertion fails, so the static lists do not leak into other
                // tests.
                RdtGateService.GateConnections.Clear();
                RdtGateService.ActionBundles.Remove(bundle);
            }
        }
    }
}
