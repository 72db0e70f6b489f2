/*
 * Declares the delegate signatures that native code calls back into for log records, events, raw
 * and decoded stream data, commands, device notifications, downloads and device search. Each uses
 * Cdecl, so the caller cleans the stack. Almost every argument is an IntPtr or an int, so a
 * handler reads any structure or buffer itself through Marshal, for example Marshal.PtrToStructure
 * on deviceinfo. A delegate instance handed to native code must stay referenced from managed code
 * for as long as native code may call it, or the garbage collector can reclaim it.
 */
using System;
using System.Runtime.InteropServices;

namespace DorreBex {
    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void fQueryLogCallback(IntPtr ctx, IntPtr logrecord);
    
    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void fEventCallback(IntPtr eventhandle, int state, int datalength, IntPtr eventinfodata, IntPtr userdata);
    
    /// <summary>
    /// buffer arrives only as an address, with size as its length in bytes, so the handler reads
    /// the data through Marshal while the call runs.
    /// </summary>
    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void fStreamCallback(IntPtr streamhandle, int state, IntPtr time, int codectype, int packettype, int width, int height, IntPtr buffer, int size, IntPtr userdata);
    
    /// <summary>
    /// Same shape as fStreamCallback, but a single pixelformat replaces the codec and packet types.
    /// </summary>
    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void fDecodeStreamCallback(IntPtr streamhandle, int state, IntPtr time, int pixelformat, int width, int height, IntPtr buffer, int size, IntPtr userdata);
    
    /// <summary>
    /// Takes one streaminfo pointer where fDecodeStreamCallback passes state, time, pixel format,
    /// width and height as separate arguments.
    /// </summary>
    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void fDecodeStreamCallbackEx(IntPtr streamhandle, IntPtr streaminfo, IntPtr buffer, int size, IntPtr userdata);

    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void fCommandCallback(IntPtr ctx, IntPtr handle, int command, IntPtr data, int length, IntPtr subdata, int subdatacount);
    
    /// <summary>
    /// Extends fCommandCallback with response and responsecode, and with three pointer and count
    /// pairs in place of one.
    /// </summary>
    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void fCommandCallbackEx(IntPtr ctx, IntPtr handle, int command, int response, int responsecode, IntPtr data, int length, IntPtr subdata1, int subdatacount1, IntPtr subdata2, int subdatacount2, IntPtr subdata3, int subdatacount3);

    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void fNotifyCallback(int state, int deviceid, IntPtr devicehandle, IntPtr param, IntPtr userdata);

    /// <summary>
    /// The download callbacks take filename as UTF-16, like the imports that register them.
    /// </summary>
    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void fDownloadCallback(IntPtr downloadhandle, int downloadstate, string filename, int totalsize, int downloadsize, IntPtr userdata);

    /// <summary>
    /// Declared with CharSet.Unicode like fDownloadCallback, so filename is read as UTF-16; percent
    /// and error replace the two size counters.
    /// </summary>
    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public delegate void fDownloadAviCallback(IntPtr downloadhandle, int downloadstate, string filename, int percent, int error, IntPtr userdata);

    /// <summary>
    /// deviceinfo points to one ST_SEARCHDEVICEINFO.
    /// </summary>
    [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public delegate void fDeviceSearchCallback(IntPtr searchhandle, IntPtr deviceinfo, IntPtr userdata);
}
