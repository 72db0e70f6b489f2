using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using DorreBex;
using Xunit;

namespace SuiteTests
{
    /// <summary>
    /// The device stand-in (stubs/LibDeviceSDK) through DorreBex's LibDeviceSDK declarations, with site 1 of
    /// stubs/vms-data.txt: playback by time, the recorded dates of a month, a download by time.
    /// </summary>
    [Collection("LibDeviceSDK")]
    public class DeviceStandInTests : IDisposable
    {
        static fDecodeStreamCallback s_playback;
        static fDownloadCallback s_download;
        IntPtr m_device;

        public DeviceStandInTests()
        {
            LibDeviceSDK.DSDK_Initialize(playbackdecodecallback: s_playback = OnFrame);
            m_device = LibDeviceSDK.DSDK_CreateDeviceHandleW(ENUM_SDKTYPE.SDKTYPE_DAHUASDK, 1, "127.0.0.1", 9000, 9001, "admin", "admin");
            Assert.NotEqual(IntPtr.Zero, m_device);
        }

        public void Dispose()
        {
            LibDeviceSDK.DSDK_Uninitialize();
        }

        static readonly List<DateTime> s_frames = new List<DateTime>();
        static void OnFrame(IntPtr stream, int state, IntPtr time, int pixelformat, int width, int height, IntPtr buffer, int size, IntPtr userdata)
        {
            SYSTEMTIME t = (SYSTEMTIME)Marshal.PtrToStructure(time, typeof(SYSTEMTIME));
            if (state == LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.KEYFRAME && size == width * height * 3 / 2)
                lock (s_frames) s_frames.Add(new DateTime(t.wYear, t.wMonth, t.wDay, t.wHour, t.wMinute, t.wSecond, t.wMilliseconds));
        }

        [Fact]
        public void PlaybackByTimeDeliversFramesFromTheRequestedTime()
        {
            SYSTEMTIME start = Utils.ConvertDateTimeToSystemTime(new DateTime(2026, 12, 1, 10, 0, 0));
            SYSTEMTIME end = Utils.ConvertDateTimeToSystemTime(new DateTime(2026, 12, 1, 10, 10, 0));
            IntPtr stream = LibDeviceSDK.DSDK_StartDecodePlaybackStreamByTimeEx(m_device, 0, 1, ref start, ref end, 0, IntPtr.Zero);
            Assert.NotEqual(IntPtr.Zero, stream);
            Thread.Sleep(1000);
            LibDeviceSDK.DSDK_StopPlaybackStream(stream);
            lock (s_frames)
            {
                Assert.True(s_frames.Count > 3);
                Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), s_frames[0]);
                Assert.True(s_frames[3] > s_frames[0] && s_frames[3] < s_frames[0].AddSeconds(1));
            }
        }

        [Fact]
        public void RecordedDatesOfAMonthAreTheDataFilesOnes()
        {
            ST_RECORDEDDATES dates = new ST_RECORDEDDATES();
            Assert.True(LibDeviceSDK.DSDK_QueryRecordDatesInMonth(m_device, 2026, 12, IntPtr.Zero, 0, ref dates));
            // site 1 records on 2026-12-01 (both cameras) and 2026-12-02
            for (int i = 0; i < dates.flag.Length; i++)
                Assert.Equal(i < 2, dates.flag[i] > 0);
        }

        [Fact]
        public void DownloadByTimeWritesAFileAndEndsWithTheEndState()
        {
            string folder = Path.Combine(Path.GetTempPath(), "devicetest" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(folder);
            var states = new List<int>();
            string name = null;
            int total = 0;
            var done = new ManualResetEvent(false);
            s_download = (handle, state, filename, totalsize, downloadsize, userdata) =>
            {
                states.Add(state);
                if (state == (int)ENUM_DOWNLOADSTATUS.DOWNLOADSTATUS_START) name = filename;
                if (state == (int)ENUM_DOWNLOADSTATUS.DOWNLOADSTATUS_SUCESS && downloadsize < 0) { total = totalsize; done.Set(); }
            };
            SYSTEMTIME start = Utils.ConvertDateTimeToSystemTime(new DateTime(2026, 12, 1, 9, 0, 0));
            SYSTEMTIME end = Utils.ConvertDateTimeToSystemTime(new DateTime(2026, 12, 1, 9, 5, 0));
            try
            {
                IntPtr download = LibDeviceSDK.DSDK_StartDownloadStreamByTime(m_device, 0, ref start, ref end, folder, s_download, IntPtr.Zero);
                Assert.NotEqual(IntPtr.Zero, download);
                Assert.True(done.WaitOne(10000));
                LibDeviceSDK.DSDK_StopDownloadStream(download);
                Assert.Equal((int)ENUM_DOWNLOADSTATUS.DOWNLOADSTATUS_START, states[0]);
                Assert.True(total > 0);
                Assert.Equal(total, new FileInfo(folder + name).Length);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
