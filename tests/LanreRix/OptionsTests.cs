/*
 * Exercises the options object through its on-disk round trip beside the program. Loading is
 * refused until the authentication flags are set, and flushed settings and the password load back.
 * A changed checksum clears the licences, the version is read from info.rdt, and the
 * deploy-service packages folder is read from and written back to the gateway's appsettings.json.
 * Each test deletes or rewrites these shared files first, which is why the class runs in the
 * StartupPath collection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanreRix;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.LanreRix
{
    [Collection("StartupPath")]
    public class OptionsTests
    {
        /// <summary>
        /// FlushOptions writes to this path and LoadOptions reads from it, so tests delete it to
        /// start with no saved settings.
        /// </summary>
        static readonly string OptionsFile = Path.Combine(Application.StartupPath, "RENLETIA.masterOptions.xml");

        [Fact]
        public void LoadingNeedsAuthenticationAndAWrongTokenIsRefused()
        {
            Options options = new Options();
            // A new Options throws a plain Exception with the message "No Authentication" from
            // both LoadOptions and GetLicense.
            Exception e = Assert.Throws<Exception>(() => options.LoadOptions());
            Assert.Equal("No Authentication", e.Message);
            Assert.Throws<Exception>(() => options.GetLicense());
            // A well-formed but wrong token of 64 hex digits throws and leaves loading refused.
            Assert.ThrowsAny<Exception>(() => options.Authenticate("00112233445566778899AABBCCDDEEFF00112233445566778899AABBCCDDEEFF"));
            Assert.Throws<Exception>(() => options.LoadOptions());
        }

        [Fact]
        public void FlushedOptionsLoadBackBesideTheProgram()
        {
            File.Delete(OptionsFile);
            Options saved = Behind.AuthenticatedOptions("ABCDEFGHIJKLMNOPQRST");
            saved.Maximized = false;
            saved.Location = new Point(10, 20);
            saved.Size = new Size(800, 500);
            saved.ListViewShowMode = View.Details;
            saved.Language = "de";
            saved.Proxy.UseHTTPProxy = true;
            saved.Proxy.HTTPProxyServer = "proxy.school";
            saved.LatestRENLETIA12Version = 12003004;
            // The password goes in through SetPassword and must come back from GetPassword after
            // the round trip.
            saved.SetPassword("Teacher#1");
            Assert.True(saved.FlushOptions());
            Assert.True(File.Exists(OptionsFile));

            Options loaded = Behind.AuthenticatedOptions("ABCDEFGHIJKLMNOPQRST");
            Assert.True(loaded.LoadOptions());
            // Comparing two arrays checks every restored setting in one assertion.
            Assert.Equal(new object[] { false, new Point(10, 20), new Size(800, 500), View.Details, "de", true, "proxy.school", 12003004, "Teacher#1" },
                         new object[] { loaded.Maximized, loaded.Location, loaded.Size, loaded.ListViewShowMode, loaded.Language, loaded.Proxy.UseHTTPProxy, loaded.Proxy.HTTPProxyServer, loaded.LatestRENLETIA12Version, loaded.GetPassword() });
            Assert.Equal("ABCDEFGHIJKLMNOPQRST", loaded.GetLicense());
            Assert.Equal("german", loaded.GetLanguageSufix());

            // a checksum that does not match resets the licences
            File.WriteAllText(OptionsFile, File.ReadAllText(OptionsFile).Replace("<CheckSum>", "<CheckSum>AAAA"));
            Options tampered = Behind.AuthenticatedOptions("ABCDEFGHIJKLMNOPQRST");
            // The return value is not checked here; only the cleared licence matters.
            tampered.LoadOptions();
            Assert.Equal("", tampered.GetLicense());
            Assert.Equal("english", new Options().GetLanguageSufix());
        }

        [Fact]
        public void FormattedVersionComesFromInfoRdt()
        {
            File.Delete(OptionsFile);
            File.WriteAllLines(Path.Combine(Application.StartupPath, "info.rdt"), new[] { "Teacher console", "12.3.4" });
            try {
                Options options = Behind.AuthenticatedOptions();
                // LoadOptions returns false because the options file was deleted, but the version
                // is still taken from info.rdt.
                Assert.False(options.LoadOptions());
                Assert.Equal(1234, options.Version);
                Assert.Equal("1.2.3.4", options.FormatedVersion);
            } finally {
                // Deleting info.rdt in finally keeps it from reaching other tests.
                File.Delete(Path.Combine(Application.StartupPath, "info.rdt"));
            }
        }

        [Fact]
        public void DeployServiceFolderComesFromAppSettingsAndIsWrittenBack()
        {
            string gateway = Path.Combine(Application.StartupPath, "VALVIVODeployGateway");
            string packages = Path.Combine(gateway, "Packages");
            Directory.CreateDirectory(packages);
            File.WriteAllText(Path.Combine(packages, "hdmdeploygateway.db"), "");
            // PackageStoragePath is given as a path relative to the gateway folder, beside a Port
            // value that must survive the rewrite.
            File.WriteAllText(Path.Combine(gateway, "appsettings.json"), "{ \"Deploy\": { \"PackageStoragePath\": \"Packages\", \"Port\": \"5000\" } }");
            try {
                Options options = Behind.AuthenticatedOptions();
                // The relative path is resolved against the gateway folder and gains a trailing
                // separator.
                Assert.Equal(packages + Path.DirectorySeparatorChar, options.RENLETIAdeployServicePackagesFolder);

                string moved = Path.Combine(Application.StartupPath, "MovedPackages");
                Directory.CreateDirectory(moved);
                // Setting an absolute folder and flushing rewrites only PackageStoragePath in
                // appsettings.json; Port keeps "5000".
                options.RENLETIAdeployServicePackagesFolder = moved;
                options.FlushOptions();
                JObject json = JObject.Parse(File.ReadAllText(Path.Combine(gateway, "appsettings.json")));
                Assert.Equal(moved, (string)json["Deploy"]["PackageStoragePath"]);
                Assert.Equal("5000", (string)json["Deploy"]["Port"]);
            } finally {
                Directory.Delete(gateway, true);
            }
        }
    }
}
