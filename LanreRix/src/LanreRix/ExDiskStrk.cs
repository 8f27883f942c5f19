/*
 * Holds one disk partition's description in managed form and converts it to and from the tDiskStrk
 * and tExDiskStrk records. The two Fill methods decode the records' byte buffers into strings and
 * copy the numeric fields. The shorter record leaves Free, Length, the swap sizes and
 * ProtectedByPartID at -1, which the text getters show as unknown and Length replaces with a value
 * derived from Len. FillTotExDiskStrk writes the object back into a tExDiskStrk with fixed-size
 * text buffers. The stored name carries a "_DPid" suffix built from the disk and part numbers,
 * which the Name getter strips again.
 */
using System;
using RdtSharedFunctionality;
using System.Collections.Generic;
using System.Text;

namespace LanreRix
{
    public class ExDiskStrk
    {
        private UInt16 _id;
        private UInt16 _disk;
        private UInt16 _part;
        private byte _mode;
        private byte _parttype;
        private string _filesystem;
        /// <summary>
        /// Size taken from the source record; the Length getter returns it times 1024 while _length
        /// holds -1.
        /// </summary>
        private Int64 _len;
        private UInt32 _sn;
        private bool _bootind;
        private bool _mounted;
        /// <summary>
        /// Stored with "_DPid" plus the disk and part numbers appended; only the Name getter
        /// removes that suffix.
        /// </summary>
        private string _name;
        private char _driveletter;
        private byte _virtualhidden;
        /// <summary>
        /// -1 marks an unknown value; strFree then shows "[unknown]".
        /// </summary>
        private Int64 _free;
        private Int64 _length;
        private Int16 _protectedbypartid;
        private Int64 _swapsize;
        private Int64 _swapramsize;

