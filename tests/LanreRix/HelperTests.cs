/*
 * Unit tests for the shared helpers: password strength scoring, fixed-length byte encoding,
 * joining and splitting byte arrays, Rijndael round trips, the INI parser and the list-view column
 * sorter. Each fact builds its input inline and checks exact outputs, so the expected numbers
 * record each helper's rules. Only the INI test touches the disk, and it writes test.ini beside
 * the program.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LanreRix;
using RdtSharedFunctionality;
using Xunit;

namespace Tests.LanreRix
{
    public class HelperTests
    {
        [Fact]
        public void PasswordStrengthScoresClassesCapsAndScalesShortPasswords()
        {
            // Each character class adds 33, so one class scores 33 and three score 99, while four
            // reach the cap of 100. A four-class password of four characters drops to 25 and a
            // single capital to 0, so short inputs are scaled down.
            Assert.Equal(0, AllShared.HowSecureIsMyPassword(""));
            Assert.Equal(33, AllShared.HowSecureIsMyPassword("abcdefgh"));
            Assert.Equal(99, AllShared.HowSecureIsMyPassword("Abcdefg1"));
            Assert.Equal(100, AllShared.HowSecureIsMyPassword("Abcdef1!"));
            Assert.Equal(25, AllShared.HowSecureIsMyPassword("Ab1!"));
            Assert.Equal(0, AllShared.HowSecureIsMyPassword("A"));
        }

        [Fact]
        public void FixedLengthArraysAndByteArraySplitting()
        {
            byte[] ansi, wide, a, b;
            // The euro sign comes out as byte 0, and nothing after the embedded NUL is copied
            // ("rest" is absent), so the last two of the six bytes stay zero.
            AllShared.InsertStringWithFixedLength(out ansi, "PC\u20AC1\0rest", 6);
            Assert.Equal(new byte[] { 80, 67, 0, 49, 0, 0 }, ansi);
            // The UTF-16 little-endian bytes are cut to the requested five, so the final '1' loses
            // its high byte.
            AllShared.InsertUnicodeStringWithFixedLength(out wide, "PC1", 5);
            Assert.Equal(new byte[] { 80, 0, 67, 0, 49 }, wide);
            // A null string gives a zero-filled array of the requested size.
            AllShared.InsertUnicodeStringWithFixedLength(out wide, null, 2);
            Assert.Equal(new byte[2], wide);

            byte[] both = AllShared.CombineByteArrays(new byte[] { 1, 2 }, new byte[] { 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, both);
            // A null first array gives an empty result, not the second array.
            Assert.Empty(AllShared.CombineByteArrays(null, new byte[] { 3 }));
            // Splitting at 1 puts one byte in the first part and the rest in the second; a split
            // point past the end throws instead of returning false.
            Assert.True(AllShared.SeperateByteArray(both, out a, 1, out b));
            Assert.Equal(new byte[] { 1 }, a);
            Assert.Equal(new byte[] { 2, 3 }, b);
            Assert.ThrowsAny<Exception>(() => AllShared.SeperateByteArray(both, out a, 4, out b));
        }

        [Fact]
        public void RijndaelDecryptGivesBackWhatEncryptMade()
        {
            // Both calls take the same six settings, and the text, which includes a non-ASCII
            // letter, must come back unchanged.
            string secret = RijndaelSimple.Encrypt("Teacher#1 ü", "<PASSWORD_PASSPHRASE>", "<PASSWORD_SALT>", "SHA1", 2, "<PASSWORD_IV_16>", 256);
            Assert.NotEqual("Teacher#1 ü", secret);
            Assert.Equal("Teacher#1 ü", RijndaelSimple.Decrypt(secret, "<PASSWORD_PASSPHRASE>", "<PASSWORD_SALT>", "SHA1", 2, "<PASSWORD_IV_16>", 256));
            string proxyUser = RijndaelSimple.Encrypt("proxyuser", "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256);
            Assert.Equal("proxyuser", RijndaelSimple.Decrypt(proxyUser, "<passphrase>", "<salt>", "SHA1", 2, "IV_PLACEHOLDER16", 256));
        }

        [Fact]
        public void IniParserReadsSectionsKeysAndValues()
        {
            string path = Path.Combine(Application.StartupPath, "test.ini");
            // The input covers a key before any header, spaces around '=', a ';' comment line, a
            // value that itself contains '=', and a [Gate] header that appears twice.
            File.WriteAllText(path, "ignored=1\n[Room]\nName = Room 12\n; comment\nUrl=http://x/?a=b\n[Gate]\nHost=old\n[Gate]\nPort=25652\n");
            IniParser ini = new IniParser(path);
            Assert.Equal("Room 12", ini.GetValue("Room", "Name"));
            Assert.Equal("http://x/?a=b", ini.GetValue("Room", "Url"));
            // The second [Gate] header starts that section afresh, so Host from the first block is
            // gone while Port is kept.
            Assert.Null(ini.GetValue("Gate", "Host"));
            Assert.Equal("25652", ini.GetValue("Gate", "Port"));
            Assert.Null(ini.GetValue("Missing", "Name"));
            // A key that comes before any header is not filed under an empty section name.
            Assert.Null(ini.GetValue("", "ignored"));
        }

        static ListViewItem Row(params string[] texts)
        {
            // The first text becomes the item text (column 0) and the rest become its sub-items.
            return new ListViewItem(texts);
        }

        [Fact]
        public void ColumnSorterComparesVersionsAsNumbersAndTextIgnoringCase()
        {
            ListViewColumnSorter sorter = new ListViewColumnSorter();
            // A fresh sorter returns 0 here, even though both columns differ.
            Assert.Equal(0, sorter.Compare(Row("b", "1"), Row("a", "2")));
            sorter.Order = SortOrder.Ascending;
            sorter.SortColumn = 1;
            // Dotted versions compare part by part as numbers, so 9.9.9 comes before 12.0.0
            // although plain text order would put it after.
            Assert.True(sorter.Compare(Row("x", "9.9.9"), Row("x", "12.0.0")) < 0);
            // Other text compares without regard to case, character by character, so "pc10" comes
            // before "PC2".
            Assert.True(sorter.Compare(Row("x", "pc10"), Row("x", "PC2")) < 0);
            Assert.Equal(0, sorter.Compare(Row("x", "Room"), Row("y", "ROOM")));
            // A row that lacks the sort column sorts before one that has it, and two rows that
            // both lack it compare equal.
            Assert.Equal(-1, sorter.Compare(Row("single"), Row("x", "a")));
            Assert.Equal(1, sorter.Compare(Row("x", "a"), Row("single")));
            Assert.Equal(0, sorter.Compare(Row("a"), Row("b")));
            // The second parts decide this case: 2 is less than 10.
            Assert.True(sorter.Compare(Row("x", "1.2.10"), Row("x", "1.10.2")) < 0);
            // Descending order flips the sign of each result.
            sorter.Order = SortOrder.Descending;
            Assert.True(sorter.Compare(Row("x", "9.9.9"), Row("x", "12.0.0")) > 0);
            sorter.SortColumn = 0;
            // Column 0 reads the item text and compares versions the same way.
            Assert.True(sorter.Compare(Row("1.2.3"), Row("1.2.4")) > 0);
            Assert.True(sorter.Compare(Row("1.2.10"), Row("1.10.2")) > 0);
        }
    }
}
