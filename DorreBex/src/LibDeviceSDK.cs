using System;
using System.Runtime.InteropServices;

namespace DorreBex
{
    /// <summary>
    /// DSDK API 模組，此模組 Class 提供非同步運作方式初始設定及管理影像來源設備的連接。若要正常運做於 DSDK 模組之前，需呼叫「初始化 DSDK」方法，在所有 DSDK 模組方法都運作完畢之後，需呼叫釋放 DSDK 的方法以釋放資源。
	/// </summary>
	public class LibDeviceSDK
	{
		/// <summary>
		/// Every other member of this class is static, so an instance is not needed to call any
		/// import. Constructing one does not load the library and does not initialize it.
		/// DSDK_Initialize must still be called before any other import, whether or not an instance
		/// exists. Creating several instances has no effect on the library state.
		/// </summary>
		public LibDeviceSDK ()
		{
			// This write runs on every construction and is the constructor's only effect. It goes
			// to standard output, which a process without a console discards. Removing it changes
			// no behaviour of the imports.
			System.Console.WriteLine ("LibDeviceSDK");
		}

		/// <summary>
		/// DSDK_GetSDKLastError returns uint, so this constant is declared as uint so it can be
		/// compared with that result without a cast. The high bit is set, so the value does not fit
		/// in int: 0x80000018 is 2147483672 as uint and would read as -2147483624 if cast to int.
		/// Keep both sides of a comparison uint, or a check written against an int copy will never
		/// match.
		/// </summary>
		public const uint CONST_DAHUAERROR_NO_DATA = 0x80000018;
		/// <summary>
		/// This constant follows the same rule as the one above: it is a uint with the high bit set
		/// and must be compared as uint. 0x80000005 is 2147483653 as uint and -2147483643 as int.
		/// The two constants differ only in the low bits, 0x18 against 0x05, so a mask or range
		/// test on the high bit alone cannot tell them apart. Compare the whole value.
		/// </summary>
		public const uint CONST_DAHUAERROR_OPEN_CHANNEL_ERROR= 0x80000005;

		/// <summary>
		/// States of the playback decode callback, in ENUM_STREAMSTATE numbers: a stream opened, a
		/// frame, the end of the recording, no data.
		/// </summary>
		public static class ENUM_PLAYCALLBACKSTATE
		{
			public const int FIELDSTART = (int)ENUM_STREAMSTATE.STREAMSTATE_CONNECTED;
			public const int KEYFRAME = (int)ENUM_STREAMSTATE.STREAMSTATE_VIDEO;
			public const int FIELDEXIT = (int)ENUM_STREAMSTATE.STREAMSTATE_NODATA;
			public const int FIELDEND = (int)ENUM_STREAMSTATE.STREAMSTATE_EOFERROR;
		}
		/// <summary>
		/// Every import in this class names this constant, so renaming the library changes all of
		/// them at once. It has to be a const because attribute arguments must be compile-time
		/// values. The runtime looks for the library only when one of the imports is first called.
		/// A missing file therefore surfaces as DllNotFoundException at that first call, not when
		/// the class is loaded or constructed. A name exported under a different spelling surfaces
		/// as EntryPointNotFoundException on the call that uses it. All imports share Cdecl and
		/// CharSet.Unicode, so strings such as address, user, password, directory and filename
		/// reach the library as UTF-16. Any new import added here must use the same two settings to
		/// match the existing ones.
		/// </summary>
		private const String module_name = "LibDeviceSDK.dll";
		/// <summary>
		/// 初始化 DSDK，所有 SDK 功能必須先呼叫成功 DSDK_Initialize 才能使用，參數為初始化 DSDK 執行期間，需要的各種事件通知或輸出資料之同步回呼函式，呼叫程序及回呼函式的執行，將由 DSDK函式庫所屬的執行緒序列化執行。
		/// </summary>
		/// <param name="streamcallback">影像串流輸出之回呼函式，此參數為空時不接收影像串流輸出。</param>
		/// <param name="eventcallback">事件通知之回呼函式。</param>
		/// <param name="playbackcallback">影像流輸出之回呼函式，此參數為空時不接收影像串流輸出。</param>
		/// <param name="streamdecodecallback">影像解碼資料串流輸出之回呼函式</param>
		/// <param name="playbackdecodecallback">解碼檔案播放資料回呼函式</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_Initialize (fStreamCallback streamcallback = null, fEventCallback eventcallback = null, fStreamCallback playbackcallback = null, fDecodeStreamCallback streamdecodecallback = null, fDecodeStreamCallback playbackdecodecallback = null);

