/*
 * Declares the native log manager's entry points. Initialize/Uninitialize and Open/Close take no
 * handle, so any open log lives inside the module and is shared by the whole process. The two
 * search calls take start and end pointers plus category and subtype filters, and report results
 * through a managed fQueryLogCallback, with ctx as an opaque pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace DorreBex
{
    public class LibLogSDK
    {
        private const string module_name = "LibLogManager.dll";

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LSDK_Initialize();

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LSDK_Uninitialize();

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LSDK_Open(int logtype, int openmode, int createtype, string pFolder, string pFile);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LSDK_Close();

        /// <summary>
        /// The marshaler keeps the delegate alive only for the duration of this call. pStart and
        /// pEnd are raw pointers, so the caller prepares their contents in unmanaged memory.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LSDK_SearchLog(IntPtr pStart, IntPtr pEnd, int category, int subtype, fQueryLogCallback fquerylogcallback, IntPtr ctx);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LSDK_SearchLogEx(IntPtr pStart, IntPtr pEnd, int category, int subtype, int maxcount, fQueryLogCallback fquerylogcallback, IntPtr ctx);
    }
}
