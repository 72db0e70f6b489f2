/*
 * Plain state holders for one device stream. StreamHandleData ties a numeric ID and the device and
 * event handles to the connection settings and to the live, playback and download sub-states. The
 * classes hold values only, with no checks, so any sub-state reference stays null until assigned.
 */
using System;

namespace DorreBex.Common
{
    public class StreamHandleData
    {
        public int ID { get; set; }
        public IntPtr DeviceHandle { get; set; }
        public IntPtr EventHandle { get; set; }

        public StreamConnectionData StreamConnectionData { get; set; }
        public LiveStreamData LiveStreamData { get; set; }
        public PlaybackStreamData PlaybackStreamData { get; set; }
        public DownloadStreamData DownloadStreamData { get; set; }
    }

    /// <summary>
    /// Address, two ports, credentials and channel used to connect; the device and protocol types
    /// are kept as plain ints.
    /// </summary>
    public class StreamConnectionData
    {
        public int SimpleDeviceType { get; set; }
        public int ProtocolType { get; set; }
        public string Address { get; set; }
        public int Port1 { get; set; }
        public int Port2 { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int Channel { get; set; }
    }

    /// <summary>
    /// Live-view state; its StreamHandle is the stream's own handle, separate from the DeviceHandle
    /// kept on StreamHandleData.
    /// </summary>
    public class LiveStreamData
    {
        public IntPtr StreamHandle { get; set; }
        public int StreamType { get; set; }
        public bool GotFirstImage { get; set; }
        public DateTime LastStreamTime { get; set; }
        public int PixelFormat { get; set; }
        public Int64 DisplayHandle { get; set; }
        public bool WriteInMemory { get; set; }
        public int SerialNo { get; set; }
        public IntPtr ShareMemoryHandle { get; set; }
    }

    /// <summary>
    /// Playback holds the requested StartTime to EndTime range plus the same first-image,
    /// last-time, pixel-format and display fields as the live state.
    /// </summary>
    public class PlaybackStreamData
    {
        public IntPtr StreamHandle { get; set; }
        public int StreamType { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool GotFirstImage { get; set; }
        public DateTime LastStreamTime { get; set; }
        public int PixelFormat { get; set; }
        public Int64 DisplayHandle { get; set; }
    }

    /// <summary>
    /// Download state: the time range to fetch, the output Format and the target Directory.
    /// </summary>
    public class DownloadStreamData
    {
        public IntPtr StreamHandle { get; set; }
        public int StreamType { get; set; }
        public ENUM_DOWNLOADFORMAT Format { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Directory { get; set; }
    }
}