		/// <summary>
		/// 解除所有已建立設備之連線並釋放 DSDK 函式庫耗用之系統資源，呼叫 DSDK_Uninitialize 之後，不可再呼叫任何其他 DSDK 函式，直到重新傳回 DSDK_Initialize，否則可能造成程式錯誤。
		/// </summary>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void DSDK_Uninitialize ();

		/// <summary>
		/// 建立指定的影像來源設備控制代碼，設備連線將於 DSDK 背景執行緒中進行，完成連線後，可由事件通知回呼函式(EventCallback) 取得成功或失敗的結果。
		///	若為播放檔案，id為0，address欄位為檔案名稱，本功能不會連線至設備，port1、port2、user、password 都為未使用欄位，請給予空字串「」。
		///	假如是 wowza 類型，依序傳入 APP、StreamName。
		/// </summary>
		/// <param name="sdktype"> 裝置來源。</param>
		/// <param name="id">  建立影像來源的編號，範圍不超過開啟 DSDK 的設備數量。</param>
		/// <param name="address">  影像來源位置，指定來源為 wowza 此時為 Host IP 位置。</param>
		/// <param name="port1"> 影像來源服務 port，指定來源為 wowza 此時為 Host Port。</param>
		/// <param name="port2"> 影像來源遠端桌面連接 Port。</param>
		/// <param name="user">  連線之使用者帳號，指定來源為 wowza 此時為 Userid/LogonID(optional) if required by wowza 。</param>
		/// <param name="password">  連線之使用者密碼，指定來源為 wowza 此時為 Password(optional) if required by wowza 。</param>
		/// <param name="handletype">  不使用。</param>
		/// <param name="p2pserver">  不使用。</param>
		/// <param name="p2pport">  不使用。</param>
		/// <param name="p2ppassword">  不使用。</param>
		/// <returns>成功回傳影像來源設備控制代碼，若此設備己建立則回傳已經存在的設備控制代碼，失敗回傳0。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_CreateDeviceHandleW (ENUM_SDKTYPE sdktype,int id,string address,uint port1,uint port2,string user,string password,int handletype = 0,string p2pserver = "", uint p2pport = 0, string p2ppassword = "");

		/// <summary>
		/// 中斷所有連線並解除指定的影像來源設備控制碼。若設備已處於連線中，影像來源、檔案搜尋、硬體(例如：PTZ)並網路設定更新程序將隱性呼叫相關停止動作的方法。無論呼叫成功與否應避免再次呼叫，當已呼叫程序、事件回呼函式及相關回呼函式若已經開始執行，仍將繼續執行至完成並銷毀其回呼函式之作用端點。
		/// </summary>
		/// <param name="pDeviceHandle">DeviceHandle p3: DSDK_CreateDeviceHandle() 傳回的控制代碼。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE 。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_DeleteDeviceHandle (IntPtr pDeviceHandle);

		/// <summary>
		/// 連結影像來源設備通道，並將即時影像串流，解碼後輸出成 RGB32 格式。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="channel">影像來源通道號碼，1~N。</param>
		/// <param name="subtype"> 不使用。</param>
		/// <param name="pixelformat">輸出的解碼影像格式。</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊給指定此影像串流的通道的識別碼。</param>
		/// <returns>串流、影像來源設備成功回傳串流控制代碼，失敗回傳 INVALID_HANDLE 。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDecodeStream (IntPtr devicehandle,int channel,int subtype,int pixelformat,IntPtr userdata);

		/// <summary>
		///  中斷影像來源設備通道的即時影像串流。
		/// </summary>
		/// <param name="streamhandle">串流控制代碼。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_StopStream (IntPtr streamhandle);

		/// <summary>
		/// 根據指定的時間範圍，開始播放影像來源設備通道內的錄影影像串流，檔案播放通道號碼固定為 1 ，並將檔案影像串流，解碼後輸出成 RGB32 格式。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="channel">影像來源通道號碼，1~N。</param>
		/// <param name="starttime"> 播放來源檔案的起始時間。</param>
		/// <param name="endtime"> 播放來源檔案的結束時間。</param>
		/// <param name="pixelformat">輸出的解碼影像格式。</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊給指定此影像串流的通道的識別碼。</param>
		/// <returns>播放、串流與設備成功回傳串流控制代碼，失敗回傳 INVALID_HANDLE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDecodePlaybackStreamByTime (IntPtr devicehandle,int channel, ref SYSTEMTIME starttime, ref SYSTEMTIME endtime, int pixelformat, IntPtr userdata);

