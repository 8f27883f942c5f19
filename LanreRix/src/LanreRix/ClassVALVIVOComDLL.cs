/*
 * Declares the managed side of one native DLL: P/Invoke entry points, the fixed-layout structs and
 * byte-sized enums passed to them, and one helper that decides whether a serial has expired. Most
 * calls take a 64-bit client reference first, many also take a password byte array, and many take
 * a StringBuilder that the native side fills with an error text, with its buffer length passed
 * separately. Results come back through ref structs, ref integers and StringBuilder buffers rather
 * than through managed return objects. Every struct uses Pack = 1 with explicit padding arrays, so
 * each field and array length must stay exactly as declared or the native code reads shifted data.
 */
using System;
using System.Runtime.InteropServices;

namespace LanreRix
{
    /// <summary>
    /// Groups the imports, constants and nested interop types; every method here is static, so the
    /// class holds no instance state.
    /// </summary>
    public class ClassVALVIVOComDLL
    {
        /// <summary>
        /// Every DllImport below uses this private constant; DllImport requires a compile-time
        /// constant, which is why the name is a const and not a configurable field.
        /// </summary>
        private const String VALVIVOCom11DLLName = "VALVIVO11Com.DLL";
        /// <summary>
        /// Public copy of the same file name; it must be kept equal to the private constant, or the
        /// two will name different DLLs.
        /// </summary>
        public const String VALVIVOComDLLName = "VALVIVO11Com.DLL";

        /// <summary>
        /// Four UInt64 values, 0 through 3, of the same type as the inProductType parameter of the
        /// serial check below.
        /// </summary>
        public const UInt64 RENLETIA_CLIENT_ACTIVATION_REQUEST = 0;
        public const UInt64 RENLETIA_MASTER_ACTIVATION_REQUEST = 1;
        public const UInt64 RENLETIA_SERVICE_ACTIVATION_REQUEST = 2;
        public const UInt64 RENLETIA_TYPE4_ACTIVATION_REQUEST = 3;

