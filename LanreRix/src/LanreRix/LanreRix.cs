/*
 * Declares the fixed binary layouts, enums and delegates used to move client, disk, schedule,
 * license and settings records between managed code and unmanaged memory or byte buffers. Most
 * structs are sequential with Pack=1, so each field's offset is the sum of the sizes declared
 * before it, and types that differ only by a numeric suffix are alternative layouts of a record
 * with the same base name. A ByValArray array shorter than its SizeConst makes
 * Marshal.StructureToPtr throw, so callers must allocate every buffer at full length. Structs
 * without a StructLayout attribute are still sequential in C#, but they use default packing and
 * can contain padding.
 */
namespace LanreRix
{
    using System;
    using System.Drawing;
    using System.IO.Ports;
    using Microsoft.Win32;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.ServiceProcess;
    using System.Windows.Forms;

    /// <summary>
    /// Callback shape that carries a new version both as a number and as a string, plus free text
    /// to show with it.
    /// </summary>
    public delegate void ShowNewVersionUpdateHintDelegate(int inNewVersion, string inNewVersionStr, string inNewVersionText);

    /// <summary>
    /// Because inStoped has a default value, callers that invoke a delegate of this type can omit
    /// it and it arrives as false.
    /// </summary>
    public delegate void StatusCentralServiceUpdateFildesValidationDelegate(int inCurrentStep, int inCurrentProgress, int inMaxProgress, string inCurrentDescription, bool inStoped = false);