		/// <summary>
		/// 中斷影像來源設備通道的錄影影像播放串流。
		/// </summary>
		/// <param name="playbackstream">播放串流控制代碼。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_StopPlaybackStream (IntPtr playbackstream);

		/// <summary>
		/// 暫停影像來源設備通道的錄影影像播放串流。
		/// </summary>
		/// <param name="playbackstream">播放串流控制代碼。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_PausePlaybackStream (IntPtr playbackstream);

		/// <summary>
		/// 播放影像來源設備通道的錄影影像播放串流。
		/// </summary>
		/// <param name="playbackstream">播放串流控制代碼。</param>
		/// <param name="direction">為保留日後作播放方向使用。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_PlayPlaybackStream (IntPtr playbackstream, int direction = 0);

		/// <summary>
		/// 取得影像來源設備的輸入通道數量。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <returns>成功回傳輸入通道數量，失敗回傳‭ 0 ‬。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern int DSDK_GetChannelCountByDeviceHandle (IntPtr devicehandle);


		/// <summary>
		/// 取得影像來源設備的類型。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <returns>成功回傳影像來源設備的類型，失敗回傳0。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern int DSDK_GetDeviceTypeByDeviceHandle (IntPtr devicehandle);


        /// <summary>
        /// 取得影像來源設備支援的輸入與輸出埠數量。
        /// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <returns>成功回傳輸入埠通道數量，失敗回傳‭ 0 ‬。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern int DSDK_GetInputCountByDeviceHandle (IntPtr devicehandle);


        /// <summary>
        /// 取得錄影影像所在連續週期內有錄影的日期。
        /// </summary>
        /// <param name="devicehandle">影像來源設備控制代碼。</param>
        /// <param name="year">還未查詢檔案列表的年。</param>
        /// <param name="month">還未查詢檔案列表的月，從 1~12。</param>
        /// <param name="channels">還未查詢檔案列表的通道陣列。</param>
        /// <param name="channelcount">還未查詢檔案列表的通道數量。</param>
        /// <param name="recordeddates">取得錄影影像的日期列表。</param>
        /// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_QueryRecordDatesInMonth (IntPtr devicehandle,int year,int month,IntPtr channels,int channelcount,ref ST_RECORDEDDATES recordeddates);

		/// <summary>
		/// 取得影像來源設備的 ID。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <returns>成功回傳影像來源設備 ID 值，失敗回傳 -1。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern int DSDK_GetDeviceIDByDeviceHandle (IntPtr devicehandle);

        /// <summary>
		/// 取得一天內錄影影像列表。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="year">錄影檔檔名格式的年資料</param>
		/// <param name="month">錄影檔檔名格式的月資料</param>
		/// <param name="day">錄影檔檔名格式的日資料</param>
		/// <param name="channel">錄影檔檔名格式的通道資料</param>
		/// <param name="recordedfilelist"> 取得影像檔的資訊列表。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_QueryRecordFilesInDay (IntPtr devicehandle,int year,int month,int day,int channel,ref ST_RECORDEDFILELIST recordedfilelist);

		/// <summary>
		/// 釋放錄影影像列表所用資源。
		/// </summary>
		/// <param name="recordedfilelist">影像檔的資訊列表。</param>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void DSDK_ReleaseRecordFiles (ref ST_RECORDEDFILELIST recordedfilelist);

		/// <summary>
		/// 取得影像來源設備的通訊協定類型。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <returns>成功回傳影像來源設備的通訊協定類型，失敗回傳0。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern int DSDK_GetProtocolTypeByDeviceHandle (IntPtr devicehandle);

        /// <summary>
		/// 根據指定的日期，開始播放影像來源設備通道內的錄影影像串流，並將檔案影像串流，解碼後輸出成 RGB32 格式。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="channel">影像來源通道號碼，1~N。</param>
        /// <param name="year">播放來源檔案的年。</param>
        /// <param name="month">播放來源檔案的月。</param>
        /// <param name="day">播放來源檔案的日。</param>
        /// <param name="pixelformat">輸出的解碼影像格式。</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊給指定此影像串流的通道的識別碼。</param>
		/// <returns>播放、串流與設備成功回傳串流控制代碼，失敗回傳 INVALID_HANDLE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDecodePlaybackStreamByDay (IntPtr devicehandle,int channel, int year, int month, int day, int pixelformat, IntPtr userdata);


