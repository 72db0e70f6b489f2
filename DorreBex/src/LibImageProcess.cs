/*
 * Declares cdecl entry points into a native image-processing module and has no managed logic of
 * its own. Most calls take the IntPtr returned by ISDK_CreateImageProcess. A caller creates one
 * instance, loads RGB24 pixels into it, applies adjustments, then either draws it to a window or
 * copies the bytes out. The same handle then goes to ISDK_DeleteImageProcess. The YUV conversion
 * calls instead return a natively allocated buffer through an out pointer, and the ISDK_IC_
 * functions create separate converter instances.
 */
using System;
using System.Runtime.InteropServices;

namespace DorreBex
{
    public class LibImageProcess
    {
        /// <summary>
        /// The runtime loads this DLL lazily, on the first call to any entry point below, so a
        /// missing module surfaces then as a DllNotFoundException rather than at startup.
        /// </summary>
        private const string module_name = "LibImageProcess.dll";

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ISDK_CreateImageProcess();

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ISDK_DeleteImageProcess(IntPtr handle);

        /// <summary>
        /// Native code reads through the data pointer directly, so a managed buffer must be pinned
        /// or unmanaged for the whole call. The bool results in this class use default marshaling
        /// as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_LoadFromRGB24(IntPtr handle, IntPtr data, int width, int height);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_StretchEx(IntPtr handle, IntPtr hWnd, int x, int y, int width, int height);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_MoreBright(IntPtr handle);
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_LessBright(IntPtr handle);
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_MoreContrast(IntPtr handle);
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_LessContrast(IntPtr handle);
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_MoreSharpen(IntPtr handle);
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_LessSharpen(IntPtr handle);
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_Grayscale(IntPtr handle);
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ISDK_Undo(IntPtr handle);
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ISDK_Reset(IntPtr handle);
        /// <summary>
        /// nDestBufferSize tells the native side how large pDest is, so pass the real allocation
        /// size of that buffer.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_CopyRawData(IntPtr handle, IntPtr pDest, int nDestBufferSize);

        /// <summary>
        /// Native code fills pOutImage. When reverse is omitted, the compiler supplies false at the
        /// call site, and it travels as a 4-byte BOOL.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_ConvertYUV420ToRGB24(int nWidth, int nHeight, int nLength, IntPtr pInImage, out IntPtr pOutImage, bool reverse = false);
        /// <summary>
        /// The out parameter passes the address of the caller's variable, so native code gets a
        /// pointer to the pointer rather than the buffer address itself.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ISDK_FreeOutBuffer(out IntPtr pOutImage);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ISDK_IC_CreateImageConverter();
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ISDK_IC_DeleteImageConverter(IntPtr handle);
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_IC_ConvertYUV420ToRGB24(IntPtr handle, int nWidth, int nHeight, int nLength, IntPtr pInImage, out IntPtr pOutImage, bool reverse = false);
    }
}
