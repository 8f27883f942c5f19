/*
 * Holds the application's persisted settings: window layout, update-check state, language, proxy,
 * package folders, and the master license with its password. LoadOptions works only after
 * Authenticate has accepted a token. It reads an XML file in the startup directory and copies its
 * values into this instance. It then checks the stored license again against a signature file and
 * the native serial routines, and compares an MD5 checksum of license plus password; a mismatch
 * drops the license. FlushOptions writes a checksummed clone back to that XML file and, when a
 * service package folder is set, also writes that folder into the gateway's appsettings.json.
 * AddLicense checks a new serial, stores it encrypted and writes its activation data next to the
 * executable, where the License setter later reads it back.
 */
using System;
using RdtSharedFunctionality;
using System.Xml.Serialization;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using System.Security.AccessControl;
using Microsoft.Extensions.Configuration;

namespace LanreRix
{
    /// <summary>
    /// The whole instance goes through XmlSerializer, so its public read/write properties make up
    /// the options file format, and deserializing runs their setters, including the checks in
    /// Location, Language and License.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// Typed form of the Deploy section of the gateway's appsettings.json; in this class only
        /// PackageStoragePath is ever changed.
        /// </summary>
        public class Deploy
        {
            public string SqlLiteDatabaseFile { get; set; }
            public string PackageStoragePath { get; set; }
            public string Port { get; set; }
        }

        public class Logging
        {
            public bool IncludeScopes { get; set; }
            public LogLevel LogLevel { get; set; }
        }

        public class LogLevel
        {
            public string Default { get; set; }
            public string System { get; set; }
            public string Microsoft { get; set; }
        }

        /// <summary>
        /// Root shape used to round-trip appsettings.json; only the Logging and Deploy sections
        /// modeled here take part.
        /// </summary>
        public class AppSettingsRoot
        {
            public Logging Logging { get; set; }
            public Deploy Deploy { get; set; }
        }

        /// <summary>
        /// Set only by a successful Authenticate. It gates LoadOptions, GetLicense and GetPassword,
        /// and through GetPassword also CalculateNewChecksum.
        /// </summary>
        private bool _hasauthentication;

        /// <summary>
        /// First-run window layout, kept until LoadOpt copies saved values over them.
        /// </summary>
        private bool _maximized = true;
        private Point _location = new Point(0, 0);
        private Size _size = new Size(980, 600);
        private ushort _treeviewwidth = 205;
        private ushort _legendheight = 150;
        private ushort _propertiesheight = 340;
        private DockStyle _treeviewtoolbarpos = DockStyle.Top;
        private DockStyle _actiontoolbarpos = DockStyle.Top;
        private bool _clientsort = true;
        private TreeViewType _treeviewshowmode;
        private View _listviewshowmode;
        private bool _showtoolbarcaption;
        /// <summary>
        /// Starting values for the latest-known version per major line, kept until the options file
        /// or callers replace them.
        /// </summary>
        private int _latestrenletia7version = 7001000;
        private int _latestrenletia8version = 8001000;
        private int _latestrenletia9version = 9001000;
        private int _latestrenletia10version = 10001000;
        private int _latestrenletia11version = 11001000;
        private int _latestrenletia12version = 12000000;
        private bool _checkautomaticallyforupdates = true;
        private bool _showupdatemark = true;
        private bool _showupdatemarkonlyforminorupdates;
        private bool _timeformat24h = true;
        private string _language = "en";
        /// <summary>
        /// The license-derived fields from here down to _renletiamasterwithremote are set only by a
        /// successful License set or AddLicense.
        /// </summary>
        private string _renletiamastersignatur;
        private ushort _renletiamastermaxusercount;
        private bool _renletiadeploy;
        private bool _renletiaos;
        private bool _renletiacloudstorage;
        private bool _renletiamasterwithremote;
        /// <summary>
        /// Encrypted form of the serial, as it is stored in the XML file.
        /// </summary>
        private string _license = string.Empty;
        /// <summary>
        /// Plain 20-character serial; it is non-empty only after a successful license check, and it
        /// feeds the checksum.
        /// </summary>
        private string _internallicense = string.Empty;
        private Point _actionqueuepos = new Point(200, 200);
        private Size _actionqueuesize = new Size(515, 400);
        private bool _actionqueueshow;
        private FormWindowState _actionqueuewindowstate;
        private string _selectedtreeviewitem;
        /// <summary>
        /// Password kept in encrypted form; an empty value is replaced lazily by the encrypted
        /// no-password marker in the Password getter.
        /// </summary>
        private string _pwd;
        /// <summary>
        /// Read from info.rdt during LoadOpt; it has no setter, so it is never serialized.
        /// </summary>
        private ushort _version;
        /// <summary>
        /// MD5 over _internallicense plus the decrypted password; it is saved in the file and
        /// checked on load to detect edits.
        /// </summary>
        private byte[] _checksum;
        private string _updatesendip;
        private Point _clnUpdRptpos = new Point(200, 600);
        private Size _clnUpdRptsize = new Size(515, 400);
        private bool _clnUpdRptshow;
        private FormWindowState _clnUpdRptwindowstate;
        private Point _validateupdfilespos = new Point(200, 600);
        private bool _validateupdfilesshow;
        private List<RDPPopupEntry> _rdppopupentrylist = new List<RDPPopupEntry>();
        private bool _rdppopupisvisible;
        /// <summary>
        /// Remembers a serial that was entered or loaded but not activated, so the user can be
        /// shown it again.
        /// </summary>
        private string _lastusedlicensekey = string.Empty;
        private string _renleTiadeployPackagesFolder = string.Empty;
        /// <summary>
        /// The service package folder; when non-empty, SaveOpt also writes it into the gateway's
        /// appsettings.json.
        /// </summary>
        private string _renleTiadeployServicePackageFolder = string.Empty;
        private string _renletiaOS_ConsolePath;
        private string _renletiaOS_LastDatabase;
        private bool _useRENLETIAdeployDebugDownloadServer;