        /// <summary>
		/// 跳轉到指定時間點，呼叫此方法，會暫停影像串流輸出。
		/// </summary>
		/// <param name="playbackstream">播放串流控制代碼。</param>
		/// <param name="year">播放來源檔案的年。</param>
        /// <param name="month">播放來源檔案的月。</param>
        /// <param name="day">播放來源檔案的日。</param>
        /// <param name="hour">播放來源檔案的時。</param>
        /// <param name="minute">播放來源檔案的分。</param>
        /// <param name="second">播放來源檔案的秒。</param>
        /// <param name="subtype">不使用.</param>
        /// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_SeekPlaybackStream (IntPtr playbackstream,int year,int month,int day,int hour,int minute,int second, int subtype = 0);

		/// <summary>
		/// 設定錄影影像檔內播放速度。
		/// </summary>
		/// <param name="playbackstream">播放串流控制代碼。</param>
		/// <param name="value">實際的倍速值</param>
		/// <returns>成功回傳實際設定的倍速值，失敗回傳0。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern int DSDK_SetPlaybackSpeed (IntPtr playbackstream,int value);

		/// <summary>
		/// 錄影影像檔內播放到下一格並暫停串流輸出。
		/// </summary>
		/// <param name="playbackstream">播放串流控制代碼。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_GetNextFrame (IntPtr playbackstream);

		/// <summary>
		/// 錄影影像檔內播放到上一格並暫停串流輸出。
		/// </summary>
		/// <param name="playbackstream">播放串流控制代碼。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_GetPreviousFrame (IntPtr playbackstream);

		/// <summary>
		/// 以快轉或快退方式播放錄影影像檔，並跳播指定的時間。
		/// </summary>
		/// <param name="playbackstream">播放串流控制代碼。</param>
		/// <param name="direction">指定播放的方向，為 PLAYBACK_DIRECTION 的列舉。</param>
		/// <param name="hour">為保留日後作播放用。</param>
		/// <param name="minute">為保留日後作播放用。</param>
		/// <param name="second">為保留日後作播放用。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_SkipPlayback (IntPtr playbackstream,int direction,int hour = 0,int minute = 0,int second = 0);

		/// <summary>
		/// 根據指定的時間範圍和檔案名稱，進行影像來源設備通道內的錄影影像下載。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="channel">影像來源通道號碼，1~N。</param>
		/// <param name="starttime">設備檔案的起始時間。</param>
		/// <param name="endtime">設備檔案的結束時間。</param>
		/// <param name="directory">下載檔(如：MP4 和 AVI)的存檔路徑。</param>
        /// <param name="fdownloadcallback">下載回呼函式，通知檔案下載的狀態，詳情請參考「參考->回呼函式->下載資料回呼函式」。</param>
		/// <param name="userdata">DSDK 提供給客戶，指定在此回呼函式中，進行下載的通道的識別碼。</param>
		/// <returns>成功回傳下載控制碼，失敗回傳 INVALID_HANDLE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDownloadStreamByTime (IntPtr devicehandle,int channel, ref SYSTEMTIME starttime, ref SYSTEMTIME endtime, string directory, fDownloadCallback fdownloadcallback, IntPtr userdata);

		/// <summary>
		/// 中斷錄影檔案的下載。
		/// </summary>
		/// <param name="downloadhandle">下載控制碼。</param>
		///下載的狀態由下載回呼函式的STATUS欄位表示，若在中途進行中斷時以無效的下載控制碼呼叫此方法，中斷程序被視為成功動作。完成下載後無需呼叫此方法。
		/// 如果先前嘗試或嘗試建立影像來源設備控制代碼失敗，呼叫此方法以中斷此操作程序並釋放此控制代碼。
        /// 如果您指定此次為已經中斷的下載控制碼，中斷程序仍被視為成功地動作。
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void DSDK_StopDownloadStream (IntPtr downloadhandle);

		/// <summary>
		/// 根據指定時間範圍和檔名，進行影像來源設備通道內的錄影影像下載。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼</param>
		/// <param name="channels">影像來源通道號碼陣列</param>
		/// <param name="channelsize">影像來源通道陣列數量</param>
		/// <param name="starttime">設備檔案的起始時間。</param>
		/// <param name="endtime">設備檔案的結束時間。</param>
		/// <param name="directory">下載檔(如：MP4 和 AVI)的存檔路徑。</param>
        /// <param name="downloadcallback">下載回呼函式，通知檔案下載的狀態，詳情請參考「參考->回呼函式->下載資料回呼函式」。</param>
		/// <param name="userdata">DSDK 提供給客戶，指定在此回呼函式中，下載進度需要下載的通道的識別碼。</param>
		/// <returns>成功回傳下載控制碼，失敗回傳 INVALID_HANDLE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDownloadStreamByTimeEx (IntPtr devicehandle,IntPtr channels,int channelsize, ref SYSTEMTIME starttime, ref SYSTEMTIME endtime, string directory, fDownloadCallback downloadcallback, IntPtr userdata);