    /// <summary>
    /// Packed with no padding, so the marshaled size depends on the size of the WindowsVersion
    /// field type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tAdvInfoStrk
    {
        public uint OnlineTime;
        public uint Idle;
        public WindowsVersion OS;
        /// <summary>
        /// A byte length prefix for the 255-byte buffer that follows; one byte cannot count past
        /// 255, which is the buffer's size.
        /// </summary>
        public byte CurrentUserLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] CurrentUser;
        public byte AdvStatus;
    }

    /// <summary>
    /// Eight ushorts in the same order as Win32 SYSTEMTIME, 16 bytes in all. Pack=32 changes
    /// nothing because every field aligns to 2 bytes anyway. Inside Pack=1 parents it can start at
    /// an odd offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=32)]
    public struct tDelphiDateTime
    {
        public ushort wYear;
        public ushort wMonth;
        /// <summary>
        /// The day of week sits between month and day, so reordering these fields would shift every
        /// later field.
        /// </summary>
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }

    /// <summary>
    /// Marshaled size is 88 bytes: 9 bytes of IDs and type bytes, 32 for FileSystem, 8 for Len and
    /// SN, 3 flag bytes, 34 for Name, and one byte each for DriveLetter and VirtualHidden.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tDiskStrk
    {
        public ushort ID;
        public ushort Disk;
        public ushort Part;
        public byte Mode;
        public byte PartType;
        public byte FileSystemLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] FileSystem;
        public uint Len;
        public uint SN;
        public byte BootInd;
        public byte Mounted;
        public byte NameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x22)]
        public byte[] Name;
        /// <summary>
        /// With the default Ansi CharSet a char field marshals as a single byte, not the 2 bytes of
        /// a managed char.
        /// </summary>
        public char DriveLetter;
        public byte VirtualHidden;
    }

    /// <summary>
    /// Repeats every tDiskStrk field in the same order and then appends 34 bytes of sizes and IDs,
    /// which gives 122 bytes. The first 88 bytes therefore line up with tDiskStrk.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tExDiskStrk
    {
        public ushort ID;
        public ushort Disk;
        public ushort Part;
        public byte Mode;
        public byte PartType;
        public byte FileSystemLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] FileSystem;
        public uint Len;
        public uint SN;
        public byte BootInd;
        public byte Mounted;
        public byte NameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x22)]
        public byte[] Name;
        public char DriveLetter;
        public byte VirtualHidden;
        public long Free;
        public long Length;
        public short ProtectedByPartID;
        public long SWAPSize;
        public long SWAPRAMSize;
    }

    /// <summary>
    /// A 13-byte header (1 + 4 + 8) followed by 32 entries of 122 bytes, for 3917 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tExHDDLayoutStrk
    {
        public byte RENLETIAStatus;
        public uint PercentUsage;
        public long ByteUsage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public tExDiskStrk[] HDDLayout;
    }

    /// <summary>
    /// Uses the same 13-byte header as tExHDDLayoutStrk, so either type can read the header, but it
    /// holds 96 entries for 13 + 96 × 122 = 11725 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tExHDDLayoutStrk12
    {
        public byte RENLETIAStatus;
        public uint PercentUsage;
        public long ByteUsage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x60)]
        public tExDiskStrk[] HDDLayout;
    }

    /// <summary>
    /// Each text value takes a length byte plus a 255-byte buffer, 256 bytes per pair. The fixed
    /// numeric fields are interleaved at their declared positions, and the whole record totals 3364
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tExtendedInfoStrk
    {
        public byte CPUVendorLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] CPUVendor;
        public byte CPUNameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] CPUName;
        public byte CPUCores;
        public int CPUFreq;
        public int TotalRAM;
        /// <summary>
        /// Starts at offset 521, after two 256-byte text pairs, the core-count byte and two 4-byte
        /// ints.
        /// </summary>
        public tDelphiDateTime OSInstallDate;
        public byte OSx64;
        public byte ServicePackLevel;
        public byte MBVendorLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] MBVendor;
        public byte MBNameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] MBName;
        public byte DomainLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] Domain;
        public byte OSVersionLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] OSVersion;
        public byte GCVendorLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] GCVendor;
        public byte GCNameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] GCName;
        public int GCXResolution;
        public int GCYResolution;
        public byte PrintersLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] Printers;
        public byte IPsLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] IPs;
        public byte MACsLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] MACs;
        /// <summary>
        /// A single flag byte with no length prefix, so DHCPServerLen follows it directly at offset
        /// 2852.
        /// </summary>
        public byte DHCP;
        public byte DHCPServerLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] DHCPServer;
        public byte GatewayLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] Gateway;
    }

    /// <summary>
    /// 13-byte header plus 32 × 88-byte tDiskStrk entries, which gives 2829 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tHDDLayoutStrk
    {
        public byte RENLETIAStatus;
        public uint PercentUsage;
        public long ByteUsage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public tDiskStrk[] HDDLayout;
    }

    /// <summary>
    /// Totals 290 bytes. DefaultLogonUser has only 32 bytes of room while AllUsers has 255, so the
    /// two length bytes have different upper bounds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tLogonSettingsStrk
    {
        public byte HideLogonUser;
        public byte DefaultLogonUserLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] DefaultLogonUser;
        public byte AllUsersLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xff)]
        public byte[] AllUsers;
    }

    /// <summary>
    /// NONE is 0, so a default or zero-initialised value of this enum reads as NONE.
    /// </summary>
    public enum RemoveLicenseType
    {
        NONE,
        REMOVELICENSE_ERROR,
        REMOVELICENSE_COMPLETED,
        REMOVELICENSE_CLIENTDELETIONINPROGRESS,
        REMOVELICENSE_LICENSERESET
    }

    /// <summary>
    /// Offsets are NameLen 0, SignatureLen 51, PWDLen 84, MacLen 149, IPLen 167 and Online 183,
    /// then RENLETIAStatus 187 and Version 191, for 195 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tClientData7001
    {
        public byte NameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] Name;
        public byte SignatureLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] Signature;
        public byte PWDLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public byte[] PWD;
        public byte MacLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x11)]
        public byte[] Mac;
        public byte IPLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=15)]
        public byte[] IP;
        public int Online;
        public int RENLETIAStatus;
        public int Version;
    }

    /// <summary>
    /// The first 195 bytes are identical to tClientData7001, and lastseen is appended at offset
    /// 195, giving 199 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tClientData7202
    {
        public byte NameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] Name;
        public byte SignatureLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] Signature;
        public byte PWDLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public byte[] PWD;
        public byte MacLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x11)]
        public byte[] Mac;
        public byte IPLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=15)]
        public byte[] IP;
        public int Online;
        public int RENLETIAStatus;
        public int Version;
        public uint lastseen;
    }

    /// <summary>
    /// IP grows to 64 bytes, which moves every later field. ClientReference lands at 232, Online at
    /// 240, Version at 248, the three 32-byte password buffers at 252, 284 and 316, and
    /// productState at 348, for 352 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tClientData10001
    {
        public byte NameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] Name;
        public byte SignatureLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] Signature;
        public byte PWDLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public byte[] PWD;
        public byte MacLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x11)]
        public byte[] Mac;
        public byte IPLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public byte[] IP;
        public ulong ClientReference;
        public int Online;
        public int RENLETIAStatus;
        public int Version;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] AdminPWD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] MasterPWD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] SeminarPWD;
        public int productState;
    }

    /// <summary>
    /// Unlike the other client records it has no length prefixes, and its fields are in a different
    /// order. IP starts at 0, CheckSum at 76, Name at 92, PWDMaster at 179 and SerialNumber at 280,
    /// for 308 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tClientData9005
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public byte[] IP;
        public ulong ClientReference;
        public int Online;
        public long CheckSum;
        public int Version;
        public int HDSNValid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x11)]
        public byte[] Mac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
        public byte[] HDSN;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] PWDMaster;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] PWDAdmin;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] PWDUser;
        public byte AdminStickConnectedCount;
        public int productState;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
        public byte[] SerialNumber;
        public int RENLETIAStatus;
        public int SendCount;
    }

    /// <summary>
    /// Matches tClientData10001 up to Online. RENLETIAStatus is an 8-byte ulong here, so Version
    /// moves to 252 and every later field shifts by 4 bytes, giving 356 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tClientDataDefault
    {
        public byte NameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] Name;
        public byte SignatureLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] Signature;
        public byte PWDLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public byte[] PWD;
        public byte MacLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x11)]
        public byte[] Mac;
        public byte IPLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
        public byte[] IP;
        public ulong ClientReference;
        public int Online;
        public ulong RENLETIAStatus;
        public int Version;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] AdminPWD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] MasterPWD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] SeminarPWD;
        public int productState;
    }

    /// <summary>
    /// Three 277-byte schedule sets (831 bytes) plus six 32-byte buffers (192) plus one flag byte
    /// come to exactly 1024 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tClientScheduleConfig
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public tClientScheduleSet[] ScheduleSet;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] UpdateUser;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] UpdatePass;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] UpdateDomain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] DefaultUser;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] DefaultPass;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] DefaultDomain;
        public byte DefaultAutoLogin;
    }

    /// <summary>
    /// Three 525-byte sets give 1575 bytes, the name, password, domain and path buffers add 894,
    /// and the flag byte adds 1. CheckSum therefore occupies the last two bytes at offset 2470, for
    /// 2472 in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tClientScheduleConfigGaldevex8
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public tClientScheduleSetGaldevex8[] ScheduleSet;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=42)]
        public byte[] UserName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public byte[] UserPass;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=42)]
        public byte[] UserDomain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=42)]
        public byte[] AdminName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public byte[] HDDarkPath;
        public byte DayLightSavingUpd;
        public ushort CheckSum;
    }

    /// <summary>
    /// 277 bytes: Active at 0, the 16-byte StartTime at 1, Duration at 17, the 256-byte Command at
    /// 18, and three flag bytes at 274 to 276.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tClientScheduleSet
    {
        public byte Active;
        public LanreRix.tDelphiDateTime StartTime;
        public byte Duration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public byte[] Command;
        public byte IgnoreDayOfWeek;
        public byte Login;
        public byte WU;
    }

    /// <summary>
    /// Four ushorts (8 bytes), a 512-byte Command and five flag bytes come to 525 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tClientScheduleSetGaldevex8
    {
        public ushort Period;
        public ushort StartHour;
        public ushort StartMinute;
        public ushort Duration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public byte[] Command;
        public byte Execute;
        public byte Login;
        public byte DLogin;
        public byte WU;
        public byte RebootAfter;
    }

    /// <summary>
    /// Pack=1 does not shrink the bool fields, because they marshal by default as 4-byte Win32 BOOL
    /// values. The same enable/time pair for shutdown and for WOL repeats for the base entry and
    /// for Task1 to Task3.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tPowerSaverStrk
    {
        public bool ShutdownEnabled;
        public DateTime ShutdownTime;
        public bool WOLEnabled;
        public DateTime WOLTime;
        public bool Task1_ShutdownEnabled;
        public DateTime Task1_ShutdownTime;
        public bool Task1_WOLEnabled;
        public DateTime Task1_WOLTime;
        public bool Task2_ShutdownEnabled;
        public DateTime Task2_ShutdownTime;
        public bool Task2_WOLEnabled;
        public DateTime Task2_WOLTime;
        public bool Task3_ShutdownEnabled;
        public DateTime Task3_ShutdownTime;
        public bool Task3_WOLEnabled;
        public DateTime Task3_WOLTime;
    }

    /// <summary>
    /// Pack=2 introduces padding. Version sits at 42, a pad byte follows at 43, UserCount aligns to
    /// 44, ExpireDate to 46, and AllowGaldevex9Usage to 48, so the total of 49 rounds up to 50
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=2)]
    public struct tSerialStrk
    {
        public byte shortSerialLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
        public byte[] shortSerial;
        public byte longSerialLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
        public byte[] longSerial;
        public byte Version;
        /// <summary>
        /// Offset 44 rather than 43, because a ushort aligns to 2 under Pack=2.
        /// </summary>
        public ushort UserCount;
        public ushort ExpireDate;
        public byte AllowGaldevex9Usage;
    }

    /// <summary>
    /// Two single-byte modes, 2 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tTeacherConsoleConfigStrk
    {
        public byte DefaultMode;
        public byte CurrentMode;
    }

    /// <summary>
    /// The 5-byte base layout. tVisibilityStrk81 and tVisibilityStrk10 each add one trailing byte,
    /// so the shorter layouts are prefixes of the longer ones.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tVisibilityStrk
    {
        public byte ShowRENLETIATrayIcon;
        public byte ShowRENLETIANagScreen;
        public byte ShowRENLETIATrayForm;
        public byte RENLETIADesktopIconExists;
        public byte RENLETIAStartMenuIconExists;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tVisibilityStrk81
    {
        public byte ShowRENLETIATrayIcon;
        public byte ShowRENLETIANagScreen;
        public byte ShowRENLETIATrayForm;
        public byte RENLETIADesktopIconExists;
        public byte RENLETIAStartMenuIconExists;
        public byte EnableRENLETIATrayIconPopup;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tVisibilityStrk10
    {
        public byte ShowRENLETIATrayIcon;
        public byte ShowRENLETIANagScreen;
        public byte ShowRENLETIATrayForm;
        public byte RENLETIADesktopIconExists;
        public byte RENLETIAStartMenuIconExists;
        public byte EnableRENLETIATrayIconPopup;
        public byte OverrideVisibilitySettingsForAdmin;
    }

    /// <summary>
    /// 6 bytes: a 4-byte Day followed by two single bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tResetSeminarStrk
    {
        public uint Day;
        public byte Weekday;
        public byte ByUser;
    }


    /// <summary>
    /// No attribute, so layout is sequential with default packing, and each bool marshals as 4
    /// bytes. ShowName ends at 54, ParentRoomID aligns to 56, the two Points (two ints each) sit at
    /// 60 and 68, TeacherConsolePWD at 80, and the eight trailing bools start at 132, for 164
    /// bytes.
    /// </summary>
    internal struct tRoomStrk
    {
        public uint ID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] ShowName;
        public uint ParentRoomID;
        public System.Drawing.Point PosAtParent;
        public System.Drawing.Point ParentPos;
        public bool TeacherConsoleEnabled;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] TeacherConsolePWD;
        public bool RENLETIAMode;
        public bool ModifyAble;
        public bool ModifyEnabled;
        public bool InternetLockAvailable;
        public bool USBBlockAvailable;
        public bool DarkenScreensAvailable;
        public bool WOLAvailable;
        public bool ShutdownAvailable;
    }

    /// <summary>
    /// Identical to tRoomStrk with two more 4-byte bools appended, so it is 172 bytes.
    /// </summary>
    internal struct tRoomStrk9
    {
        public uint ID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] ShowName;
        public uint ParentRoomID;
        public System.Drawing.Point PosAtParent;
        public System.Drawing.Point ParentPos;
        public bool TeacherConsoleEnabled;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] TeacherConsolePWD;
        public bool RENLETIAMode;
        public bool ModifyAble;
        public bool ModifyEnabled;
        public bool InternetLockAvailable;
        public bool USBBlockAvailable;
        public bool DarkenScreensAvailable;
        public bool WOLAvailable;
        public bool ShutdownAvailable;
        public bool LockPrinterAvailable;
        public bool MuteAudioAvailable;
    }

    /// <summary>
    /// Six fixed buffers with no length prefixes, 512 + 512 + 256 + 512 + 256 + 520 = 2568 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct InitDKIStrk
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public byte[] swdUserPassword;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public byte[] InstallCfg;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public byte[] InstallPassword;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x200)]
        public byte[] InstallPath;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public byte[] InstallUser;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=520)]
        public byte[] Room;
    }

    /// <summary>
    /// Default packing pads this record. Password takes 0 to 49, Disk 50, Part 52, Mode 54 and the
    /// one-byte DriveLetter 55, so SWAPSize aligns to 56 and the total is 64 bytes.
    /// </summary>
    public struct SendPartModeStrk
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public byte[] Password;
        public ushort Disk;
        public ushort Part;
        public byte Mode;
        public char DriveLetter;
        public long SWAPSize;
    }

    /// <summary>
    /// Every field is byte-sized, so default packing adds nothing: 32 + 6 = 38 bytes.
    /// </summary>
    public struct SendDefaultLocksStrk
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] Password;
        public byte ScreenLockMode;
        public byte InternetBlockMode;
        public byte USBBlockMode;
        public byte PrinterLockMode;
        public byte AudioMuteMode;
        public byte PrinterStampMode;
    }

    /// <summary>
    /// Values 1 to 28 follow the Win32 TOKEN_INFORMATION_CLASS numbering, so a member can be cast
    /// to int and passed as the class argument of GetTokenInformation.
    /// </summary>
    public enum TOKEN_INFORMATION_CLASS
    {
        TokenUser = 1,
        TokenGroups = 2,
        TokenPrivileges = 3,
        TokenOwner = 4,
        TokenPrimaryGroup = 5,
        TokenDefaultDacl = 6,
        TokenSource = 7,
        TokenType = 8,
        TokenImpersonationLevel = 9,
        TokenStatistics = 10,
        TokenRestrictedSids = 11,
        TokenSessionId = 12,
        TokenGroupsAndPrivileges = 13,
        TokenSessionReference = 14,
        TokenSandBoxInert = 15,
        TokenAuditPolicy = 16,
        TokenOrigin = 17,
        TokenElevationType = 18,
        TokenLinkedToken = 19,
        TokenElevation = 20,
        TokenHasRestrictions = 21,
        TokenAccessInformation = 22,
        TokenVirtualizationAllowed = 23,
        TokenVirtualizationEnabled = 24,
        TokenIntegrityLevel = 25,
        TokenUIAccess = 26,
        TokenMandatoryPolicy = 27,
        TokenLogonSid = 28,
        MaxTokenInfoClass = 29
    }

    /// <summary>
    /// Implicit numbering continues from 1, so Full is 2 and Limited is 3, as in Win32.
    /// </summary>
    public enum TOKEN_ELEVATION_TYPE
    {
        TokenElevationTypeDefault = 1,
        TokenElevationTypeFull,
        TokenElevationTypeLimited
    }

    /// <summary>
    /// A single 4-byte value in the shape of the Win32 TOKEN_ELEVATION result, where nonzero means
    /// the token is elevated.
    /// </summary>
    public struct TOKEN_ELEVATION
    {
        public uint TokenIsElevated;
    };

    /// <summary>
    /// Holds managed strings and has no layout attributes, so it is an in-memory record rather than
    /// a fixed binary layout.
    /// </summary>
    public struct RDPPopupEntry
    {
        public uint Position;
        public string Name;
        public bool Visible;
        public string CommandLine;
        public string CommandArgs;
    }

    /// <summary>
    /// Implicitly numbered, so TV_License is 0 and TV_Room is 1.
    /// </summary>
    public enum TreeViewType
    {
        TV_License,
        TV_Room
    }
}