        /// <summary>
        /// XmlSerializer also calls this constructor, so a file without a Proxy element still
        /// leaves Proxy non-null.
        /// </summary>
        public Options()
        {
            Proxy = new ProxySettings();
        }

        public ProxySettings Proxy { get; set; }

        /// <summary>
        /// Returns the gateway directory whose appsettings.json exists, or an empty string. Two
        /// places qualify: the startup directory itself, when its name ends with the gateway folder
        /// name (with or without a trailing separator), or a subfolder of that name below it.
        /// </summary>
        private string GetRENLETIAdeployGatewayServiceDirectory()
        {
            string _servicefolder = string.Empty;
            string _foldertosearch = string.Empty;

            if (Application.StartupPath.EndsWith("VALVIVODeployGateway", StringComparison.OrdinalIgnoreCase) || Application.StartupPath.EndsWith("VALVIVODeployGateway" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                _foldertosearch = Application.StartupPath;
            else if (Directory.Exists(Path.Combine(Application.StartupPath, "VALVIVODeployGateway")))
                _foldertosearch = Path.Combine(Application.StartupPath, "VALVIVODeployGateway");

            // Both candidates still need an appsettings.json before they count as the service
            // folder.
            if (!string.IsNullOrWhiteSpace(_foldertosearch) && File.Exists(Path.Combine(_foldertosearch, "appsettings.json")))
                _servicefolder = _foldertosearch;

            return _servicefolder;
        }

        /// <summary>
        /// Replaces Deploy.PackageStoragePath in the given folder's appsettings.json with inValue
        /// and writes the file back indented.
        /// </summary>
        private void AddOrUpdateAppSetting(string inPath, string inValue)
        {
            string filePath = Path.Combine(inPath, "appsettings.json");
            string _json = File.ReadAllText(filePath);
            // Because the file passes through the typed AppSettingsRoot, the written file holds
            // only the Logging and Deploy properties modeled above; a file without a Deploy
            // section makes the next line throw, which SaveOpt's handler catches.
            var jsonObj = JsonConvert.DeserializeObject<AppSettingsRoot>(_json);

            jsonObj.Deploy.PackageStoragePath = inValue;

            string output = JsonConvert.SerializeObject(jsonObj, Newtonsoft.Json.Formatting.Indented);
            File.WriteAllText(filePath, output);
        }

        /// <summary>
        /// Writes the options XML, then pushes the service package folder into the gateway
        /// configuration. It returns true only when both steps finish without error.
        /// </summary>
        private bool SaveOpt()
        {
            bool returncode = false;

            var optfile = Path.Combine(Application.StartupPath, "RENLETIA.masterOptions.xml");

            try
            {
                // Serializing the shallow clone rather than this instance lets the checksum and
                // the license-field change below stay off the live object.
                XmlSerializer ser = new XmlSerializer(typeof(Options));

                using (StreamWriter sw = new StreamWriter(optfile))
                {
                    Options myclone = (Options)MemberwiseClone();

                    // The checksum must be taken before _internallicense is cleared on the clone,
                    // so it covers the real serial. It calls GetPassword, which throws without
                    // authentication; that exception ends up in the general catch below.
                    myclone.CalculateNewChecksum();

                    myclone._internallicense = string.Empty;
                    ser.Serialize(sw, myclone);
                }
                returncode = true;
            }
            catch (AccessViolationException)
            {
                // cannot save ...
            }
            catch (Exception e)
            {
                // Any other failure is shown to the user and the method reports false; an
                // AccessViolationException above is dropped without a message, and returncode
                // stays false.
                MessageBox.Show(e.Message);
                returncode = false;
            }

            try
            {
                // This step runs even when the XML write failed, and a failure here turns
                // returncode to false even when the XML was saved.
                if (!string.IsNullOrWhiteSpace(_renleTiadeployServicePackageFolder))
                {
                    string _serviceFolder = GetRENLETIAdeployGatewayServiceDirectory();
                    if (!string.IsNullOrWhiteSpace(_serviceFolder))
                        AddOrUpdateAppSetting(_serviceFolder, _renleTiadeployServicePackageFolder);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                returncode = false;
            }

            return returncode;
        }

        /// <summary>
        /// Loads the options XML into this instance and rechecks license and checksum. It reads the
        /// build number from info.rdt and finally hands this instance to the shared update-folder
        /// check. It returns true only when the XML file existed and loaded; a missing file still
        /// runs the version read and the shared check.
        /// </summary>
        private bool LoadOpt()
        {
            bool returncode = false;

            string optfile = Path.Combine(Application.StartupPath, "RENLETIA.masterOptions.xml");

            try
            {
                if (File.Exists(optfile))
                {
                    // Deserializing runs property setters on myclone, so the License setter
                    // already checks the stored serial while the file is read.
                    XmlSerializer ser = new XmlSerializer(typeof(Options));

                    Options myclone;
                    using (FileStream fs = new FileStream(optfile, FileMode.Open, FileAccess.Read))
                        myclone = (Options)ser.Deserialize(fs);

                    // Private fields are copied one by one from the loaded clone, so a field left
                    // out here keeps its current in-memory value.
                    _maximized = myclone.Maximized;
                    _location = myclone._location;
                    _size = myclone._size;
                    _treeviewwidth = myclone._treeviewwidth;
                    _legendheight = myclone._legendheight;
                    _propertiesheight = myclone._propertiesheight;
                    _treeviewtoolbarpos = myclone._treeviewtoolbarpos;
                    _actiontoolbarpos = myclone._actiontoolbarpos;
                    _clientsort = myclone._clientsort;
                    _treeviewshowmode = myclone._treeviewshowmode;
                    _listviewshowmode = myclone._listviewshowmode;
                    _showtoolbarcaption = myclone._showtoolbarcaption;
                    _latestrenletia7version = myclone._latestrenletia7version;
                    _latestrenletia8version = myclone._latestrenletia8version;
                    _latestrenletia9version = myclone._latestrenletia9version;
                    _latestrenletia10version = myclone._latestrenletia10version;
                    _latestrenletia11version = myclone._latestrenletia11version;
                    _latestrenletia12version = myclone._latestrenletia12version;
                    _checkautomaticallyforupdates = myclone._checkautomaticallyforupdates;
                    _showupdatemark = myclone._showupdatemark;
                    _showupdatemarkonlyforminorupdates = myclone._showupdatemarkonlyforminorupdates;
                    _timeformat24h = myclone._timeformat24h;
                    _language = myclone._language;
                    _actionqueuepos = myclone._actionqueuepos;
                    _actionqueuesize = myclone._actionqueuesize;
                    _actionqueueshow = myclone._actionqueueshow;
                    _actionqueuewindowstate = myclone._actionqueuewindowstate;
                    _clnUpdRptpos = myclone._clnUpdRptpos;
                    _clnUpdRptsize = myclone._clnUpdRptsize;
                    _clnUpdRptshow = myclone._clnUpdRptshow;
                    _clnUpdRptwindowstate = myclone._clnUpdRptwindowstate;
                    _selectedtreeviewitem = myclone._selectedtreeviewitem;
                    _updatesendip = myclone._updatesendip;
                    Proxy = myclone.Proxy;
                    _validateupdfilespos = myclone._validateupdfilespos;
                    _validateupdfilesshow = myclone._validateupdfilesshow;
                    // Assigning through the setter checks the encrypted serial again for this
                    // instance and fills _internallicense only if every check passes.
                    License = myclone.License;
                    _lastusedlicensekey = myclone._lastusedlicensekey;

                    // The password is restored only when the license passed; otherwise _pwd keeps
                    // whatever this instance already had.
                    if (!string.IsNullOrWhiteSpace(_internallicense))
                    {
                        // An empty stored password cannot be checked, so the license is dropped.
                        if (String.IsNullOrEmpty(myclone.Password))
                        {
                            ResetLicenses();
                        }
                        else
                        {
                            string pwd = RijndaelSimple.Decrypt(myclone.Password, "<PASSWORD_PASSPHRASE>", "<PASSWORD_SALT>", "SHA1", 2, "<PASSWORD_IV_16>", 256);

                            if (String.IsNullOrEmpty(pwd))
                            {
                                ResetLicenses();
                            }
                            else
                            {
                                // The decrypted no-password marker maps back to SetPassword(null),
                                // which stores the marker again instead of treating it as a real
                                // password.
                                if (pwd == "n0nePa55wordisSetY3t!")
                                    SetPassword(null);
                                else
                                    SetPassword(pwd);
                            }
                        }
                    }

                    // Recomputes the checksum from the license and password just loaded; if the
                    // file's license or password was edited without updating its CheckSum, the
                    // Base64 comparison below differs and ResetLicenses runs.
                    CalculateNewChecksum();

                    if (myclone.CheckSum == null || myclone.CheckSum.Length == 0 || Convert.ToBase64String(CheckSum) != Convert.ToBase64String(myclone.CheckSum))
                        ResetLicenses();

                    // Keeps the saved popup list when present, and otherwise makes sure the list
                    // is never null.
                    if (myclone._rdppopupentrylist != null)
                        _rdppopupentrylist = myclone._rdppopupentrylist;
                    else if (_rdppopupentrylist == null)
                        _rdppopupentrylist = new List<RDPPopupEntry>();

                    _rdppopupisvisible = myclone._rdppopupisvisible;
                    _renleTiadeployPackagesFolder = myclone._renleTiadeployPackagesFolder;
                    _useRENLETIAdeployDebugDownloadServer = myclone._useRENLETIAdeployDebugDownloadServer;
                    RenletiaOS_ConsolePath = myclone._renletiaOS_ConsolePath;
                    _renletiaOS_LastDatabase = myclone._renletiaOS_LastDatabase;

                    returncode = true;
                }

                try
                {
                    using (StreamReader sr = new StreamReader(Application.StartupPath + "\\info.rdt"))
                    {
                        int z = 0;
                        while (sr.ReadLine() is string line)
                        {
                            if (z == 1)
                                _version = Convert.ToUInt16(line.Replace(".", ""));

                            z++;
                        }
                    }
                }
                catch
                {
                    // Any read or parse failure, including a number above 65535, leaves _version
                    // at 0.
                    _version = 0;
                }

                SharedFunctions.ValidateUpdateFolderRENLETIAVersion(this);
            }
            catch (Exception) {
                // Errors outside the version read, such as a malformed XML file, make the method
                // return false.
                returncode = false;
            }

            return returncode;
        }

        public bool Maximized
        {
            get { return _maximized; }
            set { _maximized = value; }
        }

        /// <summary>
        /// Negative coordinates are ignored and the previous location is kept.
        /// </summary>
        public Point Location
        {
            set { if (value.X >= 0 && value.Y >= 0) _location = value; }
            get { return _location; }
        }

        public Size Size
        {
            set { _size = value; }
            get { return _size; }
        }

        /// <summary>
        /// Accepts 0 to 1024; larger values are ignored and the previous width is kept. The same
        /// holds for the two height setters below.
        /// </summary>
        public ushort TreeViewWidth
        {
            set { if (value >= 0 && value <= 1024) _treeviewwidth = value; }
            get { return _treeviewwidth; }
        }

        public ushort LegendHeight
        {
            set { if (value >= 0 && value <= 1024) _legendheight = value; }
            get { return _legendheight; }
        }

        public ushort PropertiesHeight
        {
            set { if (value >= 0 && value <= 1024) _propertiesheight = value; }
            get { return _propertiesheight; }
        }

        public DockStyle TreeViewToolBarPos
        {
            set { _treeviewtoolbarpos = value; }
            get { return _treeviewtoolbarpos; }
        }

        public DockStyle ActionToolBarPos
        {
            set { _actiontoolbarpos = value; }
            get { return _actiontoolbarpos; }
        }

        public bool ClientSort
        {
            set { _clientsort = value; }
            get { return _clientsort; }
        }

        public TreeViewType TreeViewShowMode
        {
            set { _treeviewshowmode = value; }
            get { return _treeviewshowmode; }
        }

        public View ListViewShowMode
        {
            set { _listviewshowmode = value; }
            get { return _listviewshowmode; }
        }

        public bool ShowToolBarCaption
        {
            set { _showtoolbarcaption = value; }
            get { return _showtoolbarcaption; }
        }

        public Point ActionQueuePos
        {
            set { _actionqueuepos = value; }
            get { return _actionqueuepos; }
        }

        public Size ActionQueueSize
        {
            set { _actionqueuesize = value; }
            get { return _actionqueuesize; }
        }

        public bool ActionQueueShow
        {
            set { _actionqueueshow = value; }
            get { return _actionqueueshow; }
        }

        public FormWindowState ActionQueueWindowState
        {
            set { _actionqueuewindowstate = value; }
            get { return _actionqueuewindowstate; }
        }

        public Point ClnUpdRptPos
        {
            set { _clnUpdRptpos = value; }
            get { return _clnUpdRptpos; }
        }

        public Size ClnUpdRptSize
        {
            set { _clnUpdRptsize = value; }
            get { return _clnUpdRptsize; }
        }

        public bool ClnUpdRptShow
        {
            set { _clnUpdRptshow = value; }
            get { return _clnUpdRptshow; }
        }

        public FormWindowState ClnUpdRptWindowState
        {
            set { _clnUpdRptwindowstate = value; }
            get { return _clnUpdRptwindowstate; }
        }

        public Point ValidateUpdFilePos
        {
            set { _validateupdfilespos = value; }
            get { return _validateupdfilespos; }
        }

        public bool ValidateUpdFilesShow
        {
            set { _validateupdfilesshow = value; }
            get { return _validateupdfilesshow; }
        }

        /// <summary>
        /// The getter never returns empty: when no password is stored, it stores and returns the
        /// encrypted no-password marker, so the serialized file always has a value here.
        /// </summary>
        public string Password
        {
            set { _pwd = value; }
            get
            {
                if (string.IsNullOrEmpty(_pwd))
                    _pwd = RijndaelSimple.Encrypt("n0nePa55wordisSetY3t!", "<PASSWORD_PASSPHRASE>", "<PASSWORD_SALT>", "SHA1", 2, "<PASSWORD_IV_16>", 256);

                return _pwd;
            }
        }

        public ushort Version
        {
            get { return _version; }
        }

        public string FormatedVersion
        {
            get
            {
                string returnValue = _version.ToString();

                string versionstr = "";

                foreach (char c in returnValue)
                {
                    // For five digits, the first character is added without a dot, so it joins the
                    // next digit.
                    if (returnValue.Length == 5 && versionstr.Length == 0)
                    {
                        versionstr += c.ToString();
                    }
                    else
                    {
                        versionstr += c.ToString();
                        versionstr += ".";
                    }
                }

                // Removes the dot left after the last digit.
                versionstr = versionstr.TrimEnd(new char[] { '.' });

                return versionstr;
            }
        }

        /// <summary>
        /// First five characters of the active serial, or "Trial version" when no license is
        /// active.
        /// </summary>
        public string MasterSignature
        {
            get
            {
                if (_renletiamastersignatur == null || _renletiamastersignatur.Length == 0)
                    return "Trial version";

                return _renletiamastersignatur;
            }
        }

        public ushort MasterSerialMaxClients
        {
            get { return _renletiamastermaxusercount; }
        }

        public bool RENLETIAdeploy
        {
            get { return _renletiadeploy; }
        }

        public bool RENLETIAos
        {
            get { return _renletiaos; }
        }

        public bool RENLETIAcloud
        {
            get { return _renletiacloudstorage; }
        }

        /// <summary>
        /// The setter takes the encrypted serial and decrypts it. It requires 20 characters and a
        /// passing native format check, then checks the saved activation answer in the matching
        /// Sig_ file. It accepts only an unexpired, version 12 or later PROFESSIONAL serial with
        /// the master flag. Only then are _license and the derived fields set. Nothing here clears
        /// earlier license state.
        /// </summary>
        public string License
        {
            get { return _license; }
            set
            {
                if (!String.IsNullOrWhiteSpace(value))
                {
                    string serial = RijndaelSimple.Decrypt(value, "<LICENSE_PASSPHRASE>", "<LICENSE_SALT>", "SHA1", 2, "<LICENSE_IV_16_>", 256);

                    if (serial.Length == 20)
                    {            
                        uint errorcode;
                        ClassVALVIVOComDLL.SERIAL_INFO mySerialInfo = new ClassVALVIVOComDLL.SERIAL_INFO();
                        uint readbytes = 0;

                        if (ClassVALVIVOComDLL.GALDEVEX9CheckNewSerial(serial.ToCharArray(), ref mySerialInfo, ref readbytes, 1))
                        {
                            // The file name comes from the signature checksum of the serial's
                            // first five characters, the same name AddLicense writes to.
                            string strBinFileName = Path.Combine(Application.StartupPath, "Sig_" + SharedFunctions.CalculateSignatureChecksumHex(serial.Substring(0, 5)) + ".dat");

                            if (File.Exists(strBinFileName))
                            {
                                FileStream fsBinFile = File.OpenRead(strBinFileName);
                                byte[] bRawData = new byte[fsBinFile.Length];

                                fsBinFile.Read(bRawData, 0, bRawData.Length);
                                fsBinFile.Close();

                                byte[] bDecData;
                                AllShared.InsertStringWithFixedLength(out bDecData, serial, 20);

                                // The activation data is pinned so the native check can read it
                                // through a raw pointer; the handle is freed right after the
                                // calls.
                                var pinnedBuffer = System.Runtime.InteropServices.GCHandle.Alloc(bRawData, System.Runtime.InteropServices.GCHandleType.Pinned);
                                IntPtr pointer = pinnedBuffer.AddrOfPinnedObject();
                                int iret = ClassVALVIVOComDLL.VALVIVO9LocalCheckActivationAnswer(pointer, bRawData.Length, bDecData, ref mySerialInfo);

                                // A -111 result triggers a second try with the R variant of the
                                // activation check.
                                if (iret == -111)
                                    iret = ClassVALVIVOComDLL.VALVIVO9LocalCheckActivationAnswerR(pointer, bRawData.Length, bDecData, ref mySerialInfo);

                                pinnedBuffer.Free();

                                if (iret > 0)
                                {
                                    // Expired or pre-12 serials are remembered as the last used
                                    // key but do not activate anything.
                                    if (ClassVALVIVOComDLL.SerialIsExpired(mySerialInfo))
                                    {
                                        _lastusedlicensekey = serial;
                                        return;
                                    }

                                    if (mySerialInfo.VersionNumber < 12)
                                    {
                                        _lastusedlicensekey = serial;
                                        return;
                                    }

                                    // Only PROFESSIONAL with the master flag ends at errorcode 0;
                                    // every other product type gets 1004.
                                    if (mySerialInfo.ProductType == (byte)productKind.BASIC)
                                    {
                                        errorcode = 1004;
                                    }
                                    else if (mySerialInfo.ProductType == (byte)productKind.LITE)
                                    {
                                        errorcode = 1004;
                                    }
                                    else if (mySerialInfo.ProductType == (byte)productKind.PROFESSIONAL)
                                    {
                                        if (Convert.ToBoolean(mySerialInfo.WithMaster) == false)
                                            errorcode = 1004;
                                        else
                                            errorcode = 0;
                                    }
                                    else
                                    {
                                        errorcode = 1004;
                                    }

                                    if (errorcode == 0)
                                    {
                                        // The user limit is ClientCount plus MasterOldClientCount;
                                        // for example, 10 and 5 give 15.
                                        _renletiamastermaxusercount = Convert.ToUInt16(mySerialInfo.ClientCount + mySerialInfo.MasterOldClientCount);
                                        _internallicense = serial;
                                        _license = value;

                                        _renletiamasterwithremote = Convert.ToBoolean(mySerialInfo.WithMasterRemote);
                                        _renletiamastersignatur = _internallicense.Substring(0, 5);
                                        _renletiadeploy = Convert.ToBoolean(mySerialInfo.WithSoftwareDistribution);
                                        _renletiaos = Convert.ToBoolean(mySerialInfo.WithOSdeployment);
                                        _renletiacloudstorage = Convert.ToBoolean(mySerialInfo.WithCloudStorage);
                                    }
                                }
                                else
                                {
                                    // A failed activation check only records the serial as the
                                    // last used key.
                                    _lastusedlicensekey = serial;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The current latest version is taken from the version 12 field.
        /// </summary>
        public int LatestRENLETIAVersion
        {
            get { return _latestrenletia12version; }
        }

        public int LatestRENLETIA7Version
        {
            get { return _latestrenletia7version; }
            set { _latestrenletia7version = value; }
        }

        public int LatestRENLETIA8Version
        {
            get { return _latestrenletia8version; }
            set { _latestrenletia8version = value; }
        }

        public int LatestRENLETIA9Version
        {
            get { return _latestrenletia9version; }
            set { _latestrenletia9version = value; }
        }

        public int LatestRENLETIA10Version
        {
            get { return _latestrenletia10version; }
            set { _latestrenletia10version = value; }
        }

        public int LatestRENLETIA11Version
        {
            get { return _latestrenletia11version; }
            set { _latestrenletia11version = value; }
        }

        public int LatestRENLETIA12Version
        {
            get { return _latestrenletia12version; }
            set { _latestrenletia12version = value; }
        }

        public bool CheckAutomaticallyForUpdates
        {
            get { return _checkautomaticallyforupdates; }
            set { _checkautomaticallyforupdates = value; }
        }

        public bool ShowUpdateMark
        {
            get { return _showupdatemark; }
            set { _showupdatemark = value; }
        }

        public bool ShowUpdateMarkOnlyForMinorUpdates
        {
            get { return _showupdatemarkonlyforminorupdates; }
            set { _showupdatemarkonlyforminorupdates = value; }
        }

        public bool TimeFormat24h
        {
            get { return _timeformat24h; }
            set { _timeformat24h = value; }
        }

        public string Language
        {
            // Only "de" and "en" are accepted; any other value leaves the language unchanged.
            set { if (value == "de" || value == "en") _language = value; }
            get { return _language; }
        }

        public string SelectedTreeviewItem
        {
            set { _selectedtreeviewitem = value; }
            get { return _selectedtreeviewitem; }
        }

        public string UpdateSendIP
        {
            get { return _updatesendip; }
            set { _updatesendip = value; }
        }

        /// <summary>
        /// Enables LoadOptions, GetLicense and GetPassword for the rest of this instance's life; a
        /// rejected token throws and leaves the flag as it was.
        /// </summary>
        public void Authenticate(string inAuthentication)
        {
            if (AuthenticationCorrect(inAuthentication))
                _hasauthentication = true;
            else
                throw new Exception("Invalid Authentication");
        }

        /// <summary>
        /// Treats the argument as hex. Its first 16 bytes are the IV, and the rest is ciphertext
        /// decrypted with RijndaelManaged defaults under a key made from the MD5 hash of a fixed
        /// string. The plaintext must parse as an Int64 tick count later than DateTime.Now.Ticks,
        /// so a token is valid only until the time it carries.
        /// </summary>
        private static bool AuthenticationCorrect(string inAuthentication)
        {
            bool returnValue = false;

            RijndaelManaged key = new RijndaelManaged();
            int blocksize = 16;
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] myokkey = md5.ComputeHash(UnicodeEncoding.UTF8.GetBytes("<AUTH_KEY>"));
            md5.Clear();

            // Integer division happens before the rounding, so a 65-character string gives 32
            // bytes and its last character is ignored.
            byte[] encvalue = new byte[Convert.ToInt32(Math.Round(Convert.ToDouble(inAuthentication.Length / 2)))];

            for (int i = 0; i < encvalue.Length; i++)
            {
                // Malformed hex throws here, outside the try below, so the exception reaches the
                // caller of Authenticate.
                encvalue[i] = Convert.ToByte(Int32.Parse(inAuthentication.Substring(i * 2, 2), NumberStyles.HexNumber));
            }

            MemoryStream ms = new MemoryStream(encvalue);

            byte[] iv = new byte[16];

            // The first 16 bytes are taken as the IV; the CryptoStream then reads the remaining
            // bytes from the same stream position.
            ms.Read(iv, 0, blocksize);
            key.IV = iv;
            key.Key = myokkey;

            CryptoStream cs = new CryptoStream(ms, key.CreateDecryptor(), CryptoStreamMode.Read);

            byte[] debuffer = new byte[ms.Length - blocksize + 1];
            int decryptedbytecount = cs.Read(debuffer, 0, debuffer.Length);
            cs.Close();
            key.Clear();

            try
            {
                // Plaintext that is not a number, or a time already past, leaves the result false.
                if (Convert.ToInt64(UnicodeEncoding.UTF8.GetString(debuffer, 0, decryptedbytecount)) > System.DateTime.Now.Ticks)
                    returnValue = true;
            }
            catch
            {
            }

            return returnValue;
        }

        public bool FlushOptions()
        {
            return SaveOpt();
        }

        /// <summary>
        /// Throws unless Authenticate succeeded first.
        /// </summary>
        public bool LoadOptions()
        {
            if (_hasauthentication)
                return LoadOpt();

            throw new Exception("No Authentication");
        }

        /// <summary>
        /// Moves the encrypted serial into _lastusedlicensekey, then clears the serial and the
        /// master count, signature, deploy, OS and remote fields; _renletiacloudstorage is not
        /// touched here.
        /// </summary>
        public void ResetLicenses()
        {
            if (!string.IsNullOrWhiteSpace(_license))
                _lastusedlicensekey = _license;

            _license = string.Empty;
            _internallicense = string.Empty;
            _renletiamastermaxusercount = 0;
            _renletiamastersignatur = null;
            _renletiadeploy = false;
            _renletiaos = false;
            _renletiamasterwithremote = false;
        }

        public string GetLicense()
        {
            if (_hasauthentication)
                return _internallicense;

            throw new Exception("No Authentication");
        }

        /// <summary>
        /// Checks a serial, with or without dashes, and activates it when it is an unexpired
        /// PROFESSIONAL serial with the master flag. With activation data, the native activation
        /// check decides; without it, the plain serial check decides. On success the encrypted
        /// serial goes into _license and the activation data is written to the Sig_ file that the
        /// License setter reads later.
        /// </summary>
        public bool AddLicense(string inLicense, byte[] inActivationData)
        {
            bool returnValue = false;

            // Dashes are removed first, so "AAAAA-BBBBB-CCCCC-DDDDD" becomes the required 20
            // characters.
            inLicense = inLicense.Replace("-", "");

            if (inLicense.Length == 20)
            {
                uint errorcode = 1004;
                ClassVALVIVOComDLL.SERIAL_INFO mySerialInfo = new ClassVALVIVOComDLL.SERIAL_INFO();
                uint readbytes = 0;
                bool iret;

                if (inActivationData != null && inActivationData.Length > 0)
                {
                    var pinnedBuffer = System.Runtime.InteropServices.GCHandle.Alloc(inActivationData, System.Runtime.InteropServices.GCHandleType.Pinned);
                    IntPtr pointer = pinnedBuffer.AddrOfPinnedObject();

                    byte[] bDecData;
                    AllShared.InsertStringWithFixedLength(out bDecData, inLicense, 20);
                    int inret = ClassVALVIVOComDLL.VALVIVO9LocalCheckActivationAnswer(pointer, inActivationData.Length, bDecData, ref mySerialInfo);

                    // As in the License setter, -111 triggers a retry with the R variant.
                    if (inret == -111)
                        inret = ClassVALVIVOComDLL.VALVIVO9LocalCheckActivationAnswerR(pointer, inActivationData.Length, bDecData, ref mySerialInfo);

                    pinnedBuffer.Free();

                    iret = (inret > 0);
                }
                else
                {
                    iret = ClassVALVIVOComDLL.GALDEVEX9CheckNewSerial(inLicense.ToCharArray(), ref mySerialInfo, ref readbytes, 1);
                }

                if (iret == true)
                {
                    // Expired serials get 1460. The type check below gives 1004 to everything
                    // except PROFESSIONAL with the master flag.
                    if (ClassVALVIVOComDLL.SerialIsExpired(mySerialInfo))
                    {
                        errorcode = 1460;
                    }
                    else
                    {
                        if (mySerialInfo.ProductType == (byte)productKind.BASIC)
                            errorcode = 1004;
                        else if (mySerialInfo.ProductType == (byte)productKind.LITE)
                            errorcode = 1004;
                        else if (mySerialInfo.ProductType == (byte)productKind.PROFESSIONAL)
                        {
                            if (Convert.ToBoolean(mySerialInfo.WithMaster) == false)
                                errorcode = 1004;
                            else
                                errorcode = 0;
                        }
                        else
                        {
                            errorcode = 1004;
                        }
                    }

                    if (errorcode == 0)
                    {
                        _renletiamastermaxusercount = Convert.ToUInt16(mySerialInfo.ClientCount + mySerialInfo.MasterOldClientCount);

                        // Serials that carry client seats also register those seats through the
                        // shared client-license list.
                        if (mySerialInfo.ClientCount> 0)
                        {
                            SharedFunctions.NewRENLETIAClientLicenseToAdd(
                                inLicense, 
                                mySerialInfo.ClientCount, 
                                SharedFunctions.GetKeyReleaseFromSERIAL_INFOVersionNumber(mySerialInfo), 
                                SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(mySerialInfo),
                                null,
                                mySerialInfo);
                        }
                    }
                }

                if (errorcode == 0)
                {
                    _internallicense = inLicense;
                    _renletiamastersignatur = _internallicense.Substring(0, 5);

                    _renletiamastermaxusercount = Convert.ToUInt16(mySerialInfo.ClientCount + mySerialInfo.MasterOldClientCount);
                    _renletiamasterwithremote = Convert.ToBoolean(mySerialInfo.WithMasterRemote);
                    _renletiadeploy = Convert.ToBoolean(mySerialInfo.WithSoftwareDistribution);
                    _renletiacloudstorage = Convert.ToBoolean(mySerialInfo.WithCloudStorage);
                    _renletiaos = Convert.ToBoolean(mySerialInfo.WithOSdeployment);

                    // The stored _license is the encrypted form; _internallicense above keeps the
                    // plain one.
                    string encrypt_license = RijndaelSimple.Encrypt(inLicense, "<LICENSE_PASSPHRASE>", "<LICENSE_SALT>", "SHA1", 2, "<LICENSE_IV_16_>", 256);

                    if (_license != encrypt_license)
                        _license = encrypt_license;

                    try
                    {
                        // Write errors are swallowed, including Write throwing on a null
                        // activation array in the serial-only path, so the method still returns
                        // true.
                        BinaryWriter binWriter = new BinaryWriter(File.Open(Path.Combine(Application.StartupPath, "Sig_" + SharedFunctions.CalculateSignatureChecksumHex(inLicense.Substring(0, 5)) + ".dat"), FileMode.OpenOrCreate));

                        binWriter.Write(inActivationData);

                        binWriter.Flush();
                        binWriter.Close();
                    }
                    catch
                    {
                    }

                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the decrypted password, or null when none is stored or the stored value is the
        /// no-password marker. It throws without authentication.
        /// </summary>
        public string GetPassword()
        {
            if (_hasauthentication)
            {
                if (!String.IsNullOrEmpty(_pwd))
                {
                    string pwd = RijndaelSimple.Decrypt(_pwd, "<PASSWORD_PASSPHRASE>", "<PASSWORD_SALT>", "SHA1", 2, "<PASSWORD_IV_16>", 256);

                    if (pwd != "n0nePa55wordisSetY3t!")
                        return pwd;
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception("No Authentication");
            }
        }

        /// <summary>
        /// Null or empty stores the encrypted no-password marker, which GetPassword and LoadOpt map
        /// back to null.
        /// </summary>
        public void SetPassword(string inPassword)
        {
            if (String.IsNullOrEmpty(inPassword))
            {
                Password = RijndaelSimple.Encrypt("n0nePa55wordisSetY3t!", "<PASSWORD_PASSPHRASE>", "<PASSWORD_SALT>", "SHA1", 2, "<PASSWORD_IV_16>", 256);
            }
            else
            {
                Password = RijndaelSimple.Encrypt(inPassword, "<PASSWORD_PASSPHRASE>", "<PASSWORD_SALT>", "SHA1", 2, "<PASSWORD_IV_16>", 256);
            }
        }

        public byte[] CheckSum
        {
            set { _checksum = value; }
            get { return _checksum; }
        }

        /// <summary>
        /// MD5 of the plain serial followed by the decrypted password; a null password adds
        /// nothing, so an unlicensed instance with no password hashes an empty string.
        /// </summary>
        private void CalculateNewChecksum()
        {
            string tmpstr = _internallicense + GetPassword();

            byte[] tocompress = UnicodeEncoding.UTF8.GetBytes(tmpstr);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            _checksum = md5.ComputeHash(tocompress);
        }

        /// <summary>
        /// Any language other than "de" falls back to "english".
        /// </summary>
        public string GetLanguageSufix()
        {
            string sufix;

            switch (_language)
            {
                case "de":
                    sufix = "german";
                    break;
                case "en":
                    sufix = "english";
                    break;
                default:
                    sufix = "english";
                    break;
            }

            return sufix;
        }

        public bool WithRemote
        {
            get { return _renletiamasterwithremote; }
        }

        public List<RDPPopupEntry> RDPPopupEntryList
        {
            set { _rdppopupentrylist = value; }
            get { return _rdppopupentrylist; }
        }

        public bool RDPPopupIsVisible
        {
            set { _rdppopupisvisible = value; }
            get { return _rdppopupisvisible; }
        }

        /// <summary>
        /// The getter returns the stored folder if it exists. Otherwise it replaces the field with
        /// StartupPath\PackageManager\ and tries to create it. It returns the path with a trailing
        /// separator, or an empty string if the folder still does not exist.
        /// </summary>
        public string RENLETIAdeployPackagesFolder
        {
            set { _renleTiadeployPackagesFolder = value; }
            get
            {
                string returnpath = string.Empty;

                if (!string.IsNullOrWhiteSpace(_renleTiadeployPackagesFolder) && Directory.Exists(_renleTiadeployPackagesFolder))
                {
                    returnpath = _renleTiadeployPackagesFolder;
                }
                else
                {
                    // The field is overwritten here, so a saved folder that no longer exists is
                    // forgotten on the next save.
                    _renleTiadeployPackagesFolder = Path.Combine(Application.StartupPath, "PackageManager");

                    if (!string.IsNullOrWhiteSpace(_renleTiadeployPackagesFolder))
                        if (!_renleTiadeployPackagesFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            _renleTiadeployPackagesFolder += Path.DirectorySeparatorChar.ToString();

                    if (!Directory.Exists(_renleTiadeployPackagesFolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(_renleTiadeployPackagesFolder);
                        }
                        catch
                        {
                        }
                    }

                    if (Directory.Exists(_renleTiadeployPackagesFolder))
                        returnpath = _renleTiadeployPackagesFolder;
                }

                if (!string.IsNullOrWhiteSpace(returnpath))
                    if (!returnpath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        returnpath += Path.DirectorySeparatorChar.ToString();

                return returnpath;
            }
        }

        /// <summary>
        /// The search order is: the stored folder if it exists; then the gateway appsettings.json
        /// PackageStoragePath; then the gateway's PackageManager subfolder; then a created
        /// StartupPath\PackageManager (Service). The two gateway candidates count only if the
        /// folder holds the gateway database file. The result carries a trailing separator, or is
        /// empty if nothing exists.
        /// </summary>
        public string RENLETIAdeployServicePackagesFolder
        {
            set { _renleTiadeployServicePackageFolder = value; }
            get
            {
                string returnpath = string.Empty;

                if (!string.IsNullOrWhiteSpace(_renleTiadeployServicePackageFolder) && Directory.Exists(_renleTiadeployServicePackageFolder))
                {
                    returnpath = _renleTiadeployServicePackageFolder;
                }
                else
                {
                    string _foldertosearch = string.Empty;

                    if ((Application.StartupPath.EndsWith("VALVIVODeployGateway", StringComparison.OrdinalIgnoreCase) || Application.StartupPath.EndsWith("VALVIVODeployGateway" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)) && File.Exists(Path.Combine(Application.StartupPath, "appsettings.json")))
                        _foldertosearch = Application.StartupPath;
                    else if (Directory.Exists(Path.Combine(Application.StartupPath, "VALVIVODeployGateway")) && File.Exists(Path.Combine(Path.Combine(Application.StartupPath, "VALVIVODeployGateway"), "appsettings.json")))
                        _foldertosearch = Path.Combine(Application.StartupPath, "VALVIVODeployGateway");

                    if (!string.IsNullOrWhiteSpace(_foldertosearch))
                    {
                        // Reads Deploy:PackageStoragePath through
                        // Microsoft.Extensions.Configuration; a relative path is resolved against
                        // the gateway directory.
                        var configuration = new ConfigurationBuilder().AddJsonFile(Path.Combine(_foldertosearch, "appsettings.json")).Build();

                        if (Path.IsPathRooted(configuration["Deploy:PackageStoragePath"]))
                            _foldertosearch = configuration["Deploy:PackageStoragePath"];
                        else
                            _foldertosearch = Path.Combine(_foldertosearch, configuration["Deploy:PackageStoragePath"]);
                    }

                    if (Directory.Exists(_foldertosearch) && File.Exists(Path.Combine(_foldertosearch, "hdmdeploygateway.db")))
                    {
                        _renleTiadeployServicePackageFolder = _foldertosearch;
                    }
                    else
                    {
                        if (Application.StartupPath.EndsWith("VALVIVODeployGateway", StringComparison.OrdinalIgnoreCase) || Application.StartupPath.EndsWith("VALVIVODeployGateway" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                            _foldertosearch = Path.Combine(Application.StartupPath, "PackageManager");
                        else if (Directory.Exists(Path.Combine(Application.StartupPath, "VALVIVODeployGateway")))
                            _foldertosearch = Path.Combine(Path.Combine(Application.StartupPath, "VALVIVODeployGateway"), "PackageManager");

                        if (Directory.Exists(_foldertosearch) && File.Exists(Path.Combine(_foldertosearch, "hdmdeploygateway.db")))
                            _renleTiadeployServicePackageFolder = _foldertosearch;
                    }

                    // The created fallback is used only when the field is still empty; a stored
                    // path that no longer exists and was not replaced by a search hit is kept, and
                    // the getter then returns an empty string.
                    if (string.IsNullOrWhiteSpace(_renleTiadeployServicePackageFolder))
                    {
                        _renleTiadeployServicePackageFolder = Path.Combine(Application.StartupPath, "PackageManager (Service)");

                        if (!string.IsNullOrWhiteSpace(_renleTiadeployServicePackageFolder))
                            if (!_renleTiadeployServicePackageFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                _renleTiadeployServicePackageFolder += Path.DirectorySeparatorChar.ToString();

                        if (!Directory.Exists(_renleTiadeployServicePackageFolder))
                        {
                            try
                            {
                                Directory.CreateDirectory(_renleTiadeployServicePackageFolder);
                            }
                            catch
                            {
                            }
                        }
                    }

                    if (Directory.Exists(_renleTiadeployServicePackageFolder))
                        returnpath = _renleTiadeployServicePackageFolder;
                }

                if (!string.IsNullOrWhiteSpace(returnpath))
                    if (!returnpath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        returnpath += Path.DirectorySeparatorChar.ToString();

                return returnpath;
            }
        }

        public bool UseDebugRENLETIAdeployDownloadServer
        {
            set { _useRENLETIAdeployDebugDownloadServer = value; }
            get { return _useRENLETIAdeployDebugDownloadServer; }
        }

        public string RenletiaOS_ConsolePath
        {
            get { return _renletiaOS_ConsolePath; }
            set { _renletiaOS_ConsolePath = value; }
        }

        public string RenletiaOS_LastDatabase
        {
            get { return _renletiaOS_LastDatabase; }
            set { _renletiaOS_LastDatabase = value; }
        }

        /// <summary>
        /// Read-only; it is filled by the License setter, AddLicense failures that record a key,
        /// and ResetLicenses.
        /// </summary>
        public string LastUsedLicenseKey
        {
            get { return _lastusedlicensekey; }
        }
    }
}