        /// <summary>
        /// No CharSet is given, so the default Ansi applies: each char of inSerial is passed as one
        /// byte, and the Boolean return is read as a 4-byte Win32 BOOL in which any nonzero value
        /// becomes true. The SERIAL_INFO and the customer number are written back through their
        /// refs.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "CheckNewSerial", CallingConvention = CallingConvention.StdCall)]
        public static extern Boolean GALDEVEX9CheckNewSerial(char[] inSerial, ref SERIAL_INFO outSerialStrk, ref UInt32 outCustomerProductNumber, UInt64 inProductType);
        /// <summary>
        /// Takes a raw function pointer; a delegate turned into one with
        /// Marshal.GetFunctionPointerForDelegate must stay referenced by the caller for as long as
        /// native code may call it, or the garbage collector can reclaim it.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOMulticastServerInit", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVO9MulticastServerInit(IntPtr DLLCallBack);
        /// <summary>
        /// Error-text pattern shared by most setters: the StringBuilder is marshalled as an LPWStr
        /// output buffer sized from its capacity, and inErrMsgBufferLen tells the native side how
        /// much it may write, so the length passed must not exceed that capacity.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVORestartClientPC", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9RestartClientPC(UInt64 inClientReference, Byte[] inPassword, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// Same managed signature as the entry point above, bound to the export with the 2 suffix;
        /// only the method name decides which export is called.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVORestartClientPC2", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVORestartClientPCRequest(UInt64 inClientReference, Byte[] inPassword, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOShutdownClientPC", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9ShutdownClientPC(UInt64 inClientReference, Byte[] inPassword, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// Second shutdown export, with a parameter list identical to the one above.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOShutdownClientPC2", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVOShutdownClientPCRequest(UInt64 inClientReference, Byte[] inPassword, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// With no CharSet or MarshalAs, both strings go out as ANSI LPStr; this is the only remote
        /// call here that names its target by MAC and IP text instead of a client reference.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "HDMWOLClient", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9WOLClient(String inMac, String inIP);
        /// <summary>
        /// Fills one volume record per call, selected by index; the record's volInfo.LastIndex byte
        /// marks the last volume of a device.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetHDDLayout", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetHDDLayout(UInt64 inClientReference, UInt32 index, ref _GET_VOLUME_INFO_FOR_MASTER outClientHddLayoutStrk);
        /// <summary>
        /// Extended variant whose struct is 8 bytes longer (744 against 736) because of the
        /// trailing SwapFileUsage, so each entry point must be paired with its own struct.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetHDDLayoutEx", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetHDDLayoutEx(UInt64 inClientReference, UInt32 index, ref GET_VOLUME_INFO_FOR_MASTER_EX outClientHddLayoutStrk);
        /// <summary>
        /// The new serial is sent as ANSI LPStr while the error text returns as UTF-16, so the two
        /// strings use different character sets in the same call.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetClientSerial", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetClientSerial(UInt64 inClientReference, Byte[] inPassword, [In, MarshalAs(UnmanagedType.LPStr)] String inNewSerial, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// Uses the 147-byte struct without osBuildNr; VALVIVO11GetAdvInfo below takes the 151-byte
        /// struct that adds it, and the two are not interchangeable.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetAdvInfo", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetAdvInfo(UInt64 inClientReference, ref tGALDEVEX9AdvInfoStrk outAdvInfoStrk);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetAdvInfoEx", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO11GetAdvInfo(UInt64 inClientReference, ref tGALDEVEX11AdvInfoStrk outAdvInfoStrk);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetExtendedInfo", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetExtendedInfo(UInt64 inClientReference, ref tGALDEVEX9ExtendedInfoStrk outExtendedInfoStrk);
        /// <summary>
        /// Returns the active and the default USB mode through two byte-sized USB_MODE refs.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetUSBMode", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetUSBMode(UInt64 inClientReference, ref USB_MODE outUSBMode, ref USB_MODE outDefaultUSBMode);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetActUSBMode", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetActUSBMode(UInt64 inClientReference, Byte[] inPassword, USB_MODE inUSBMode, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetInternetBlock", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetInternetBlock(UInt64 inClientReference, ref Int32 outInternetBlockMode, ref Int32 outDefaultInternetBlockMode);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetDarkenScreen", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetDarkenScreen(UInt64 inClientReference, ref Int32 outScreenLockMode, ref Int32 outDefaultScreenLockMode);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetPrintersBlock", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetPrintersBlock(UInt64 inClientReference, ref Int32 outPrinterBlockMode, ref Int32 outDefaultPrinterBlockMode);
        /// <summary>
        /// Extended printer getter: besides mode and default it returns a printer header flag and
        /// its default, four Int32 outputs in all.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetPrintersBlock2", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVOGetPrintersBlock(UInt64 inClientReference, ref Int32 outPrinterBlockMode, ref Int32 outDefaultPrinterBlockMode, ref Int32 outPrinterHeaderOn, ref Int32 outDefaultPrinterHeaderOn);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetActPrintersBlock", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetActPrintersBlock(UInt64 inClientReference, Byte[] inPassword, Int32 inPrinterBlockMode, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// Unlike the setter above, this export takes no password and adds a header flag as a
        /// second Int32.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetActPrintersBlock2", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVOSetActPrintersBlock(UInt64 inClientReference, Int32 inPrinterBlockMode, Int32 inDefaultPrinterHeaderOn, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetVisibility", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetVisibility(UInt64 inClientReference, ref VISIBILITY outVisibilityStrk, ref Int32 outDesktopLink, ref Int32 outStartMenuLink);
        /// <summary>
        /// Struct form of the exception list: up to 10 IPv6 and 10 IPv4 entries in one 200-byte
        /// block.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetInternetBlockException", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetInternetBlockException(UInt64 inClientReference, ref INET_POS_LIST outInternetBlockExceptionStrk);
        /// <summary>
        /// Text form with CharSet.Unicode: the native side writes the list as UTF-16 text into the
        /// StringBuilder, bounded by inListBufferLen.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetInternetBlockException2", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVOGetInternetBlockException(UInt64 inClientReference, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outInternetBlockExceptionList, UInt32 inListBufferLen);
        /// <summary>
        /// Old and new password travel together in one 64-byte CHANGE_PASSWORD struct; the trailing
        /// byte-sized PWD_Type selects which of three passwords is changed.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetClientPassword", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetClientPassword(UInt64 inClientReference, ref CHANGE_PASSWORD inChangePWDStrk, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen, PWD_Type inPWDToChange);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetMute", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetMute(UInt64 inClientReference, ref Int32 outAudioMuteMode, ref Int32 outDefaultAudioMuteMode);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetActMute", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetActMute(UInt64 inClientReference, Byte[] inPassword, Int32 inAudioMuteMode, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// Sets six defaults in one call; all are Int32 except the USB default, which is a
        /// byte-sized USB_MODE, so the order is screen, internet, audio, printer stamp, printer
        /// block, USB.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetDefBlockValues", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetDefBlockValues(UInt64 inClientReference, Byte[] inPassword, Int32 inDefaultScreenLockMode, Int32 inDefaultInternetBlockMode, Int32 inDefaultAudioMuteMode, Int32 inDefaultPrinterStampMode, Int32 inDefaultPrinterBlockMode, USB_MODE inDefaultUSBMode, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);

