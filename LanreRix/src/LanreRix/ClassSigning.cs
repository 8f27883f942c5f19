/*
 * Keeps the set of license signatures for the application in a single shared Signatures instance,
 * keyed by signature name, and persists them to an XML file in the startup folder. On save, each
 * entry's license key, release, client count and expiry month are joined into one string,
 * encrypted with fixed Rijndael parameters and stored in the SignatureSave list. On load, each
 * stored string is decrypted and checked against the serial validators in RENLETIADll or
 * ClassVALVIVOComDLL. A matching Sig_<checksum>.dat activation file may override the decoded
 * values before the entry is added. Entries are created, re-initialised or removed through
 * AddOrModifyLicense and RemoveSignature.
 */
using System;
using RdtSharedFunctionality;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanreRix
{
    /// <summary>
    /// XML-serialisable container for the encrypted signature strings, and the home of the matching
    /// encrypt and decrypt routines. Signatures.SaveSig fills it, and Signatures.LoadSig reads it
    /// back.
    /// </summary>
    public class SignatureSave
    {
        /// <summary>
        /// Die Signaturliste
        /// </summary>
        private List<string> _signaturen = new List<String>();

        /// <summary>
        /// Die Signaturliste
        /// </summary>
        public List<string> Signaturen
        {
            // XmlSerializer needs both the public getter and the setter to write and restore this
            // list.
            get { return _signaturen; }
            set { _signaturen = value; }
        }

        /// <summary>
        /// Returns null for null, empty, a single space or a single NUL character, so such keys
        /// produce no cipher text. EncryptKey and DecryptKey must keep the same passphrase, salt,
        /// hash, iteration count, vector and key size, or stored signatures stop decoding.
        /// </summary>
        internal string EncryptKey(string inKey)
        {
            string retVal = null;
            if (inKey != null && inKey.Length > 0 && inKey != " " && inKey != "\0")
            {
                retVal = RijndaelSimple.Encrypt(inKey, "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT_VECTOR_16B>", 256);
            }
            return retVal;
        }
        /// <summary>
        /// Dekodieren der Signatur
        /// </summary>
        internal bool DecryptKey(string inCryptKey, out string outFullkey, out string outSig, out int outMaxCl, out byte outKeyRelease, out DateTime outExpireDate, out bool outHasLoadedExtendedData, out tSerialStrk? outSerialStrk, out ClassVALVIVOComDLL.SERIAL_INFO? outSerialInfo)
        {
            // Every out value gets a default first, so callers see empty strings, zero, MinValue
            // and null whenever decoding fails.
            bool retVal = false;
            outFullkey = "";
            outSig = "";
            outMaxCl = 0;
            outKeyRelease = 0;
            outExpireDate = DateTime.MinValue;
            outHasLoadedExtendedData = false;
            outSerialStrk = null;
            outSerialInfo = null;
            byte tRelease = 0;
            // -1 marks "no client count in extended data", so the later checks can tell a stored
            // count (including 0) from an absent one.
            int tClcount = -1;
            DateTime tDate = DateTime.MinValue;
            if (inCryptKey != null && inCryptKey.Length > 0 && inCryptKey != " " && inCryptKey != "\0")
            {
                // Dashes are stripped, so the length checks below count only the remaining
                // characters.
                String tDecryptString = RijndaelSimple.Decrypt(inCryptKey, "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT_VECTOR_16B>", 256).Replace("-", "");
                // Length 33 is a 20-character serial followed by 2 release digits, 5 client-count
                // digits and yyyyMM, which is the layout SaveSig writes. Any parse failure is
                // swallowed, and the string then keeps its length 33 and fails the length-20 check
                // below.
                if (tDecryptString.Length == 33)
                {
                    try
                    {
                        tRelease = Convert.ToByte(tDecryptString.Substring(20, 2));
                        tClcount = Convert.ToInt32(tDecryptString.Substring(22, 5));
                        // The day is fixed at 1, because only year and month are stored.
                        tDate = new DateTime(Convert.ToInt16(tDecryptString.Substring(27, 4)), Convert.ToInt16(tDecryptString.Substring(31, 2)), 1);
                        // SaveSig writes DateTime.MinValue as "000101", which parses back as year
                        // 1, month 1. That value is turned back into MinValue so it means "no
                        // expiry".
                        if (tDate.Year == DateTime.MinValue.Year && tDate.Month == DateTime.MinValue.Month)
                        {
                            tDate = DateTime.MinValue;
                        }
                        // Cuts the string back to the bare 20-character serial, so both validators
                        // below get the same input whether or not extended data was present.
                        tDecryptString = tDecryptString.Remove(20);
                        outHasLoadedExtendedData = true;
                    }
                    catch { }
                }
                if (tDecryptString.Length == 20)
                {
                    tSerialStrk tSerStrk= new tSerialStrk();
                    // The validator expects the serial prefixed with the character of code 20.
                    String serialstring = Convert.ToChar(20) + tDecryptString;
                    // Structure version 15 is tried first. If the validator reports an unknown
                    // structure version, it still fills tSerStrk.Version, and the check is
                    // repeated with that version only if it is one of the six listed.
                    uint result= RENLETIADll.isRENLETIASerialConform(serialstring, 15, ref tSerStrk);
                    if (result==(uint)RENLETIAResult.UNKNOWN_STRUCTUREVERSION)
                    {
                        if ((tSerStrk.Version == 1) || (tSerStrk.Version == 3) || (tSerStrk.Version == 5) || (tSerStrk.Version == 7) || (tSerStrk.Version == 9) || (tSerStrk.Version == 14))
                        {
                            result = RENLETIADll.isRENLETIASerialConform(serialstring, tSerStrk.Version, ref tSerStrk);
                        }
                    }
                    // RENLETIA path: values from the extended data win when present, and otherwise
                    // the serial's own user count and version are used. A client count of 0 here
                    // falls back to UserCount.
                    if (result == (uint)RENLETIAResult.NoError)
                    {
                        outFullkey = tDecryptString;
                        outSig = tDecryptString.Substring(0, 5);
                        if (tClcount > 0)
                        {
                            outMaxCl = tClcount;
                        }
                        else
                        {
                            outMaxCl = tSerStrk.UserCount;
                        }
                        if (tRelease > 0)
                        {
                            outKeyRelease = tRelease;
                        }
                        else
                        {
                            outKeyRelease = tSerStrk.Version;
                        }
                        if (tDate != DateTime.MinValue)
                        {
                            outExpireDate = tDate;
                        }
                        outSerialStrk = tSerStrk;
                        retVal = true;
                    }
                    else
                    {
                        // Fallback to the GALDEVEX9 check only when the first validator rejected
                        // the serial for some other reason. An unknown structure version or a
                        // changed-serial result ends decoding with false.
                        if (result != (uint)RENLETIAResult.UNKNOWN_STRUCTUREVERSION && result != (uint)RENLETIAResult.HARDGUARDLICENSE_SERIALCHANGED)
                        {
                            ClassVALVIVOComDLL.SERIAL_INFO tSer = new ClassVALVIVOComDLL.SERIAL_INFO();
                            uint tOut = 0;

                            if (ClassVALVIVOComDLL.GALDEVEX9CheckNewSerial(tDecryptString.ToCharArray(), ref tSer, ref tOut, 0ul))
                            {
                                outFullkey = tDecryptString;
                                // Unlike the RENLETIA path, a stored count of 0 is accepted here.
                                // The serial info is also patched so it matches the stored values.
                                if (tClcount >= 0)
                                {
                                    outMaxCl = tClcount;
                                    if (tSer.ClientCount != tClcount)
                                    {
                                        tSer.ClientCount = Convert.ToUInt16(tClcount);
                                    }
                                } 
                                else
                                {
                                    outMaxCl = tSer.ClientCount;
                                }
                                if (tRelease > 0)
                                {
                                    outKeyRelease = tRelease;
                                    // Release and VersionNumber are offset by 11: release 22
                                    // becomes VersionNumber 11, and VersionNumber 9 becomes
                                    // release 20.
                                    tSer.VersionNumber = Convert.ToByte(tRelease - 20 + 9);
                                }
                                else
                                {
                                    outKeyRelease = Convert.ToByte(tSer.VersionNumber - 9 + 20);
                                }
                                if (tDate != DateTime.MinValue)
                                {
                                    outExpireDate = tDate;
                                    tSer.EndMonth = Convert.ToByte(tDate.Month);
                                    tSer.EndYear = Convert.ToUInt16(tDate.Year);
                                }
                                else
                                {
                                    // Without a stored date, an expiry date is reported only when
                                    // the serial is already expired. Otherwise it stays MinValue.
                                    if (ClassVALVIVOComDLL.SerialIsExpired(tSer))
                                    {
                                        outExpireDate = SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(tSer);
                                    }
                                }
                                outSig = tDecryptString.Substring(0, 5);
                                outSerialInfo = tSer;
                                retVal = true;
                            }
                        }
                    }
                }
            }
            return retVal;
        }
    }

    public class Signatures
    {
        /// <summary>
        /// Keyed by signature name, which is the first five characters of the decrypted serial for
        /// loaded entries.
        /// </summary>
        Dictionary<string, SignatureStrk> _signaturelist;

        private bool SaveSig()
        {
            bool retVal = false;
            try
            {
                SignatureSave tSaveS = new SignatureSave();
                foreach (SignatureStrk tStrk in _signaturelist.Values)
                {
                    // Entries without an encrypted license key, such as the fixed-name or
                    // zero-license entries, are not written.
                    if (tStrk.EncLicensekey != null && tStrk.EncLicensekey.Length > 0 && tStrk.EncLicensekey != " " && tStrk.EncLicensekey != "\0")
                    {
                        // The key is first decoded from its in-memory Base64 form. Release is
                        // padded to 2 digits, clients to 5, and the expiry is written as yyyyMM,
                        // which gives the 33-character layout DecryptKey parses.
                        tSaveS.Signaturen.Add(tSaveS.EncryptKey(SharedFunctions.DecryptString64(tStrk.EncLicensekey, "<SHARED_SECRET>") + tStrk.KeyRelease.ToString("D2") + tStrk.Maxclients.ToString("D5") + tStrk.ExpireDate.Date.ToString("yyyyMM")));
                    }
                }
                XmlSerializer xmlcontent = new XmlSerializer(typeof(SignatureSave));
                // Overwrites any existing file. Any exception makes the method return false.
                StreamWriter xmlwriter = new StreamWriter(Application.StartupPath + "\\" + "RENLETIA.masterSignatures.xml");
                xmlcontent.Serialize(xmlwriter, tSaveS);
                xmlwriter.Close();
                retVal = true;
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }

        private bool LoadSig()
        {
            bool retVal = false;
            try
            {
                string xmlfile = Path.Combine(Application.StartupPath, "RENLETIA.masterSignatures.xml");
                // A missing file returns false and leaves the list untouched. An exception
                // part-way through also returns false, but entries already added stay in the list.
                if (File.Exists(xmlfile))
                {
                    XmlSerializer xmlcontent = new XmlSerializer(typeof(SignatureSave));
                    FileStream xmlreader = new FileStream(xmlfile, FileMode.Open);
                    SignatureSave tSaveS = (SignatureSave)xmlcontent.Deserialize(xmlreader);
                    xmlreader.Close();
                    foreach (String tString in tSaveS.Signaturen)
                    {
                        string tKey;
                        string tSig;
                        int tCount;
                        byte tRelease;
                        DateTime tDate;
                        bool hasLoadedExtendedData;
                        tSerialStrk? tSerStrk;
                        ClassVALVIVOComDLL.SERIAL_INFO? tSERInfo;
                        if (tSaveS.DecryptKey(tString, out tKey, out tSig, out tCount, out tRelease, out tDate, out hasLoadedExtendedData,out tSerStrk, out tSERInfo))
                        {
                            // The activation file name comes from a checksum of the five-character
                            // signature, so RemoveSignature finds the same file.
                            string fileName = Path.Combine(Application.StartupPath, "Sig_" + SharedFunctions.CalculateSignatureChecksumHex(tSig) + ".dat");
                            if (File.Exists(fileName))
                            {
                                ClassVALVIVOComDLL.SERIAL_INFO tInfo = new ClassVALVIVOComDLL.SERIAL_INFO();
                                FileStream fs = File.OpenRead(fileName);
                                byte[] data = new byte[fs.Length];
                                fs.Read(data, 0, data.Length);
                                fs.Close();
                                byte[] serial = new byte[20];
                                // The native check takes the serial as a fixed 20-byte buffer.
                                AllShared.InsertStringWithFixedLength(out serial, tKey,20);
                                // The byte array is pinned so its address stays valid while native
                                // code reads it, and it is released right after the call.
                                System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.Alloc(data, System.Runtime.InteropServices.GCHandleType.Pinned);
                                int tCheckActRes = ClassVALVIVOComDLL.VALVIVO9LocalCheckActivationAnswer(gch.AddrOfPinnedObject(), data.Length, serial, ref tInfo);
                                gch.Free();
                                // A positive result means the activation answer is valid. Its
                                // client count, release (offset as in DecryptKey), expiry and
                                // serial info then replace the decoded values.
                                if (tCheckActRes>0)
                                {
                                    tCount = tInfo.ClientCount;
                                    tRelease = Convert.ToByte(tInfo.VersionNumber - 9 + 20);
                                    tDate = SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(tInfo);
                                    tSERInfo = tInfo;
                                }
                            }
                            // Also reached when no activation file exists, and then the values
                            // decoded from the XML are used.
                            AddOrModifyLicense(tSig, tKey, tCount, tRelease, tDate, tSerStrk, tSERInfo);
                        }
                    }
                    retVal = true;
                }
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Internal so outside code goes through GetInstance.
        /// </summary>
        internal Signatures()
        {
            _signaturelist = new Dictionary<string, SignatureStrk>();
        }

        /// <summary>
        /// Returns the single instance created by the static field initialiser at the end of the
        /// class.
        /// </summary>
        public static Signatures GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Die Signaturliste
        /// </summary>
        public Dictionary<string, SignatureStrk> Signaturelist
        {
            get { return _signaturelist; }
            set { _signaturelist = value; }
        }

        /// <summary>
        /// Signaturen in dem Signatursystem erzeugen bzw. bearbeiten (neu initialisieren!)
        /// </summary>
        public SignatureStrk AddOrModifyLicense(string inSignatureName, string inFullLicense, int inMaxClients, byte inKeyRelease, DateTime? inExpireDate, tSerialStrk? inGALDEVEX8SerStrk, ClassVALVIVOComDLL.SERIAL_INFO? inGALDEVEX9SerStrk, byte[] inActivationData = null)
        {
            SignatureStrk retVal;
            // Existing entry: it is re-initialised only when it has no count yet (-1) or a
            // different one, and the caller supplies a real count and a non-empty license. That
            // path returns before any activation data is applied.
            if (Signaturelist.ContainsKey(inSignatureName))
            {
                Signaturelist.TryGetValue(inSignatureName, out retVal);
                if (retVal != null)
                {
                    if (retVal.Maxclients == -1 || retVal.Maxclients != inMaxClients)
                    {
                        if (inMaxClients != -1 && inFullLicense != null && inFullLicense.Length > 0)
                        {
                            retVal.ModifyNullInitialisedSignature(inFullLicense, inMaxClients, inKeyRelease, inExpireDate, inGALDEVEX8SerStrk, inGALDEVEX9SerStrk);
                            return retVal;
                        }
                    }
                    // Otherwise activation data, if given, updates the existing entry in place.
                    if (inActivationData != null)
                    {
                        retVal.UpdateSignature(inGALDEVEX9SerStrk, inActivationData);
                    }
                }
            }
            else
            {
                // These two names get fixed entries with 999 clients and releases 99 and 98,
                // whatever values are passed in.
                if (inSignatureName == "RTWNX")
                {
                    retVal = new SignatureStrk(inSignatureName, 999, 99);
                }
                else if (inSignatureName == "GSVBN")
                {
                    retVal = new SignatureStrk(inSignatureName, 999, 98);
                }
                else if (inSignatureName.Length != 5)
                {
                    // Names that are not five characters long get a zero-client placeholder.
                    retVal = new SignatureStrk(inSignatureName, 0, 0); //Noch gar keine Lizenz
                }
                else
                {
                    retVal = new SignatureStrk(inSignatureName, inFullLicense, inMaxClients, inKeyRelease, inExpireDate, inGALDEVEX8SerStrk, inGALDEVEX9SerStrk);
                }
                if (retVal != null)
                {
                    Signaturelist.Add(inSignatureName, retVal);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Passes -1 clients and a null license, so it never re-initialises an existing entry. It
        /// only creates a missing one, and it returns the entry either way.
        /// </summary>
        public SignatureStrk AddOrModifyLicense(string inSignatureName)
        {
            return AddOrModifyLicense(inSignatureName, null, -1, 0, null, null, null, null);
        }

        /// <summary>
        /// Entfernt die Signatur aus den Registred HD.Guard clients
        /// </summary>
        public RemoveLicenseType RemoveSignature(string inSignatureName, bool inDeleteOfflineClientsInside = false)
        {
            RemoveLicenseType tResult = RemoveLicenseType.REMOVELICENSE_ERROR;
            // The two fixed names are compared case-insensitively, and the trial name is compared
            // exactly. None of them can be removed, so these calls return REMOVELICENSE_ERROR.
            if ((inSignatureName.ToUpper() != "RTWNX") && (inSignatureName.ToUpper() != "GSVBN") && (inSignatureName != "RENLETIATrial"))
            {
                if (Signaturelist.ContainsKey(inSignatureName))
                {
                    SignatureStrk tCurSig;
                    if (Signaturelist.TryGetValue(inSignatureName, out tCurSig))
                    {
                        // Only an entry without clients is actually removed from the list.
                        if (!tCurSig.HasClients)
                        {
                            Signaturelist.Remove(inSignatureName);
                            tResult = RemoveLicenseType.REMOVELICENSE_COMPLETED;
                        }
                        else
                        {
                            // An entry with clients and no permission to touch them stays as it is
                            // and returns REMOVELICENSE_ERROR.
                            if (inDeleteOfflineClientsInside)
                            {
                                // With online clients, the license is emptied to zero clients but
                                // keeps its release, and the entry stays in the list.
                                if(tCurSig.HasOnlineClients)
                                {
                                    tCurSig.ModifyNullInitialisedSignature(string.Empty,0, tCurSig.KeyRelease, null, null, null);
                                    tResult = RemoveLicenseType.REMOVELICENSE_LICENSERESET;
                                }
                                else
                                {
                                    // With only offline clients, their packages are deleted. The
                                    // entry itself stays and the result reports that deletion is
                                    // in progress.
                                    foreach (ClientStrk tClient in tCurSig.GetClientsInLicense)
                                    {
                                        SharedFunctions.DeleteAllClientPackages(tClient);
                                    }
                                    tResult = RemoveLicenseType.REMOVELICENSE_CLIENTDELETIONINPROGRESS;
                                }
                            }
                        }
                        // For every non-error outcome, the matching activation file is deleted.
                        // Failures to delete it are ignored.
                        if (tResult != RemoveLicenseType.REMOVELICENSE_ERROR)
                        {
                            string MasterSignatureFilePath = Path.Combine(Application.StartupPath, "Sig_" + SharedFunctions.CalculateSignatureChecksumHex(inSignatureName) + ".dat");
                            if (File.Exists(MasterSignatureFilePath))
                            {
                                try
                                {
                                    File.Delete(MasterSignatureFilePath);
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                }
            }
            return tResult;
        }

        /// <summary>
        /// Persists the current list to the XML file, returning false on any failure.
        /// </summary>
        public bool FlushSignatures()
        {
            return SaveSig();
        }

        public bool LoadSignatures()
        {
            return LoadSig();
        }
        private static readonly Signatures instance = new Signatures();
    }

}
