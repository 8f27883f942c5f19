/*
 * Declares Desktop Window Manager calls from dwmapi.dll for checking composition and extending the
 * window frame into the client area.
 */
using System;

namespace PrideMex
{
    static class VistaApi
    {
        /// <summary>
        /// With PreserveSig false, a failing HRESULT is thrown as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("dwmapi.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, PreserveSig = false)]
        public static extern void DwmExtendFrameIntoClientArea(
            IntPtr hwnd,
            ref MARGINS margins);

        /// <summary>
        /// The native out BOOL becomes this return value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("dwmapi.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, PreserveSig = false)]
        public static extern bool DwmIsCompositionEnabled();

        public struct MARGINS
        {
            /// <summary>
            /// Field order must match the native MARGINS layout.
            /// </summary>
            public int Left,
                Right,
                Top,
                Bottom;
        }
    }
}
