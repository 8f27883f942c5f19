/*
 * Stateless helpers for the licence side. They encrypt strings to Base64 with a key-derived AES
 * setup and name signature files by checksum. They turn SERIAL_INFO fields into an expiry date and
 * a key release. They also add licences to Signatures, drop clients from Clients and the console
 * locks, read the newest update version into Options, and post activation requests.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace LanreRix
{
    public static class SharedFunctions
    {
        /// <summary>
        /// Key and IV both come from the passphrase alone: SHA-256 gives the 32-byte key and MD5
        /// the 16-byte IV. Encrypt and decrypt therefore pair up only under the same passphrase.
        /// </summary>
        private static SymmetricAlgorithm String64Algorithm(string inKey)
        {
            RijndaelManaged aes = new RijndaelManaged();
            aes.Key = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes(inKey));
            aes.IV = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(inKey));
            return aes;
        }

        /// <summary>
        /// Text is taken as UTF-8 and padded with the default PKCS7 before Base64 encoding; an
        /// empty string still yields one 16-byte block.
        /// </summary>
        internal static string EncryptString64(string inText, string inKey)
        {
            byte[] plain = Encoding.UTF8.GetBytes(inText);
            using (SymmetricAlgorithm aes = String64Algorithm(inKey))
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
        }

        /// <summary>
        /// Input that is not Base64 throws FormatException, and a wrong key typically throws
        /// CryptographicException at the padding check.
        /// </summary>
        public static string DecryptString64(string inText, string inKey)
        {
            byte[] cipher = Convert.FromBase64String(inText);
            using (SymmetricAlgorithm aes = String64Algorithm(inKey))
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
        }

        /// <summary>
        /// The hex checksum that names a signature's file Sig_&lt;hex&gt;.dat.
        /// </summary>
        public static string CalculateSignatureChecksumHex(string inSignature)
        {
            // MD5 over the UTF-8 bytes, written as 32 uppercase hex digits once BitConverter's
            // dashes are removed.
            return BitConverter.ToString(new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(inSignature))).Replace("-", "");
        }

        public static DateTime GetDateTimeFromSERIAL_INFOExpireDate(ClassVALVIVOComDLL.SERIAL_INFO inSerialInfo)
        {
            // An out-of-range year or month returns DateTime.MinValue, the value SignatureStrk
            // starts with, instead of letting the DateTime constructor throw.
            if (inSerialInfo.EndYear < 1 || inSerialInfo.EndYear > 9999 || inSerialInfo.EndMonth < 1 || inSerialInfo.EndMonth > 12)
                return DateTime.MinValue;
            return new DateTime(inSerialInfo.EndYear, inSerialInfo.EndMonth, 1);
        }

        public static byte GetKeyReleaseFromSERIAL_INFOVersionNumber(ClassVALVIVOComDLL.SERIAL_INFO inSerialInfo)
        {
            // Adds 11 to the version number, so VersionNumber 12 gives release 23; Convert.ToByte
            // throws OverflowException outside 0..255.
            return Convert.ToByte(inSerialInfo.VersionNumber - 9 + 20);
        }

        public static SignatureStrk NewRENLETIAClientLicenseToAdd(string inLicense, int inMaxClients, byte inKeyRelease, DateTime? inExpireDate, tSerialStrk? inSerialStrk, ClassVALVIVOComDLL.SERIAL_INFO? inSerialInfo)
        {
            // The signature name is the key's first five characters; a shorter key throws
            // ArgumentOutOfRangeException before Signatures is touched.
            return Signatures.GetInstance().AddOrModifyLicense(inLicense.Substring(0, 5), inLicense, inMaxClients, inKeyRelease, inExpireDate, inSerialStrk, inSerialInfo);
        }

        /// <summary>
        /// Drops what the program holds for the client: its record and its locks.
        /// </summary>
        public static void DeleteAllClientPackages(ClientStrk inClient)
        {
            // Dictionary.Remove returns false instead of throwing when the name is absent.
            Clients.GetInstance().Clientlist.Remove(inClient.Name);
            TeacherConsoleLocks.GetInstance().ClientLocks.Remove(inClient.Name);
        }

        /// <summary>
        /// Sets the latest release versions from the update files' info.rdt (second line, dotted
        /// version such as 12.1.0 for 12001000).
        /// </summary>
        public static void ValidateUpdateFolderRENLETIAVersion(Options inOptions)
        {
            // A missing file leaves Options unchanged.
            string infofile = Path.Combine(Path.Combine(Application.StartupPath, "Update"), "info.rdt");
            if (!File.Exists(infofile))
                return;
            string[] lines = File.ReadAllLines(infofile);
            string[] parts = lines.Length > 1 ? lines[1].Split('.') : new string[0];
            int major, minor = 0, build = 0;
            // Minor and build may be absent and then count as 0, but any part that is present must
            // parse, or nothing is set.
            if (parts.Length == 0 || !int.TryParse(parts[0], out major) || (parts.Length > 1 && !int.TryParse(parts[1], out minor)) || (parts.Length > 2 && !int.TryParse(parts[2], out build)))
                return;
            // Packs three decimal digits per part, so 12.1.0 gives 12001000; this holds only while
            // minor and build stay at or below 999.
            int version = major * 1000000 + minor * 1000 + build;
            // Majors outside 7 to 12 are stored nowhere.
            switch (major)
            {
                case 7: inOptions.LatestRENLETIA7Version = version; break;
                case 8: inOptions.LatestRENLETIA8Version = version; break;
                case 9: inOptions.LatestRENLETIA9Version = version; break;
                case 10: inOptions.LatestRENLETIA10Version = version; break;
                case 11: inOptions.LatestRENLETIA11Version = version; break;
                case 12: inOptions.LatestRENLETIA12Version = version; break;
            }
        }

        /// <summary>
        /// Sends an activation request to the activation server named by the setting
        /// ActivationServer (appSettings), through the proxy when one is set, and returns its answer.
        /// </summary>
        public static uint SendActivationStrkToOnlineServer(ClassVALVIVOComDLL._DALSANO_PRODUCTACTIVATION_ANSWER inRequest, out byte[] outAnswer, out string outErrorMessage, ProxySettings inProxy)
        {
            outAnswer = null;
            outErrorMessage = null;
            // An absent or blank setting returns the not-reachable code without any network call.
            string server = ConfigurationManager.AppSettings["ActivationServer"];
            if (string.IsNullOrWhiteSpace(server))
            {
                outErrorMessage = "No activation server is set (setting ActivationServer).";
                return (uint)VALVIVOAppCode.ACTIVATIONSERVERNOTREACHABLE;
            }
            // The bytes sent are the struct's unmanaged layout, produced by marshalling into a
            // temporary native buffer and copying it out; the buffer is freed even if marshalling
            // throws.
            int size = Marshal.SizeOf(typeof(ClassVALVIVOComDLL._DALSANO_PRODUCTACTIVATION_ANSWER));
            byte[] request = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(inRequest, buffer, false);
                Marshal.Copy(buffer, request, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            try
            {
                using (WebClient client = new WebClient())
                {
                    // Without settings or with UseHTTPProxy off, WebClient keeps its default
                    // proxy.
                    if (inProxy != null && inProxy.UseHTTPProxy)
                    {
                        client.Proxy = new WebProxy(inProxy.HTTPProxyServer + ":" + inProxy.HTTPProxyPort);
                        if (inProxy.HTTPProxyNeedPassword)
                            client.Proxy.Credentials = new NetworkCredential(
                                RijndaelSimple.Decrypt(inProxy.HTTPProxyUsername, "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256),
                                RijndaelSimple.Decrypt(inProxy.HTTPProxyPassword, "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256));
                    }
                    // Sends the raw bytes as a POST and returns the response body unchecked.
                    outAnswer = client.UploadData(server, request);
                }
                return (uint)VALVIVOAppCode.HDGNOERROR;
            }
            catch (Exception e)
            {
                // Every failure, including HTTP errors and proxy credential decryption, maps to
                // the same not-reachable code together with the exception's message.
                outErrorMessage = e.Message;
                return (uint)VALVIVOAppCode.ACTIVATIONSERVERNOTREACHABLE;
            }
        }
    }
}
