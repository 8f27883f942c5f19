namespace LanreRix
{
    public enum WindowsVersion
    {
        Unknown = 0
    }

    /// <summary>
    /// Windows genuine state as the client reports it.
    /// </summary>
    public enum SL_GENUINE_STATE
    {
        SL_GEN_STATE_IS_GENUINE = 0,
        SL_GEN_STATE_INVALID_LICENSE = 1,
        SL_GEN_STATE_TAMPERED = 2,
        SL_GEN_STATE_OFFLINE = 3,
        SL_GEN_STATE_LAST = 4
    }

    /// <summary>
    /// Protection mode of a partition (ExDiskStrk.Mode); 0 is an unprotected partition.
    /// </summary>
    public enum DSK_Mode : byte
    {
        DiskMode_Protected = 1,
        DiskMode_ReadOnly = 2,
        DiskMode_RENLETIA = 3,
        DiskMode_NoAccess = 4
    }

    /// <summary>
    /// Hidden virtual partitions (ExDiskStrk.VirtualHidden); 0 is a visible partition.
    /// </summary>
    public enum DSK_VirtualHidden : byte
    {
        SwapFile = 1,
        SwapFileBlocked = 2
    }

    /// <summary>
    /// SERIAL_INFO.ProductType of this product's serials.
    /// </summary>
    public enum productKind : byte
    {
        PROFESSIONAL = 0,
        BASIC = 1,
        LITE = 2
    }

    /// <summary>
    /// Results of RENLETIADll.isRENLETIASerialConform.
    /// </summary>
    public enum RENLETIAResult : uint
    {
        NoError = 0,
        UNKNOWN_STRUCTUREVERSION = 1,
        HARDGUARDLICENSE_SERIALCHANGED = 2
    }

    /// <summary>
    /// Result codes of the native client library and of the licence checks; WINSCHOOL and
    /// RENLETIAKLAUSUR are the SERIAL_INFO.ProductType values of the other products.
    /// </summary>
    public enum VALVIVOAppCode : uint
    {
        HDGNOERROR = 0,
        HDGNOERROR_ACCEPTDELAYED = 1,
        WINSCHOOL = 3,
        RENLETIAKLAUSUR = 4,
        CLIENTNOTFOUND = 1001,
        CLIENTNOTONLINE = 1002,
        CLIENTWRONGVERSION = 1003,
        SERIALFROMOTHERPROD = 1004,
        ACTIVATIONSERVERNOTREACHABLE = 1005,
        SERIALEXPIRED = 1460
    }

    public static class RENLETIAReleases
    {
        /// <summary>
        /// Display name of a release number (SERIAL_INFO.VersionNumber - 9 + 20).
        /// </summary>
        public static string asString(byte inRelease)
        {
            return "RENLETIA " + inRelease.ToString("D2");
        }
    }
}
