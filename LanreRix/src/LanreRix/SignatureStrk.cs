using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LanreRix
{
    /// <summary>
    /// One licence signature: the first five characters of a licence key and what the key allows.
    /// </summary>
    public class SignatureStrk
    {
        private string _name;
        private string _enclicensekey;
        private int _maxclients = -1;
        private byte _keyrelease;
        private DateTime _expiredate = DateTime.MinValue;

        /// <summary>
        /// A signature without licence key (the built-in ones, or a name that is no licence).
        /// </summary>
        public SignatureStrk(string inName, int inMaxClients, byte inKeyRelease)
        {
            _name = inName;
            _maxclients = inMaxClients;
            _keyrelease = inKeyRelease;
        }

        public SignatureStrk(string inName, string inFullLicense, int inMaxClients, byte inKeyRelease, DateTime? inExpireDate, tSerialStrk? inGALDEVEX8SerStrk, ClassVALVIVOComDLL.SERIAL_INFO? inGALDEVEX9SerStrk)
        {
            _name = inName;
            ModifyNullInitialisedSignature(inFullLicense, inMaxClients, inKeyRelease, inExpireDate, inGALDEVEX8SerStrk, inGALDEVEX9SerStrk);
        }

        /// <summary>
        /// The licence key, encrypted; SharedFunctions.DecryptString64 gives it back.
        /// </summary>
        public string EncLicensekey
        {
            get { return _enclicensekey; }
        }

        /// <summary>
        /// -1 until the signature is initialised with a licence.
        /// </summary>
        public int Maxclients
        {
            get { return _maxclients; }
        }

        public byte KeyRelease
        {
            get { return _keyrelease; }
        }

        public DateTime ExpireDate
        {
            get { return _expiredate; }
        }

        public List<ClientStrk> GetClientsInLicense
        {
            get { return Clients.GetInstance().Clientlist.Values.ToList().FindAll(c => c.Signature == _name); }
        }

        public bool HasClients
        {
            get { return GetClientsInLicense.Count > 0; }
        }

        public bool HasOnlineClients
        {
            get { return GetClientsInLicense.Exists(c => c.Online); }
        }

        public void ModifyNullInitialisedSignature(string inFullLicense, int inMaxClients, byte inKeyRelease, DateTime? inExpireDate, tSerialStrk? inGALDEVEX8SerStrk, ClassVALVIVOComDLL.SERIAL_INFO? inGALDEVEX9SerStrk)
        {
            _enclicensekey = string.IsNullOrEmpty(inFullLicense) ? null : SharedFunctions.EncryptString64(inFullLicense, "<SHARED_SECRET>");
            _maxclients = inMaxClients;
            _keyrelease = inKeyRelease;
            _expiredate = inExpireDate ?? DateTime.MinValue;
        }

        /// <summary>
        /// Takes over what an activation answer says and keeps the answer in the signature's Sig_ file.
        /// </summary>
        public void UpdateSignature(ClassVALVIVOComDLL.SERIAL_INFO? inSerialInfo, byte[] inActivationData)
        {
            if (inSerialInfo.HasValue)
            {
                _maxclients = inSerialInfo.Value.ClientCount;
                _keyrelease = SharedFunctions.GetKeyReleaseFromSERIAL_INFOVersionNumber(inSerialInfo.Value);
                _expiredate = SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(inSerialInfo.Value);
            }
            File.WriteAllBytes(Path.Combine(Application.StartupPath, "Sig_" + SharedFunctions.CalculateSignatureChecksumHex(_name) + ".dat"), inActivationData);
        }
    }
}
