/*
 * Plain data record of one login: user name, password and home directory.
 */
namespace SharpFtpServer
{
    public class User
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string HomeDir { get; set; }
    }
}