        public UInt16 ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public UInt16 Disk
        {
            get { return _disk; }
            set { _disk = value; }
        }
        public UInt16 Part
        {
            get { return _part; }
            set { _part = value; }
        }
        public byte Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        public byte Parttype
        {
            get { return _parttype; }
            set { _parttype = value; }
        }
        public string FileSystem
        {
            get { return _filesystem; }
            set { _filesystem = value; }
        }
        public Int64 Len
        {
            get { return _len; }
            set { _len = value; }
        }
        public UInt32 SN
        {
            get { return _sn; }
            set { _sn = value; }
        }
        public bool BootPartition
        {
            get { return _bootind; }
            set { _bootind = value; }
        }
        public bool Mounted
        {
            get { return _mounted; }
            set { _mounted = value; }
        }
        /// <summary>
        /// Cuts the stored value at the last "_DPid". For example, "Data_DPid02" reads back as
        /// "Data". A stored value without that marker makes LastIndexOf return -1, and Remove then
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public string Name
        {
            get { return _name.Remove(_name.LastIndexOf("_DPid")); }
            set { _name = value; }
        }
        public char DriveLetter
        {
            get { return _driveletter; }
            set { _driveletter = value; }
        }
        public byte VirtualHidden
        {
            get { return _virtualhidden; }
            set { _virtualhidden = value; }
        }
        public Int64 Free
        {
            get { return _free; }
            set { _free = value; }
        }
        /// <summary>
        /// While _length is -1, Length is derived from Len, so Len 500 reads as 512000.
        /// </summary>
        public Int64 Length
        {
            get { if (_length == -1) return _len * 1024; else return _length; }
            set { _length = value; }
        }
        /// <summary>
        /// Divides by 1024 with integer truncation until the value drops below 8192. For example,
        /// 5000000 gives 4882 KByte. Negative values give "[unknown]".
        /// </summary>
        public string strFree
        {
            get
            {
                Int64 lv_free = _free;

                if (lv_free >= 0)
                {
                    if (lv_free < (8 * 1024)) return Convert.ToString(lv_free) + " Byte";
                    lv_free /= 1024;
                    if (lv_free < (8 * 1024)) return Convert.ToString(lv_free) + " KByte";
                    lv_free /= 1024;
                    if (lv_free < (8 * 1024)) return Convert.ToString(lv_free) + " MByte";
                    lv_free /= 1024;
                    if (lv_free < (8 * 1024)) return Convert.ToString(lv_free) + " GByte";
                    lv_free /= 1024;
                    return Convert.ToString(lv_free) + " TByte";
                }
                else return "[unknown]";
            }
        }
        /// <summary>
        /// Reads the _length field rather than the Length property, so after FillFromtDiskStrk it
        /// shows "[unknown]" instead of the value derived from Len. The MByte and GByte steps
        /// switch at 10240 rather than 8192; 9000000000 bytes gives 8583 MByte.
        /// </summary>
        public string strLength
        {
            get
            {
                Int64 lv_length = _length;

                if (lv_length >= 0)
                {
                    if (lv_length < (8 * 1024)) return Convert.ToString(lv_length) + " Byte";
                    lv_length /= 1024;
                    if (lv_length < (8 * 1024)) return Convert.ToString(lv_length) + " KByte";
                    lv_length /= 1024;
                    if (lv_length < (10 * 1024)) return Convert.ToString(lv_length) + " MByte";
                    lv_length /= 1024;
                    if (lv_length < (10 * 1024)) return Convert.ToString(lv_length) + " GByte";
                    lv_length /= 1024;
                    return Convert.ToString(lv_length) + " TByte";
                }
                else return "[unknown]";
            }
        }
        /// <summary>
        /// This flag and ReadOnly, RENLETIAPartition and NoAccess all compare the single Mode byte,
        /// so at most one of them is true.
        /// </summary>
        public bool Protected
        {
            get { return (this.Mode == (byte)DSK_Mode.DiskMode_Protected); }
        }
        /// <summary>
        /// True for either of the two swap-file values of VirtualHidden.
        /// </summary>
        public bool SWAP
        {
            get { return ((this.VirtualHidden == (byte)DSK_VirtualHidden.SwapFile) || (this.VirtualHidden == (byte)DSK_VirtualHidden.SwapFileBlocked)); }
        }
        public bool ReadOnly
        {
            get { return (this.Mode == (byte)DSK_Mode.DiskMode_ReadOnly); }
        }
        public bool RENLETIAPartition
        {
            get { return (this.Mode == (byte)DSK_Mode.DiskMode_RENLETIA); }
        }
        public Int16 ProtectedByPartID
        {
            get { return _protectedbypartid; }
            set { _protectedbypartid = value; }
        }
        public Int64 SwapSize
        {
            get { return _swapsize; }
            set { _swapsize = value; }
        }
        public Int64 SwapRAMSize
        {
            get { return _swapramsize; }
            set { _swapramsize = value; }
        }
        public bool NoAccess
        {
            get { return (this.Mode == (byte)DSK_Mode.DiskMode_NoAccess); }
        }
        /// <summary>
        /// Copies the basic record and sets every field that this record does not fill to -1.
        /// </summary>
        public void FillFromtDiskStrk(tDiskStrk inDiskStrk)
        {
            this.BootPartition = Convert.ToBoolean(inDiskStrk.BootInd);
            this.Disk = inDiskStrk.Disk;
            this.DriveLetter = inDiskStrk.DriveLetter;
            // A nonzero byte, a zero byte, then a nonzero byte is read as UTF-16LE text, as in
            // "N\0T\0F\0S\0". Anything else is decoded with the default code page. The buffer
            // needs at least three bytes for this test, and trailing NUL padding is trimmed.
            if ((inDiskStrk.FileSystem[0] != 0) && (inDiskStrk.FileSystem[1] == 0) && (inDiskStrk.FileSystem[2] != 0))
                this.FileSystem = System.Text.Encoding.Unicode.GetString(inDiskStrk.FileSystem, 0, inDiskStrk.FileSystemLen).TrimEnd('\0');
            else
                this.FileSystem = System.Text.Encoding.Default.GetString(inDiskStrk.FileSystem, 0, inDiskStrk.FileSystemLen).TrimEnd('\0');
            this.ID = inDiskStrk.ID;
            this.Len = inDiskStrk.Len;
            this.Mode = inDiskStrk.Mode;
            this.Mounted = Convert.ToBoolean(inDiskStrk.Mounted);
            // The encoding for Name follows the test on the FileSystem buffer, not on the Name
            // bytes. Disk 0 and part 2 add the suffix "_DPid02".
            if ((inDiskStrk.FileSystem[0] != 0) && (inDiskStrk.FileSystem[1] == 0) && (inDiskStrk.FileSystem[2] != 0))
                this.Name = System.Text.Encoding.Unicode.GetString(inDiskStrk.Name, 0, inDiskStrk.NameLen).TrimEnd('\0') + "_DPid" + inDiskStrk.Disk.ToString() + inDiskStrk.Part.ToString();
            else
                this.Name = System.Text.Encoding.Default.GetString(inDiskStrk.Name, 0, inDiskStrk.NameLen).TrimEnd('\0') + "_DPid" + inDiskStrk.Disk.ToString() + inDiskStrk.Part.ToString();
            this.Part = inDiskStrk.Part;
            this.Parttype = inDiskStrk.PartType;
            this.SN = inDiskStrk.SN;
            this.VirtualHidden = inDiskStrk.VirtualHidden;

            // Marks these values as unknown, so Length falls back to Len * 1024.
            this.Free = -1;
            this.Length = -1;
            this.SwapRAMSize = -1;
            this.SwapSize = -1;
            this.ProtectedByPartID = -1;
        }
        /// <summary>
        /// Same decoding as FillFromtDiskStrk, but it also copies Free, Length, the swap sizes and
        /// ProtectedByPartID from the record.
        /// </summary>
        public void FillFromtExDiskStrk(tExDiskStrk inExDiskStrk)
        {
            this.BootPartition = Convert.ToBoolean(inExDiskStrk.BootInd);
            this.Disk = inExDiskStrk.Disk;
            this.DriveLetter = inExDiskStrk.DriveLetter;
            if ((inExDiskStrk.FileSystem[0] != 0) && (inExDiskStrk.FileSystem[1] == 0) && (inExDiskStrk.FileSystem[2] != 0))
                this.FileSystem = System.Text.Encoding.Unicode.GetString(inExDiskStrk.FileSystem, 0, inExDiskStrk.FileSystemLen).TrimEnd('\0');
            else
                this.FileSystem = System.Text.Encoding.Default.GetString(inExDiskStrk.FileSystem, 0, inExDiskStrk.FileSystemLen).TrimEnd('\0');
            this.ID = inExDiskStrk.ID;
            this.Len = inExDiskStrk.Len;
            this.Mode = inExDiskStrk.Mode;
            this.Mounted = Convert.ToBoolean(inExDiskStrk.Mounted);
            if ((inExDiskStrk.FileSystem[0] != 0) && (inExDiskStrk.FileSystem[1] == 0) && (inExDiskStrk.FileSystem[2] != 0))
                this.Name = System.Text.Encoding.Unicode.GetString(inExDiskStrk.Name, 0, inExDiskStrk.NameLen).TrimEnd('\0') + "_DPid" + inExDiskStrk.Disk.ToString() + inExDiskStrk.Part.ToString();
            else
                this.Name = System.Text.Encoding.Default.GetString(inExDiskStrk.Name, 0, inExDiskStrk.NameLen).TrimEnd('\0') + "_DPid" + inExDiskStrk.Disk.ToString() + inExDiskStrk.Part.ToString();
            this.Part = inExDiskStrk.Part;
            this.Parttype = inExDiskStrk.PartType;
            this.SN = inExDiskStrk.SN;
            this.VirtualHidden = inExDiskStrk.VirtualHidden;
            this.Free = inExDiskStrk.Free;
            this.Length = inExDiskStrk.Length;
            this.ProtectedByPartID = inExDiskStrk.ProtectedByPartID;
            this.SwapRAMSize = inExDiskStrk.SWAPRAMSize;
            this.SwapSize = inExDiskStrk.SWAPSize;
        }
        /// <summary>
        /// Builds the outgoing record field by field from this object's properties.
        /// </summary>
        public void FillTotExDiskStrk(out tExDiskStrk outExDiskStrk)
        {
            outExDiskStrk.BootInd = Convert.ToByte(this.BootPartition);
            outExDiskStrk.Disk = this.Disk;
            outExDiskStrk.DriveLetter = this.DriveLetter;
            // The FileSystem and Name buffers are fixed at 32 and 34 bytes, and the length fields
            // are set to those sizes whatever the text length.
            AllShared.InsertStringWithFixedLength(out outExDiskStrk.FileSystem, this.FileSystem, 32);
            outExDiskStrk.FileSystemLen = 32;
            outExDiskStrk.Free = this.Free;
            outExDiskStrk.ID = this.ID;
            // Len is narrowed to UInt32 here, while the Fill methods read it into an Int64.
            outExDiskStrk.Len = (UInt32)this.Len;
            // Goes through the property, so a -1 _length is sent as Len * 1024.
            outExDiskStrk.Length = this.Length;
            outExDiskStrk.Mode = this.Mode;
            outExDiskStrk.Mounted = Convert.ToByte(this.Mounted);
            // Name is the stripped form, so the "_DPid" suffix is not written out.
            AllShared.InsertStringWithFixedLength(out outExDiskStrk.Name, this.Name, 34);
            outExDiskStrk.NameLen = 34;
            outExDiskStrk.Part = this.Part;
            outExDiskStrk.PartType = this.Parttype;
            outExDiskStrk.SN = this.SN;
            outExDiskStrk.VirtualHidden = this.VirtualHidden;
            outExDiskStrk.SWAPRAMSize = this.SwapRAMSize;
            outExDiskStrk.SWAPSize = this.SwapSize;
            outExDiskStrk.ProtectedByPartID = this.ProtectedByPartID;
        }
    }
}
