/*
 * Tests the signature registry: adding built-in, short-named, new and placeholder licences,
 * removing them with and without clients, and flushing to and loading from
 * RENLETIA.masterSignatures.xml. xUnit creates a new class instance for each fact and calls
 * Dispose afterwards. Dispose empties the signature and client lists, so entries from one fact
 * don't carry into the next.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LanreRix;
using Xunit;

namespace Tests.LanreRix
{
    [Collection("StartupPath")]
    public class SignatureTests : IDisposable
    {
        readonly Signatures signatures = Signatures.GetInstance();

        public void Dispose()
        {
            signatures.Signaturelist.Clear();
            Clients.GetInstance().Clientlist.Clear();
        }

        static string SigFile(string name)
        {
            // Builds the per-licence file name from the checksum hex of the name, beside the
            // program, so tests can plant the file and check that it is removed.
            return Path.Combine(Application.StartupPath, "Sig_" + SharedFunctions.CalculateSignatureChecksumHex(name) + ".dat");
        }

        static void AddClient(string name, string signature, bool online)
        {
            // The indexer replaces any client already stored under that name.
            Clients.GetInstance().Clientlist[name] = new ClientStrk(name) { Signature = signature, Online = online };
        }

        [Fact]
        public void AddOrModifyLicenseKnowsBuiltInsShortNamesNewAndNullInitialisedLicenses()
        {
            // The built-in RTWNX has 999 clients and release 99, GSVBN has release 98, and the
            // four-letter ROOM gets 0 clients.
            Assert.Equal(new object[] { 999, (byte)99 }, new object[] { signatures.AddOrModifyLicense("RTWNX").Maxclients, signatures.AddOrModifyLicense("RTWNX").KeyRelease });
            Assert.Equal((byte)98, signatures.AddOrModifyLicense("GSVBN").KeyRelease);
            Assert.Equal(0, signatures.AddOrModifyLicense("ROOM").Maxclients);

            DateTime expires = new DateTime(2031, 7, 1);
            // A new licence keeps its client count, release and date, and stores the key only in
            // encrypted form, which DecryptString64 turns back into the plain key.
            SignatureStrk added = signatures.AddOrModifyLicense("ABCDE", "ABCDEFGHIJKLMNOPQRST", 25, 23, expires, null, null);
            Assert.Equal(new object[] { 25, (byte)23, expires }, new object[] { added.Maxclients, added.KeyRelease, added.ExpireDate });
            Assert.Equal("ABCDEFGHIJKLMNOPQRST", SharedFunctions.DecryptString64(added.EncLicensekey, "<SHARED_SECRET>"));

            // A five-letter name with no details gives a placeholder with Maxclients -1 and no
            // key. A later call with details fills that same object in place.
            SignatureStrk placeholder = signatures.AddOrModifyLicense("FGHIJ");
            Assert.Equal(-1, placeholder.Maxclients);
            Assert.Null(placeholder.EncLicensekey);
            Assert.Same(placeholder, signatures.AddOrModifyLicense("FGHIJ", "FGHIJKLMNOPQRSTUVWXY", 10, 24, null, null, null));
            Assert.Equal(10, placeholder.Maxclients);
            Assert.Equal("FGHIJKLMNOPQRSTUVWXY", SharedFunctions.DecryptString64(placeholder.EncLicensekey, "<SHARED_SECRET>"));
        }

        [Fact]
        public void RemoveSignatureRefusesBuiltInsAndHandlesClients()
        {
            signatures.AddOrModifyLicense("RTWNX");
            // Removing a built-in licence is refused, here given in lower case.
            Assert.Equal(RemoveLicenseType.REMOVELICENSE_ERROR, signatures.RemoveSignature("rtwnx"));

            signatures.AddOrModifyLicense("EMPTY", "EMPTYKLMNOPQRSTUVWXY", 5, 23, null, null, null);
            File.WriteAllBytes(SigFile("EMPTY"), new byte[] { 1 });
            // A licence with no clients is removed completely, together with its Sig file.
            Assert.Equal(RemoveLicenseType.REMOVELICENSE_COMPLETED, signatures.RemoveSignature("EMPTY"));
            Assert.False(signatures.Signaturelist.ContainsKey("EMPTY"));
            Assert.False(File.Exists(SigFile("EMPTY")));

            SignatureStrk online = signatures.AddOrModifyLicense("ONLIN", "ONLINKLMNOPQRSTUVWXY", 5, 23, null, null, null);
            AddClient("PC01", "ONLIN", true);
            AddClient("PC02", "ONLIN", false);
            // While a client using the licence is online, removal is refused unless the second
            // argument is true. Then the licence is kept but reset to 0 clients and no key.
            Assert.Equal(RemoveLicenseType.REMOVELICENSE_ERROR, signatures.RemoveSignature("ONLIN"));
            Assert.Equal(RemoveLicenseType.REMOVELICENSE_LICENSERESET, signatures.RemoveSignature("ONLIN", true));
            Assert.Equal(0, online.Maxclients);
            Assert.Null(online.EncLicensekey);

            signatures.AddOrModifyLicense("OFFLN", "OFFLNKLMNOPQRSTUVWXY", 5, 23, null, null, null);
            AddClient("PC03", "OFFLN", false);
            TeacherConsoleLocks.GetInstance().AddOrModifyClientLocks(new TeacherConsoleClientLockStrk(Clients.GetInstance().Clientlist["PC03"]));
            // When only offline clients use it, removal with true deletes those clients and their
            // lock entries and reports that deletion is in progress.
            Assert.Equal(RemoveLicenseType.REMOVELICENSE_CLIENTDELETIONINPROGRESS, signatures.RemoveSignature("OFFLN", true));
            Assert.False(Clients.GetInstance().Clientlist.ContainsKey("PC03"));
            Assert.False(TeacherConsoleLocks.GetInstance().ClientLocks.ContainsKey("PC03"));
        }

        [Fact]
        public void FlushedSignaturesLoadBackOnlyThroughTheLicenceCheck()
        {
            string file = Path.Combine(Application.StartupPath, "RENLETIA.masterSignatures.xml");
            File.Delete(file);
            // With the file deleted, loading returns false.
            Assert.False(signatures.LoadSignatures());
            signatures.AddOrModifyLicense("RTWNX");
            signatures.AddOrModifyLicense("ABCDE", "ABCDEFGHIJKLMNOPQRST", 25, 23, new DateTime(2031, 7, 1), null, null);
            Assert.True(signatures.FlushSignatures());
            string saved = File.ReadAllText(file);
            // Two licences are flushed, yet the file holds a single <string> element, and the
            // plain key text never appears in it.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(saved, "<string>"));
            Assert.DoesNotContain("ABCDEFGHIJKLMNOPQRST", saved);

            // every key is checked by the native licence calls, which the stand-in refuses
            signatures.Signaturelist.Clear();
            // Loading succeeds but leaves the list empty.
            Assert.True(signatures.LoadSignatures());
            Assert.Empty(signatures.Signaturelist);
        }
    }
}
