/*
 * Tests how the FTP user store handles users.xml, running each validation in a fresh application
 * domain built from the current setup. ValidateIn passes the folder, user and password into that
 * domain with SetData, runs Validate there, and reads the home folder back with GetData. Validate
 * makes the folder the current directory for the call, so users.xml is taken from it, and restores
 * the directory afterwards.
 */
using System;
using System.IO;
using SharpFtpServer;
using Xunit;

namespace Tests.LanreRix
{
    /// <summary>UserStore reads users.xml once per application domain, so each case runs in its own domain.</summary>
    [Collection("StartupPath")]
    public class UserStoreTests
    {
        static string ValidateIn(string folder, string user, string password)
        {
            Directory.CreateDirectory(folder);
            // DoCallBack needs a static method, so inputs and results cross the domain boundary as
            // data slots holding strings.
            AppDomain domain = AppDomain.CreateDomain("users", null, AppDomain.CurrentDomain.SetupInformation);
            try {
                domain.SetData("args", new[] { folder, user, password });
                domain.DoCallBack(Validate);
                return (string)domain.GetData("home");
            } finally {
                // Unloading in finally drops the store's loaded state even when validation throws.
                AppDomain.Unload(domain);
            }
        }

        static void Validate()
        {
            string[] args = (string[])AppDomain.CurrentDomain.GetData("args");
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = args[0];
            try {
#pragma warning disable CS0612
                User user = UserStore.Validate(args[1], args[2]);
#pragma warning restore CS0612
                // A rejected login stores null instead of a home folder.
                AppDomain.CurrentDomain.SetData("home", user == null ? null : user.HomeDir);
            } finally {
                Environment.CurrentDirectory = previous;
            }
        }

        [Fact]
        public void MissingUsersXmlIsCreatedWithoutABuiltInAccount()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users-new");
            File.Delete(Path.Combine(folder, "users.xml"));
            // With no users.xml present, the file is created, the demo login is rejected, and the
            // new file lists no user.
            Assert.Null(ValidateIn(folder, "demo", "test"));
            Assert.DoesNotContain("<Username>", File.ReadAllText(Path.Combine(folder, "users.xml")));
        }

        [Fact]
        public void ExistingUsersXmlIsRead()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users-existing");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "users.xml"), "<?xml version=\"1.0\"?><Users><User><Username>teacher</Username><Password>pw</Password><HomeDir>/srv/updates</HomeDir></User></Users>");
            Assert.Equal("/srv/updates", ValidateIn(folder, "teacher", "pw"));
            // Only accounts listed in the file are accepted.
            Assert.Null(ValidateIn(folder, "demo", "test"));
        }
    }
}
