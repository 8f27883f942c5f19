/*
 * Static helpers that score a password's strength and pack strings and byte arrays into buffers.
 * The password rating rewards each character class once, caps the total at 100 and then scales it
 * down for short passwords. The byte helpers always allocate new arrays: strings are copied into
 * zero-padded buffers of a set length, and arrays are joined or split with Buffer.BlockCopy. No
 * state is shared, so the methods can be called in any order.
 */
using System;
using System.Text;

namespace RdtSharedFunctionality
{
    public class AllShared
    {
        /// <summary>
        /// Returns 0 to 100. A null password throws on Length, and an empty one returns 0.
        /// </summary>
        public static byte HowSecureIsMyPassword(string inPassword)
        {
            byte pwSecurityLevel = 0;

            if(inPassword.Length>0)
            {

                bool bUpperCase = false;
                bool bLowerCase = false;
                bool bNumeric = false;
                bool bSpecial = false;

                // Each of the four classes (upper, lower, digit, other) adds 33 only the first
                // time it is seen, so "Ab1" scores 99 and all four classes give 132.
                foreach (char c in inPassword)
                {
                    if (c >= 'A' && c <= 'Z')
                    {
                        if (!bUpperCase)
                        {
                            bUpperCase = true;
                            pwSecurityLevel += 33;
                        }
                    }
                    else if (c >= 'a' && c <= 'z')
                    {
                        if (!bLowerCase)
                        {
                            bLowerCase = true;
                            pwSecurityLevel += 33;
                        }
                    }
                    else if (c >= '0' && c <= '9')
                    {
                        if (!bNumeric)
                        {
                            bNumeric = true;
                            pwSecurityLevel += 33;
                        }

                    }
                    else
                    {
                        if (!bSpecial)
                        {
                            bSpecial = true;
                            pwSecurityLevel += 33;
                        }
                    }
                }

                // The cap also turns 132 into 100, so a mix of all four classes rates the same as
                // "perfect".
                if (pwSecurityLevel > 100)
                {
                    pwSecurityLevel = 100;
                }

                // Passwords of 1 to 7 characters are scaled down; 8 or more keep the class score.
                switch (inPassword.Length)
                {
                    case 1:
                        // Math.Round on a decimal rounds halves to even. A single character scores
                        // 33/128 ≈ 0.26, which rounds to 0.
                        pwSecurityLevel = (byte)Math.Round((decimal)pwSecurityLevel / 128);
                        break;
                    case 2:
                        pwSecurityLevel = (byte)Math.Round((decimal)pwSecurityLevel / 64 * 2);
                        break;
                    case 3:
                        // For "Ab1", 99 / 32 * 3 = 9.28, which rounds to 9.
                        pwSecurityLevel = (byte)Math.Round((decimal)pwSecurityLevel / 32 * 3);
                        break;
                    case 4:
                        pwSecurityLevel = (byte)Math.Round((decimal)pwSecurityLevel / 16 * 4);
                        break;
                    case 5:
                        pwSecurityLevel = (byte)Math.Round((decimal)pwSecurityLevel / 8 * 5);
                        break;
                    case 6:
                        // Six characters of all four classes give 100 / 8 * 6 = 75.
                        pwSecurityLevel = (byte)Math.Round((decimal)pwSecurityLevel / 8 * 6);
                        break;
                    case 7:
                        pwSecurityLevel = (byte)Math.Round((decimal)pwSecurityLevel / 8 * 7);
                        break;
                }
            }
            return pwSecurityLevel;
        }

        /// <summary>
        /// Writes UTF-16 little-endian bytes, two per character, cut to inCount and zero-padded.
        /// "AB" with inCount 3 keeps only 3 of its 4 bytes.
        /// </summary>
        public static void InsertUnicodeStringWithFixedLength(out byte[] outByteArray, string inString, int inCount)
        {
            byte[] a;
            
            if (null != inString && inString.Length > 0)
                a = new UnicodeEncoding().GetBytes(inString);
            else
                a = new byte[0];

            outByteArray = new byte[inCount];

            for (int i = 0; i < a.Length && i < inCount; i++)
            {
                outByteArray[i] = a[i];
            }
        }
        public static void InsertStringWithFixedLength(out byte[] outByteArray, string inString, int inCount)
        {
            outByteArray = new byte[inCount];

            // Copying stops at the first NUL character, at inCount, or at the end of the string.
            // The rest of the buffer stays zero.
            for (int i = 0; null != inString && i < inString.Length && inString[i] != 0 && i < inCount; i++)
            {
                try
                {
                    // Convert.ToByte throws for characters above 255, so those bytes become 0 and
                    // the loop continues.
                    outByteArray[i] = Convert.ToByte(inString[i]);
                }
                catch
                {
                    outByteArray[i] = 0;
                }
            }
        }

        public static byte[] CombineByteArrays(byte[] a, byte[] b)
        {

            // Any exception, such as a null argument, yields an empty array instead of a throw.
            try
            {
                byte[] c = new byte[a.Length + b.Length];
                System.Buffer.BlockCopy(a, 0, c, 0, a.Length);
                System.Buffer.BlockCopy(b, 0, c, a.Length, b.Length);

                return c;
            }
            catch
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// A 10-byte input split at 4 gives arrays of 4 and 6 bytes. A negative length or one past
        /// the input's end throws, so the return is true whenever it returns.
        /// </summary>
        public static bool SeperateByteArray(byte[] inByteArr, out byte[] outByteArrA, int inLengthByteArrA,  out byte[] outByteArrB)
        {
            byte[] a = new byte[inLengthByteArrA];
            byte[] b = new byte[inByteArr.Length - inLengthByteArrA];
            
            System.Buffer.BlockCopy(inByteArr, 0, a, 0, a.Length);
            System.Buffer.BlockCopy(inByteArr, inLengthByteArrA, b, 0, b.Length);

            outByteArrA = a;
            outByteArrB = b;

            return true;
        }
    }
}
