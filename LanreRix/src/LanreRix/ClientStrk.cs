/*
 * Holds one client's name, addresses, licence signature, status, version and master password. The
 * record constructor fills it from a native tClientDataDefault, while the name-only constructor
 * leaves every other member at its default.
 */
using System;
using System.Text;

namespace LanreRix
{
    /// <summary>
    /// One client PC of a room, as read from its client record.
    /// </summary>
    public class ClientStrk
    {
        public string Name { get; set; }
        public string Workgroup { get; set; }
        /// <summary>
        /// Signature of the licence the client uses; null when the client has none.
        /// </summary>
        public string Signature { get; set; }
        public string MAC { get; set; }
        public string IP { get; set; }
        public ulong ClientReference { get; set; }
        public bool Online { get; set; }
        public ClassVALVIVOComDLL.RENLETIA_Status RENLETIAStatus { get; set; }
        public int Version { get; set; }
        public byte[] MasterPWD { get; set; }
        public string CurrentUser { get; set; }

        public ClientStrk(string inName)
        {
            Name = inName;
        }

        public ClientStrk(tClientDataDefault inData)
        {
            // Each byte buffer is decoded only up to its own length field, using the system's
            // default ANSI code page, so bytes past NameLen are ignored.
            Name = Encoding.Default.GetString(inData.Name, 0, inData.NameLen);
            // A SignatureLen of zero or less gives null, and such a client then matches no
            // signature name in SignatureStrk.GetClientsInLicense.
            Signature = inData.SignatureLen > 0 ? Encoding.Default.GetString(inData.Signature, 0, inData.SignatureLen) : null;
            MAC = Encoding.Default.GetString(inData.Mac, 0, inData.MacLen);
            IP = Encoding.Default.GetString(inData.IP, 0, inData.IPLen);
            ClientReference = inData.ClientReference;
            // Any nonzero byte counts as online.
            Online = inData.Online != 0;
            RENLETIAStatus = (ClassVALVIVOComDLL.RENLETIA_Status)inData.RENLETIAStatus;
            Version = inData.Version;
            MasterPWD = inData.MasterPWD;
        }
    }
}
