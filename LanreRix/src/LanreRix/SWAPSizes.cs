/*
 * Holds swap size limits in bytes and a formatter that prints byte counts in binary units.
 */
using System;

namespace LanreRix
{
    public class SWAPSizes
    {
        /// <summary>
        /// The four limits are 2 GiB, 500 MiB, 200 MiB and 16 GiB.
        /// </summary>
        public const Int64 minVista = 2147483648;
        public const Int64 minXP = 524288000;
        public const Int64 min2k = 209715200;
        public const Int64 maxVista = 17179869184;

        /// <summary>
        /// Divides by 1024 with truncation, switching units at 8192 for Byte and KByte and at 10240
        /// for MByte and GByte. For example, 3221225472 gives 3072 MByte, and a negative count
        /// gives "[unknown]".
        /// </summary>
        public static string FormatDiskSize(Int64 inDiskBytes)
        {
            if (inDiskBytes >= 0)
            {
                if (inDiskBytes < (8 * 1024)) return Convert.ToString(inDiskBytes) + " Byte";
                inDiskBytes /= 1024;
                if (inDiskBytes < (8 * 1024)) return Convert.ToString(inDiskBytes) + " KByte";
                inDiskBytes /= 1024;
                if (inDiskBytes < (10 * 1024)) return Convert.ToString(inDiskBytes) + " MByte";
                inDiskBytes /= 1024;
                if (inDiskBytes < (10 * 1024)) return Convert.ToString(inDiskBytes) + " GByte";
                inDiskBytes /= 1024;
                return Convert.ToString(inDiskBytes) + " TByte";
            }
            else return "[unknown]";
        }
    }
}
