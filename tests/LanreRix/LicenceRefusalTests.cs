/*
 * Checks that each licence route shown refuses the keys given here, and that activation requests
 * are posted over HTTP. The first fact works on options already marked as authenticated. The
 * second fact first expects the unreachable-server code. It then starts a local HttpListener on
 * the activation address and checks that the request's marshalled bytes arrive there and the reply
 * bytes come back.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using LanreRix;
using Xunit;

namespace Tests.LanreRix
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, so tests that share files in the
    /// program folder don't overlap.
    /// </summary>
    [Collection("StartupPath")]
    public class LicenceRefusalTests
    {
        [Fact]
        public void TheStandInRefusesEveryKey()
        {
            Options options = Behind.AuthenticatedOptions();
            Assert.False(options.AddLicense("ABCDE-FGHIJ-KLMNO-PQRST", null));
            Assert.False(options.AddLicense("ABCDEFGHIJKLMNOPQRST", new byte[] { 1, 2, 3 }));
            // Assigning an encrypted key to License leaves it empty, and the master signature then
            // reads as the trial version.
            options.License = RijndaelSimple.Encrypt("ABCDEFGHIJKLMNOPQRST", "<LICENSE_PASSPHRASE>", "<LICENSE_SALT>", "SHA1", 2, "<LICENSE_IV_16_>", 256);
            Assert.Equal("", options.License);
            Assert.Equal("", options.GetLicense());
            Assert.Equal("Trial version", options.MasterSignature);

            SignatureSave save = new SignatureSave();
            string key, sig;
            int count;
            byte release;
            DateTime date;
            bool extended;
            tSerialStrk? serialStrk;
            ClassVALVIVOComDLL.SERIAL_INFO? serialInfo;
            // A string made by EncryptKey and fed straight back into DecryptKey is refused, yet
            // the extended flag comes back true and the key comes back empty.
            Assert.False(save.DecryptKey(save.EncryptKey("ABCDEFGHIJKLMNOPQRST2300025203107"), out key, out sig, out count, out release, out date, out extended, out serialStrk, out serialInfo));
            Assert.True(extended);
            Assert.Equal("", key);
        }

        [Fact]
        public async Task ActivationRequestsGoToTheServerNamedBySetting()
        {
            ClassVALVIVOComDLL._DALSANO_PRODUCTACTIVATION_ANSWER request = new ClassVALVIVOComDLL._DALSANO_PRODUCTACTIVATION_ANSWER {
                SignDateUTC = 42, UpdatedSerialInfo = new byte[8], SerialNumber = new byte[20], HardDriveSerialNumber = new byte[20] };
            byte[] answer;
            string error;
            // With no listener running, the call returns the unreachable-server code and fills in
            // an error text.
            Assert.Equal((uint)VALVIVOAppCode.ACTIVATIONSERVERNOTREACHABLE, SharedFunctions.SendActivationStrkToOnlineServer(request, out answer, out error, new ProxySettings()));
            Assert.False(string.IsNullOrEmpty(error));

            HttpListener server = new HttpListener();
            // The second call can only succeed if the request reaches this exact prefix.
            server.Prefixes.Add("http://127.0.0.1:18733/activate/");
            server.Start();
            try {
                // The server task reads the whole request body, replies with three bytes and
                // returns the body length for the final check.
                Task<int> served = Task.Run(() => {
                    HttpListenerContext context = server.GetContext();
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    context.Response.OutputStream.Write(new byte[] { 7, 8, 9 }, 0, 3);
                    context.Response.Close();
                    return (int)body.Length;
                });
                Assert.Equal((uint)VALVIVOAppCode.HDGNOERROR, SharedFunctions.SendActivationStrkToOnlineServer(request, out answer, out error, new ProxySettings()));
                Assert.Equal(new byte[] { 7, 8, 9 }, answer);
                // The posted body must be exactly as long as the marshalled request structure.
                Assert.Equal(Marshal.SizeOf(request), await served);
            } finally {
                // Stopping in finally releases the port even when an assertion fails.
                server.Stop();
            }
        }
    }
}
