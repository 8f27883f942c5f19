/*
 * Holds a client's name, signature, password, MAC and IP as fixed byte buffers, each preceded by a
 * length byte, plus three integers, laid out for marshaling as one raw block.
 */
using System;
using System.Runtime.InteropServices;

namespace LanreRix
{
    /// <summary>
    /// Pack = 1 removes padding, so the block is 1+50+1+32+1+64+1+17+1+15+4+4+4 = 195 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tClientData
    {
        public byte NameLen;          // Name 字符串长度.
        /// <summary>
        /// Marshaled as exactly 50 inline bytes; NameLen gives how many are in use.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] Name;
        public byte SignatureLen;     // Signature 字符串长度
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Signature;
        public byte PWDLen;           // PWD 字符串长度
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] PWD;
        public byte MacLen;           // MAC 字符串长度
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public byte[] Mac;
        public byte IPLen;            // IP 字符串长度
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public byte[] IP;
        public int Online;
        public int RENLETIAStatus;
        public int Version;
    };
}
