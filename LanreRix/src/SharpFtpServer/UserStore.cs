/*
 * Loads FTP user accounts from users.xml in the current working directory once, when the class is
 * first used, and checks login credentials against that in-memory list. If the file is missing, a
 * new one is written holding no users or a single demo account, so later starts read the file
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SharpFtpServer
{
    [Obsolete]
    public static class UserStore
    {
        private static List<User> _users;

        static UserStore()
        {
            _users = new List<User>();
            XmlSerializer serializer = new XmlSerializer(_users.GetType(), new XmlRootAttribute("Users"));
            if (File.Exists("users.xml"))
            {
                // DTD processing is prohibited and no resolver is set, so reading the file cannot
                // pull in external entities.
                XmlReaderSettings settings = new XmlReaderSettings
                {
                    DtdProcessing = DtdProcessing.Prohibit,
                    XmlResolver = null,
                    CloseInput = true
                };
                using (XmlReader reader = XmlReader.Create(new StreamReader("users.xml"), settings))
                {
                    _users = serializer.Deserialize(reader) as List<User>;
                }
            }
            else
            {
                // The demo account is created only with a password set in the settings.
                string demoPassword = ConfigurationManager.AppSettings["FtpDemoPassword"];
                if (!String.IsNullOrEmpty(demoPassword))
                    _users.Add(new User
                    {
                        Username = "demo",
                        Password = demoPassword,
                        HomeDir = @"D:\Test"
                    });
                using (TextWriter writer = new StreamWriter("users.xml"))
                {
                    serializer.Serialize(writer, _users);
                }
            }
        }

        public static User Validate(string username, string password)
        {
            // Both strings must match exactly. No match gives null, and two entries with the same
            // name and password make SingleOrDefault throw.
            return _users.Where(u => u.Username == username && u.Password == password).SingleOrDefault();
        }
    }
}
