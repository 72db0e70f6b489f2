/*
 * Declares entry points of the native LibImageProcess.dll, all using the cdecl convention.
 * ISDK_CreateImageProcess returns a handle that every other function takes as its first argument
 * and that ISDK_DeleteImageProcess releases. All calls on a handle therefore belong between those
 * two.
 */
using System;
using System.Runtime.InteropServices;


namespace TelveTia
{
    public class LibImageProcess
    {
        private const string module_name = "LibImageProcess.dll";

        /// <summary>
        /// The DLL is located by file name at the first call. A missing library or missing export
        /// shows up then as DllNotFoundException or EntryPointNotFoundException, not when the
        /// program starts.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ISDK_CreateImageProcess();

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ISDK_DeleteImageProcess(IntPtr handle);

        /// <summary>
        /// bool results use the default marshalling of a four-byte Win32 BOOL, so the native side
        /// must return a 32-bit value. The data pointer is only borrowed: the caller keeps that
        /// memory allocated and unmoved for the duration of the call.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_LoadFromRGB24(IntPtr handle, IntPtr data, int width, int height);

        /// <summary>
        /// hWnd is a native window handle, such as a control's Handle. x, y, width and height are
        /// passed through as four integers.
        /// </summary>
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
        /// nDestBufferSize passes the capacity of pDest in bytes. The caller allocates and frees
        /// that buffer.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ISDK_CopyRawData(IntPtr handle, IntPtr pDest, int nDestBufferSize);
    }
}
