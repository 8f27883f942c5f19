using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace LanreRix
{
    /// <summary>
    /// The teacher console's settings: language, autostart, proxy, licence and the remote gate.
    /// Saved as XML beside the program, like Options, but without its authentication.
    /// </summary>
    public class TeacherConsoleOptions
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string RunValue = "RENLETIA TeacherConsole";

        private string _language = "en";
        private string _license = string.Empty;
        private string _internallicense = string.Empty;

        public TeacherConsoleOptions()
        {
            Proxy = new ProxySettings();
            GatePort = "25652";
        }

        public static string OptionsFile
        {
            get { return Path.Combine(Application.StartupPath, "RENLETIA.teacherConsoleOptions.xml"); }
        }

        public string Language
        {
            set { if (value == "de" || value == "en") _language = value; }
            get { return _language; }
        }

        public bool Autostart { get; set; }

        public ProxySettings Proxy { get; set; }

        /// <summary>
        /// true: the console keeps a link to the remote gate at GateHost and GatePort.
        /// </summary>
        public bool UseRemoteGate { get; set; }

        public string GateHost { get; set; }

        public string GatePort { get; set; }

        /// <summary>
        /// The licence key, encrypted; a stored key is taken only when the licence check accepts it.
        /// </summary>
        public string License
        {
            get { return _license; }
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                    return;
                string serial = RijndaelSimple.Decrypt(value, "<LICENSE_PASSPHRASE>", "<LICENSE_SALT>", "SHA1", 2, "<LICENSE_IV_16_>", 256);
                ClassVALVIVOComDLL.SERIAL_INFO serialInfo = new ClassVALVIVOComDLL.SERIAL_INFO();
                uint readbytes = 0;
                if (serial.Length == 20 && ClassVALVIVOComDLL.GALDEVEX9CheckNewSerial(serial.ToCharArray(), ref serialInfo, ref readbytes, 1) && IsAcceptedSerial(serialInfo))
                {
                    _internallicense = serial;
                    _license = value;
                }
            }
        }

        public string GetLicense()
        {
            return _internallicense;
        }

        /// <summary>
        /// Takes the licence key when the licence check accepts it: with activation data through the
        /// local activation check, else through the serial check.
        /// </summary>
        public bool AddLicense(string inLicense, byte[] inActivationData)
        {
            inLicense = inLicense.Replace("-", "");
            if (inLicense.Length != 20)
                return false;

            ClassVALVIVOComDLL.SERIAL_INFO serialInfo = new ClassVALVIVOComDLL.SERIAL_INFO();
            bool accepted;
            if (inActivationData != null && inActivationData.Length > 0)
            {
                byte[] serial;
                RdtSharedFunctionality.AllShared.InsertStringWithFixedLength(out serial, inLicense, 20);
                System.Runtime.InteropServices.GCHandle pinned = System.Runtime.InteropServices.GCHandle.Alloc(inActivationData, System.Runtime.InteropServices.GCHandleType.Pinned);
                accepted = ClassVALVIVOComDLL.VALVIVO9LocalCheckActivationAnswer(pinned.AddrOfPinnedObject(), inActivationData.Length, serial, ref serialInfo) > 0;
                pinned.Free();
            }
            else
            {
                uint readbytes = 0;
                accepted = ClassVALVIVOComDLL.GALDEVEX9CheckNewSerial(inLicense.ToCharArray(), ref serialInfo, ref readbytes, 1);
            }
            if (!accepted || !IsAcceptedSerial(serialInfo))
                return false;

            _internallicense = inLicense;
            _license = RijndaelSimple.Encrypt(inLicense, "<LICENSE_PASSPHRASE>", "<LICENSE_SALT>", "SHA1", 2, "<LICENSE_IV_16_>", 256);
            return true;
        }

        /// <summary>
        /// A serial of this product with master, not expired, of release 12 or later.
        /// </summary>
        private static bool IsAcceptedSerial(ClassVALVIVOComDLL.SERIAL_INFO inSerialInfo)
        {
            return !ClassVALVIVOComDLL.SerialIsExpired(inSerialInfo) && inSerialInfo.ProductType == (byte)productKind.PROFESSIONAL
                && Convert.ToBoolean(inSerialInfo.WithMaster) && inSerialInfo.VersionNumber >= 12;
        }

        public static TeacherConsoleOptions Load()
        {
            try
            {
                if (File.Exists(OptionsFile))
                    using (FileStream fs = new FileStream(OptionsFile, FileMode.Open, FileAccess.Read))
                        return (TeacherConsoleOptions)new XmlSerializer(typeof(TeacherConsoleOptions)).Deserialize(fs);
            }
            catch (InvalidOperationException)
            {
                // an unreadable file gives the defaults
            }
            return new TeacherConsoleOptions();
        }

        /// <summary>
        /// Saves the options and registers the console to start with the user's session, or removes it.
        /// </summary>
        public void Save()
        {
            using (StreamWriter sw = new StreamWriter(OptionsFile))
                new XmlSerializer(typeof(TeacherConsoleOptions)).Serialize(sw, this);

            using (RegistryKey run = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                if (Autostart)
                    run.SetValue(RunValue, "\"" + Application.ExecutablePath + "\"");
                else
                    run.DeleteValue(RunValue, false);
            }
        }
    }
}
