using System;
using System.Runtime.InteropServices;

namespace LanreRix
{
    public class RENLETIADll
    {
        /// <summary>
        /// Checks a serial (its length as first character) against the serial structure of the given
        /// version and fills outSerialStrk; returns a RENLETIAResult.
        /// </summary>
        [DllImport(ClassVALVIVOComDLL.VALVIVOComDLLName, EntryPoint = "isRENLETIASerialConform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern UInt32 isRENLETIASerialConform(String inSerial, Int32 inVersion, ref tSerialStrk outSerialStrk);
    }
}