		/// <summary>
		/// 取得指定設備在處理上一個請求動作時，發生錯誤的狀態碼。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼</param>	
		/// <returns>成功則回傳0，失敗回傳其他錯誤代號</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern uint DSDK_GetSDKLastError (IntPtr devicehandle);

		/// <summary>
		/// 取得影像來源設備的輸出通道數量。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼</param>
		/// <returns>成功回傳影像來源設備的輸出埠通道數量，失敗回傳 0。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern int DSDK_GetOutputCountByDeviceHandle (IntPtr devicehandle);

		/// <summary>
		/// 根據指定的時間範圍，開始播放影像來源設備通道內的錄影影像串流，檔案播放通道號碼固定為 1 。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="channel">影像來源通道號碼，1~N。</param>
		/// <param name="subtype">影像來源通道串流號碼，1~N。</param>
		/// <param name="starttime"> 播放來源檔案的起始時間。</param>
		/// <param name="endtime"> 播放來源檔案的結束時間。</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊給指定此影像串流的通道的識別碼。</param>
		/// <returns>播放、串流與設備成功回傳串流控制代碼 ，失敗回傳 INVALID_HANDLE 。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartPlaybackStreamByTimeEx (IntPtr devicehandle,int channel,int subtype, ref SYSTEMTIME starttime, ref SYSTEMTIME endtime, IntPtr userdata);

		/// <summary>
		/// 根據指定的時間範圍，開始播放影像來源設備通道內的錄影影像串流，並將檔案影像串流，解碼後輸出成 RGB32 格式。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼</param>
		/// <param name="channel">影像來源通道號碼，1~N。</param>
		/// <param name="subtype">影像來源通道串流號碼，1~N。</param>
		/// <param name="starttime"> 播放來源檔案的起始時間。</param>
		/// <param name="endtime"> 播放來源檔案的結束時間。</param>
		/// <param name="pixelformat">輸出的解碼影像格式。</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊給指定此影像串流的通道的識別碼。</param>
		/// <returns>播放、串流與設備成功回傳串流控制代碼，失敗回傳 INVALID_HANDLE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDecodePlaybackStreamByTimeEx (IntPtr devicehandle,int channel,int subtype,ref SYSTEMTIME starttime, ref SYSTEMTIME endtime, int pixelformat, IntPtr userdata);

		/// <summary>
		/// 取得一天內錄影影像列表。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="year">錄影檔檔名格式的年資料</param>
		/// <param name="month">錄影檔檔名格式的月資料</param>
		/// <param name="day">錄影檔檔名格式的日資料</param>
		/// <param name="channel">錄影檔檔名格式的通道資料</param>
		/// <param name="subtype">錄影檔檔名格式的串流資料</param>
		/// <param name="recordedfilelist"> 取得影像檔的資訊列表。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_QueryRecordFilesInDayEx (IntPtr devicehandle,int year,int month,int day,int channel,int subtype,ref ST_RECORDEDFILELIST recordedfilelist);

		/// <summary>
		/// 根據指定的日期，開始播放影像來源設備之特定的通道與串流的錄影影像檔，並將檔案影像串流，解碼後輸出成 RGB32 格式。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="channel">影像來源通道號碼，1~N。</param>
		/// <param name="subtype">影像來源通道串流號碼，1~N。</param>
		/// <param name="year">播放來源檔案的年。</param>
		/// <param name="month">播放來源檔案的月。</param>
		/// <param name="day">播放來源檔案的日。</param>
		/// <param name="pixelformat">輸出的解碼影像格式。</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊給指定此影像串流的通道的識別碼。</param>
		/// <returns>播放、串流與設備成功回傳串流控制代碼，失敗回傳 INVALID_HANDLE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDecodePlaybackStreamByDayEx (IntPtr devicehandle,int channel,int subtype,int year, int month, int day, int pixelformat, IntPtr userdata);