        /// <summary>
        /// _UP_DATA is 1980 bytes: three 532-byte period records followed by a 384-byte user block.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetClientTasks", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetClientTasks(UInt64 inClientReference, Byte[] inPassword, ref _UP_DATA inUpdateData, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// The getter also passes the struct by ref, so its arrays must already be allocated at
        /// their declared lengths before the call or marshalling throws.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetClientTasks", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetClientTasks(UInt64 inClientReference, Byte[] inPassword, ref _UP_DATA outUpdateData, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetActInternetBlock", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetActInternetBlock(UInt64 inClientReference, Byte[] inPassword, Int32 inBlockInternetMode, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// Despite the out prefix, both link values are passed by value, so they are inputs here
        /// and nothing is written back into them.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetVisibility", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetVisibility(UInt64 inClientReference, Byte[] inPassword, ref VISIBILITY inVisibilityStrk, Int32 outDesktopLink, Int32 outStartMenuLink, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetInternetBlockException", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetInternetBlockException(UInt64 inClientReference, Byte[] inPassword, ref INET_POS_LIST inInternetBlockExceptionStrk, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// inListSizeInBytes counts bytes: a UTF-16 string of n characters takes 2n bytes, plus 2
        /// for its terminator.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetInternetBlockException2", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVOSetInternetBlockException(UInt64 inClientReference, [MarshalAs(UnmanagedType.LPWStr)] String inInternetBlockExceptionList, UInt32 inListSizeInBytes);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetSeminarReset", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetSeminarReset(UInt64 inClientReference, Byte[] inPassword, Int32 inclearAtNextBoot, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// inDriverMode is a byte-sized GALDEVEX_WORK_MODE; the modes run from 0 to 7, with
        /// DRV_MODE_MAX = 8 one past the last.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetWorkingMode", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetWorkingMode(UInt64 inClientReference, Byte[] inPassword, GALDEVEX_WORK_MODE inDriverMode, Int32 inShutdown, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// Older update form takes a single ANSI command line; the form with the 2 export below
        /// takes two UTF-16 MSI paths, one for x64 and one for x32.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOUpdateClientPC", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9UpdateClientPC(UInt64 inClientReference, Byte[] inPassword, [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder inCommandLineParameter);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOUpdateClientPC2", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO11UpdateClientPC(UInt64 inClientReference, Byte[] inPassword,
            [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder inMSIFilePathx64,
            [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder inMSIFilePathx32);

        /// <summary>
        /// outPicture is a raw pointer, so the caller owns and sizes the unmanaged buffer;
        /// inBufSize is passed by reference, so the native side can write a size back into it.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetClientScreen", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetClientScreen(UInt64 inClientReference, Byte[] inPassword, ref Int32 inBufSize, IntPtr outPicture);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetActDarkenScreen", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetActDarkenScreen(UInt64 inClientReference, Byte[] inPassword, Int32 inDarkScreen, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);

        /// <summary>
        /// Takes no client reference: it fills the two fixed byte buffers of _MASTER_CONNECT and
        /// returns Int32, not the UInt32 used by the client calls.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "GetMasterAddress", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 GetMasterAddress(ref _MASTER_CONNECT outNames);

        /// <summary>
        /// First half of an activation exchange: the request is written into the 56-byte
        /// _DALSANO_PRODUCTACTIVATION_ANSWER struct.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetActivationRequest", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetActivationRequest(UInt64 inClientReference, Byte[] inPassword, ref _DALSANO_PRODUCTACTIVATION_ANSWER outRequestData, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// Second half: the answer goes in as a pointer plus length, so the caller must keep that
        /// memory fixed, pinned or unmanaged, until the call returns.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetActivationAnswer", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetActivationAnswer(UInt64 inClientReference, Byte[] inPassword, IntPtr inAnswerData, Int32 inAnswerLength, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// SERIAL_INFO is passed by ref, so its 72-byte padding array must be allocated at full
        /// length before the call.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetSerialInfo", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9GetSerialInfo(UInt64 inClientReference, Byte[] inPassword, ref SERIAL_INFO inRequest, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);
        /// <summary>
        /// GALDEVEX_VOLUME_INFO is 32 bytes and repeats the tail fields of tGALDEVEX9HDDLayoutStrk:
        /// swap sizes, both indexes, next-start mode and 7 bytes of padding.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetPart", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVO9SetPart(UInt64 inClientReference, Byte[] inPassword, ref GALDEVEX_VOLUME_INFO inPartData, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsg, UInt32 inErrMsgBufferLen);

        /// <summary>
        /// Local pair with no client reference: generate a request from a serial, then check an
        /// answer given by pointer and length, which fills a SERIAL_INFO.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "LocalGenerateActivationRequest", CallingConvention = CallingConvention.StdCall)]
        public static extern Byte VALVIVO9LocalGenerateActivationRequest(Byte[] inSerial, ref _DALSANO_PRODUCTACTIVATION_ANSWER outRequestData);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "LocalCheckActivationAnswer", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 VALVIVO9LocalCheckActivationAnswer(IntPtr inAnswerData, Int32 inAnswerLength, Byte[] inSerial, ref SERIAL_INFO outSerialInfo);

        /// <summary>
        /// R variants with signatures identical to the pair above; only the export names differ.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "LocalRGenerateActivationRequest", CallingConvention = CallingConvention.StdCall)]
        public static extern Byte VALVIVO9LocalGenerateActivationRequestR(Byte[] inSerial, ref _DALSANO_PRODUCTACTIVATION_ANSWER outRequestData);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "LocalRCheckActivationAnswer", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 VALVIVO9LocalCheckActivationAnswerR(IntPtr inAnswerData, Int32 inAnswerLength, Byte[] inSerial, ref SERIAL_INFO outSerialInfo);

        /// <summary>
        /// CharSet.Ansi and LPStr make the proxy strings single-byte text; proxyPort is UInt16, so
        /// ports run from 0 to 65535, and outStructUpdated is an Int32 flag returned next to the
        /// SERIAL_INFO.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "GetUpdatedSerialInfoFromServer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Byte VALVIVO9GetUpdatedSerialInfoFromServer(Byte[] inSerial, [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder proxyAddr, UInt16 proxyPort, [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder proxyUserName, [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder proxyPassword, ref Int32 outStructUpdated, ref SERIAL_INFO outSerialInfo);

        /// <summary>
        /// Returns three UInt64 values in the 24-byte _LICENSE_DATES struct.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetLicenseDates", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVO9GetLicenseDates(UInt64 inClientReference, ref _LICENSE_DATES outlicenseDates);

        /// <summary>
        /// outErrMsgref is an ordinary StringBuilder output buffer, not a ref parameter, and
        /// follows the same length rule as the other error texts.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOAutoConfig", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVO9AutoConfig(UInt64 inClientReference, Byte[] inPassword, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsgref, UInt32 inErrMsgBufferLen);

        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetExtendedInfo2", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVOGetExtendedInfo2(UInt64 inClientReference, ref tGALDEVEX11ExtendedInfoStrk2 outExtendedInfoStrk);

        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOStartWU", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVOStartWU(UInt64 inClientReference, Byte[] inPassword, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder outErrMsgref, UInt32 inErrMsgBufferLen);

        /// <summary>
        /// These three calls take only the client reference; the third form below adds the password
        /// and a UTF-16 user password.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOStartSWD", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVOStartSWD(UInt64 inClientReference);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "HDMinitSWDuser", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVOInitRENLETIAdeployInstallUser(UInt64 inClientReference);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "HDMinitSWDuser2", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVOInitRENLETIAdeployInstallUserWithPWD(UInt64 inClientReference, Byte[] inPassword, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder inSWDUserPassword);
        
        
        /// <summary>
        /// Logout pair, both taking only the client reference and bound to different exports.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "HDMlogoutConsoleSession", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVOLogoutUser(UInt64 inClientReference);

        [DllImport(VALVIVOCom11DLLName, EntryPoint = "HDMlogoutConsoleSession2", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVOLogoutUserRequest(UInt64 inClientReference);

        /// <summary>
        /// The getter is public while the matching setter below is internal, so code outside the
        /// assembly can read these settings but cannot write them.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOGetSeminarResetSettings", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVOGetSeminarResetSettings(UInt64 inClientReference, ref SEMINAR_RESET_SETTINGS outSeminarResetStrk);
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "VALVIVOSetSeminarResetSettings", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVOSetSeminarResetSettings(UInt64 inClientReference, Byte[] inPassword, ref SEMINAR_RESET_SETTINGS inSeminarResetStrk);

        /// <summary>
        /// The flag is a single byte; by the usual C convention zero means false and any other
        /// value means true.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "HDMsetWuauDisa", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 VALVIVOSetWinDowsUpdateDisabled(UInt64 inClientReference, Byte[] inPassword, byte disableWindowsUpdatePermanently);
        
        
        /// <summary>
        /// Besides the password it passes six UTF-16 strings in a fixed order: SWD user password,
        /// install config, install password, install path, install user, room.
        /// </summary>
        [DllImport(VALVIVOCom11DLLName, EntryPoint = "HDMinitDeployV2", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 VALVIVOInitDKIEnvironment(UInt64 inClientReference,
                        Byte[] inPassword,
                        [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder inswdUserPassword,
                        [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder inInstallCfg,
                        [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder inInstallPassword,
                        [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder inInstallPath,
                        [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder inInstallUser,
                        [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder inRoom);
        /// <summary>
        /// With Pack = 1 the named fields take exactly 24 bytes and the 72-byte buffer pads the
        /// struct to 96 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SERIAL_INFO
        {
            public Byte ProductType;
            public Byte EndMonth;
            public UInt16 EndYear;
            public UInt16 hasExpired;
            public UInt16 ClientCount;
            public Byte VersionNumber;
            public Byte WithMaster;
            public UInt16 MasterOldClientCount;
            public Byte WithINiS;
            public Byte WithMasterRemote;
            public UInt16 INiSClientCount;
            public Byte INiSInternet;
            public Byte INiSDesktop;
            public Byte INiSPrinter;
            public Byte INiSUserAdmin;
            public Byte INiSVersion;
            public Byte WithSoftwareDistribution;
            public Byte WithCloudStorage;
            public Byte WithOSdeployment;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 72)]
            public Byte[] AllignmentBuffer;

            /// <summary>
            /// obj is SERIAL_INFO is false both for null and for boxed values of any other type, so
            /// both cases return false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is SERIAL_INFO))
                    return false;

                SERIAL_INFO tmpThis = this;
                SERIAL_INFO tmpBase = (SERIAL_INFO)obj;
                // Each line ANDs one field comparison into rValue; once it is false it stays
                // false, and the && short-circuit skips the remaining comparisons.
                Boolean rValue = true;
                // man kann sich auf den Vergleich von AllignmentBuffer nicht verlassen, daher
                // werden nur die einzelnen Felder verglichen.
                rValue = rValue && tmpThis.ProductType == tmpBase.ProductType;
                rValue = rValue && tmpThis.EndMonth == tmpBase.EndMonth;
                rValue = rValue && tmpThis.EndYear == tmpBase.EndYear;
                rValue = rValue && tmpThis.hasExpired == tmpBase.hasExpired;
                rValue = rValue && tmpThis.ClientCount == tmpBase.ClientCount;
                rValue = rValue && tmpThis.VersionNumber == tmpBase.VersionNumber;
                rValue = rValue && tmpThis.WithMaster == tmpBase.WithMaster;
                rValue = rValue && tmpThis.MasterOldClientCount == tmpBase.MasterOldClientCount;
                rValue = rValue && tmpThis.WithINiS == tmpBase.WithINiS;
                rValue = rValue && tmpThis.WithMasterRemote == tmpBase.WithMasterRemote;
                rValue = rValue && tmpThis.INiSClientCount == tmpBase.INiSClientCount;
                rValue = rValue && tmpThis.INiSInternet == tmpBase.INiSInternet;
                rValue = rValue && tmpThis.INiSDesktop == tmpBase.INiSDesktop;
                rValue = rValue && tmpThis.INiSPrinter == tmpBase.INiSPrinter;
                rValue = rValue && tmpThis.INiSUserAdmin == tmpBase.INiSUserAdmin;
                rValue = rValue && tmpThis.INiSVersion == tmpBase.INiSVersion;
                rValue = rValue && tmpThis.WithSoftwareDistribution == tmpBase.WithSoftwareDistribution;
                rValue = rValue && tmpThis.WithCloudStorage == tmpBase.WithCloudStorage;
                rValue = rValue && tmpThis.WithOSdeployment == tmpBase.WithOSdeployment;

                return rValue;
            }
        }

        /// <summary>
        /// Decides expiry from the flag first and then from year and month. Example with the
        /// current year Y and month 6: EndYear Y+1 gives false; EndYear Y with EndMonth 6 gives
        /// true, so a licence counts as expired during its own end month; EndMonth 7 gives false;
        /// EndYear Y-1 gives true.
        /// </summary>
        public static Boolean SerialIsExpired(SERIAL_INFO inSerStrk)
        {
            Boolean rValue = false;
            try
            {
                // Convert.ToBoolean on a UInt16 is true for any nonzero value, so a set hasExpired
                // means expired whatever the date fields hold.
                if (!Convert.ToBoolean(inSerStrk.hasExpired))
                {
                    // nur auswerten, wenn das korrekte Datum im YM-Format reinkommt
                    if ((inSerStrk.EndYear >= DateTime.MinValue.Year) &&
                        (inSerStrk.EndMonth >= 1) && (inSerStrk.EndMonth <= 12))
                    {
                        if (inSerStrk.EndYear >= System.DateTime.Now.Year)
                        {
                            if (inSerStrk.EndYear > System.DateTime.Now.Year)
                            {
                                // noch nicht abgelaufen
                                rValue = false;
                            }
                            else
                            {
                                // gleiches Jahr wie heute, abgelaufen wenn Lizenzmonat min heutigem Monat
                                rValue = inSerStrk.EndMonth <= System.DateTime.Now.Month;
                            }
                        }
                        else
                        {
                            // abgelaufen
                            rValue = true;
                        }
                    }
                    else
                    {
                        // Das Datum der Seriennummer ist falsch.
                        rValue = false;
                    }
                }
                else
                {
                    // als abgelaufen markiert
                    rValue = true;
                }
            }
            catch
            {
            }
            // The empty catch means an exception leaves the value last assigned, which is false
            // unless an expiry branch has already run.
            return rValue;
        }

        /// <summary>
        /// Four-byte union: the same memory can be read as four bytes, two words or one 32-bit
        /// value.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct in_addr
        {
            [FieldOffset(0)]
            internal Byte s_b1;
            [FieldOffset(1)]
            internal Byte s_b2;
            [FieldOffset(2)]
            internal Byte s_b3;
            [FieldOffset(3)]
            internal Byte s_b4;

            [FieldOffset(0)]
            internal UInt16 s_w1;
            [FieldOffset(2)]
            internal UInt16 s_w2;

            /// <summary>
            /// S_addr overlays all four bytes; on little-endian hardware s_b1 is its lowest byte.
            /// </summary>
            [FieldOffset(0)]
            internal UInt32 S_addr;
            /// <summary>
            /// Read-only aliases named after the Winsock in_addr macros: s_net is the first byte,
            /// s_host the second, s_lh the third, s_impno the fourth, s_imp the second word, and
            /// s_addr the whole value.
            /// </summary>
            internal UInt32 s_addr
            {
                get { return this.S_addr; }
            }
            internal Byte s_host
            {
                get { return this.s_b2; }
            }

            internal Byte s_net
            {
                get { return this.s_b1; }
            }

            internal UInt16 s_imp
            {
                get { return this.s_w2; }
            }

            internal Byte s_impno
            {
                get { return this.s_b4; }
            }

            internal Byte s_lh
            {
                get { return this.s_b3; }
            }
        }

        /// <summary>
        /// Two 32-byte buffers, 64 bytes in all; a password longer than 32 bytes cannot fit in
        /// either field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CHANGE_PASSWORD
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] OldPassword;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] NewPassword;
        }

        /// <summary>
        /// The 648-byte volInfo is followed by a 16-byte file system name, a 64-byte label and two
        /// UInt64 values, giving 744 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GET_VOLUME_INFO_FOR_MASTER_EX
        {
            public tGALDEVEX9HDDLayoutStrk volInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] fileSystem;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public Byte[] label;
            public UInt64 freeSpace;
            public UInt64 SwapFileUsage;
        }

        /// <summary>
        /// Bit mask over UInt64 with no Flags attribute: combine the values with | and test a
        /// single condition with &amp;.
        /// </summary>
        public enum RENLETIA_Status : UInt64
        {

            protectionOn = 0x00000001,
            seminarMode = 0x00000002,
            /// <summary>
            /// This name and deprecated_SoftwareTestMode share bit 0x4, so a test for either one
            /// also matches the other.
            /// </summary>
            SoftwareDistributionUserHasBeenInitialised = 0x00000004,
            deprecated_SoftwareTestMode = 0x00000004,
            seminarReset = 0x00000008,
            updPeriod1 = 0X00000010,
            updPeriod2 = 0x00000020,
            updPeriod3 = 0x00000040,
            updPeriodAuto = 0x00000080,
            usbBlocked = 0x00000100,
            usbBlocked2 = 0x00000200,
            /// <summary>
            /// Many conditions come as a current bit followed by a default bit, for example
            /// internetBlocked 0x1000 and defaultInternetBlocked 0x2000.
            /// </summary>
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
            consoleLoggedOn = 0x00100000,
            INiSinstalled = 0x10000000,
            /// <summary>
            /// WindowsUpdateAvailable and WindowsUpdateDisabled share bit 0x20000000, so a set bit
            /// does not tell which of the two names applies.
            /// </summary>
            WindowsUpdateAvailable = 0x20000000,
            WindowsUpdateDisabled = 0x20000000,
            updPeriodInstant = 0x40000000,
            /// <summary>
            /// 0x80000000 is the highest bit used; it fits because the underlying type is UInt64.
            /// </summary>
            SoftwareDistributionIsCurrentlyWorking = 0x80000000
        }
        /// <summary>
        /// 8 + 8 + 4 + 4 + 1 bytes make 25, and the 7-byte buffer pads that to 32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GALDEVEX_VOLUME_INFO
        {
            public UInt64 SwapFileSize;
            public UInt64 SwapRamSize;
            public UInt32 Index;
            public UInt32 TargetIndex;
            public GALDEVEX_VOL_MODE VolModeOnNextStart;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public Byte[] AlignmentBuffer;
        }
        /// <summary>
        /// Byte-sized so it matches a one-byte native field; VOL_MODE_MAX = 4 is one past the last
        /// real mode, so valid values are those below it.
        /// </summary>
        public enum GALDEVEX_VOL_MODE : byte
        {
            VOL_MODE_NON = 0,
            VOL_MODE_READONLY = 1,
            VOL_MODE_REDIR = 2,
            VOL_MODE_FORBIDDEN = 3,
            VOL_MODE_MAX = 4
        }
        /// <summary>
        /// Byte enum with DRV_MODE_MAX = 8 as the bound; the real modes run from 0 to 7.
        /// </summary>
        public enum GALDEVEX_WORK_MODE : byte
        {
            DRV_MODE_DISABLED = 0,
            DRV_MODE_DISCARD = 1,
            DRV_MODE_MANUAL_HOLD = 2,
            DRV_MODE_AFTER_AC = 3,
            DRV_MODE_UPDATE_TIMEZONE = 4,
            DRV_MODE_UPDATE_SCHED1 = 5,
            DRV_MODE_UPDATE_SCHED2 = 6,
            DRV_MODE_UPDATE_SCHED3 = 7,
            DRV_MODE_MAX = 8
        }
        /// <summary>
        /// The IPv6 array comes first: 10 × 16 = 160 bytes, then 10 × 4 = 40 bytes of IPv4, 200
        /// bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct INET_POS_LIST
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public in6_addr[] Inet6Pos;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public in_addr[] Inet4Pos;
        }
        /// <summary>
        /// No explicit values, so the members are 0, 1 and 2 in declaration order; reordering them
        /// changes what the native side receives.
        /// </summary>
        public enum PWD_Type : byte
        {
            PWD_SEMINAR_MODE, PWD_RENLETIA, PWD_SERVICE
        }
        /// <summary>
        /// 4 + 1 + 1 + 2 bytes of padding make 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SEMINAR_RESET_SETTINGS
        {
            public UInt32 Day;
            public Byte Weekday;
            public Byte ByUser;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] AlignmentBuffer;
        }
        /// <summary>
        /// 4 bytes of Day plus 11 single bytes plus 3 bytes of padding put CommandLine at offset
        /// 18; with the 512-byte command line and 2 trailing bytes the record is 532 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UPDATE_PERIOD_INFO
        {
            public UInt32 Day;
            public Byte Hour;
            public Byte Minute;
            public Byte Weekday;
            /// <summary>
            /// A single byte, so a period can last at most 255 minutes.
            /// </summary>
            public Byte LengthInMinutes;
            public Byte ForceUpdate;
            public Byte DoWindowsUpdate;
            public Byte AllowLogin;
            public Byte AutoLogin;
            public Byte RestartAtEnd;
            public Byte IsActive;
            public Byte ExecuteCommandLine;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public Byte[] AlignmentDummy;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public Byte[] CommandLine;
            /// <summary>
            /// A freshly allocated new Byte[2] is already all zero in .NET.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] DummyMustBeZeroed;
        }
        /// <summary>
        /// 42 + 256 + 42 + 42 + 1 + 1 make 384 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UPDATE_USER_INFO
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)]
            public Byte[] UserName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public Byte[] UserPass;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)]
            public Byte[] UserDomain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)]
            public Byte[] AdminName;
            /// <summary>
            /// PassLen is one byte, so it can count up to 255, while UserPass holds 256 bytes.
            /// </summary>
            public Byte PassLen;
            public Byte AlignmentDummy;
        }
        /// <summary>
        /// Byte enum; USB_MODE_MAX = 4 is one past the last mode, USB_MODE_DENY_READ_WRITE = 3.
        /// </summary>
        public enum USB_MODE : byte
        {
            USB_MODE_ALLOW = 0,
            USB_MODE_EJECTALL = 1,
            USB_MODE_DENY_WRITE = 2,
            USB_MODE_DENY_READ_WRITE = 3,
            USB_MODE_MAX = 4
        }

        /// <summary>
        /// Five flag bytes plus 3 bytes of padding make 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct VISIBILITY
        {
            public Byte DisableSplash;
            public Byte DisableTraySymbol;
            public Byte DisableTrayWindow;
            public Byte DisableTrayPopup;
            public Byte OverrideForAdmins;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public Byte[] AlignmentBuffer;
        }

        /// <summary>
        /// The 648-byte volInfo plus 16 + 64 + 8 bytes make 736 bytes; this is the form used by
        /// VALVIVO9GetHDDLayout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _GET_VOLUME_INFO_FOR_MASTER
        {
            public tGALDEVEX9HDDLayoutStrk volInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] fileSystem;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public Byte[] label;
            public UInt64 freeSpace;
        }
        /// <summary>
        /// Three UInt64 values, 24 bytes; their encoding is decided by the native side.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _LICENSE_DATES
        {
            public UInt64 InstallDate;
            public UInt64 DateForTrialVersionRanOut;
            public UInt64 LatesDateForSoftwareActivation;
        }


        /// <summary>
        /// Two fixed byte buffers of 256 and 128 bytes, 384 in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _MASTER_CONNECT
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public Byte[] nodeName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public Byte[] serviceName;
        }

        /// <summary>
        /// 8 + 8 + 20 + 20 make 56 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _DALSANO_PRODUCTACTIVATION_ANSWER
        {
            public UInt64 SignDateUTC;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] UpdatedSerialInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public Byte[] SerialNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public Byte[] HardDriveSerialNumber;
        }

        /// <summary>
        /// SoftwareDeploy takes one of the former three padding bytes, so CommandLine stays at
        /// offset 18 and the record stays at 532 bytes, the same as UPDATE_PERIOD_INFO.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UPDATE_PERIOD_INFO_11
        {
            public UInt32 Day;
            public Byte Hour;
            public Byte Minute;
            public Byte Weekday;
            public Byte LengthInMinutes;
            public Byte ForceUpdate;
            public Byte DoWindowsUpdate;
            public Byte AllowLogin;
            public Byte AutoLogin;
            public Byte RestartAtEnd;
            public Byte IsActive;
            public Byte ExecuteCommandLine;
            public Byte SoftwareDeploy;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] AlignmentDummy;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public Byte[] CommandLine;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] DummyMustBeZeroed;
        }
        /// <summary>
        /// 3 × 532 + 384 make 1980 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UP_DATA
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public UPDATE_PERIOD_INFO[] updatePeriods;
            public UPDATE_USER_INFO userInfo;
        }
        /// <summary>
        /// Same 1980-byte size as _UP_DATA, but its period records carry SoftwareDeploy in place of
        /// one padding byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UP_DATA_11
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public _UPDATE_PERIOD_INFO_11[] updatePeriods;
            public UPDATE_USER_INFO userInfo;
        }

        /// <summary>
        /// Sixteen-byte union: each Word_n overlays Byte_(2n) and Byte_(2n+1). The words are signed
        /// and in host byte order, so on little-endian hardware a word read from network-order
        /// bytes comes out byte-swapped.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct in6_addr
        {
            [FieldOffset(0)]
            internal Byte Byte_0;
            [FieldOffset(1)]
            internal Byte Byte_1;
            [FieldOffset(2)]
            internal Byte Byte_2;
            [FieldOffset(3)]
            internal Byte Byte_3;
            [FieldOffset(4)]
            internal Byte Byte_4;
            [FieldOffset(5)]
            internal Byte Byte_5;
            [FieldOffset(6)]
            internal Byte Byte_6;
            [FieldOffset(7)]
            internal Byte Byte_7;
            [FieldOffset(8)]
            internal Byte Byte_8;
            [FieldOffset(9)]
            internal Byte Byte_9;
            [FieldOffset(10)]
            internal Byte Byte_10;
            [FieldOffset(11)]
            internal Byte Byte_11;
            [FieldOffset(12)]
            internal Byte Byte_12;
            [FieldOffset(13)]
            internal Byte Byte_13;
            [FieldOffset(14)]
            internal Byte Byte_14;
            [FieldOffset(15)]
            internal Byte Byte_15;

            [FieldOffset(0)]
            internal Int16 Word_0;
            [FieldOffset(2)]
            internal Int16 Word_1;
            [FieldOffset(4)]
            internal Int16 Word_2;
            [FieldOffset(6)]
            internal Int16 Word_3;
            [FieldOffset(8)]
            internal Int16 Word_4;
            [FieldOffset(10)]
            internal Int16 Word_5;
            [FieldOffset(12)]
            internal Int16 Word_6;
            [FieldOffset(14)]
            internal Int16 Word_7;
        }

        /// <summary>
        /// 5 × 4 + 1 + 1 + 128 + 1 make 151 bytes; osBuildNr is the field the older 147-byte struct
        /// lacks.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tGALDEVEX11AdvInfoStrk
        {
            public UInt32 OnlineTime;
            public UInt32 Idle;
            public UInt32 osMajorVersion;
            public UInt32 osMinorVersion;
            public UInt32 osBuildNr;
            public Byte osServer;
            public Byte osX64;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public Byte[] CurrentUser;
            public Byte AdvStatus;
        }

        /// <summary>
        /// The layout has to match the native struct for the VALVIVOGetExtendedInfo2 call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tGALDEVEX11ExtendedInfoStrk2
        {
            public SL_GENUINE_STATE windowsGenuineState;
            public UInt32 OSbuildNumber;
            public UInt32 ProductType;
            /// <summary>
            /// Four fixed 32-byte byte buffers follow the three leading fields.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] BaseBoardVersion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] BIOSReleaseDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] BIOSVendor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] BIOSVersion;
        }


        /// <summary>
        /// Same as the v11 struct without osBuildNr: 4 × 4 + 1 + 1 + 128 + 1 make 147 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tGALDEVEX9AdvInfoStrk
        {
            public UInt32 OnlineTime;
            public UInt32 Idle;
            public UInt32 osMajorVersion;
            public UInt32 osMinorVersion;
            public Byte osServer;
            public Byte osX64;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public Byte[] CurrentUser;
            public Byte AdvStatus;
        }

        /// <summary>
        /// Pack = 1 leaves no gaps, so CPUFreq sits at offset 89 right after the one-byte CPUCores;
        /// the whole struct is 1032 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tGALDEVEX9ExtendedInfoStrk
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public Byte[] CPUVendor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public Byte[] CPUName;
            public Byte CPUCores;
            public UInt32 CPUFreq;
            public UInt64 TotalRAM;
            /// <summary>
            /// long is Int64, 8 bytes; its time encoding is decided by the native side.
            /// </summary>
            public long OSInstallDate;
            public Byte OSx64;
            public Byte ServicePackLevel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] MBVendor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] MBName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public Byte[] Domain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public Byte[] OSCaption;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public Byte[] GCCaption;
            public UInt32 GCXResolution;
            public UInt32 GCYResolution;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public Byte[] Printers;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public Byte[] IPs;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public Byte[] MACs;
            public Byte DHCP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public Byte[] DHCPServer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public Byte[] Gateway;
        }

        /// <summary>
        /// 648 bytes in all; the two padding arrays keep the UInt64 fields that follow them on
        /// 8-byte offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tGALDEVEX9HDDLayoutStrk
        {
            public UInt64 Size;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public Byte[] ObjectName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 520)]
            public Byte[] Win32Name;
            public UInt32 DeviceNumber;
            public UInt32 PartitionNumber;
            public GALDEVEX_VOL_MODE VolModeCurrent;       // current volume mode
            public Byte USBdevice;            // boolean, set if volume is on an USB device
            public Byte AllowedUSBdevice;       // boolean, set if volume is an allowed USB device (as configured in driver configuration)
            public Byte FATvolume;            // boolean, set if volume is FAT12, FAT16 or FAT32
            public Byte ExceptionPart;        // boolean, set if volume is an exception (as configured in driver configuration)
            public Byte LastIndex;            // boolean, is set on last volumne index of a device
            /// <summary>
            /// The fields before this end at offset 606; the 2 bytes bring SwapFileSize to offset
            /// 608.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] AllignmentBuffer;
            public UInt64 SwapFileSize;       // swap file size for the current HDD-Index, in MB
            /// <summary>
            /// Signed here, while the matching SwapRamSize in GALDEVEX_VOLUME_INFO is UInt64.
            /// </summary>
            public Int64 SwapRamSize;        // swap RAM size, in MB
            public UInt32 Index;
            public UInt32 TargetIndex;
            public GALDEVEX_VOL_MODE VolModeOnNextStart;   // requested mode after next system start
            /// <summary>
            /// The next-start mode ends at offset 633; the 7 bytes bring ActSwapRamSize to offset
            /// 640.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public Byte[] AllignmentBuffer2;
            public UInt64 ActSwapRamSize;     // actual effective swap RAM size, in MB
        }


    }
}
