using System.Net.Sockets;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security.Principal;
using RdtGate;


namespace LanreRix
{
    public struct SendPartMode
    {
        /// <summary>
        /// Marshalled inline as exactly 50 bytes, so every later field offset depends on it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] Password;
        public ushort Disk;
        public ushort Part;
        public byte Mode;
        /// <summary>
        /// Marshalled as a single ANSI byte under the default struct character set.
        /// </summary>
        public char DriveLetter;
        public long SWAPSize;
    }
}