		/// <summary>
		/// 啟動搜尋區網內設備
		/// </summary>
		/// <param name="devicesearchcallback">搜尋設備的回呼函式，此參數若為空，則立即回傳並不啟動搜尋活動。</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊</param>
		/// <param name="sdktype">搜尋設備的類型，預設為全部類型</param>
        /// <param name="localip">搜尋設備的區域網路位址。</param>
        /// <returns>成功回傳掃瞄設備的控制代碼，失敗回傳 INVALID_HANDLE</returns>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartSearchDevice (fDeviceSearchCallback devicesearchcallback, IntPtr userdata,int sdktype = -1, string localip = "");

		/// <summary>
		/// 使用指定搜尋的區網網段 IP 位址與區域網路位址，搜尋區網內設備
		/// </summary>
		/// <returns>成功回傳掃瞄設備的控制代碼，失敗回傳 INVALID_HANDLE</returns>
		/// <param name="startip">指定搜尋的起始區網網段 IP 位址</param>
		/// <param name="endip">指定搜尋的結束區網網段 IP 位址</param>
		/// <param name="devicesearchcallback">搜尋設備的回呼函式，此參數若為空，則立即回傳並不啟動搜尋活動。</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊</param>
		/// <param name="waittime"> 搜尋的等待時間。（等待搜尋結果的回應）</param>
		/// <param name="sdktype">搜尋設備的類型，預設為全部類型</param>
        /// <param name="localip">搜尋設備的區域網路位址。</param>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_SearchDeviceByIP (string startip,string endip,fDeviceSearchCallback devicesearchcallback, IntPtr userdata,int waittime,int sdktype = -1, string localip = "");

		/// <summary>
		/// 停止搜尋區網內設備
		/// </summary>
		/// <param name="searchhandle">搜尋設備的控制代碼。</param>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void DSDK_StopSearchDevice (IntPtr searchhandle);

		/// <summary>
		/// 根據設備ID取得影像來源設備控制代碼。
		/// </summary>
		/// <param name="deviceid">影像來源設備ID。</param>
		/// <returns>成功則傳回設備控制代碼，失敗傳回為 NULL</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_GetDeviceHandleByID (int deviceid);


		/// <summary>
		/// 取消所有已連線的設備。
		/// </summary>
		/// <returns>成功回傳DSDK目前已連線的設備數量，失敗回傳為 -1</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern int DSDK_DeleteAllDeviceHandle ();

		/// <summary>
		/// 根據指定的時間範圍和檔名，進行影像來源設備通道內的錄影影像下載，並儲存成 AVI 檔。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="channel">影像來源通道號碼，1~N。</param>
		/// <param name="width">輸出的影像寬度。</param>
		/// <param name="height">輸出的影像高度。</param>
		/// <param name="starttime">設備檔案的起始時間。</param>
		/// <param name="endtime">設備檔案的結束時間。</param>
		/// <param name="directory">下載檔(如：AVI)的存檔路徑。</param>
		/// <param name="downloadavicallback">下載回呼函式，通知檔案下載的狀態，詳情請參考 downloadavicallback 。</param>
		/// <returns>成功回傳下載控制碼，失敗回傳 INVALID_HANDLE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDownloadAVIByTime (IntPtr devicehandle,int channel,int width,int height, ref SYSTEMTIME starttime, ref SYSTEMTIME endtime, string directory, fDownloadAviCallback downloadavicallback);

		/// <summary>
		/// 中斷 AVI 轉檔。
		/// </summary>
		/// <param name="downloadhandle">下載控制碼</param>
		/// 如果先前嘗試或嘗試建立影像來源設備控制代碼失敗，呼叫此方法以中斷此操作程序並釋放此控制代碼。如果您指定此次為已經中斷的下載控制碼，中斷程序將被視為成功動作
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void DSDK_StopDownloadAVI (IntPtr downloadhandle);

		/// <summary>
		/// 正在播放錄影時，播放錄影影像中的聲音。
		/// </summary>
		/// <param name="playbackhandle">播放控制碼。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_StartPlaybackAudioStream (IntPtr playbackhandle);

		/// <summary>
		/// 正在播放錄影時，停止播放錄影影像中的聲音。
		/// </summary>
		/// <param name="playbackhandle">播放控制碼</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_StopPlaybackAudioStream (IntPtr playbackhandle);

		/// <summary>
		/// 初始化聲音播放功能。
		/// </summary>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_StartPlaySound ();

		/// <summary>
		/// 播放聲音。
		/// </summary>
		/// <param name="lpData">聲音對應的緩衝區指針。</param>
		/// <param name="dwBufferLength">聲音對應的緩衝區長度。</param>
		/// <param name="nChannels">聲音通道數。</param>
		/// <param name="nBitsPerSample">聲音位寬。</param>
		/// <param name="nSamplesPerSec">聲音取樣頻率。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_WritePlaySound (IntPtr lpData,int dwBufferLength,int nChannels,int nBitsPerSample,int nSamplesPerSec);

