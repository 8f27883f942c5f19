/*
 * Tests the workgroup and client-lock registries. A workgroup lookup creates the group only when
 * asked, and the group counts clients that name it exactly and carry no signature. Client locks
 * are keyed by client name, and a newer lock replaces the older one whole. Both facts clear the
 * shared lists they fill.
 */
using LanreRix;
using Xunit;

namespace Tests.LanreRix
{
    [Collection("StartupPath")]
    public class WorkgroupTests
    {
        [Fact]
        public void WorkgroupsCountTheirClientsWithoutSignature()
        {
            Workgroups workgroups = Workgroups.GetInstance();
            Assert.Null(workgroups.GetWorkgroupByName("Room 12", false));
            WorkgroupStrk room = workgroups.GetWorkgroupByName("Room 12", true);
            Assert.Same(room, workgroups.GetWorkgroupByName("Room 12", true));
            // A null name returns null even when creation is requested.
            Assert.Null(workgroups.GetWorkgroupByName(null, true));
            // A group with no clients shows "none" instead of 0.
            Assert.Equal("none", room.ClientCountStr);

            Clients.GetInstance().Clientlist["PC01"] = new ClientStrk("PC01") { Workgroup = "Room 12" };
            Clients.GetInstance().Clientlist["PC02"] = new ClientStrk("PC02") { Workgroup = "Room 12", Signature = "ABCDE" };
            Clients.GetInstance().Clientlist["PC03"] = new ClientStrk("PC03") { Workgroup = "room 12" };
            try {
                // Only PC01 counts: PC02 has a signature, and PC03's group name differs in case.
                Assert.Equal(1, room.ClientCount);
                Assert.Equal("1", room.ClientCountStr);
            } finally {
                Clients.GetInstance().Clientlist.Clear();
            }
        }

        [Fact]
        public void ClientLocksAreReplacedByName()
        {
            TeacherConsoleLocks locks = TeacherConsoleLocks.GetInstance();
            ClientStrk client = new ClientStrk("PC09");
            locks.AddOrModifyClientLocks(new TeacherConsoleClientLockStrk(client, inInternetLockedTargetState: true, inInternetLockedTargetStateActiveSet: true));
            TeacherConsoleClientLockStrk newer = new TeacherConsoleClientLockStrk(client, inMuteAudioTargetState: true);
            locks.AddOrModifyClientLocks(newer);
            Assert.Same(newer, locks.ClientLocks["PC09"]);
            // The replacement is not merged with the old lock, so the earlier internet flag is
            // gone.
            Assert.False(locks.ClientLocks["PC09"].InternetLocked.TargetStateActiveSet);
            locks.ClientLocks.Clear();
        }
    }
}
