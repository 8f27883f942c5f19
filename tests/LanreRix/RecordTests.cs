/*
 * Tests conversion between the short disk record, the extended disk record and the display record,
 * the size formatter, and the rules for serial expiry and equality. The disk test fills one
 * display record from the short record, then from the extended one, and finally writes it back
 * into an extended record. The Fixed and Serial helpers build the fixed-size fields those
 * structures need.
 */
using System;
using System.Text;
using LanreRix;
using Xunit;

namespace Tests.LanreRix
{
    public class RecordTests
    {
        static byte[] Fixed(byte[] text, int size)
        {
            // Copies the text into a zeroed array of the field size; Array.Copy throws if the text
            // is longer than the field.
            byte[] result = new byte[size];
            Array.Copy(text, result, text.Length);
            return result;
        }

        [Fact]
        public void DiskRecordsFromShortAndExtendedRecordsAndBack()
        {
            // The short record holds ASCII text with lengths in characters, and Len counts KiB:
            // 2048 becomes 2048 × 1024 bytes.
            tDiskStrk shortRecord = new tDiskStrk {
                ID = 7, Disk = 1, Part = 2, Mode = (byte)DSK_Mode.DiskMode_Protected, Len = 2048, DriveLetter = 'D', BootInd = 1, Mounted = 1,
                FileSystem = Fixed(Encoding.ASCII.GetBytes("NTFS"), 0x20), FileSystemLen = 4,
                Name = Fixed(Encoding.ASCII.GetBytes("DATA"), 0x22), NameLen = 4 };
            ExDiskStrk disk = new ExDiskStrk();
            disk.FillFromtDiskStrk(shortRecord);
            Assert.Equal("DATA", disk.Name);
            Assert.Equal("NTFS", disk.FileSystem);
            Assert.Equal(2048 * 1024, disk.Length);
            // Both size texts read "[unknown]" after filling from the short record, even though
            // Length is set.
            Assert.Equal("[unknown]", disk.strLength);
            Assert.Equal("[unknown]", disk.strFree);
            Assert.True(disk.Protected && disk.BootPartition && disk.Mounted);
            Assert.False(disk.ReadOnly || disk.RENLETIAPartition || disk.NoAccess || disk.SWAP);

            // The extended record holds UTF-16 text with lengths in bytes: "FAT32" is 10 and
            // "Schüler" is 7 × 2 = 14.
            tExDiskStrk extended = new tExDiskStrk {
                Disk = 0, Part = 3, Mode = (byte)DSK_Mode.DiskMode_NoAccess, VirtualHidden = (byte)DSK_VirtualHidden.SwapFileBlocked,
                FileSystem = Fixed(Encoding.Unicode.GetBytes("FAT32"), 0x20), FileSystemLen = 10,
                Name = Fixed(Encoding.Unicode.GetBytes("Schüler"), 0x22), NameLen = 14,
                Free = 9000, Length = 20L * 1024 * 1024 * 1024, ProtectedByPartID = -2, SWAPSize = 4096, SWAPRAMSize = 512 };
            disk.FillFromtExDiskStrk(extended);
            Assert.Equal("Schüler", disk.Name);
            Assert.Equal("FAT32", disk.FileSystem);
            // Free is in bytes: 9000 / 1024 is about 8.8, which shows as "8 KByte".
            Assert.Equal("8 KByte", disk.strFree);
            Assert.Equal("20 GByte", disk.strLength);
            // A VirtualHidden value of SwapFileBlocked sets the SWAP flag.
            Assert.True(disk.NoAccess && disk.SWAP);

            tExDiskStrk back;
            // Writing back stores ASCII text and gives the lengths as the full field sizes, 32 and
            // 34, rather than the text lengths.
            disk.FillTotExDiskStrk(out back);
            Assert.Equal("FAT32", Encoding.ASCII.GetString(back.FileSystem).TrimEnd('\0'));
            // Only the first three bytes are checked, because 'ü' has no ASCII form.
            Assert.Equal("Sch", Encoding.ASCII.GetString(back.Name, 0, 3));
            Assert.Equal(new object[] { 32, 34, 9000L, 20L * 1024 * 1024 * 1024, (short)-2, 4096L, 512L, (ushort)3 },
                         new object[] { (int)back.FileSystemLen, (int)back.NameLen, back.Free, back.Length, back.ProtectedByPartID, back.SWAPSize, back.SWAPRAMSize, back.Part });

            Assert.Equal("20 GByte", SWAPSizes.FormatDiskSize(20L * 1024 * 1024 * 1024));
            Assert.Equal("16 TByte", SWAPSizes.FormatDiskSize(16L * 1024 * 1024 * 1024 * 1024));
            // 9000 MiB stays in MByte instead of becoming a fractional GByte, and a negative size
            // gives "[unknown]".
            Assert.Equal("9000 MByte", SWAPSizes.FormatDiskSize(9000L * 1024 * 1024));
            Assert.Equal("[unknown]", SWAPSizes.FormatDiskSize(-1));
        }

        static ClassVALVIVOComDLL.SERIAL_INFO Serial(int year, int month, int expiredFlag = 0)
        {
            // Fills the padding buffer with 72 zero bytes.
            return new ClassVALVIVOComDLL.SERIAL_INFO { EndYear = (ushort)year, EndMonth = (byte)month, hasExpired = (ushort)expiredFlag, AllignmentBuffer = new byte[72] };
        }

        [Fact]
        public void SerialExpiryByFlagYearAndMonth()
        {
            DateTime now = DateTime.Now;
            // A set expired flag counts even when the end date is years ahead.
            Assert.True(ClassVALVIVOComDLL.SerialIsExpired(Serial(now.Year + 5, 1, 1)));
            Assert.True(ClassVALVIVOComDLL.SerialIsExpired(Serial(now.Year - 1, 12)));
            // The current month already counts as expired, while the next month does not.
            Assert.True(ClassVALVIVOComDLL.SerialIsExpired(Serial(now.Year, now.Month)));
            // The guard avoids building month 13 in December.
            if (now.Month < 12)
                Assert.False(ClassVALVIVOComDLL.SerialIsExpired(Serial(now.Year, now.Month + 1)));
            Assert.False(ClassVALVIVOComDLL.SerialIsExpired(Serial(now.Year + 1, 1)));
            Assert.False(ClassVALVIVOComDLL.SerialIsExpired(Serial(now.Year - 1, 13)));
        }

        [Fact]
        public void SerialInfoEqualityIgnoresThePadding()
        {
            // Equals skips AllignmentBuffer but compares ClientCount, and it returns false for an
            // object of another type.
            ClassVALVIVOComDLL.SERIAL_INFO a = Serial(2030, 5), b = Serial(2030, 5);
            b.AllignmentBuffer[3] = 9;
            Assert.True(a.Equals(b));
            b.ClientCount = 25;
            Assert.False(a.Equals(b));
            Assert.False(a.Equals("2030-05"));
        }
    }
}