		/// <summary>
		/// 停止播放聲音。
		/// </summary>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_StopPlaySound ();

		/// <summary>
		/// 啟動設備 AVI 轉檔。
		/// </summary>
		/// <param name="pSourceFile">設備所回傳的檔案路徑。</param>
		/// <param name="downloadavicallback">下載回呼函式，通知檔案下載的狀態，詳情請參考回呼函式下載資料回呼函式。</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_StartAviConvert (string pSourceFile,fDownloadAviCallback downloadavicallback, IntPtr userdata);

		/// <summary>
		/// 停止設備 AVI 轉檔
		/// </summary>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void DSDK_StopAviConvert ();

		/// <summary>
		/// 啟動監聽設備事件狀態。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼</param>
		/// <param name="userdata">DSDK 提供給客戶相關資訊</param>
		/// <returns>成功回傳監聽控制代碼，失敗回傳 INVALID_HANDLE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartEventNotification (IntPtr devicehandle,IntPtr userdata);

		/// <summary>
		/// 關設備事件監聽。
		/// </summary>
		/// <param name="eventhandle">DSDK_StartEventNotification 回傳的監聽控制代碼。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_StopEventNotification (IntPtr eventhandle);

		/// <summary>
		/// 透過設備ID快速取得指定設備的控制 handle，使用後的設備控制 handle 可以透過DSDK 相關功能取得相關動作。
		/// </summary>
		/// <param name="length">保留使用，無作用。</param>
		/// <param name="data">保留使用，無作用。</param>
		/// <returns>成功回傳事件資訊，失敗回傳 NULL。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_GetEventInfo (int length,IntPtr data);


		/// <summary>
		/// 設定通知回呼，不透過設備事件監聽的回呼通知。
		/// </summary>
		/// <param name="notifycallback">所需的通知回呼函式。</param>
		/// <param name="userdata">所傳遞的裝置控制項 Handle，回呼動作的連結索引，例如傳入 DSDK 設備的 HANDLE。</param>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern void DSDK_SetNotifyCallback (fNotifyCallback notifycallback,IntPtr userdata);

		/// <summary>
		/// 取得影像來源設備時間作為同步基礎。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="time">設備內部目前時間。</param>
		/// <returns>成功回傳 SDKRESULT_SUCCESS，失敗回傳「設備 SDK 基本結果的列舉」不等於 0 的結果。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern ENUM_DSDKRESULT DSDK_GetDeviceTime (IntPtr devicehandle, ref SYSTEMTIME time);

		/// <summary>
		/// 設定影像來源設備時間作為同步基礎。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="time">設備內部目前時間。</param>
		/// <returns>成功回傳 SDKRESULT_SUCCESS，失敗回傳「設備 SDK 基本結果的列舉」不等於 0 的結果。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern ENUM_DSDKRESULT DSDK_SetDeviceTime (IntPtr devicehandle, ref SYSTEMTIME time);

		/// <summary>
		/// 重新起動影像來源設備，此設備的連線將隨著影像來源設備的重啟而中斷。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <returns>成功回傳 SDKRESULT_SUCCESS，失敗回傳「設備 SDK 基本結果的列舉」不等於 0 的結果。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern ENUM_DSDKRESULT DSDK_RebootDevice (IntPtr devicehandle);

		/// <summary>
		/// 關閉影像來源設備電源。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <returns>成功回傳 SDKRESULT_SUCCESS，失敗回傳「設備 SDK 基本結果的列舉」不等於 0 的結果。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern ENUM_DSDKRESULT DSDK_ShutdownDevice (IntPtr devicehandle);

        /// <summary>
        /// 連結影像來源設備通道，並顯示即時影像於指定的顯示控制 Handle 上。若是顯示指定的 Handle 則影像輸出固定以 RGB32 色彩空間格式輸出，若是DSDK 轉換為 BMP 則為原始影像串流。
        /// </summary>
        /// <param name="devicehandle">影像來源設備控制代碼。</param>
        /// <param name="channel">影像來源通道號碼，1~N。</param>
        /// <param name="subtype">影像來源串流號碼，1~N。</param>
        /// <param name="pixelformat">輸出的解碼影像格式。</param>
        /// <param name="displayhandle">顯示控制 Handle，若傳入為 NULL則指定輸出影像為 BMP 並回傳。</param>
        /// <param name="userdata">DSDK 提供給客戶相關資訊給指定此影像串流的通道的識別碼。</param>
        /// <returns>串流、影像來源設備成功回傳串流控制代碼，失敗回傳 INVALID_HANDLE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDisplayStream (IntPtr devicehandle,int channel,int subtype,int pixelformat,long displayhandle ,IntPtr userdata);


