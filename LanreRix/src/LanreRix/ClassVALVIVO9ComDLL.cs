/*
 * Binds the exports of VALVIVO9Com.dll to static extern methods and declares the fixed-layout
 * records and byte-sized enums those exports read and fill. Most calls take a 64-bit client
 * reference first. Most calls that change a client, and some queries, pass a password as a raw
 * byte array that travels with no length, return a uint result, and write error text into a
 * StringBuilder marshalled as UTF-16 beside a separate buffer length. Queries fill records or ints
 * passed by ref: the marshaller copies each record to native memory before the call and back after
 * it, so every ByValArray field should already be allocated at its SizeConst length. A few calls,
 * such as the local activation calls, GALDEVEX9CheckNewSerial and GetMasterAddress, take no client
 * reference; the class itself keeps no state.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LanreRix
{
    /// <summary>
    /// Managed declarations for the entry points exported by VALVIVO9Com.dll. Every struct here is
    /// copied byte for byte to or from native memory, so field order, field types and the Pack = 1
    /// setting are part of the contract. Reordering, retyping or adding a field shifts every later
    /// offset, and native code then reads or writes the wrong bytes.
    /// </summary>
    public class ClassVALVIVO9ComDLL
    {
        #region Enums, Structs and Consts

        /// <summary>
        /// A 64-byte record: OldPassword fills offsets 0 to 31 and NewPassword offsets 32 to 63. It
        /// goes by ref to VALVIVO9SetClientPassword, which takes a separate _PWD_Type to choose the
        /// password being changed. Both arrays should hold exactly 32 elements before the call,
        /// because the marshaller copies a fixed 32 bytes for each field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _CHANGE_PASSWORD
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] OldPassword;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] NewPassword;
        }


        /// <summary>
        /// A 736-byte record filled by VALVIVO9GetHDDLayout. The 648-byte tGALDEVEX9HDDLayoutStrk
        /// takes offsets 0 to 647, fileSystem 648 to 663, label 664 to 727 and freeSpace 728 to
        /// 735. Since the record is passed by ref, fileSystem and label should be allocated at 16
        /// and 64 elements before the call, even though native code overwrites them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _GET_VOLUME_INFO_FOR_MASTER
        {
            public tGALDEVEX9HDDLayoutStrk volInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] fileSystem;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2 * 32)] public byte[] label;
            public ulong freeSpace;
        }


        /// <summary>
        /// The same layout as _GET_VOLUME_INFO_FOR_MASTER, with one more 8-byte field appended, 744
        /// bytes in all. It has to go to VALVIVOGetHDDLayoutEx, because the shorter call fills only 736
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _GET_VOLUME_INFO_FOR_MASTER_EX
        {
            public tGALDEVEX9HDDLayoutStrk volInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] fileSystem;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2 * 32)] public byte[] label;
            public ulong freeSpace;
            /// <summary>
            /// Sits at offset 736, right after freeSpace. It is the only field the shorter record
            /// lacks, so each layout field before it lines up in both records and can be read the
            /// same way.
            /// </summary>
            public ulong SwapFileUsage;
        }


        /// <summary>
        /// Each member is one distinct bit, from 0x1 up to 0x10000000, so a status word is the OR
        /// of the set flags and each flag is tested with a bitwise AND. Example: protectionOn |
        /// usbBlocked | mutedSound gives 0x00010101, and (status &amp; _RENLETIA_Status.usbBlocked)
        /// != 0 is then true. The enum has no [Flags] attribute, so ToString on such a combination
        /// prints the number rather than member names.
        /// </summary>
        public enum _RENLETIA_Status : uint
        {
            protectionOn = 0x00000001,
            seminarMode = 0x00000002,
            dummy = 0x00000004,
            seminarReset = 0x00000008,

            /// <summary>
            /// Four bits, 4 through 7. The three numbered members match, in count, the three
            /// entries of _UP_DATA.updatePeriods.
            /// </summary>
            updPeriod1 = 0x00000010,
            updPeriod2 = 0x00000020,
            updPeriod3 = 0x00000040,
            updPeriodAuto = 0x00000080,

            /// <summary>
            /// Several settings come as a current bit plus a default bit, mirroring the current and
            /// default values that the paired getter calls, such as VALVIVO9GetUSBMode and
            /// VALVIVO9GetMute, return through two ref arguments.
            /// </summary>
            usbBlocked = 0x00000100,
            usbBlocked2 = 0x00000200,
            defaultUsbBlocked = 0x00000400,
            defaultUsbBlocked2 = 0x00000800,

            internetBlocked = 0x00001000,
            defaultInternetBlocked = 0x00002000,

            darkendScreen = 0x00004000,
            defaultDarkendScreen = 0x00008000,

            mutedSound = 0x00010000,
            defaultMutedSound = 0x00020000,

            printersBlocked = 0x00040000,
            defaultPrintersBlocked = 0x00080000,

            pageStamp = 0x00100000,
            defaultPageStamp = 0x00200000,

            disabledSplash = 0x00400000,
            disabledTraySymbol = 0x00800000,

            disabledTrayWindow = 0x01000000,
            disabledTrayPopup = 0x02000000,

            desktopLink = 0x04000000,
            startmenuLink = 0x08000000,

            /// <summary>
            /// Bit 28 is the highest member; bits 29 to 31 have no member.
            /// </summary>
            INiSinstalled = 0x10000000
        } ;


        /// <summary>
        /// A 32-byte record that has the same fields as the last 32 bytes before ActSwapRamSize in
        /// tGALDEVEX9HDDLayoutStrk. It is passed to VALVIVOSetPart.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _GALDEVEX_VOLUME_INFO
        {
            /// <summary>
            /// Offsets in this 32-byte record: SwapFileSize 0, SwapRamSize 8, Index 16, TargetIndex
            /// 20 and VolModeOnNextStart 24, then 7 padding bytes up to 32. Values read from the
            /// matching fields of tGALDEVEX9HDDLayoutStrk can be copied across one field at a time,
            /// since each has the same type in both records.
            /// </summary>
            public ulong SwapFileSize;
            public ulong SwapRamSize;

            public uint Index;
            public uint TargetIndex;
            /// <summary>
            /// One byte wide, because _GALDEVEX_VOL_MODE has byte as its underlying type.
            /// </summary>
            public _GALDEVEX_VOL_MODE VolModeOnNextStart;
            /// <summary>
            /// Bytes 25 to 31. The array should be allocated with exactly 7 elements before the
            /// record is passed in, or the record's size no longer matches what the native side
            /// reads.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] AlignmentBuffer;
        }


        /// <summary>
        /// Values 0 to 3 are the modes and VOL_MODE_MAX, 4, is one past the last, so a value v is
        /// in range when v &lt; VOL_MODE_MAX. The byte base type keeps VolModeCurrent and
        /// VolModeOnNextStart one byte wide in both records; widening it would move every later
        /// field.
        /// </summary>
        public enum _GALDEVEX_VOL_MODE : byte
        {
            VOL_MODE_NON = 0,
            VOL_MODE_READONLY = 1,
            VOL_MODE_REDIR = 2,
            VOL_MODE_FORBIDDEN = 3,

            VOL_MODE_MAX = 4
        } ;


        /// <summary>
        /// Passed by value to VALVIVOSetWorkingMode as a single byte.
        /// </summary>
        public enum _GALDEVEX_WORK_MODE : byte
        {
            /// <summary>
            /// Values 0 to 7 are the driver modes; DRV_MODE_MAX, 8, is one past the last, so a
            /// range check is mode &lt; DRV_MODE_MAX.
            /// </summary>
            DRV_MODE_DISABLED = 0,
            DRV_MODE_DISCARD = 1,
            DRV_MODE_MANUAL_HOLD = 2,
            DRV_MODE_AFTER_AC = 3,
            DRV_MODE_UPDATE_TIMEZONE = 4,
            DRV_MODE_UPDATE_SCHED1 = 5,
            DRV_MODE_UPDATE_SCHED2 = 6,
            DRV_MODE_UPDATE_SCHED3 = 7,

            DRV_MODE_MAX = 8
        } ;


        /// <summary>
        /// A 200-byte record: ten 16-byte IPv6 entries at offsets 0 to 159 come first, then ten
        /// 4-byte IPv4 entries at 160 to 199. Both arrays need exactly 10 elements, because the
        /// marshaller copies fixed counts. The same record travels to
        /// VALVIVO9GetInternetBlockException and VALVIVO9SetInternetBlockException, so a list read
        /// from one can be changed and sent back to the other.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _INET_POS_LIST
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public in6_addr[] Inet6Pos;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public in_addr[] Inet4Pos;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _LICENSE_DATES
        {
            /// <summary>
            /// Three 64-bit values at offsets 0, 8 and 16, 24 bytes in all, filled by
            /// VALVIVO9GetLicenseDates.
            /// </summary>
            public ulong InstallDate;
            public ulong DateForTrialVersionRanOut;
            public ulong LatesDateForSoftwareActivation;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _MASTER_CONNECT
        {
            /// <summary>
            /// A 384-byte record: nodeName takes offsets 0 to 255 and serviceName 256 to 383.
            /// GetMasterAddress fills it without any client reference.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public byte[] nodeName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] serviceName;
        }


        /// <summary>
        /// Members without explicit values are numbered on from the one before, so PWD_RENLETIA is
        /// 1 and PWD_SERVICE is 2. Inserting a member before the end would renumber the later ones
        /// and change the byte sent to VALVIVO9SetClientPassword.
        /// </summary>
        public enum _PWD_Type : byte
        {
            PWD_SEMINAR_MODE = 0,
            PWD_RENLETIA,
            PWD_SERVICE
        } ;


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _DALSANO_PRODUCTACTIVATION_ANSWER
        {
            /// <summary>
            /// A 56-byte record: SignDateUTC at offset 0, UpdatedSerialInfo 8 to 15, SerialNumber
            /// 16 to 35 and HardDriveSerialNumber 36 to 55. VALVIVO9GetActivationRequest and both
            /// local generate calls fill it, so all three arrays should be allocated at their
            /// SizeConst lengths before passing it by ref.
            /// </summary>
            public ulong SignDateUTC;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] UpdatedSerialInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public byte[] SerialNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public byte[] HardDriveSerialNumber;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _SERIAL_INFO
        {
            /// <summary>
            /// A 96-byte record of 14 bytes of fields and 82 bytes of padding. Offsets: ProductType
            /// 0, EndMonth 1, EndYear 2, hasExpired 4, ClientCount 6, VersionNumber 8, WithMaster
            /// 9, MasterOldClientCount 10, WithINiS 12, WithMasterRemote 13. With Pack = 1 the
            /// ushort fields get no extra padding, so the order of these fields fixes every offset.
            /// </summary>
            public byte ProductType;
            public byte EndMonth;
            public ushort EndYear;
            public ushort hasExpired;
            public ushort ClientCount;
            public byte VersionNumber;
            public byte WithMaster;
            public ushort MasterOldClientCount;
            public byte WithINiS;
            public byte WithMasterRemote;
            /// <summary>
            /// Bytes 14 to 95. Allocate 82 elements before any call that takes this record by ref,
            /// such as VALVIVO9GetSerialInfo or the local check calls.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 82)] public byte[] AllignmentBuffer;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UPDATE_PERIOD_INFO
        {
            /// <summary>
            /// A 532-byte record. Day fills offsets 0 to 3, the eleven one-byte fields from Hour to
            /// ExecuteCommandLine fill 4 to 14, AlignmentDummy 15 to 17, CommandLine 18 to 529 and
            /// DummyMustBeZeroed 530 to 531. With Pack = 1 the marshaller adds no padding, so only
            /// the explicit byte arrays place the later fields.
            /// </summary>
            public uint Day;
            public byte Hour;
            public byte Minute;
            public byte Weekday;
            public byte LengthInMinutes;
            public byte ForceUpdate;
            public byte DoWindowsUpdate;
            public byte AllowLogin;
            public byte AutoLogin;
            public byte RestartAtEnd;
            public byte IsActive;
            public byte ExecuteCommandLine;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public byte[] AlignmentDummy;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] public byte[] CommandLine;
            /// <summary>
            /// A freshly allocated byte[2] already holds zeros, so new byte[2] gives this field the
            /// value its name asks for.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] DummyMustBeZeroed;
        } ;


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UPDATE_USER_INFO
        {
            /// <summary>
            /// A 384-byte record: UserName at offsets 0 to 41, UserPass 42 to 297, UserDomain 298
            /// to 339, AdminName 340 to 381, PassLen 382 and AlignmentDummy 383. PassLen is one
            /// byte, so it can hold at most 255 even though UserPass is 256 bytes long.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)] public byte[] UserName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public byte[] UserPass;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)] public byte[] UserDomain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)] public byte[] AdminName;
            public byte PassLen;
            public byte AlignmentDummy;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UP_DATA
        {
            /// <summary>
            /// Three 532-byte periods take offsets 0 to 1595 and userInfo follows at 1596, 1980
            /// bytes in all. The array must hold exactly three elements, and each element's own
            /// arrays must be allocated too. The record holds arrays, so it is not blittable:
            /// passed by ref to VALVIVO9SetClientTasks or VALVIVO9GetClientTasks, it is copied into
            /// native memory and copied back after the call.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public _UPDATE_PERIOD_INFO[] updatePeriods;

            public _UPDATE_USER_INFO userInfo;
        }


        /// <summary>
        /// Byte-sized. It is passed by value to the setter calls and by reference to VALVIVOGetUSBMode.
        /// </summary>
        public enum _USB_MODE : byte
        {
            USB_MODE_ALLOW = 0,
            USB_MODE_EJECTALL = 1,
            USB_MODE_DENY_WRITE = 2,
            USB_MODE_DENY_READ_WRITE = 3,

            USB_MODE_MAX = 4
        } ;


        /// <summary>
        /// Four one-byte switches, 4 bytes in all. VALVIVOSetVisibility and VALVIVOGetVisibility
        /// both take it by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _VISIBILITY
        {
            public byte DisableSplash;
            public byte DisableTraySymbol;
            public byte DisableTrayWindow;
            public byte DisableTrayPopup;
        } ;


        #region in_addr structure

        // For Win32 use

        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct in_addr
        {
            /// <summary>
            /// The byte fields are the four address bytes in memory order, and the word and uint
            /// fields overlap the same four bytes, so writing one view changes the others. S_addr
            /// is read in machine byte order: on little-endian x86, bytes 192, 168, 1, 10 give s_b1
            /// = 192 and S_addr = 0x0A01A8C0.
            /// </summary>
            [FieldOffset(0)] internal byte s_b1;
            [FieldOffset(1)] internal byte s_b2;
            [FieldOffset(2)] internal byte s_b3;
            [FieldOffset(3)] internal byte s_b4;
            [FieldOffset(0)] internal ushort s_w1;
            [FieldOffset(2)] internal ushort s_w2;

            [FieldOffset(0)] internal uint S_addr;

            /// <summary>
            /// Each property returns one overlapping field as it is, with no copying or byte-order
            /// conversion: s_net is the first byte, s_host the second, s_lh the third, s_impno the
            /// fourth and s_imp the second 16-bit word.
            /// </summary>
            internal uint s_addr { get { return S_addr; } }

            internal byte s_host { get { return s_b2; } }

            internal byte s_net { get { return s_b1; } }

            internal ushort s_imp { get { return s_w2; } }

            internal byte s_impno { get { return s_b4; } }

            internal byte s_lh { get { return s_b3; } }
        }

        #endregion

        #region in6_addr structure

        // For Win32 use

        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct in6_addr
        {
            /// <summary>
            /// Byte_n is the address byte at offset n, so Byte_0 to Byte_15 cover the whole 16-byte
            /// address in memory order.
            /// </summary>
            [FieldOffset(0)] internal byte Byte_0;
            [FieldOffset(1)] internal byte Byte_1;
            [FieldOffset(2)] internal byte Byte_2;
            [FieldOffset(3)] internal byte Byte_3;
            [FieldOffset(4)] internal byte Byte_4;
            [FieldOffset(5)] internal byte Byte_5;
            [FieldOffset(6)] internal byte Byte_6;
            [FieldOffset(7)] internal byte Byte_7;
            [FieldOffset(8)] internal byte Byte_8;
            [FieldOffset(9)] internal byte Byte_9;
            [FieldOffset(10)] internal byte Byte_10;
            [FieldOffset(11)] internal byte Byte_11;
            [FieldOffset(12)] internal byte Byte_12;
            [FieldOffset(13)] internal byte Byte_13;
            [FieldOffset(14)] internal byte Byte_14;
            [FieldOffset(15)] internal byte Byte_15;

            /// <summary>
            /// Word_n overlaps Byte_2n and Byte_2n+1 and is read in machine byte order. On
            /// little-endian x86, bytes 0x20 and 0x01 at offsets 0 and 1 give Word_0 = 0x0120, the
            /// reverse of network order, so read single bytes when the order matters.
            /// </summary>
            [FieldOffset(0)] internal short Word_0;
            [FieldOffset(2)] internal short Word_1;
            [FieldOffset(4)] internal short Word_2;
            [FieldOffset(6)] internal short Word_3;
            [FieldOffset(8)] internal short Word_4;
            [FieldOffset(10)] internal short Word_5;
            [FieldOffset(12)] internal short Word_6;
            [FieldOffset(14)] internal short Word_7;
        }

        #endregion


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tGALDEVEX9AdvInfoStrk
        {
            /// <summary>
            /// A 147-byte record: the four uint fields take offsets 0 to 15, osServer 16, osX64 17,
            /// CurrentUser 18 to 145 and AdvStatus 146. The odd total comes from Pack = 1, which
            /// adds no tail padding, so the native side has to use the same packing.
            /// </summary>
            public uint OnlineTime;
            public uint Idle;
            public uint osMajorVersion;
            public uint osMinorVersion;
            public byte osServer;
            public byte osX64;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] CurrentUser;
            public byte AdvStatus;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tGALDEVEX9ExtendedInfoStrk
        {
            /// <summary>
            /// A 1032-byte record. CPUCores at offset 88 pushes CPUFreq to 89 and TotalRAM to 93,
            /// so both are unaligned; only Pack = 1 stops the marshaller from padding them onto
            /// aligned offsets. OSInstallDate is a signed 64-bit value at 101, and the last field,
            /// Gateway, ends at byte 1031. Every byte array should be allocated at its SizeConst
            /// length before VALVIVO9GetExtendedInfo takes the record by ref.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)] public byte[] CPUVendor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] CPUName;
            public byte CPUCores;
            public uint CPUFreq;
            public ulong TotalRAM;
            public long OSInstallDate;
            public byte OSx64;
            public byte ServicePackLevel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] MBVendor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] MBName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)] public byte[] Domain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] OSCaption;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] GCCaption;
            public uint GCXResolution;
            public uint GCYResolution;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16 * 16)] public byte[] Printers;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16 * 16)] public byte[] IPs;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] MACs;
            public byte DHCP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)] public byte[] DHCPServer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)] public byte[] Gateway;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tGALDEVEX9HDDLayoutStrk
        {
            /// <summary>
            /// Offsets: Size 0, ObjectName 8 to 71, Win32Name 72 to 591, DeviceNumber 592,
            /// PartitionNumber 596, VolModeCurrent 600, the four flag bytes 601 to 604, then
            /// AllignmentBuffer 605 to 607. The whole record is 648 bytes and is embedded at offset
            /// 0 of both volume info records.
            /// </summary>
            public ulong Size;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32 * 2)] public byte[] ObjectName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260 * 2)] public byte[] Win32Name;
            public uint DeviceNumber;
            public uint PartitionNumber;
            public _GALDEVEX_VOL_MODE VolModeCurrent;
            public byte USBdevice;
            public byte AllowedUSBdevice;
            public byte FATvolume;
            public byte ExceptionPart;
            /// <summary>
            /// These three bytes bring SwapFileSize to offset 608, a multiple of 8; shrinking or
            /// removing the array moves every field after it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public byte[] AllignmentBuffer;
            /// <summary>
            /// From SwapFileSize through AllignmentBuffer2 this matches _GALDEVEX_VOLUME_INFO. Changes
            /// to one record need the same change in the other.
            /// </summary>
            public ulong SwapFileSize;
            public ulong SwapRamSize;

            public uint Index;
            public uint TargetIndex;
            public _GALDEVEX_VOL_MODE VolModeOnNextStart;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] AllignmentBuffer2;
            /// <summary>
            /// Offset 640, the last 8 bytes of the 648-byte record. It lies outside the part
            /// mirrored by _GALDEVEX_VOLUME_INFO, so values sent back through VALVIVO9SetPart
            /// cannot carry it.
            /// </summary>
            public ulong ActSwapRamSize;
        }

        #endregion


        // API calls

        //BOOL   WINAPI  CheckNewSerial(char *inSerial, _SERIAL_INFO *outSerialStrk, DWORD *outCustomerProductNumber,
        // DWORD inProductType);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "CheckNewSerial", CallingConvention = CallingConvention.StdCall)]
        public static extern bool GALDEVEX9CheckNewSerial(char[] inSerial, ref _SERIAL_INFO outSerialStrk,
                                                     ref uint outCustomerProductNumber, ulong inProductType);

        //DWORD   WINAPI  VALVIVOMulticastServerInit(LRESULT (WINAPI *DLLCallBack)( DWORD dwMsgId, DWORD fwReason));

        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOMulticastServerInit", CallingConvention = CallingConvention.StdCall)]
        public static extern uint VALVIVO9MulticastServerInit(IntPtr DLLCallBack);

        //DWORD   WINAPI  VALVIVORestartClientPC(ULONGLONG inClientReference, BYTE *inPassword, char *outErrMsg, UINT inErrMsgBufferLen);

        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVORestartClientPC", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9RestartClientPC(ulong inClientReference, byte[] inPassword,
                                                        [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                            outErrMsg, Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOShutdownClientPC(ULONGLONG inClientReference, BYTE *inPassword, char *outErrMsg, UINT inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOShutdownClientPC", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9ShutdownClientPC(ulong inClientReference, byte[] inPassword,
                                                         [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                             outErrMsg, Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  HDMWOLClient(char* inMac, char* inIP);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "HDMWOLClient", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9WOLClient(string inMac, string inIP);

        #region volumes

        //DWORD   WINAPI  VALVIVOGetHDDLayout(ULONGLONG inClientReference, DWORD index, _GET_VOLUME_INFO_FOR_MASTER *outClientHddLayoutStrk);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetHDDLayout", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetHDDLayout(ulong inClientReference, uint index,
                                                     ref _GET_VOLUME_INFO_FOR_MASTER outClientHddLayoutStrk);


        //DWORD   WINAPI  VALVIVOGetHDDLayoutEx(ULONGLONG inClientReference, DWORD index, _GET_VOLUME_INFO_FOR_MASTER_EX *outClientHddLayoutStrk);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetHDDLayoutEx", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetHDDLayoutEx(ulong inClientReference, uint index,
                                                       ref _GET_VOLUME_INFO_FOR_MASTER_EX outClientHddLayoutStrk);

        #endregion

        //DWORD   WINAPI  VALVIVOSetClientSerial(UINT64 inClientReference, BYTE *inPassword, char *inNewSerial, char *outErrMsg, int inErrMsgBufferLen );
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetClientSerial", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetClientSerial(ulong inClientReference, byte[] inPassword,
                                                        [In] [MarshalAs(UnmanagedType.LPStr)] string inNewSerial,
                                                        [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                            outErrMsg, int inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOGetAdvInfo(ULONGLONG inClientReference, _GALDEVEX9_ADV_INFO *outAdvInfoStrk);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetAdvInfo", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetAdvInfo(ulong inClientReference, ref tGALDEVEX9AdvInfoStrk outAdvInfoStrk);

        //DWORD   WINAPI  VALVIVOGetExtendedInfo(ULONGLONG inClientReference, _GALDEVEX9_EXTENDED_INFO *outExtendedInfoStrk);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetExtendedInfo", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetExtendedInfo(ulong inClientReference,
                                                        ref tGALDEVEX9ExtendedInfoStrk outExtendedInfoStrk);

        //DWORD   WINAPI  VALVIVOGetUSBMode(ULONGLONG inClientReference, _GALDEVEX9_USB_MODE *outUSBMode, _GALDEVEX9_USB_MODE *outDefaultUSBMode );
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetUSBMode", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetUSBMode(ulong inClientReference, ref _USB_MODE outUSBMode,
                                                   ref _USB_MODE outDefaultUSBMode);

        //DWORD   WINAPI  VALVIVOSetActUSBMode(UINT64 inClientReference, BYTE *inPassword, _GALDEVEX9_USB_MODE inUSBMode, char *outErrMsg, int inErrMsgBufferLen  );
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetActUSBMode", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetActUSBMode(ulong inClientReference, byte[] inPassword, _USB_MODE inUSBMode,
                                                      [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg,
                                                      Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOGetInternetBlock(ULONGLONG inClientReference, int *outInternetBlockMode, int *outDefaultInternetBlockMode);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetInternetBlock", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetInternetBlock(ulong inClientReference, ref int outInternetBlockMode,
                                                         ref int outDefaultInternetBlockMode);

        //DWORD   WINAPI  VALVIVOGetDarkenScreen(ULONGLONG inClientReference, int *outScreenLockMode, int *outDefaultScreenLockMode  );
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetDarkenScreen", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetDarkenScreen(ulong inClientReference, ref int outScreenLockMode,
                                                        ref int outDefaultScreenLockMode);

        //DWORD   WINAPI  VALVIVOGetPrintersBlock(ULONGLONG inClientReference, int *outPrinterBlockMode, int *outDefaultPrinterBlockMode);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetPrintersBlock", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetPrintersBlock(ulong inClientReference, ref int outPrinterBlockMode,
                                                         ref int outDefaultPrinterBlockMode);

        //DWORD   WINAPI  VALVIVOSetActPrintersBlock(UINT64 inClientReference, BYTE *inPassword, int inPrinterBlockMode, char *outErrMsg, int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetActPrintersBlock", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetActPrintersBlock(ulong inClientReference, byte[] inPassword,
                                                            int inPrinterBlockMode,
                                                            [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                                outErrMsg, Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOGetVisibility(ULONGLONG inClientReference, _GALDEVEX9_VISIBILITY *outVisibilityStrk, int *outDesktopLink,int *outStartMenuLink);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetVisibility", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetVisibility(ulong inClientReference, ref _VISIBILITY outVisibilityStrk,
                                                      ref int outDesktopLink, ref int outStartMenuLink);

        //DWORD   WINAPI  VALVIVOGetInternetBlockException(ULONGLONG inClientReference, _GALDEVEX9_INET_POS_LIST *outInternetBlockExceptionStrk);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetInternetBlockException",
            CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetInternetBlockException(ulong inClientReference,
                                                                   ref _INET_POS_LIST outInternetBlockExceptionStrk);

        //DWORD   WINAPI  VALVIVOSetClientPassword(ULONGLONG inClientReference, _GALDEVEX9_CHANGE_PASSWORD *inChangePWDStrk, char *outErrMsg, int inErrMsgBufferLen, _GALDEVEX9_PWD_TYPE inPWDToChange);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetClientPassword", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetClientPassword(ulong inClientReference,
                                                          ref _CHANGE_PASSWORD inChangePWDStrk,
                                                          [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                              outErrMsg, Int32 inErrMsgBufferLen,
                                                          _PWD_Type inPWDToChange);

        //DWORD   WINAPI  VALVIVOGetMute(ULONGLONG inClientReference, int *outAudioMuteMode, int *outDefaultAudioMuteMode);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetMute", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetMute(ulong inClientReference, ref int outAudioMuteMode,
                                                ref int outDefaultAudioMuteMode);

        //DWORD   WINAPI  VALVIVOSetActMute(UINT64 inClientReference, BYTE *inPassword, int inAudioMuteMode, char *outErrMsg, int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetActMute", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetActMute(ulong inClientReference, byte[] inPassword, int inAudioMuteMode,
                                                   [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg,
                                                   Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOSetDefBlockValues(ULONGLONG inClientReference, BYTE *inPassword, int inDefaultScreenLockMode, int inDefaultInternetBlockMode,	    int inDefaultAudioMuteMode, int inDefaultPrinterStampMode, int inDefaultPrinterBlockMode, _GALDEVEX9_USB_MODE inDefaultUSBMode, char *outErrMsg, int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetDefBlockValues", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetDefBlockValues(ulong inClientReference, byte[] inPassword,
                                                          int inDefaultScreenLockMode, int inDefaultInternetBlockMode,
                                                          int inDefaultAudioMuteMode, int inDefaultPrinterStampMode,
                                                          int inDefaultPrinterBlockMode, _USB_MODE inDefaultUSBMode,
                                                          [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                              outErrMsg, Int32 inErrMsgBufferLen);


        //DWORD   WINAPI  VALVIVOSetClientTasks(ULONGLONG inClientReference, BYTE *inPassword, _GALDEVEX9_UP_DATA *inUpdateData, char *outErrMsg, int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetClientTasks", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetClientTasks(ulong inClientReference, byte[] inPassword,
                                                       ref _UP_DATA inUpdateData,
                                                       [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                           outErrMsg, Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOGetClientTasks(ULONGLONG inClientReference, BYTE *inPassword, _GALDEVEX9_UP_DATA *outUpdateData, char *outErrMsg,int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetClientTasks", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetClientTasks(ulong inClientReference, byte[] inPassword,
                                                       ref _UP_DATA outUpdateData,
                                                       [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                           outErrMsg, Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOSetActInternetBlock( ULONGLONG inClientReference, BYTE *inPassword, int inBlockInternetMode, char *outErrMsg, int inErrMsgBufferLen );
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetActInternetBlock", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetActInternetBlock(ulong inClientReference, byte[] inPassword,
                                                            int inBlockInternetMode,
                                                            [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                                outErrMsg, Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOSetVisibility(ULONGLONG inClientReference, BYTE *inPassword, _GALDEVEX9_VISIBILITY *inVisibilityStrk, int inDesktopLink, int inStartMenuLink, char *outErrMsg, int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetVisibility", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetVisibility(ulong inClientReference, byte[] inPassword,
                                                      ref _VISIBILITY inVisibilityStrk, int outDesktopLink,
                                                      int outStartMenuLink,
                                                      [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                          outErrMsg, Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOSetInternetBlockException(ULONGLONG inClientReference, BYTE *inPassword, _GALDEVEX9_INET_POS_LIST *inInternetBlockExceptionStrk, char *outErrMsg, int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetInternetBlockException",
            CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetInternetBlockException(ulong inClientReference, byte[] inPassword,
                                                                  ref _INET_POS_LIST inInternetBlockExceptionStrk,
                                                                  [Out] [MarshalAs(UnmanagedType.LPWStr)]
                                                                  StringBuilder outErrMsg,
                                                                  Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOSetSeminarReset(UINT64 inClientReference, BYTE *inPassword, int inclearAtNextBoot, char *outErrMsg, int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetSeminarReset", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetSeminarReset(ulong inClientReference, byte[] inPassword,
                                                        int inclearAtNextBoot,
                                                        [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                            outErrMsg, Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOSetWorkingMode(ULONGLONG inClientReference, BYTE *inPassword, _GALDEVEX9_WORK_MODE inDriverMode, int inShutdown, char *outErrMsg, int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetWorkingMode", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetWorkingMode(ulong inClientReference, byte[] inPassword,
                                                       _GALDEVEX_WORK_MODE inDriverMode, Int32 inShutdown,
                                                       [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                           outErrMsg, Int32 inErrMsgBufferLen);

        //DWORD   WINAPI  VALVIVOUpdateClientPC (ULONGLONG inClientReference, BYTE *inPassword, char *inCommandLineParameter);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOUpdateClientPC", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9UpdateClientPC(ulong inClientReference, byte[] inPassword,
                                                       [MarshalAs(UnmanagedType.LPStr)]
                                                       StringBuilder inCommandLineParameter);

        //DWORD   WINAPI  VALVIVOGetClientScreen(ULONGLONG inClientReference, BYTE *inPassword, int *inBufSize, BYTE *outPicture);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetClientScreen", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetClientScreen(ulong inClientReference, byte[] inPassword, ref int inBufSize,
                                                        IntPtr outPicture);

        //DWORD   WINAPI  VALVIVOSetActDarkenScreen(UINT64 inClientReference, BYTE *inPassword, int inDarkScreen, char *outErrMsg, int inErrMsgBufferLen);
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetActDarkenScreen", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetActDarkenScreen(ulong inClientReference, byte[] inPassword,
                                                           int inDarkScreen,
                                                           [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                               outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// Returns int and takes only a record, with no client reference or password. It fills the
        /// 384-byte _MASTER_CONNECT through ref, so both of its arrays should be allocated at 256
        /// and 128 elements before the call.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "GetMasterAddress", CallingConvention = CallingConvention.StdCall)
        ]
        public static extern int GetMasterAddress(ref _MASTER_CONNECT outNames);


        /// <summary>
        /// Fills the 56-byte activation record for one client. The password goes as a pointer to
        /// the array's first byte with no length, so the native side decides how many bytes it
        /// reads. Error text comes back as UTF-16 into the StringBuilder, whose capacity should be
        /// no smaller than inErrMsgBufferLen so the native write stays inside the buffer.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetActivationRequest", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetActivationRequest(ulong inClientReference, byte[] inPassword,
                                                             ref _DALSANO_PRODUCTACTIVATION_ANSWER outRequestData,
                                                             [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                                 outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// inAnswerData is a raw pointer, so the marshaller copies nothing. The caller must supply
        /// memory holding inAnswerLength bytes that stays valid for the whole call, for example by
        /// copying a byte[] into Marshal.AllocHGlobal memory with Marshal.Copy, and later freeing
        /// it with Marshal.FreeHGlobal, or by pinning the array with a GCHandle. The local check
        /// calls below take their answer data the same way.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetActivationAnswer", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetActivationAnswer(ulong inClientReference, byte[] inPassword,
                                                            IntPtr inAnswerData, Int32 inAnswerLength,
                                                            [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                                outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// The parameter is named inRequest but goes by ref, so the 96-byte _SERIAL_INFO is copied
        /// both ways and comes back holding what the native side wrote. Its 82-byte
        /// AllignmentBuffer must be allocated before the call.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetSerialInfo", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9GetSerialInfo(ulong inClientReference, byte[] inPassword,
                                                      ref _SERIAL_INFO inRequest,
                                                      [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                          outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// Sends the 32-byte _GALDEVEX_VOLUME_INFO for one volume. VolModeOnNextStart travels as a
        /// single byte; a value at or above VOL_MODE_MAX lies outside the modes that enum defines.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOSetPart", CallingConvention = CallingConvention.StdCall)
        ]
        internal static extern uint VALVIVO9SetPart(ulong inClientReference, byte[] inPassword,
                                                ref _GALDEVEX_VOLUME_INFO inPartData,
                                                [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder
                                                    outErrMsg, Int32 inErrMsgBufferLen);


        /// <summary>
        /// Works locally with no client reference or password. inSerial goes as a pointer to the
        /// array's first byte with no length, so the array has to hold as many bytes as the native
        /// side reads. The 56-byte result comes back through ref.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "LocalGenerateActivationRequest", CallingConvention = CallingConvention.StdCall)
        ]
        public static extern uint VALVIVO9LocalGenerateActivationRequest(byte[] inSerial,
                                                                     ref _DALSANO_PRODUCTACTIVATION_ANSWER
                                                                         outRequestData);


        /// <summary>
        /// Returns Int32, unlike the uint results of the remote calls. The answer buffer rules are
        /// the same as for VALVIVOSetActivationAnswer.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "LocalCheckActivationAnswer", CallingConvention = CallingConvention.StdCall)
        ]
        public static extern Int32 VALVIVO9LocalCheckActivationAnswer(IntPtr inAnswerData, Int32 inAnswerLength,
                                                                  byte[] inSerial, ref _SERIAL_INFO outSerialInfo);


        /// <summary>
        /// Same signature as VALVIVO9LocalGenerateActivationRequest, but bound to a different export.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "LocalRGenerateActivationRequest", CallingConvention = CallingConvention.StdCall)
        ]
        public static extern uint VALVIVO9LocalGenerateActivationRequestR(byte[] inSerial,
                                                                      ref _DALSANO_PRODUCTACTIVATION_ANSWER outRequestData);

        /// <summary>
        /// Same signature as VALVIVO9LocalCheckActivationAnswer, but bound to a different export.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "LocalRCheckActivationAnswer", CallingConvention = CallingConvention.StdCall)
        ]
        public static extern Int32 VALVIVO9LocalCheckActivationAnswerR(IntPtr inAnswerData, Int32 inAnswerLength,
                                                                   byte[] inSerial, ref _SERIAL_INFO outSerialInfo);

        /// <summary>
        /// The only shown call that sets CharSet.Ansi; its three proxy strings also carry explicit
        /// LPStr, so each goes as 8-bit text. A StringBuilder argument without [Out] is marshalled
        /// in and out by default. proxyPort is a 16-bit unsigned value, 0 to 65535.
        /// outStructUpdated and the 96-byte _SERIAL_INFO are both written back through ref.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "GetUpdatedSerialInfoFromServer", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)
        ]
        public static extern Int32 VALVIVO9GetUpdatedSerialInfoFromServer(byte[] inSerial,
                                                                      [MarshalAs(UnmanagedType.LPStr)]
                                                                      StringBuilder proxyAddr,
                                                                      ushort proxyPort,
                                                                      [MarshalAs(UnmanagedType.LPStr)]
                                                                      StringBuilder proxyUserName,
                                                                      [MarshalAs(UnmanagedType.LPStr)]
                                                                      StringBuilder proxyPassword,
                                                                      ref Int32 outStructUpdated,
                                                                      ref _SERIAL_INFO outSerialInfo);

        /// <summary>
        /// Takes a client reference but no password, and fills the 24-byte _LICENSE_DATES through
        /// ref.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOGetLicenseDates", CallingConvention = CallingConvention.StdCall)
        ]
        public static extern uint VALVIVO9GetLicenseDates(ulong inClientReference, ref _LICENSE_DATES outlicenseDates);

        /// <summary>
        /// Follows the same password and error-buffer pattern as the other client calls.
        /// outErrMsgref is a StringBuilder passed by value, so native code writes into the buffer
        /// it points to, and its capacity should cover inErrMsgBufferLen.
        /// </summary>
        [DllImport("VALVIVO9Com.dll", EntryPoint = "VALVIVOAutoConfig", CallingConvention = CallingConvention.StdCall)
        ]
        public static extern uint VALVIVO9AutoConfig(ulong inClientReference, byte[] inPassword,
                                                 [Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsgref,
                                                 Int32 inErrMsgBufferLen);

        #region VALVIVONet API define

        #region Constants

        /// <summary>
        /// Four consecutive values from 0 to 3. They are UInt64, the same type as the inProductType
        /// parameter of GALDEVEX9CheckNewSerial, so they pass to it without a cast. A new constant
        /// needs an unused value, because two constants with the same number cannot be told apart.
        /// </summary>
        public const UInt64 RENLETIA_CLIENT_ACTIVATION_REQUEST = 0;
        public const UInt64 RENLETIA_MASTER_ACTIVATION_REQUEST = 1;
        public const UInt64 RENLETIA_SERVICE_ACTIVATION_REQUEST = 2;
        public const UInt64 RENLETIA_TYPE4_ACTIVATION_REQUEST = 3;

        #endregion

        #endregion
    }
}
