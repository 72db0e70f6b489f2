/*
 * Wraps a native device SDK so callers can open, control and close live, playback, download and
 * event sessions on cameras and recorders, each identified by an integer id. Each open method
 * creates a device handle, starts a stream or a notification, and stores every resulting handle in
 * one dictionary entry keyed by that id. The same id is cast to IntPtr and handed to the SDK as
 * userdata, so the native callbacks can cast it back and find the entry again. Initialize must run
 * first because it builds and registers the callback delegates that the SDK and the download calls
 * rely on. The callbacks turn frames, device events and download progress into managed events, and
 * Close, CloseAll or Uninitialize release the handles in a fixed order before removing entries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.IO;
namespace DorreBex.Common
{
    /// <summary>
    /// Its only state is the session dictionary, the per-id download file counters and the callback
    /// delegates. Dispose is empty, so native handles are released only through Close, CloseAll or
    /// Uninitialize.
    /// </summary>
    public class JalveVanDeviceSDKManager : IDisposable
    {
        // for Live
        public delegate void StreamDataEventHandler(StreamDataEventArgs e);
        /// <summary>
        /// Raised from LiveCallback for every live callback of every open id, synchronously inside
        /// that callback, so a slow handler holds up the SDK call that delivered the frame.
        /// </summary>
        public event StreamDataEventHandler LivStreamDataEventHandler;
        // for playback
        public event StreamDataEventHandler PlaybackStreamDataEventHandler;

        // for Live
        public delegate void StreamDataEventHandlerEx(int id, StreamDataEventArgs e);
        /// <summary>
        /// Each Ex event is raised right after its plain counterpart with the same
        /// StreamDataEventArgs object plus the id. For playback this is the only way a handler
        /// learns the id, because PlaybackCallback does not fill arg.ID.
        /// </summary>
        public event StreamDataEventHandlerEx LivStreamDataEventHandlerEx;
        // for playback
        public event StreamDataEventHandlerEx PlaybackStreamDataEventHandlerEx;
        /// <summary>
        /// Raised for device events decoded in EventCallback and also for the reconnect events that
        /// NotifyCallback builds itself.
        /// </summary>
        public delegate void DeviceEventDataHandler(DorreBex.Data.EventData e);
        public event DeviceEventDataHandler EventDataHandler;
        /// <summary>
        /// Receives progress from both DownloadCallback and DownloadAviCallback. Both return early
        /// when no handler is attached, so progress that arrives then is not reported and, for the
        /// file-count protocol, not counted either.
        /// </summary>
        public delegate void DownloadDataEventHandler(int id, DownloadDataEventArgs e);
        public event DownloadDataEventHandler DownloadStreamDataEventHandler;

        #region for Live and Playback
        /// <summary>
        /// One entry per caller id holds the device handle plus whichever live, playback, download
        /// or event handles that session started. Add, Remove and TryGetValue run under a lock on
        /// this dictionary, because the SDK callbacks read it through GetData while callers open
        /// and close sessions.
        /// </summary>
        private Dictionary<int, StreamHandleData> m_dicStreamHandleData = new Dictionary<int, StreamHandleData>();
        /// <summary>
        /// Returned through the out parameters of the public methods. NO_ERROR together with a
        /// false result is possible, for example when an id is missing in OpenInstantPlayback or
        /// when an exception is swallowed.
        /// </summary>
        public enum ENUM_ERRORDEFINE
        {
            NO_ERROR,
            DUPLICATE_ID,
            INVALID_ID,
            INVALID_STREAMHANDLE,
            FAIL_TO_CONNECT,
            FAIL_TO_GET_STREAM,
            NO_DATA_FOUND,
            UNKNWON,
            FUNCTION_FAIL,
        }
        /// <summary>
        /// Create DeviceHandle
        /// </summary>
        /// <param name="id">Camera/Recoder id</param>
        /// <param name="simpledevicetype">Device Type = ?</param>
        /// <param name="protocoltype">ENUM_PROTCOCOLTYPE</param>
        /// <param name="address"></param>
        /// <param name="port1"></param>
        /// <param name="port2"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private IntPtr CreateDeviceHandle(int id, int simpledevicetype, int protocoltype, string address, int port1, int port2, string username, string password, out ENUM_ERRORDEFINE error)
        {
            // The error can be overwritten twice. An exception sets UNKNWON, but the handle then
            // stays zero, so the check below replaces it with FAIL_TO_CONNECT; a thrown exception
            // therefore reaches the caller as FAIL_TO_CONNECT.
            error = ENUM_ERRORDEFINE.NO_ERROR;
            IntPtr devicehandle = IntPtr.Zero;
            try
            {
                // Either a P2P protocol type or a P2P device type selects this branch. It ignores
                // protocoltype and passes a fixed SDK type plus fixed relay host, port and key
                // arguments. Every other combination passes protocoltype straight through as the
                // SDK type, with empty relay settings.
                if (protocoltype == (int)ENUM_SDKTYPE.SDKTYPE_DAHUAP2P || simpledevicetype == (int)ENUM_SIMPLE_DEVICETYPE.P2P)
                    devicehandle = LibDeviceSDK.DSDK_CreateDeviceHandleW(
                            ENUM_SDKTYPE.SDKTYPE_DAHUASDK,
                            id,
                            address,
                            (uint)port1,
                            (uint)port2,
                            username,
                            password,
                            0,
                            "p2p.example",
                            8800,
                            "P2P_SERVICE_KEY"
                            );
                else
                {
                    devicehandle = LibDeviceSDK.DSDK_CreateDeviceHandleW((ENUM_SDKTYPE)protocoltype, id, address, (uint)port1, (uint)port2, username, password, 0, "", 0, "");
                }
            }
            catch (Exception ex)
            {
                error = ENUM_ERRORDEFINE.UNKNWON;
                Console.WriteLine("[Exceptiion] CreateDeviceHandle : {0}", ex.Message);
            }
            // A zero handle is the only failure signal the callers test. Open, OpenEx, OpenEvent,
            // OpenPlayback and OpenDownload all return false as soon as they see it.
            if (devicehandle == IntPtr.Zero)
            {
                error = ENUM_ERRORDEFINE.FAIL_TO_CONNECT;
            }
            return devicehandle;
        }
        /// <summary>
        /// Callers stop every stream and notification that belongs to a device before deleting its
        /// handle. Close follows that order, and the open methods delete the handle when their
        /// stream fails to start.
        /// </summary>
        private void DeleteDeviceHandle(IntPtr devicehandle)
        {
            LibDeviceSDK.DSDK_DeleteDeviceHandle(devicehandle);
        }

        /// <summary>
        /// Returns the new stream handle, or zero with error set: INVALID_ID when the device handle
        /// is zero, FAIL_TO_GET_STREAM when the SDK returns zero. If the SDK call throws, the
        /// exception is only logged, so the caller gets a zero handle while error still reads
        /// NO_ERROR.
        /// </summary>
        private IntPtr StartLiveStream(IntPtr devicehandle, int channel, int subtype, int outputformat, long displayhandle, IntPtr userdata, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            IntPtr streamhandle = IntPtr.Zero;
            if (devicehandle == IntPtr.Zero)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return streamhandle;
            }
            try
            {
                // A positive display handle selects the SDK's display-stream call, which is passed
                // that handle. Zero or a negative value selects the decode-stream call. Both calls
                // receive userdata, which carries the id that LiveCallback needs.
                if (displayhandle > 0)
                    streamhandle = LibDeviceSDK.DSDK_StartDisplayStream(devicehandle, channel, subtype, outputformat, displayhandle, userdata);
                else
                    streamhandle = LibDeviceSDK.DSDK_StartDecodeStream(devicehandle, channel, subtype, outputformat, userdata);
                if (streamhandle == IntPtr.Zero)
                {
                    error = ENUM_ERRORDEFINE.FAIL_TO_GET_STREAM;
                    return streamhandle;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("StartLiveStreamEx Exception!! {0}", e.Message);
            }
            return streamhandle;
        }
        /// <summary>
        /// A zero handle is ignored, so Close and ChangeLiveStreamType can call this on entries
        /// whose live stream never started, such as event-only sessions.
        /// </summary>
        private void StopLiveStream(IntPtr streamhandle)
        {
            if (streamhandle == IntPtr.Zero)
                return;
            LibDeviceSDK.DSDK_StopStream(streamhandle);
        }
        /// <summary>
        /// Works out the requested time window, starts a display playback over it, and returns the
        /// handle together with the window actually used through starttime and endtime. Those are
        /// the values later stored in PlaybackStreamData and read back by GetPlaybackTimeRange,
        /// Seek and StartDownload.
        /// </summary>
        private IntPtr StartPlaybackStream(IntPtr devicehandle, int channel, int streamtype, DateTime? firsttime, DateTime? lasttime, IntPtr userdata, long displayhandle, out DateTime starttime, out DateTime endtime, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            // With no lasttime the window ends 10 seconds in the future and spans 30 seconds.
            // Called at 12:00:00, it runs from 11:59:40 to 12:00:10.
            if (lasttime == null)
            {
                endtime = DateTime.Now;
                endtime = endtime.AddSeconds(10);
                starttime = endtime.AddSeconds(-30);
            }
            else
            {
                endtime = (DateTime)lasttime;
                // firsttime is honoured only when lasttime is also given. Otherwise the start is
                // 30 seconds before the end: a lasttime of 08:00:00 with no firsttime gives
                // 07:59:30 to 08:00:00.
                if (firsttime == null)
                {
                    starttime = endtime.AddSeconds(-30);
                }
                else
                {
                    starttime = (DateTime)firsttime;
                }
            }
            // The SDK takes the Win32-style SYSTEMTIME layout, passed by ref. Here the conversion
            // goes through Utils, while StartDownload uses this class's own ConvertToSystemTime.
            SYSTEMTIME st_start = Utils.ConvertDateTimeToSystemTime(starttime);
            SYSTEMTIME st_end = Utils.ConvertDateTimeToSystemTime(endtime);
            // The display playback call is always used, even when displayhandle is 0;
            // OpenInstantPlayback passes 0. The id travels as userdata so PlaybackCallback can
            // find the entry.
            IntPtr streamhandle = LibDeviceSDK.DSDK_StartDisplayPlaybackStreamByTimeEx(devicehandle, channel, streamtype, ref st_start, ref st_end, 0, userdata, displayhandle);
            if (streamhandle == IntPtr.Zero)
            {
                // The SDK's last error tells an empty time range apart from other failures. Only
                // that single code becomes NO_DATA_FOUND; every other failure becomes
                // FAIL_TO_GET_STREAM.
                uint lasterror = LibDeviceSDK.DSDK_GetSDKLastError(devicehandle);
                if (lasterror == LibDeviceSDK.CONST_DAHUAERROR_NO_DATA)
                {
                    error = ENUM_ERRORDEFINE.NO_DATA_FOUND;
                    return streamhandle;
                }
                error = ENUM_ERRORDEFINE.FAIL_TO_GET_STREAM;
            }
            return streamhandle;
        }
        /// <summary>
        /// Stops a stream started by StartPlaybackStream. Close and CloseInstantPlayback call it
        /// before the related data is dropped.
        /// </summary>
        private void StopPlaybackStream(IntPtr playbackhandle)
        {
            LibDeviceSDK.DSDK_StopPlaybackStream(playbackhandle);
        }
        /// <summary>
        /// Stops a handle returned by the SDK's download call. StopDownload calls the SDK directly
        /// instead, while Close goes through this helper.
        /// </summary>
        private void StopDownloadStream(IntPtr playbackhandle)
        {
            LibDeviceSDK.DSDK_StopDownloadStream(playbackhandle);
        }
        /// <summary>
        /// Usage for 
        /// 1. Camera Live Streaming
        /// 2. NVR Live Streaming
        /// 3. NVR Playback Streaming
        /// </summary>
        /// <param name="id">camera/recorder id</param>
        /// <param name="simpledevicetype">PTZ or dome</param>
        /// <param name="protocoltype"></param>
        /// <param name="address"></param>
        /// <param name="port1"></param>
        /// <param name="port2"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="channel"></param>
        /// <param name="subtype"></param>
        /// <param name="outputformat"></param>
        /// <param name="displayhandle"></param>
        /// <param name="writeinmemory"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool Open(int id, int simpledevicetype, int protocoltype, string address, int port1, int port2, string username, string password, int channel, int subtype, out ENUM_ERRORDEFINE error, int outputformat = 0, long displayhandle = 0, bool writeinmemory = false)
        {
            // The duplicate check comes first, so an existing session keeps its handles and a
            // rejected call creates nothing native.
            error = ENUM_ERRORDEFINE.NO_ERROR;
            if (m_dicStreamHandleData.ContainsKey(id))
            {
                error = ENUM_ERRORDEFINE.DUPLICATE_ID;
                return false;
            }
            // Whatever error CreateDeviceHandle reports, usually FAIL_TO_CONNECT, is passed
            // straight out to the caller.
            IntPtr devicehandle = CreateDeviceHandle(id, simpledevicetype, protocoltype, address, port1, port2, username, password, out error);
            if (devicehandle == IntPtr.Zero)
            {
                return false;
            }
            // The id round-trips as userdata: it is cast to IntPtr here and back to int in
            // LiveCallback, which then looks the entry up with GetData.
            IntPtr streamhandle = StartLiveStream(devicehandle, channel: channel, subtype: subtype, outputformat: outputformat, displayhandle: displayhandle, userdata: (IntPtr)id, error: out error);
            if (streamhandle != IntPtr.Zero)
            {
                IntPtr sharememoryHandle = IntPtr.Zero;
                // Shared memory is set up only after the stream has started, and is keyed by id
                // and channel. If the create call returns zero, the entry is still added, and
                // LiveCallback skips the memory write because it checks the handle.
                if (writeinmemory == true)
                {
                    sharememoryHandle = LibShareMemory.SM_CreateShareMemoryHandle((uint)id, (uint)channel, 0);
                }
                // Connection data is stored so that ChangeLiveStreamType, OpenInstantPlayback,
                // RequestPtzControl and the callbacks can reuse the channel and address without
                // the caller passing them again.
                StreamHandleData sdata = new StreamHandleData()
                {
                    ID = id,
                    DeviceHandle = devicehandle,
                    LiveStreamData = new LiveStreamData()
                    {
                        StreamHandle = streamhandle,
                        GotFirstImage = false, // capture next the first image of this stream
                        StreamType = subtype,
                        PixelFormat = outputformat,
                        WriteInMemory = writeinmemory,
                        DisplayHandle = displayhandle,
                        ShareMemoryHandle = sharememoryHandle
                    },
                    StreamConnectionData = new StreamConnectionData()
                    {
                        SimpleDeviceType = simpledevicetype,
                        ProtocolType = protocoltype,
                        Address = address,
                        Port1 = port1,
                        Port2 = port2,
                        UserName = username,
                        Password = password,
                        Channel = channel,
                    },
                    PlaybackStreamData = null, // for playback
                };
                // Dictionary.Add throws on an existing key; the ContainsKey check at the top of
                // the method returns DUPLICATE_ID before this point is reached for a known id.
                lock (m_dicStreamHandleData)
                    m_dicStreamHandleData.Add(id, sdata);
                return true;
            }
            // Reached only when the stream failed to start. The device handle is deleted and no
            // entry is added, so the id stays free for another attempt.
            DeleteDeviceHandle(devicehandle);
            return false;
        }
        /// <summary>
        /// True for every kind of entry, including event-only, playback and download sessions, not
        /// only for live streams.
        /// </summary>
        public bool IsOpen(int id)
        {
            return m_dicStreamHandleData.ContainsKey(id);
        }
        /// <summary>
        /// Follows the same steps as Open but stores no PixelFormat, DisplayHandle, WriteInMemory
        /// or shared memory handle. ChangeLiveStreamType later restarts the stream with whatever
        /// those fields hold. Exceptions are swallowed and turned into a false result.
        /// </summary>
        public bool OpenEx(int id, int simpledevicetype, int protocoltype, string address, int port1, int port2, string username, string password, int channel, int subtype, long displayhandle, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            try
            {
                if (m_dicStreamHandleData.ContainsKey(id))
                {
                    error = ENUM_ERRORDEFINE.DUPLICATE_ID;
                    return false;
                }
                IntPtr devicehandle = CreateDeviceHandle(id, simpledevicetype, protocoltype, address, port1, port2, username, password, out error);
                if (devicehandle == IntPtr.Zero)
                {
                    return false;
                }
                // Always requests output format 0 and does not offer the shared-memory option that
                // Open has.
                IntPtr streamhandle = StartLiveStream(devicehandle, channel: channel, subtype: subtype, outputformat: 0, displayhandle: displayhandle, userdata: (IntPtr)id, error: out error);
                if (streamhandle != IntPtr.Zero)
                {
                    StreamHandleData sdata = new StreamHandleData()
                    {
                        ID = id,
                        DeviceHandle = devicehandle,
                        LiveStreamData = new LiveStreamData()
                        {
                            StreamHandle = streamhandle,
                            GotFirstImage = false,
                            StreamType = subtype
                        },
                        StreamConnectionData = new StreamConnectionData()
                        {
                            SimpleDeviceType = simpledevicetype,
                            ProtocolType = protocoltype,
                            Address = address,
                            Port1 = port1,
                            Port2 = port2,
                            UserName = username,
                            Password = password,
                            Channel = channel,
                        },
                        PlaybackStreamData = null,
                    };
                    lock (m_dicStreamHandleData)
                        m_dicStreamHandleData.Add(id, sdata);
                    return true;
                }
                // Reached when the stream failed to start; the device handle is released so no
                // native handle outlives the failed call.
                DeleteDeviceHandle(devicehandle);

            }
            catch
            {

            }
            // Reached after a failed stream start or after any exception. Because exceptions are
            // swallowed, error may still read NO_ERROR here.
            return false;
        }
        /// <summary>
        /// Usage for 
        /// 1. Camera Live Streaming
        /// 2. NVR Live Streaming
        /// </summary>
        /// <param name="id"></param>
        public void Close(int id)
        {
            // Returns at once when nothing is open. An unknown id also returns without doing
            // anything, so Close is harmless to call twice.
            if (m_dicStreamHandleData.Count == 0)
                return;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
                return;
            // Teardown order: event notification, any instant playback, live stream with its
            // shared memory, download, and finally the device handle that all of them were opened
            // on.
            if (sdata.DeviceHandle != IntPtr.Zero)
            {
                // Set only by OpenEvent. The handle is zeroed after stopping so that nothing later
                // in the method sees it again.
                if (sdata.EventHandle != IntPtr.Zero)
                {
                    LibDeviceSDK.DSDK_StopEventNotification(sdata.EventHandle);
                    sdata.EventHandle = IntPtr.Zero;
                }
                // For live
                CloseInstantPlayback(id);
                // The live stream is stopped first and its shared memory handle released after,
                // the reverse of the order in which Open created them.
                if (sdata.LiveStreamData != null && sdata.LiveStreamData.StreamHandle != IntPtr.Zero)
                {
                    StopLiveStream(sdata.LiveStreamData.StreamHandle);
                    if (sdata.LiveStreamData.ShareMemoryHandle != IntPtr.Zero)
                    {
                        LibShareMemory.SM_ReleaseShareMemoryHandle(sdata.LiveStreamData.ShareMemoryHandle);
                    }
                    // Both handles are zeroed, so a second pass over the same LiveStreamData finds
                    // nothing to stop or release.
                    sdata.LiveStreamData.StreamHandle = sdata.LiveStreamData.ShareMemoryHandle = IntPtr.Zero;
                }
                // For playback
                if (sdata.PlaybackStreamData != null && sdata.PlaybackStreamData.StreamHandle != IntPtr.Zero)
                {
                    StopPlaybackStream(sdata.PlaybackStreamData.StreamHandle);
                    sdata.PlaybackStreamData.StreamHandle = IntPtr.Zero;
                }
                // For download
                if (sdata.DownloadStreamData != null && sdata.DownloadStreamData.StreamHandle != IntPtr.Zero)
                {
                    // A download started by OpenDownload or StartDownload is stopped before its
                    // device handle is deleted.
                    StopDownloadStream(sdata.DownloadStreamData.StreamHandle);
                    sdata.DownloadStreamData.StreamHandle = IntPtr.Zero;
                }
                // release devicehandle
                DeleteDeviceHandle(sdata.DeviceHandle);
                // Zeroed so that any code still holding this StreamHandleData, for example from
                // GetCurrentStreaming, sees that the device is gone.
                sdata.DeviceHandle = IntPtr.Zero;
            }
            // The entry is removed even when DeviceHandle was already zero, so once GetData has
            // found the id, Close always forgets it.
            lock (m_dicStreamHandleData)
                m_dicStreamHandleData.Remove(id);
        }
        /// <summary>
        /// Keeps closing the first key until GetFirstKey reports -1 for an empty dictionary. A
        /// first key of zero or below also ends the loop, which leaves that entry and any after it
        /// open.
        /// </summary>
        public void CloseAll()
        {
            if (m_dicStreamHandleData.Count == 0)
                return;
            while (true)
            {
                int id = GetFirstKey();
                if (id <= 0) break;
                Close(id);
            }
        }
        /// <summary>
        /// Opens a session that receives only device events, with no stream. The entry carries the
        /// event handle and an empty LiveStreamData, and Close stops the notification before
        /// deleting the device.
        /// </summary>
        public bool OpenEvent(int id, int simpledevicetype, int protocoltype, string address, int port1, int port2, string username, string password, int channel, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            if (m_dicStreamHandleData.ContainsKey(id))
            {
                error = ENUM_ERRORDEFINE.DUPLICATE_ID;
                return false;
            }
            IntPtr devicehandle = CreateDeviceHandle(id, simpledevicetype, protocoltype, address, port1, port2, username, password, out error);
            if (devicehandle == IntPtr.Zero)
            {
                return false;
            }
            // The id is passed as userdata so that EventCallback can cast it back and find this
            // entry.
            IntPtr eventhandle = LibDeviceSDK.DSDK_StartEventNotification(devicehandle, (IntPtr)id);
            if (eventhandle != IntPtr.Zero)
            {
                StreamHandleData sdata = new StreamHandleData()
                {
                    ID = id,
                    DeviceHandle = devicehandle,
                    EventHandle = eventhandle,
                    LiveStreamData = new LiveStreamData()
                    {
                        StreamHandle = IntPtr.Zero,
                        GotFirstImage = false, // capture next the first image of this stream
                    },
                    StreamConnectionData = new StreamConnectionData()
                    {
                        SimpleDeviceType = simpledevicetype,
                        ProtocolType = protocoltype,
                        Address = address,
                        Port1 = port1,
                        Port2 = port2,
                        UserName = username,
                        Password = password,
                        Channel = channel,
                    },
                    PlaybackStreamData = null, // for playback
                };
                lock (m_dicStreamHandleData)
                    m_dicStreamHandleData.Add(id, sdata);
                return true;
            }
            // Reached when the event notification could not be started; the device handle is
            // deleted and no entry is kept.
            DeleteDeviceHandle(devicehandle);
            return false;
        }

        /// <summary>
        /// Usage for 
        /// 1. Camera Playback Streaming
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool OpenInstantPlayback(int id, int streamtype, out DateTime starttime, out DateTime endtime, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            starttime = new DateTime();
            endtime = new DateTime();
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
                return false;
            // lasttime is now and firsttime is null, so the window is the last 30 seconds: called
            // at 10:15:00, it covers 10:14:30 to 10:15:00. A display handle of 0 is passed.
            IntPtr streamhandle = StartPlaybackStream(sdata.DeviceHandle, sdata.StreamConnectionData.Channel, streamtype, null, DateTime.Now, (IntPtr)id, 0, out starttime, out endtime, out error);
            if (streamhandle != IntPtr.Zero)
            {
                if (sdata.PlaybackStreamData == null)
                    sdata.PlaybackStreamData = new PlaybackStreamData();
                sdata.PlaybackStreamData.StreamHandle = streamhandle;
                sdata.PlaybackStreamData.StreamType = streamtype;
                sdata.PlaybackStreamData.StartTime = starttime;
                sdata.PlaybackStreamData.EndTime = endtime;
                sdata.PlaybackStreamData.GotFirstImage = false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Creates a dedicated device and entry for one playback, with LiveStreamData left null.
        /// Null request times follow StartPlaybackStream's rules; the window actually used is
        /// returned and stored.
        /// </summary>
        public bool OpenPlayback(int id, int simpledevicetype, int protocoltype, string address, int port1, int port2, string username, string password, int channel, int subtype, long displayhandle, DateTime? requeststarttime, DateTime? requestendtime, out DateTime starttime, out DateTime endtime, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            starttime = new DateTime();
            endtime = new DateTime();
            try
            {
                if (m_dicStreamHandleData.ContainsKey(id))
                {
                    error = ENUM_ERRORDEFINE.DUPLICATE_ID;
                    return false;
                }
                IntPtr devicehandle = CreateDeviceHandle(id, simpledevicetype, protocoltype, address, port1, port2, username, password, out error);
                if (devicehandle == IntPtr.Zero)
                {
                    return false;
                }

                // NO_DATA_FOUND from StartPlaybackStream passes through this call unchanged, so
                // callers can tell an empty time range apart from a connection problem.
                IntPtr streamhandle = StartPlaybackStream(devicehandle, channel, subtype, requeststarttime, requestendtime, (IntPtr)id, displayhandle, out starttime, out endtime, out error);
                if (streamhandle != IntPtr.Zero)
                {
                    StreamHandleData sdata = new StreamHandleData()
                    {
                        ID = id,
                        DeviceHandle = devicehandle,
                        PlaybackStreamData = new PlaybackStreamData()
                        {
                            StreamHandle = streamhandle,
                            StreamType = subtype,
                            DisplayHandle = displayhandle,
                            StartTime = starttime,
                            EndTime = endtime,
                            GotFirstImage = false
                        },
                        StreamConnectionData = new StreamConnectionData()
                        {
                            SimpleDeviceType = simpledevicetype,
                            ProtocolType = protocoltype,
                            Address = address,
                            Port1 = port1,
                            Port2 = port2,
                            UserName = username,
                            Password = password,
                            Channel = channel,
                        },
                        LiveStreamData = null,
                    };
                    lock (m_dicStreamHandleData)
                        m_dicStreamHandleData.Add(id, sdata);
                    return true;
                }
                // The device handle created for this playback is deleted when the stream does not
                // start; no entry is left behind.
                DeleteDeviceHandle(devicehandle);
            }
            catch
            {

            }
            return false;
        }
        /// <summary>
        /// Usage for 
        /// 1. Camera Playback Streaming
        /// </summary>
        /// <param name="id"></param>
        public void CloseInstantPlayback(int id)
        {
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
                return;
            if (sdata.PlaybackStreamData == null || sdata.PlaybackStreamData.StreamHandle == IntPtr.Zero)
                return;
            StopPlaybackStream(sdata.PlaybackStreamData.StreamHandle);
            sdata.PlaybackStreamData = null; // simply set to null
        }
        /// <summary>
        /// Usage for 
        /// 1. NVR Playback Streaming
        /// </summary>
        /// <param name="id"></param>
        public void ClosePlayback(int id)
        {
            Close(id);
        }
        /// <summary>
        /// Usage for 
        /// 1. NVR Download
        /// </summary>
        /// <param name="id"></param>
        /// <param name="simpledevicetype"></param>
        /// <param name="protocoltype"></param>
        /// <param name="address"></param>
        /// <param name="port1"></param>
        /// <param name="port2"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="channel"></param>
        /// <param name="subtype"></param>
        /// <param name="requeststarttime"></param>
        /// <param name="requestendtime"></param>
        /// <param name="directory"></param>
        /// <param name="format"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool OpenDownload(int id, int simpledevicetype, int protocoltype, string address, int port1, int port2, string username, string password, int channel, int subtype, DateTime requeststarttime, DateTime requestendtime, string directory, ENUM_DOWNLOADFORMAT format, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            try
            {
                if (m_dicStreamHandleData.ContainsKey(id))
                {
                    error = ENUM_ERRORDEFINE.DUPLICATE_ID;
                    return false;
                }
                IntPtr devicehandle = CreateDeviceHandle(id, simpledevicetype, protocoltype, address, port1, port2, username, password, out error);
                if (devicehandle == IntPtr.Zero)
                {
                    return false;
                }
                // Just create a stream data 
                StreamHandleData sdata = new StreamHandleData()
                {
                    ID = id,
                    DeviceHandle = devicehandle,
                    StreamConnectionData = new StreamConnectionData()
                    {
                        SimpleDeviceType = simpledevicetype,
                        ProtocolType = protocoltype,
                        Address = address,
                        Port1 = port1,
                        Port2 = port2,
                        UserName = username,
                        Password = password,
                        Channel = channel,
                    },
                    LiveStreamData = null,
                    PlaybackStreamData = null, // for playback
                };
                // The entry has to be registered before StartDownload runs, because StartDownload
                // finds the device handle and channel through GetData(id).
                lock (m_dicStreamHandleData)
                    m_dicStreamHandleData.Add(id, sdata);
                // start and end are both non-null here, so StartDownload uses them directly and
                // never falls back to a playback window.
                if (StartDownload(id, subtype, requeststarttime, requestendtime, directory, format, out error))
                {
                    return true;
                }
                // On failure, Close removes the entry and deletes the device handle, leaving
                // nothing native behind.
                CloseDownload(id);
            }
            catch
            {

            }
            return false;
        }
        /// <summary>
        /// Usage for 
        /// 1. NVR Download
        /// </summary>
        /// <param name="id"></param>
        public void CloseDownload(int id)
        {
            Close(id);
        }
        /// <summary>
        /// Each delegate is kept in a field so the garbage collector does not collect it while
        /// native code holds it. Live, playback and event delegates are registered with the SDK
        /// here; the download delegates are passed later on each StartDownload and AVI conversion
        /// call.
        /// </summary>
        public bool Initialize()
        {
            m_lcb = new fDecodeStreamCallback(LiveCallback);
            m_pbcb = new fDecodeStreamCallback(PlaybackCallback);
            m_ecb = new fEventCallback(EventCallback);
            m_ncb = new fNotifyCallback(NotifyCallback);
            m_dcb = new fDownloadCallback(DownloadCallback);
            m_davicb = new fDownloadAviCallback(DownloadAviCallback);
            // The notify callback is registered only after DSDK_Initialize succeeds. On failure
            // nothing is registered and false is returned.
            if (LibDeviceSDK.DSDK_Initialize(null, m_ecb, null, m_lcb, m_pbcb))
            {
                LibDeviceSDK.DSDK_SetNotifyCallback(m_ncb, IntPtr.Zero);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Closes every session first, then asks the SDK to delete any device handles that are
        /// still left, and only then shuts the SDK down.
        /// </summary>
        public void Uninitialize()
        {
            CloseAll();
            LibDeviceSDK.DSDK_DeleteAllDeviceHandle();
            LibDeviceSDK.DSDK_Uninitialize();
        }

        /// <summary>
        /// Recommended usage for HIGH/LOW stream switch between Most and Focus cells in CMS Client
        /// </summary>
        /// <param name="id"></param>
        /// <param name="streamtype"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool ChangeLiveStreamType(int id, int streamtype, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            if (m_dicStreamHandleData.Count == 0)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return false;
            }
            StreamHandleData sdata = GetData(id);
            if (sdata == null || sdata.DeviceHandle == IntPtr.Zero)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return false;
            }
            // When the requested type is already running, true is returned and the stream is left
            // untouched.
            if (sdata.LiveStreamData.StreamType == streamtype)
                return true;
            // The old stream is stopped before the new one starts. Switching from type 0 to type 1
            // therefore leaves a short gap with no frames, and GotFirstImage is reset below so the
            // first frame of type 1 is flagged again.
            StopLiveStream(sdata.LiveStreamData.StreamHandle);
            sdata.LiveStreamData.StreamHandle = StartLiveStream(sdata.DeviceHandle, channel: sdata.StreamConnectionData.Channel, subtype: streamtype, outputformat: sdata.LiveStreamData.PixelFormat, displayhandle: sdata.LiveStreamData.DisplayHandle, userdata: (IntPtr)(id), error: out error);
            // On failure StreamHandle is left at zero and StreamType keeps its old value; error
            // holds the reason given by StartLiveStream.
            if (sdata.LiveStreamData.StreamHandle == IntPtr.Zero)
            {
                return false;
            }
            sdata.LiveStreamData.StreamType = streamtype;
            sdata.LiveStreamData.GotFirstImage = false; // capture next the first image of this stream 
            return true;
        }
        /// <summary>
        /// Usage for 
        /// 1. Playback
        /// </summary>
        /// <param name="id"></param>
        public bool GetPlaybackTimeRange(int id, out DateTime starttime, out DateTime endtime, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            starttime = new DateTime();
            endtime = new DateTime();
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return false;
            }
            if (sdata.PlaybackStreamData == null || sdata.PlaybackStreamData.StreamHandle == IntPtr.Zero)
            {
                error = ENUM_ERRORDEFINE.INVALID_STREAMHANDLE;
                return false;
            }
            starttime = sdata.PlaybackStreamData.StartTime;
            endtime = sdata.PlaybackStreamData.EndTime;
            return true;
        }
        /// <summary>
        /// Usage for 
        /// 1. Playback
        /// </summary>
        /// <param name="id"></param>
        /// <param name="play"></param>
        /// <param name="error"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public bool Play(int id, bool play, out ENUM_ERRORDEFINE error, int direction = 0)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return false;
            }
            if (sdata.PlaybackStreamData == null || sdata.PlaybackStreamData.StreamHandle == IntPtr.Zero)
            {
                error = ENUM_ERRORDEFINE.INVALID_STREAMHANDLE;
                return false;
            }
            if (play)
                return LibDeviceSDK.DSDK_PlayPlaybackStream(sdata.PlaybackStreamData.StreamHandle, direction);
            else
                return LibDeviceSDK.DSDK_PausePlaybackStream(sdata.PlaybackStreamData.StreamHandle);

        }
        /// <summary>
        /// Usage for 
        /// 1. Playback
        /// </summary>
        /// <param name="id"></param>
        /// <param name="error"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public bool OneFrame(int id, out ENUM_ERRORDEFINE error, int direction = 0)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return false;
            }
            if (sdata.PlaybackStreamData == null || sdata.PlaybackStreamData.StreamHandle == IntPtr.Zero)
            {
                error = ENUM_ERRORDEFINE.INVALID_STREAMHANDLE;
                return false;
            }
            if (direction >= 0)
                return LibDeviceSDK.DSDK_GetNextFrame(sdata.PlaybackStreamData.StreamHandle);
            else if (direction < 0)
                return LibDeviceSDK.DSDK_GetPreviousFrame(sdata.PlaybackStreamData.StreamHandle);
            return false;
        }
        /// <summary>
        /// Usage for 
        /// 1. Playback
        /// </summary>
        /// <param name="id"></param>
        /// <param name="direction"></param>
        /// <param name="starttime"></param>
        public bool Skip(int id, int direction, DateTime starttime, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return false;
            }
            if (sdata.PlaybackStreamData == null || sdata.PlaybackStreamData.StreamHandle == IntPtr.Zero)
            {
                error = ENUM_ERRORDEFINE.INVALID_STREAMHANDLE;
                return false;
            }
            bool success = LibDeviceSDK.DSDK_SkipPlayback(sdata.PlaybackStreamData.StreamHandle, direction, starttime.Hour, starttime.Minute, starttime.Second);
            if (!success)
            {
                error = ENUM_ERRORDEFINE.FAIL_TO_GET_STREAM;
            }
            return success;
        }
        /// <summary>
        /// Usage for 
        /// 1. Playback
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ts"></param>
        public bool Seek(int id, TimeSpan ts, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return false;
            }
            if (sdata.PlaybackStreamData == null || sdata.PlaybackStreamData.StreamHandle == IntPtr.Zero)
            {
                error = ENUM_ERRORDEFINE.INVALID_STREAMHANDLE;
                return false;
            }

            bool success = LibDeviceSDK.DSDK_SeekPlaybackStream(sdata.PlaybackStreamData.StreamHandle, sdata.PlaybackStreamData.StartTime.Year, sdata.PlaybackStreamData.StartTime.Month, sdata.PlaybackStreamData.StartTime.Day, ts.Hours, ts.Minutes, ts.Seconds, sdata.PlaybackStreamData.StreamType);
            if (!success)
            {
                error = ENUM_ERRORDEFINE.FAIL_TO_GET_STREAM;
            }
            return success;
        }
        /// <summary>
        /// Usage for 
        /// 1. NVR Download
        /// NOTE : When download start, other sessions must be closed
        /// </summary>
        public bool StopDownload(int id)
        {
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
            {
                return false;
            }
            if (sdata.DownloadStreamData == null || sdata.DownloadStreamData.StreamHandle == IntPtr.Zero)
            {
                return false;
            }
            LibDeviceSDK.DSDK_StopDownloadStream(sdata.DownloadStreamData.StreamHandle);
            sdata.DownloadStreamData.StreamHandle = IntPtr.Zero;
            return true;
        }
        /// <summary>
        /// Usage for 
        /// 1. NVR Download
        /// NOTE : When download start, other sessions must be closed
        /// </summary>
        public bool StartDownload(int id, int subtype, DateTime? start, DateTime? end, string directory, ENUM_DOWNLOADFORMAT format, out ENUM_ERRORDEFINE error)
        {
            // Runs before the entry lookup, so an earlier download for this id is always stopped,
            // even if the call below then fails.
            StopDownload(id);
            error = ENUM_ERRORDEFINE.NO_ERROR;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return false;
            }
            DateTime newstart = new DateTime(), newend = new DateTime();
            // A missing bound falls back to the open playback window, and if there is no playback
            // the call fails with INVALID_STREAMHANDLE. With start given, end null, and a playback
            // window running to 09:00:00, the download runs from start to 09:00:00.
            if (start == null || end == null)
            {
                if (sdata.PlaybackStreamData == null)
                {
                    error = ENUM_ERRORDEFINE.INVALID_STREAMHANDLE;
                    return false;
                }
                newstart = sdata.PlaybackStreamData.StartTime;
                newend = sdata.PlaybackStreamData.EndTime;
            }
            if (start != null)
                newstart = (DateTime)start;
            if (end != null)
                newend = (DateTime)end;
            // Converts with this class's ConvertToSystemTime, which copies the fields one by one,
            // milliseconds included.
            SYSTEMTIME st_start = ConvertToSystemTime(newstart);
            SYSTEMTIME st_end = ConvertToSystemTime(newend);
            // subtype and format are not passed to the SDK; they are stored only so that
            // DownloadCallback can decide whether to convert to AVI. m_dcb is null unless
            // Initialize has already run.
            IntPtr streamhandle = LibDeviceSDK.DSDK_StartDownloadStreamByTime(sdata.DeviceHandle, sdata.StreamConnectionData.Channel, ref st_start, ref st_end, directory, m_dcb, (IntPtr)id);
            if (streamhandle != IntPtr.Zero)
            {
                sdata.DownloadStreamData = new DownloadStreamData()
                {
                    StreamHandle = streamhandle,
                    StartTime = newstart,
                    EndTime = newend,
                    StreamType = subtype,
                    Format = format,
                    Directory = directory
                };
                return true;
            }
            // A zero handle leaves DownloadStreamData unchanged, which still holds the handle
            // zeroed by StopDownload, if there was one.
            error = ENUM_ERRORDEFINE.FUNCTION_FAIL;
            return false;
        }
        #endregion
        #region admin usage
        /// <summary>
        /// Returns null for an unknown id. The callbacks use this to ignore data that arrives for
        /// sessions already closed.
        /// </summary>
        public StreamHandleData GetData(int id)
        {
            StreamHandleData sdata;
            lock (m_dicStreamHandleData)
            {
                if (m_dicStreamHandleData.TryGetValue(id, out sdata))
                    return sdata;
            }
            return null;
        }
        /// <summary>
        /// Returns the first key in the dictionary's enumeration order, or -1 when the dictionary
        /// is empty. CloseAll depends on that -1.
        /// </summary>
        public int GetFirstKey()
        {
            foreach (int id in m_dicStreamHandleData.Keys)
                return id;
            return -1;
        }
        #endregion
        #region the realization for
        /// <summary>
        /// the interface for ptz
        /// </summary>
        /// <param name="id"></param>
        /// <param name="command"></param>
        /// <param name="isdown"></param>
        /// <param name="speed"></param>
        /// <returns></returns>
        public bool RequestPtzControl(int id, int command, bool isdown, int speed = 5)
        {
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
                return false;
            return LibDeviceSDK.DSDK_RequestPTZCommand(sdata.DeviceHandle, sdata.StreamConnectionData.Channel, command, isdown ? (int)ENUM_PTZACTION.PRESS : (int)ENUM_PTZACTION.RELEASE, speed);
        }
        /// <summary>
        /// This will be done when this object is shutdown
        /// </summary>
        public void Dispose()
        {

        }

        /// <summary>
        /// Needs a running live stream. Event-only sessions, whose live handle is zero, and
        /// playback-only sessions, whose LiveStreamData is null, return false.
        /// </summary>
        public bool CatureSnapshot(int id, string filename)
        {
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
                return false;
            if (sdata.LiveStreamData == null || sdata.LiveStreamData.StreamHandle == IntPtr.Zero)
                return false;

            return LibDeviceSDK.DSDK_CatchSnapshot(sdata.LiveStreamData.StreamHandle, filename) == ENUM_DSDKRESULT.DSDKRESULT_SUCCESS ? true : false;
        }

        /// <summary>
        /// Same as CatureSnapshot but on the playback stream. Any SDK result other than success
        /// becomes FUNCTION_FAIL.
        /// </summary>
        public bool CaturePlaybackSnapshot(int id, string filename, out ENUM_ERRORDEFINE error)
        {
            error = ENUM_ERRORDEFINE.NO_ERROR;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
            {
                error = ENUM_ERRORDEFINE.INVALID_ID;
                return false;
            }
            if (sdata.PlaybackStreamData == null || sdata.PlaybackStreamData.StreamHandle == IntPtr.Zero)
            {
                error = ENUM_ERRORDEFINE.INVALID_STREAMHANDLE;
                return false;
            }
            ENUM_DSDKRESULT result = LibDeviceSDK.DSDK_CatchSnapshot(sdata.PlaybackStreamData.StreamHandle, filename);
            if (result != ENUM_DSDKRESULT.DSDKRESULT_SUCCESS)
                error = ENUM_ERRORDEFINE.FUNCTION_FAIL;
            return result == ENUM_DSDKRESULT.DSDKRESULT_SUCCESS;
        }
        #endregion

        #region callback function for livestreaming
        /// <summary>
        /// Held only so the delegate stays reachable while the SDK can call it.
        /// </summary>
        private fDecodeStreamCallback m_lcb;
        /// <summary>
        /// Runs for every live callback. It looks up the session by the id passed as userdata,
        /// flags the first video frame, optionally copies the frame into shared memory, and then
        /// raises both live events.
        /// </summary>
        public void LiveCallback(IntPtr streamhandle, int state, IntPtr time, int pixelformat, int width, int height, IntPtr buffer, int size, IntPtr userdata)
        {
            int id = (int)userdata;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
                return;
            StreamDataEventArgs arg = new StreamDataEventArgs()
            {
                ID = id,
                StreamHandle = streamhandle,
                Status = state,
                Time = StreamDataEventArgs.ConvertToDateTime(time),
                PixelFormat = pixelformat,
                Width = width,
                Height = height,
                Buffer = buffer,
                Size = size,
                IsFirstFrame = false,
            };
            // Only video-state callbacks update LastStreamTime and consume the first-frame flag.
            // Other states are forwarded to the handlers with IsFirstFrame false.
            if (state == (int)ENUM_STREAMSTATE.STREAMSTATE_VIDEO) // video stream
            {
                sdata.LiveStreamData.LastStreamTime = arg.Time;
                if (sdata.LiveStreamData.GotFirstImage == false)// for custom tip
                {
                    sdata.LiveStreamData.GotFirstImage = true; // set
                    arg.IsFirstFrame = true; // notify
                }
            }
            // If the client need it written in memory, do here
            if (sdata.LiveStreamData.WriteInMemory && sdata.LiveStreamData.ShareMemoryHandle != IntPtr.Zero)
            {
                // Writes a frame header into shared memory. SerialNo is read and then incremented,
                // so the first frame of a stream carries whatever value SerialNo started with, and
                // the time is copied straight from the native SYSTEMTIME pointer.
                MAPFILEINFOEX mfi =
                    new MAPFILEINFOEX()
                    {
                        nTickCount = Environment.TickCount,
                        nFlag = 0,
                        nAdditionalLength = 0,
                        nWidth = width,
                        nHeight = height,
                        nSerialNo = sdata.LiveStreamData.SerialNo++,
                        nDeviceID = sdata.ID,
                        nChannel = sdata.StreamConnectionData.Channel,
                        nStreamType = sdata.LiveStreamData.StreamType,
                        nFormat = pixelformat,
                        nLength = size,
                        stTime = (SYSTEMTIME)Marshal.PtrToStructure(time, typeof(SYSTEMTIME))
                    };
                // Wraps the counter. If SerialNo was int.MaxValue - 1, that frame carries
                // int.MaxValue - 1, the counter becomes int.MaxValue and is reset to 0, and the
                // next frame carries 0.
                if (sdata.LiveStreamData.SerialNo >= int.MaxValue)
                    sdata.LiveStreamData.SerialNo = 0;
                try
                {
                    // Write failures are only logged, so a shared-memory problem never stops the
                    // managed events below from being raised.
                    LibShareMemory.SM_WriteCurrentImageEx(sdata.LiveStreamData.ShareMemoryHandle, ref mfi, buffer, (uint)mfi.nLength, IntPtr.Zero, 0);
                }
                catch (Exception)
                {
                    Console.WriteLine("[EXCEPTION] SM_WriteCurrentImageEx");
                }
            }
            // Handlers are called after the shared-memory write, using the same arg object for
            // both events.
            if (LivStreamDataEventHandler != null)
                LivStreamDataEventHandler(arg);
            if (LivStreamDataEventHandlerEx != null)
                LivStreamDataEventHandlerEx(id, arg);
        }
        #endregion
        #region callback function for playback
        private fDecodeStreamCallback m_pbcb;
        /// <summary>
        /// Mirrors LiveCallback for playback streams, but logs every call, leaves arg.ID unset and
        /// does no shared-memory writing.
        /// </summary>
        public void PlaybackCallback(IntPtr streamhandle, int state, IntPtr time, int pixelformat, int width, int height, IntPtr buffer, int size, IntPtr userdata)
        {
            Console.WriteLine("PlaybackCallback state = {0}, w = {1}, h =  {2}, userdata = {3}", state, width, height, userdata);
            int id = (int)userdata;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
                return;
            StreamDataEventArgs arg = new StreamDataEventArgs()
            {
                StreamHandle = streamhandle,
                Status = state,
                Time = StreamDataEventArgs.ConvertToDateTime(time),
                PixelFormat = pixelformat,
                Width = width,
                Height = height,
                Buffer = buffer,
                Size = size,
                IsFirstFrame = false,
            };
            // Callbacks whose state is the video state or 13 update LastStreamTime and consume the
            // first-frame flag; every other state passes through unchanged.
            if ((state == (int)ENUM_STREAMSTATE.STREAMSTATE_VIDEO) || (state == 13))
            {
                sdata.PlaybackStreamData.LastStreamTime = arg.Time;
                if (!sdata.PlaybackStreamData.GotFirstImage)
                {
                    sdata.PlaybackStreamData.GotFirstImage = true;
                    arg.IsFirstFrame = true;
                }
            }
            if (PlaybackStreamDataEventHandler != null)
                PlaybackStreamDataEventHandler(arg);
            if (PlaybackStreamDataEventHandlerEx != null)
                PlaybackStreamDataEventHandlerEx(id, arg);
        }
        #endregion
        #region callback function for event
        private fEventCallback m_ecb;
        /// <summary>
        /// Converts a native event record into EventData for the entry whose id came in as
        /// userdata. Events for unknown ids are dropped before anything is marshalled.
        /// </summary>
        public void EventCallback(IntPtr eventhandle, int state, int datalength, IntPtr eventinfodata, IntPtr userdata)
        {
            int id = (int)userdata;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
                return;
            Console.WriteLine("EventCallback .........");
            // The structure is copied out of native memory; eventinfodata has to point to an
            // ST_EVENTINFO for as long as this call runs.
            ST_EVENTINFO event_object = (ST_EVENTINFO)Marshal.PtrToStructure(eventinfodata, typeof(ST_EVENTINFO));
            Console.WriteLine("[EVENT] {0}, {1}", event_object.eventtype, event_object.camera);
            // SiteName is filled with the device address, and the type and action strings come
            // from Data.Converter lookups.
            var e = new DorreBex.Data.EventData()
            {
                TimeString = GetTimeString(event_object.time),
                DeviceID = sdata.ID,
                CameraNo = event_object.camera,
                IOIndex = event_object.ioindex,
                SiteName = sdata.StreamConnectionData.Address,
                EventType = event_object.eventtype,
                EventTypeString = Data.Converter.GetEventTypeString(event_object.eventtype),
                EventAction = event_object.eventaction,
                EventActionString = Data.Converter.GetEventActionString(event_object.eventaction),
                EventCategory = event_object.eventcategory,
                EventCategoryString = "",
                ManufactureCode = event_object.manutacturecode,
                Description = event_object.description,
            };
            if (EventDataHandler != null)
                EventDataHandler(e);
        }
        #endregion
        #region callback function for notify to check
        private fNotifyCallback m_ncb;
        /// <summary>
        /// Only the device-reconnected state is acted on. The deviceid argument is used as the
        /// session id, which matches the id that CreateDeviceHandle passed to the SDK.
        /// </summary>
        public void NotifyCallback(int state, int deviceid, IntPtr devicehandle, IntPtr param, IntPtr userdata)
        {
            if (state == ((int)ENUM_SYSNOTIFYSTATE.NOTIFYSTATE_DEVICERECONNECTED))
            {
                StreamHandleData sdata = GetData(deviceid);
                if (sdata == null)
                    return;
                // Builds an event without native event data: time now, camera taken from the
                // stored channel, IOIndex -1, and type, action and category taken from fixed enum
                // values.
                var e = new DorreBex.Data.EventData()
                {
                    TimeString = GetCurrentTimeString(),
                    DeviceID = deviceid,
                    CameraNo = sdata.StreamConnectionData.Channel,
                    IOIndex = -1,
                    SiteName = sdata.StreamConnectionData.Address,
                    EventType = (int)(ENUM_EVENTTYPE.EVENTTYPE_RECONNECTED),
                    EventTypeString = Data.Converter.GetEventTypeString((int)(ENUM_EVENTTYPE.EVENTTYPE_RECONNECTED)),
                    EventAction = (int)(ENUM_EVENTACTION.EVENTACTION_ON),
                    EventActionString = Data.Converter.GetEventActionString((int)(ENUM_EVENTACTION.EVENTACTION_ON)),
                    EventCategory = (int)(ENUM_EVENTCATEGORY.EVENTCATEGORY_ETC),
                    EventCategoryString = "",
                    ManufactureCode = 0,
                    Description = "",
                };
                if (EventDataHandler != null)
                    EventDataHandler(e);
            }
        }

        #endregion
        #region callback function for download
        /// <summary>
        /// Passed to the SDK on each StartDownload call; the field keeps it reachable.
        /// </summary>
        private fDownloadCallback m_dcb;
        /// <summary>
        /// Passed to the AVI conversion that DownloadCallback starts; Initialize must have set it
        /// before a download in a non-original format finishes.
        /// </summary>
        private fDownloadAviCallback m_davicb;
        // Per id: [0] total file count, [1] files downloaded so far.
        private Dictionary<int, int[]> m_dicDownloadFileCount = new Dictionary<int, int[]>();
        /// <summary>
        /// Reports AVI conversion progress by percent. Only the success state sets IsDone, while
        /// the start and fail states pass through with IsDone unset.
        /// </summary>
        public void DownloadAviCallback(IntPtr downloadhandle, int downloadstate, string filename, int percent, int error, IntPtr userdata)
        {
            Console.WriteLine("DownloadAviCallback {0} {1} {2} {3} {4}", downloadstate, filename, percent, error, ((int)userdata));
            int id = (int)userdata;
            if (GetData(id) == null)
                return;
            if (DownloadStreamDataEventHandler == null)
                return;
            DownloadDataEventArgs arg = new DownloadDataEventArgs()
            {
                ID = id,
                StreamHandle = downloadhandle,
                Status = downloadstate,
                Filename = filename,
                DownloadType = DownloadDataEventArgs.ENUM_DOWNLOADTYPE.BY_PERCENT,
                DownloadFormat = ENUM_DOWNLOADFORMAT.AVI,
                Percent = percent,
            };
            switch (downloadstate)
            {
                case ((int)ENUM_DOWNLOADSTATUS.DOWNLOADSTATUS_FAIL)://92
                    break;
                case ((int)ENUM_DOWNLOADSTATUS.DOWNLOADSTATUS_START)://90
                    break;
                case ((int)ENUM_DOWNLOADSTATUS.DOWNLOADSTATUS_SUCESS)://91
                    arg.IsDone = true;
                    break;
            }
            DownloadStreamDataEventHandler(id, arg);
        }
        /// <summary>
        /// Reports download progress in one of two ways chosen by the stored protocol type:
        /// counting files for one SDK type, and counting bytes for all others. Finished byte
        /// downloads in a non-original format are then converted to AVI.
        /// </summary>
        public void DownloadCallback(IntPtr downloadhandle, int downloadstate, string filename, int totalsize, int downloadsize, IntPtr userdata)
        {
            Console.WriteLine("DownloadCallback {0} {1} {2} {3} {4}", downloadstate, filename, totalsize, downloadsize, ((int)userdata));
            int id = (int)userdata;
            StreamHandleData sdata = GetData(id);
            if (sdata == null)
                return;
            if (DownloadStreamDataEventHandler == null)
                return;
            DownloadDataEventArgs arg = new DownloadDataEventArgs()
            {
                ID = id,
                StreamHandle = downloadhandle,
                Status = downloadstate,
                Filename = filename,
                DownloadFormat = ENUM_DOWNLOADFORMAT.ORIGINAL,
            };
            // For this SDK type the total arrives as a file count, and each downloading callback
            // counts one finished file in m_dicDownloadFileCount.
            if (sdata.StreamConnectionData.ProtocolType == (int)ENUM_SDKTYPE.SDKTYPE_NUUOSDK)
            {
                arg.DownloadType = DownloadDataEventArgs.ENUM_DOWNLOADTYPE.BY_FILECOUNT;
                switch (downloadstate)
                {
                    // Resets the counters for this id: a total of 4 stores {4, 0}.
                    case ((int)Common.ENUM_DSDKDOWNLOADSTATE.DSDKDOWNLOADSTATE_GET_FILECOUNT)://90
                        lock (m_dicDownloadFileCount)
                            m_dicDownloadFileCount[id] = new int[] { totalsize, 0 };
                        arg.TotalSize = totalsize;
                        break;
                    case ((int)Common.ENUM_DSDKDOWNLOADSTATE.DSDKDOWNLOADSTATE_ERROR)://92
                        break;
                    // With {4, 0} stored, the four downloading callbacks report 1/4, 2/4, 3/4 and
                    // 4/4, and the last one sets IsDone.
                    case ((int)Common.ENUM_DSDKDOWNLOADSTATE.DSDKDOWNLOADSTATE_DOWNLOADING)://1
                        lock (m_dicDownloadFileCount)
                        {
                            int[] counts;
                            // If no file count arrived first, the counters start at {0, 0}, so the
                            // first file reports 1 of 0 and never matches the total.
                            if (!m_dicDownloadFileCount.TryGetValue(id, out counts))
                                m_dicDownloadFileCount[id] = counts = new int[2];
                            counts[1]++;
                            arg.TotalSize = counts[0];
                            arg.DownloadSize = counts[1];
                        }
                        if (arg.DownloadSize == arg.TotalSize)
                        {
                            arg.IsDone = true;
                        }
                        break;
                }
            }
            else
            {
                // All other SDK types report byte sizes directly, and the file-count state is
                // ignored.
                arg.DownloadType = DownloadDataEventArgs.ENUM_DOWNLOADTYPE.BY_FILESIZE;
                switch (downloadstate)
                {
                    case ((int)Common.ENUM_DSDKDOWNLOADSTATE.DSDKDOWNLOADSTATE_GET_FILECOUNT)://90
                        break;
                    default:
                        arg.TotalSize = totalsize;
                        // A negative downloadsize marks the end of the download here: the reported
                        // size is set to the total. Only the ORIGINAL format is marked done; other
                        // formats go on to conversion.
                        if (downloadsize < 0)
                        {
                            arg.DownloadSize = totalsize;
                            if (sdata.DownloadStreamData.Format == ENUM_DOWNLOADFORMAT.ORIGINAL)
                            {
                                arg.IsDone = true;
                            }
                            else
                            {
                                // Conversion is started on a task so this callback can return.
                                // Only a failed start is reported from the task; later progress
                                // comes through DownloadAviCallback.
                                Task.Factory.StartNew(() =>
                                {
                                    // The converted source path is the stored directory, then
                                    // "//", then the file name that the SDK reported.
                                    if (!LibDeviceSDK.DSDK_StartAviConvert(sdata.DownloadStreamData.Directory + "//" + filename, m_davicb, (IntPtr)id))
                                    {
                                        arg.Status = ((int)ENUM_DOWNLOADSTATUS.DOWNLOADSTATUS_FAIL);
                                        arg.DownloadFormat = ENUM_DOWNLOADFORMAT.AVI;
                                        arg.DownloadType = DownloadDataEventArgs.ENUM_DOWNLOADTYPE.BY_PERCENT;
                                        arg.Percent = 0;
                                        DownloadStreamDataEventHandler(id, arg);
                                    }

                                });
                            }
                        }
                        else
                        {
                            arg.DownloadSize = downloadsize;
                        }
                        break;
                }
            }
            // Every path through the switch ends here. In the conversion case the download is
            // reported with IsDone unset, because DownloadAviCallback reports completion later.
            DownloadStreamDataEventHandler(id, arg);
        }
        #endregion
        /// <summary>
        /// Returns null rather than an empty list when nothing is open. Each entry is fetched
        /// through GetData, so the list holds the live StreamHandleData objects, not copies.
        /// </summary>
        public List<StreamHandleData> GetCurrentStreaming()
        {
            if (m_dicStreamHandleData.Count == 0)
                return null;
            var list = new List<StreamHandleData>();
            foreach (int id in m_dicStreamHandleData.Keys)
                list.Add(GetData(id));
            return list;
        }

        /// <summary>
        /// Keeps only the time of day, zero-padded: 9:05:03 becomes "09:05:03". EventCallback uses
        /// it for EventData.TimeString.
        /// </summary>
        public static string GetTimeString(SYSTEMTIME time)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", time.wHour, time.wMinute, time.wSecond);
        }
        /// <summary>
        /// Same format as GetTimeString, using the local clock; NotifyCallback stamps its reconnect
        /// events with it.
        /// </summary>
        public static string GetCurrentTimeString()
        {
            DateTime now = DateTime.Now;
            return string.Format("{0:00}:{1:00}:{2:00}", now.Hour, now.Minute, now.Second);
        }
        /// <summary>
        /// Copies each DateTime field into a SYSTEMTIME. The ushort casts cannot overflow, because
        /// DateTime years stop at 9999 and the other fields are smaller.
        /// </summary>
        public static SYSTEMTIME ConvertToSystemTime(DateTime time)
        {
            return new SYSTEMTIME()
            {
                wYear = (ushort)time.Year,
                wMonth = (ushort)time.Month,
                wDay = (ushort)time.Day,
                wHour = (ushort)time.Hour,
                wMinute = (ushort)time.Minute,
                wSecond = (ushort)time.Second,
                wMilliseconds = (ushort)time.Millisecond
            };
        }

    }
}
