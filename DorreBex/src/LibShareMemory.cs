/*
 * Declares entry points into a native shared-memory library and adds one managed helper that sends
 * structured data to another window. An image stream is addressed by device id, channel and stream
 * type: a caller gets a handle from SM_CreateShareMemoryHandle, uses it for image reads, writes
 * and queries, and passes it to SM_ReleaseShareMemoryHandle when done. Snapshot images use their
 * own handle pair, SM_CreateSnapshotShareMemoryHandle and SM_ReleaseSnapshotShareMemoryHandle, and
 * are read and written by index. The Util_ functions draw image buffers into a window or device
 * context. SendShareCommand packs a structure into a WM_COPYDATA message, and the WM_USER_
 * constants give the custom message numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace DorreBex
{
	/// <summary>
	/// Every member is static, so the class is used only as a namespace for the native calls and
	/// constants. Each bool-returning import is marshalled by default as a 4-byte Win32 BOOL.
	/// </summary>
	public class LibShareMemory
	{
        /// <summary>
        /// Every DllImport below resolves against this module name, so the DLL only has to be
        /// findable when one of these methods is first called.
        /// </summary>
        private const string module_name = "LibShareMemory.dll";

        /// <summary>
        /// 0x400 is the Win32 WM_USER base, so this value is 1024 + 1000 = 2024. The ids that
        /// follow each add one more, up to 2030 for WM_USER_MOVEWINDOW, and sender and receiver
        /// must agree on these exact numbers.
        /// </summary>
        public const int WM_USER_SHAREMESSAGE = 0x400 + 1000;
        public const int WM_USER_SNAPSHOTREADY = 0x400 + 1001;
        public const int WM_USER_RESTARTSERVER = 0x400 + 1002;
        /// <summary>
        /// message from COTPlayerManager
        /// </summary>
        public const int WM_USER_SHOWEVENTDETAIL = 0x400 + 1003;
        /// <summary>
        /// 啟動串流失敗後, 播放器發出此訊息
        /// </summary>
        public const int WM_USER_FAILSTARTSTREAM = 0x400 + 1004;
        /// <summary>
        /// ET&COT 無法聯線& 要求結束
        /// </summary>
        public const int WM_USER_REQUESTEXIT = 0x400 + 1005;
        /// <summary>
        /// Last of the consecutive custom message ids, at 0x400 + 1006.
        /// </summary>
        public const int WM_USER_MOVEWINDOW = 0x400 + 1006;


        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_CreateShareMemoryHandle()
        //	創建一個影像共享記憶體控制證。
        //
        // 引數
        // ---
        //    deviceid	  - 設備ID，uint類型。
        //    channel     - 設備的輸入管道編號，uint類型。
        //    streamtype  - 視訊影像串流類型，uint類型。可以是下列值之一：
        //                        0：主串流
        //                        1：子串
        //                        2：三串
        //
        // 返回值：
        // ---
        //     一個證，一個 IntPtr 類型態值。
        [DllImport(LibShareMemory.module_name, 
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_CreateShareMemoryHandle")]
        public static extern IntPtr SM_CreateShareMemoryHandle(uint deviceid, uint channel, uint streamtype=0);


        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_ReleaseShareMemoryHandle()
        //
        // 引數
        // ---
        //    handle - 影像記憶體共享證。由 SM_CreateShareMemoryHandle() 所傳回。
        //	
        // 返回值：
        // ---
        //    無。
        [DllImport(LibShareMemory.module_name, 
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_ReleaseShareMemoryHandle")]
        public static extern void SM_ReleaseShareMemoryHandle(IntPtr handle);




        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_ReadCurrentImageEx()
        //	讀取最近下一張影像。
        //
        // 引數
        // ---
        //     handle   - 影像共享記憶體控制證。由 SM_CreateShareMemoryHandle() 所傳回。
        //     checkserial - 是否要比對編號：
        //                     0 = 否：直接讀取當前影像。
        //                     1 = 是：比對先前所取得編號和現在影像的編號是否相同。若相同表示事件影像未更新； 
        //                             若不同表示ID管理員已寫入新事件影像。
        //     ImageInfo - 影像信息之結構。用來接受影像信息。
        //     lpImage   - 影像緩衝區指標，用來接受影像串流。
        //    nSize      - 影像緩衝區大小。
        //	
        // 返回值：
        // ---
        //    ENUM_READERROR：OK 已複製影像及影像信息；PAUSED 影像未更新；
        //          READ_TIME_OUT 沒有 nTimecheck 毫秒內的新影像；INSUFFICENTMEMORY 影像資料大於 nSize；
        //          INVALIDARGUMENT 控制證無效。
        [DllImport(LibShareMemory.module_name,
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_ReadCurrentImageEx")]
        public static extern int SM_ReadCurrentImageEx(IntPtr handle, int checkserial, ref MAPFILEINFOEX ImageInfo, IntPtr lpImage, uint nSize, IntPtr lpAdditionalData, uint nAdditionalSize, int nTimecheck=0);


        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_WriteCurrentImageEx()
        //	將影像寫入共享記憶體。
        //
        // 引數
        // ---
        //     handle	 - 影像記憶體共享證。由 SM_CreateShareMemoryHandle() 所傳回。
        //     ImageInfo - 影像信息之結構。用來接受影像信息。
        //     lpImage	 - 影像緩衝區指標，儲存影像串流。
        //    nSize	 - 影像緩衝區大小。
        //
        // 返回值：
        // ---
        //    若成功返回 true，失败返回 false。
        [DllImport(LibShareMemory.module_name, 
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_WriteCurrentImageEx")]
        public static extern bool SM_WriteCurrentImageEx(IntPtr handle, ref MAPFILEINFOEX ImageInfo, IntPtr lpImage, uint nSize, IntPtr lpAdditionalData, uint nAdditionalSize=0);



        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_GetDeviceID()
        //	取得影像串流編號。
        //
        // 引數
        // ---
        //    handle - 影像共享記憶體控制證。
        //
        // 返回值：
        // ---
        //    設備編號。若控制證無效，則返回 -1。
        [DllImport(LibShareMemory.module_name,
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_GetDeviceID")]
        public static extern int SM_GetDeviceID(IntPtr handle);



        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_GetChannel()
        //	取得影像串流編號。
        //
        // 引數
        // ---
        //    handle - 影像共享記憶體控制證。
        //
        // 返回值：
        // ---
        //    返回影像串流編號。
        [DllImport(LibShareMemory.module_name, 
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_GetChannel")]      
        public static extern int SM_GetChannel(IntPtr handle);



        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_GetStreamType()
        //	獲取串流的類型。
        //
        // 引數
        // ---
        //    handle - 影像共享記憶體控制證。
        //
        // 返回值：
        // ---
        //    返回串流的類型：
        //                     0：主串流
        //                     1：子串
        //                     2：三串
        [DllImport(LibShareMemory.module_name,
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_GetStreamType")]
        public static extern int SM_GetStreamType(IntPtr handle);



        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_PeekCurrentImageLength()
        //	獲取當前圖像數據的大小。當管理者（WNCMMCApp）收到播放器的影像請求，必須要先使用本方法
        //  來取得影像的大小，以正確分配記憶體。
        //
        // 引數
        // ---
        //    handle - 影像共享記憶體控制證。
        //
        // 返回值：
        // ---
        //    返回當前圖像數據的大小。
        [DllImport(LibShareMemory.module_name, 
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_PeekCurrentImageLength")]
        public static extern int SM_PeekCurrentImageLength(IntPtr handle);


        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_GetCurrentMemorySize()
        //	返回記憶體塊的容量（Byte）。
        //
        // 引數
        // ---
        //    handle - 影像共享記憶體控制證。
        //
        // 返回值：
        // ---
        //    返回記憶體塊的容量。
        [DllImport(LibShareMemory.module_name,
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_GetCurrentMemorySize")]
        public static extern int SM_GetCurrentMemorySize(IntPtr handle);






        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_CreateSnapshotShareMemoryHandle()
        //	創建一個事件圖片用來記錄事件時的影像記憶體塊。
        //
        // 引數
        //      無。
        //
        // 返回值：
        // ---
        //      無。
        [DllImport(LibShareMemory.module_name,
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_CreateSnapshotShareMemoryHandle")]
        public static extern IntPtr SM_CreateSnapshotShareMemoryHandle();

        ///////////////////////////////////////////////////////////////////////////////
        //
        // SM_ReleaseSnapshotShareMemoryHandle()
        //
        // 引數
        // ---
        //    handle - 影像記憶體共享證。由 SM_CreateSnapshotShareMemoryHandle() 所傳回
        //	
        //
        // 返回值：
        // ---
        //    無。
        [DllImport(LibShareMemory.module_name,
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_ReleaseSnapshotShareMemoryHandle")]
        public static extern void SM_ReleaseSnapshotShareMemoryHandle(IntPtr handle);


        /// <summary>
        /// Unlike SM_WriteCurrentImageEx, ImageInfo is passed here by value rather than by ref, so
        /// the native side gets a copy and cannot change the caller's structure. The index argument
        /// picks the snapshot slot to write.
        /// </summary>
        [DllImport(LibShareMemory.module_name, 
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_WriteSnapshotImage")]
        public static extern bool SM_WriteSnapshotImage(IntPtr handle, uint index, MAPFILEINFOEX ImageInfo, IntPtr lpImage, uint nSize);

        /// <summary>
        /// Reads the snapshot at the given index. ImageInfo is passed by ref so the native call can
        /// fill it in, and the image bytes go into the caller's buffer of nSize bytes. The int
        /// result is a native status code.
        /// </summary>
        [DllImport(LibShareMemory.module_name, 
            CallingConvention=CallingConvention.Cdecl,
            CharSet=CharSet.Unicode,
            EntryPoint="SM_ReadSnapshotImage")]
        public static extern int SM_ReadSnapshotImage(IntPtr handle, uint index, ref MAPFILEINFOEX ImageInfo, IntPtr lpImage, uint nSize);




        ///////////////////////////////////////////////////////////////////////////////
        //
        // Util_DisplayBitmap()
        //
        // 引數
        // ---
        //    hWnd		    - 視窗的控制證。
        //    rcArea       - 指定顯示區域。
		//  nWidth       - 圖像的寬度
		//  nHeight      - 圖像的高度
        //    pImage	    - 圖像緩衝區的指標
        //    nLength	    - 圖像數據的大小
        //	
        //
        // 返回值：
        // ---
        //    無。
        [DllImport(LibShareMemory.module_name, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern bool Util_DisplayBitmap(IntPtr hWnd, ref Win32API.RECT rcArea, int nWidth, int nHeight, IntPtr pImage, int nLength);



        /// <summary>
        /// Takes a destination rectangle in the window, a source rectangle within the image, the
        /// full image size and the buffer with its length. flip defaults to false, and C# fills
        /// that default in at each call site.
        /// </summary>
        [DllImport(LibShareMemory.module_name, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern bool Util_DisplayBitmapEx(IntPtr hWnd, int destX, int dextY, int dextWidth, int destHeight, int sourceX, int sourceY, int sourceWidth, int sourceHeight, int imageWidth, int imageHeight, IntPtr pImage, int imageLength, bool flip=false);



        /// <summary>
        /// Takes three groups of sizes: a zoom display rectangle, a selected rectangle, and the
        /// displayed size together with the full image size. All of these are plain ints passed
        /// straight to native code, so they must all use the coordinate system the native side
        /// expects.
        /// </summary>
        [DllImport(LibShareMemory.module_name, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern bool Util_DisplayZoomBitmap(IntPtr hWnd, int nZoomDisplayX, int nZoomDisplayY, int nZoomDisplayWidth, int nZoomDisplayHeight, int nSelectedX, int nSelectedY, int nSelectedWidth, int nSelectedHeight, int nDisplayedWidth, int nDisplayedHeight, int nWidth, int nHeight, IntPtr pImage, int nLength);




        ///////////////////////////////////////////////////////////////////////////////
        //
        // Util_DisplayBitmapFromHDC()
        //	
        //
        // 引數
        // ---
        //    hDC		    - 位圖的DC。
		//  nWidth       - 圖像的寬度
		//  nHeight      - 圖像的高度
        //    pImage	    - 圖像緩衝區的指標
        //    nLength	    - 圖像數據的大小
        //
        // 返回值：
        // ---
        //    無。
        [DllImport(LibShareMemory.module_name, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Unicode)]
        public static extern bool Util_DisplayBitmapFromHDC(IntPtr hDC, int destX, int dextY, int dextWidth, int destHeight, int sourceX, int sourceY, int sourceWidth, int sourceHeight, int imageWidth, int imageHeight, IntPtr pImage, int imageLength, bool flip=false);


        ///////////////////////////////////////////////////////////////////////////////
        //
        // SendShareCommand()
        //	
        //
        // 引數
        // ---
        //       hWnd        目標視窗的控制證
        //       command     命令編號
        //       data        要傳送的資料
        //       datalength  資料大小
        //       wparam      消息的wParam參數
        //
        // 返回值：
        // ---
        //    true or false
        public static bool SendShareCommand(IntPtr hWnd, int command, object data, int datalength, uint wparam = 0)
        {
            // A zero window handle is rejected before any unmanaged memory is allocated.
            if (hWnd == IntPtr.Zero)
            {
                return false;
            }

            // Any exception from marshalling or sending is turned into a false result rather than
            // thrown to the caller.
            try
            {
                Win32API.COPYDATASTRUCT copydata;
                copydata = new Win32API.COPYDATASTRUCT();
                // dwData carries the command number to the receiver. The receiver reads it there,
                // not from wParam.
                copydata.dwData = (IntPtr)command;

                // datalength sets the size of the unmanaged buffer. StructureToPtr then writes the
                // full marshalled size of data into it, so callers must pass at least
                // Marshal.SizeOf of that structure.
                copydata.cbData = datalength;
                copydata.lpData = Marshal.AllocHGlobal(copydata.cbData);
                // data must be a struct or a class with sequential or explicit layout, or
                // StructureToPtr throws and the catch returns false. fDeleteOld is false because
                // the buffer has just been allocated and holds nothing to free.
                Marshal.StructureToPtr(data, copydata.lpData, false);

                // The COPYDATASTRUCT itself is also copied to unmanaged memory, because
                // WM_COPYDATA expects lParam to point to one.
                IntPtr ptrCopyData = Marshal.AllocHGlobal(Marshal.SizeOf(copydata));
                Marshal.StructureToPtr(copydata, ptrCopyData, false);
                // SendMessage is synchronous and returns only after the receiving window has
                // handled the message. That is why both buffers can be freed right after it. For
                // WM_COPYDATA the system copies cbData bytes into the receiving process, and the
                // receiver's pointers are valid only while it handles the message.
                Win32API.SendMessage(hWnd, Win32API.WM_COPYDATA, new IntPtr(wparam), ptrCopyData);

                // The payload buffer is freed first and the wrapper second. Neither is touched
                // again after SendMessage returns.
                Marshal.FreeHGlobal(copydata.lpData);
                Marshal.FreeHGlobal(ptrCopyData);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                // Failures are only written to the console, so the caller learns of them only
                // through this false.
                return false;
            }
            // true means the message was sent without an exception. The value that SendMessage
            // returns from the receiver is ignored.
            return true;
        }



    }

}
