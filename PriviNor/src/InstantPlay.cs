/*
 * Opens short playback streams from recording devices and routes their decoded frames into viewer
 * controls. Initialize hands PlaybackCallback to the device SDK, and it is the only place that
 * does so. Start creates a device handle and requests a window of recorded video. It then stores
 * the viewer, device handle and stream handle together in an InstantPlayObject, which is kept both
 * in a shared list and on the viewer. The callback finds entries in that list by stream handle and
 * pushes frames and timeline marks to the matching viewer. Play, Seek and Stop act on a single
 * entry's stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorreBex;
using ZalvaTor;
using System.Timers;

namespace PriviNor
{    
    /// <summary>
    /// The callback reads the entry list through FindInstantPlayObjectByStreamHandle, so Start,
    /// Stop and that lookup all lock the list object itself before touching it.
    /// </summary>
    class InstantPlaybackStreamManager : IDisposable
    {
        /// <summary>
        /// Keeping the delegate in a field keeps it reachable by the garbage collector for as long
        /// as native code holds the callback pointer.
        /// </summary>
        DorreBex.fDecodeStreamCallback m_pbcb = null;
        /// <summary>
        /// Guards Initialize and Unintialize so that each SDK call runs once per state change.
        /// </summary>
        bool m_bInitialized = false;
        private System.Timers.Timer m_Timer = new System.Timers.Timer();
        List<InstantPlayObject> m_lstInstantPlayObject = new List<InstantPlayObject>();

        public InstantPlaybackStreamManager()
        {
            m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(m_Timer_Elapsed);
            // Interval is in milliseconds, so the handler is raised once a second.
            m_Timer.Interval = 1000;
        }
        #region Interface
        #region initialize and uninitialize DK

        /// <summary>
        /// Because Unintialize checks the flag, disposing after an explicit Unintialize makes no
        /// second SDK call.
        /// </summary>
        public void Dispose()
        {
            this.Unintialize();
        }

        #endregion

        public void Initialize()
        {
            if(m_bInitialized==false)
            {
                Console.WriteLine(Environment.CurrentDirectory);

                // The method group is assigned to the field first, so the delegate the SDK
                // receives is the same instance the field keeps alive.
                m_pbcb = PlaybackCallback;//재생 영상 받기 위한 콜백 처리
                LibDeviceSDK.DSDK_Initialize(null, null, null, null, m_pbcb);

                m_bInitialized=true;
            }
        }
        /// <summary>
        /// Reverses Initialize and clears the flag so that Initialize can run again later.
        /// </summary>
        public void Unintialize()
        {
            if(m_bInitialized==true)
            {
                LibDeviceSDK.DSDK_Uninitialize();
                m_bInitialized = false;
            }
        }

        public void m_Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            for (int i = 0; i < m_lstInstantPlayObject.Count; i++)
            {
                InstantPlayObject io = m_lstInstantPlayObject[i];

                if (io.StreamHandle != IntPtr.Zero && io.Player != null && io.LastImageTickCount > 0)
                {
                }
            }
        }

        /// <summary>
        /// Returns false if no device handle can be created or if the stream request fails. On
        /// success the viewer holds the new entry and its timeline shows the requested window.
        /// </summary>
        public bool Start(ZalvaTor.Viewer player, ST_DEVICELOGININFO logininfo, int recchannel, int streamtype = 0, DateTime? time=null)
        {
            InstantPlayObject io = new InstantPlayObject();

            int tickcount;

            tickcount = Environment.TickCount;

            // A new InstantPlayObject starts with a zero handle, so a device handle is created on
            // every call.
            if (io.DeviceHandle == IntPtr.Zero)
            {
                // P2P devices are given relay server parameters, and other devices get empty relay
                // values. Only the first entry of portex is used in both cases.
                if (logininfo.devicetype == (byte)ENUM_DEVICETYPE.SDEVICE_P2P)
                {
                    io.DeviceHandle = LibDeviceSDK.DSDK_CreateDeviceHandleW((ENUM_SDKTYPE)logininfo.protocoltype, (int)logininfo.id, logininfo.address, (uint)logininfo.port, (uint)logininfo.portex[0], logininfo.username, logininfo.password, 1, "p2p.relay.example", 8800, "P2P_APP_KEY_PLACEHOLDER");
                }
                else
                {
                    io.DeviceHandle = LibDeviceSDK.DSDK_CreateDeviceHandleW((ENUM_SDKTYPE)logininfo.protocoltype, (int)logininfo.id, logininfo.address, (uint)logininfo.port, (uint)logininfo.portex[0], logininfo.username, logininfo.password, 1, "", 0, "");
                }
            }

            // Logs how many milliseconds handle creation took, tagged with the viewer index. The
            // tick count is then reset to time the stream request.
            Console.WriteLine("CreateHandle time[{1}] = {0}", (Environment.TickCount - tickcount), player.Index);
            tickcount = Environment.TickCount;

            if (io.DeviceHandle == IntPtr.Zero)
            {
                return false;
            }

            // Without a time the window ends now; with a time it ends 10 seconds later. For
            // example, 12:00:00 gives an end of 12:00:10 and, after the step below, a start of
            // 11:59:40.
            if(time.HasValue==false)
            {
                io.EndTime = DateTime.Now;
            }
            else
            {
                io.EndTime = (DateTime)time;
                io.EndTime = io.EndTime.AddSeconds(10);
            }

            // The start is always 30 seconds before the end.
            io.StartTime = io.EndTime;
            io.StartTime = io.StartTime.AddSeconds(-30);

            SYSTEMTIME starttime = Utils.ConvertDateTimeToSystemTime(io.StartTime);
            SYSTEMTIME endtime = Utils.ConvertDateTimeToSystemTime(io.EndTime);
            io.StreamHandle = LibDeviceSDK.DSDK_StartDecodePlaybackStreamByTimeEx(io.DeviceHandle, recchannel, streamtype, ref starttime, ref endtime, 0, (IntPtr)0);

            Console.WriteLine("RequestPlayback time[{1}] = {0}", (Environment.TickCount - tickcount), player.Index);

            // The no-data error gets its own message, and any other failure gets a generic one.
            // The device handle is deleted here because the entry is never stored, so Stop could
            // not reach it.
            if (io.StreamHandle == IntPtr.Zero)
            {
                if (LibDeviceSDK.DSDK_GetSDKLastError(io.DeviceHandle) == LibDeviceSDK.CONST_DAHUAERROR_NO_DATA)
                {
                    player.ShowMessageTooltip(DorreBex.Resources.DALBENOAppString.MsgNoDataFound + Environment.NewLine + DorreBex.Resources.DALBENOAppString.MsgReturnToLive,5000);
                }else
                    player.ShowMessageTooltip(DorreBex.Resources.DALBENOAppString.MsgFailToGetInstantPlaybackData + Environment.NewLine + DorreBex.Resources.DALBENOAppString.MsgReturnToLive, 5000);

                LibDeviceSDK.DSDK_DeleteDeviceHandle(io.DeviceHandle);
                return false;
            }

            // Player and StreamType are set before the entry enters the list, so a callback that
            // finds it can use its viewer. Frames that arrive before the Add find no entry and are
            // dropped.
            io.Player = player;
            io.StreamType = streamtype;

            // Stop later reaches the entry through the viewer, not through the list.
            player.InstantPlayObject = io;

            lock (m_lstInstantPlayObject)
            {
                m_lstInstantPlayObject.Add(io);
            }

            // The timeline gets only hour, minute and second; the date is dropped.
            player.TimelineUnit.ClearTimeDuration();
            TelveTia.TimeDuration td = new TelveTia.TimeDuration(new TimeSpan(starttime.wHour, starttime.wMinute, starttime.wSecond), new TimeSpan(endtime.wHour, endtime.wMinute, endtime.wSecond),0);
            player.TimelineUnit.AddTimeDuration(td);

            return true;
        }

        /// <summary>
        /// Returns false if the viewer has no entry. The entry is removed from the list before the
        /// stream stops, so callbacks stop finding it, and the viewer reference is cleared last.
        /// </summary>
        public bool Stop(ZalvaTor.Viewer player)
        {
            if (player.InstantPlayObject == null)
            {
                return false;
            }

            InstantPlayObject item = (InstantPlayObject)player.InstantPlayObject;
            lock (m_lstInstantPlayObject)
            {
                m_lstInstantPlayObject.Remove(item);
            }

            if (item.StreamHandle != IntPtr.Zero)
                LibDeviceSDK.DSDK_StopPlaybackStream(item.StreamHandle);
            if (item.DeviceHandle != IntPtr.Zero)
                LibDeviceSDK.DSDK_DeleteDeviceHandle(item.DeviceHandle);

            player.InstantPlayObject = null;
            return true;
        }

        /// <summary>
        /// Linear search under the list lock. Returns the first entry with a matching stream
        /// handle, or null if there is none.
        /// </summary>
        public InstantPlayObject FindInstantPlayObjectByStreamHandle(IntPtr streamhandle)
        {
            lock (m_lstInstantPlayObject)
            {
                for (int i = 0; i < m_lstInstantPlayObject.Count; i++)
                {
                    InstantPlayObject item = m_lstInstantPlayObject[i];
                    if (item.StreamHandle == streamhandle)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only PLAY and PAUSE reach the SDK; any other mode returns false without a call. A null
        /// entry, or one without a stream, also returns false.
        /// </summary>
        public bool Play(InstantPlayObject item, ENUM_PLAYBACKMODE playbackmode)
        {
            if (item == null)
            {
                return false;
            }
            if (item.StreamHandle == IntPtr.Zero)
            {
                return false;
            }

            if (playbackmode == ENUM_PLAYBACKMODE.PLAY)
            {
                return LibDeviceSDK.DSDK_PlayPlaybackStream(item.StreamHandle, 0);
            }
            else if (playbackmode == ENUM_PLAYBACKMODE.PAUSE)
            {
                return LibDeviceSDK.DSDK_PausePlaybackStream(item.StreamHandle);
            }

            return false;
        }
        /// <summary>
        /// The seek target joins the year, month and day of StartTime with the hours, minutes and
        /// seconds of ts. Any days or milliseconds in ts are ignored.
        /// </summary>
        public bool Seek(InstantPlayObject item, TimeSpan ts)
        {
            if (item == null)
            {
                return false;
            }
            if (item.StreamHandle == IntPtr.Zero)
            {
                return false;
            }
            if (item.Player == null)
            {
                return false;
            }

            //일단 스트림 데이터를 전송하고 있는 Manager 에서 일시 중지를 시키도록 하며 스크린 락을 진행함.
            item.Player.OnStatus(ENUM_WAITINGSTATUS.WAITINGSEEK,true);

            bool result = LibDeviceSDK.DSDK_SeekPlaybackStream(item.StreamHandle, item.StartTime.Year, item.StartTime.Month, item.StartTime.Day, ts.Hours, ts.Minutes, ts.Seconds,item.StreamType);

            // On failure an error box is shown; on success the play/pause button is switched back.
            if (result == false)
            {
                TelveTia.Common.DisplayMessageBox(null, (int)TelveTia.ENUM_MESSAGEBOXTYPE.ERROR, DorreBex.Resources.DALBENOAppString.MsgFailToGetInstantPlaybackData, DorreBex.Resources.DALBENOAppString.Error, "");

                return result;
            }
            else
            {
                item.Player.ChangePlayAndPauseButtonStatus(true);
            }

            return result;
        }


        /// <summary>
        /// Only the KEYFRAME state is handled; every other state returns without effect. The native
        /// time pointer is read as a SYSTEMTIME and used both for the frame timestamp and for the
        /// timeline mark.
        /// </summary>
        public void PlaybackCallback(IntPtr streamhandle, int state, IntPtr time, int pixelformat, int width, int height, IntPtr buffer, int size, IntPtr userdata)
        {
            switch (state)
            {
                //데이터 패킷
                case LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.KEYFRAME:
                    InstantPlayObject io = FindInstantPlayObjectByStreamHandle(streamhandle);
                    if (io == null)
                        return;

                    if (io.Player != null)
                    {
                        Viewer player_ = io.Player;
                        // Copies the native SYSTEMTIME into a managed struct before its fields are
                        // read.
                        SYSTEMTIME datetime = (SYSTEMTIME)System.Runtime.InteropServices.Marshal.PtrToStructure(time, typeof(SYSTEMTIME));

                        player_.SetImageData(width, height, size, pixelformat, buffer, new DateTime(datetime.wYear, datetime.wMonth, datetime.wDay, datetime.wHour, datetime.wMinute, datetime.wSecond, datetime.wMilliseconds));

                        player_.TimelineUnit.SetCurrentMark(new TimeSpan(datetime.wHour, datetime.wMinute, datetime.wSecond));

                        // The play/pause button is switched only for the first frame of each
                        // entry.
                        if (io.GotFirstImage == false)
                        {
                            io.GotFirstImage = true;
                            player_.ChangePlayAndPauseButtonStatus(true);
                        }

                        // Records Environment.TickCount at the latest frame. The initial 0 marks
                        // an entry that has had no frame yet.
                        io.LastImageTickCount = Environment.TickCount;
                    }
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds the state for one started stream. The constructor's zero handles are what Start and
    /// Stop test to decide whether a handle exists.
    /// </summary>
    internal class InstantPlayObject
    {
        public Viewer Player { get; set; }
        public IntPtr DeviceHandle { get; set; }
        public IntPtr StreamHandle { get; set; }
        public bool GotFirstImage { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int LastImageTickCount { get; set; }
        public int StreamType { get; set; }

        public InstantPlayObject()
        {
            this.Player = null;
            this.DeviceHandle = IntPtr.Zero;
            this.StreamHandle = IntPtr.Zero;
            this.GotFirstImage = false;
            this.LastImageTickCount = 0;
        }
    }
}