		/// <summary>
		/// 執行云台攝影機的操控命令。
		/// </summary>
		/// <param name="devicehandle">影像來源設備控制代碼。</param>
		/// <param name="channel">影像來源通道號碼，1~N。</param>
		/// <param name="command">浮動視窗指向在EPTZ_COMAND下。</param>
		/// <param name="action">Ex:Tilt up, data1=0。</param>
		/// <param name="speed">Ex:Tilt up, data2=5。</param>
		/// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool DSDK_RequestPTZCommand (IntPtr devicehandle, int channel, int command, int action = 0, int speed = 5);

		/// <summary>
		/// 抓取即時影像或錄影檔影像的畫面截取。
		/// </summary>
		/// <param name="streamhandle">串流控制代碼。</param>
		/// <param name="filename">輸出影像的檔名，需指定副檔名，否則不會輸出。</param>
		/// <returns>成功回傳 SDKRESULT_SUCCESS，失敗回傳「設備 SDK 基本結果的列舉」不等於 0 的結果。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern ENUM_DSDKRESULT DSDK_CatchSnapshot (IntPtr streamhandle, string filename);

        /// <summary>
        /// 根據指定的時間查詢影像來源設備內的影像列表。
        /// </summary>
        /// <param name="devicehandle">影像來源設備控制代碼。</param>
        /// <param name="channel">影像來源通道號碼，1~N。</param>
        /// <param name="starttime">設備檔案的起始時間。</param>
        /// <param name="endtime">設備檔案的結束時間。</param>
        /// <param name="recordedfilelist"> 取得影像檔的資訊列表。</param>
        /// <param name="subtype">影像來源通道串流號碼，1~N。</param>
        /// <returns>成功回傳 TRUE，失敗回傳 FALSE。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern ENUM_DSDKRESULT DSDK_QueryRecordFilesByTime (IntPtr devicehandle, int channel, ref SYSTEMTIME starttime, ref SYSTEMTIME endtime, int subtype, ref ST_RECORDEDFILELIST recordedfilelist);

		/// <summary>
		/// 設定目前所有已連現成功設備內建立的設備時間的同步資訊。
		/// </summary>
		/// <returns>成功回傳 SDKRESULT_SUCCESS，失敗回傳「設備 SDK 基本結果的列舉」不等於 0 的結果。</returns>
		[DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern ENUM_DSDKRESULT DSDK_SetAllDeviceTime ();


        /// <summary>
        /// 根據指定的時間範圍，開始播放影像來源設備通道內的錄影影像串流，檔案播放通道號碼固定為 1 。播放的結果傳遞到指定的顯示Handle，使該Handle直接做顯示，若該Handle未提供則解碼輸出到播放輸出回呼，影像輸出固定以 RGB32 色彩空間格式，若是顯示指定的 Handle 則影像輸出固定以 RGB32 色彩空間格式輸出，若是DSDK 轉換為 BMP 則為原始影像串流。
        /// </summary>
        /// <param name="devicehandle">影像來源設備控制代碼。</param>	
        /// <param name="channel">影像來源通道號碼，1~N。</param>
        /// <param name="subtype">影像來源通道串流號碼，1~N。</param>
        /// <param name="starttime">設備檔案的起始時間。</param>
        /// <param name="endtime">設備檔案的結束時間。</param>
        /// <param name="pixelformat">輸出的解碼影像格式。</param>
        /// <param name="displayhandle">播放結果的顯示Handle，若為 NULL 者，則轉為 BMP 影像串流，並且列入 「OnPlaybackCallback」 回傳。</param>
        /// <param name="userdata">DSDK 提供給客戶相關資訊給指定此影像串流的通道的識別碼。</param>
        /// <returns>播放、串流與設備成功回傳串流控制代碼，失敗回傳 INVALID_HANDLE。</returns>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr DSDK_StartDisplayPlaybackStreamByTimeEx (IntPtr devicehandle,int channel,int subtype,ref SYSTEMTIME starttime, ref SYSTEMTIME endtime, int pixelformat, IntPtr userdata,long displayhandle);
	}
}
