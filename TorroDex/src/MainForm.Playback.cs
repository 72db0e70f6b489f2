/*
 * Drives the main form's search-and-playback flow for each channel item. A channel's search event
 * connects to its device and reads which days of the month have recordings. It then loads that
 * day's or time range's recording segments onto the timeline, starts a decoded playback stream
 * and, for a time change, seeks it. Channels share device handles, calendar marks, timeline rows
 * and viewer slots, so handle creation and SDK queries run under form-level locks, and UI reads
 * from worker threads go through Invoke. The start/stop toolbar button toggles between running a
 * search and tearing everything down to a four-row layout, and closing the form waits for an
 * asynchronous stop before both native SDKs are uninitialized.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Resources;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Drawing;

using DorreBex;
using TelveTia;
using ZalvaTor;
using Resources = DorreBex.Resources;

namespace TorroDex
{
    public partial class MainForm : Form
    {
        #region EVENT METHOD(ChannelItemManager->ChannelItem)
        /// <summary>
        /// Runs the per-channel pipeline, shows each stage in the viewer status for the item's row,
        /// and returns at the first stage that fails. Which stages run depends on mode: NONE and
        /// CHANGE_MONTH run calendar, record list and playback; CHANGE_DAY skips the calendar;
        /// CHANGE_TIME only starts playback and then seeks to dt. sender must be a ChannelItem,
        /// otherwise item is null and the first member access throws.
        /// </summary>
        private void ChannelItem_StartSearchEvent(object sender, ENUM_CHANNELSEARCHMODE mode, DateTime dt)
        {
            ChannelItem item = sender as ChannelItem;
            Console.WriteLine("ChannelItem_StartSearchEvent {0}-{1}", item.DeviceID, item.Channel);

            // INFO MESSAGE
            vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.WAITING);

            // Create Device Handle if not exist
            IntPtr pHandle = IntPtr.Zero;
            // Lookup and creation share one lock, so two channels of the same device searching at
            // once cannot each create a handle for that ID.
            lock (m_objDeviceHandleLock)
            {
                pHandle = LibDeviceSDK.DSDK_GetDeviceHandleByID(item.DeviceID);
                if (pHandle == IntPtr.Zero)
                {
                    ST_DEVICELOGININFO logininfo;
                    // A device ID with no stored login info leaves pHandle at zero, which is then
                    // reported below as a connection failure.
                    if (GetDeviceLoginInfo(item.DeviceID, out logininfo))
                    {
                        pHandle = CreateDeviceHandle(logininfo, item.DeviceID);
                    }
                    Console.WriteLine("Create Device Handle");
                }
                else
                {
                    Console.WriteLine("Device Handle exists");
                }
            }

            // Zero here covers both a failed creation and a missing login entry.
            if (pHandle == IntPtr.Zero)
            {
                item.Error = ENUM_SEARCHERROR.DEVICEHANDLE_ERROR;
                vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.FAILTOCONNECT);
                return;
            }
            // Stored on the item because the calendar, record and seek steps all read
            // item.DeviceHandle rather than this local.
            item.DeviceHandle = pHandle;

            // Quering Calendar
            vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.WATINGPLAYBACKINFORMATION);
            // Only a full search or a month change re-queries the calendar. A false result here
            // covers both a query failure (Error is set) and a selected day that has no recordings
            // (Error is NO_ERROR).
            if (mode == ENUM_CHANNELSEARCHMODE.NONE || mode == ENUM_CHANNELSEARCHMODE.CHANGE_MONTH)
            {
                if (!SetCalendarDatesByChannelItem(item))
                {
                    if (item.Error > ENUM_SEARCHERROR.NO_ERROR)
                    {
                        vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.FAILTOGETPLAYBACKINFORMATION);
                    }
                    else
                    {
                        vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.NODATA);
                    }
                    return;
                }
            }

            // RECORD SEARCHING
            if (mode == ENUM_CHANNELSEARCHMODE.NONE || mode == ENUM_CHANNELSEARCHMODE.CHANGE_MONTH || mode == ENUM_CHANNELSEARCHMODE.CHANGE_DAY)
            {
                // Fills the timeline row and sets item.HasData; the playback step below opens a
                // stream only when HasData is true.
                if (!SetRecordedDataByChannelItem(item))
                {
                    // NO_DATA is set only when the SDK reported its no-data error; any other false
                    // result shows the failure status.
                    if (item.Error == ENUM_SEARCHERROR.NO_DATA)
                    {
                        vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.NODATA);
                    }
                    else
                    {
                        vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.FAILTOGETPLAYBACKINFORMATION);
                    }
                    return;
                }
            }

            // Playback Start
            vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.WAITINGPLAYBACK);
            bool bError = false;
            // bError is set only by the memory guard in StartPlaybackByChannelItem, so OUTOFMEMORY
            // means the process passed its private-memory limit, not that the SDK refused the
            // stream.
            if (!StartPlaybackByChannelItem(item, out bError))
            {
                if (bError)
                {
                    vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.OUTOFMEMORY);
                }
                else
                {
                    vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.FAIL);
                }
                return;
            }

            // Playback Seek for Time
            if (mode == ENUM_CHANNELSEARCHMODE.CHANGE_TIME)
            {
                vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.WAITINGSEEK);
                if (!SeekPlaybackByChannelItem(item, dt))
                {
                    vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.FAIL);
                }
            }
        }
        /// <summary>
        /// Opens a device connection through the SDK with the stored login details, using portex[0]
        /// as the extended port. P2P devices also get a relay server host, port and key; every
        /// other type passes empty strings and zero for those three. The caller passes the device
        /// ID as assigndevicehandle, the same ID used for the handle lookup before creation.
        /// Returns IntPtr.Zero when the SDK fails.
        /// </summary>
        public IntPtr CreateDeviceHandle(ST_DEVICELOGININFO logininfo, int assigndevicehandle)
        {
            IntPtr pHandle = IntPtr.Zero;
            if (logininfo.devicetype == (int)ENUM_DEVICETYPE.SDEVICE_P2P)
            {
                pHandle = LibDeviceSDK.DSDK_CreateDeviceHandleW((ENUM_SDKTYPE)logininfo.protocoltype, assigndevicehandle, logininfo.address, (uint)logininfo.port, (uint)logininfo.portex[0],
                    logininfo.username, logininfo.password, 1, "p2p.remotesearch.example", 8800, "<P2P_SERVER_KEY>");
            }
            else
            {
                // Create Device Handle
                pHandle = LibDeviceSDK.DSDK_CreateDeviceHandleW((ENUM_SDKTYPE)logininfo.protocoltype, assigndevicehandle, logininfo.address, (uint)logininfo.port, (uint)logininfo.portex[0],
                    logininfo.username, logininfo.password, 1, "", 0, "");
            }
            return pHandle;
        }
        /// <summary>
        /// Seeks an open stream to the date and time in dt, using the stream type chosen in the
        /// toolbar. It makes up to three immediate attempts; the first success enables the row's
        /// play/pause state and playback controls. When all three fail, the SDK's last error is
        /// logged, item.Error becomes FAIL_TO_SEEK_DATA and the row's controls are disabled. With
        /// no play handle nothing is tried and false is returned, leaving Error unchanged.
        /// </summary>
        private bool SeekPlaybackByChannelItem(ChannelItem item, DateTime dt)
        {
            if (item.PlayHandle != IntPtr.Zero)
            {
                vgMainSearch.SetStatus(item.RowIndex, ENUM_WAITINGSTATUS.WAITINGSEEK);
                int streamType = GetCurrentStreamType();

                int retryCount = 3;
                bool b = false;
                while (retryCount > 0)
                {
                    b = LibDeviceSDK.DSDK_SeekPlaybackStream(item.PlayHandle, dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, streamType);
                    if (b)
                    {
                        vgMainSearch.SetPlayAndPause(item.RowIndex, true);
                        vgMainSearch.SetEnablePlayback(item.RowIndex, true);
                        break;
                    }
                    else
                    {
                        retryCount--;
                        Console.WriteLine("Retry seek .................................................");
                    }
                }

                if (!b)
                {
                    Console.WriteLine("Seek [{0}] {1}:{2}:{3} : result = {4} : Error {5}", item.Channel, dt.Hour, dt.Minute, dt.Second, b, LibDeviceSDK.DSDK_GetSDKLastError(item.DeviceHandle));
                    item.Error = ENUM_SEARCHERROR.FAIL_TO_SEEK_DATA;
                    vgMainSearch.SetPlayAndPause(item.RowIndex, false);
                    vgMainSearch.SetEnablePlayback(item.RowIndex, false);
                }
                return b;
            }
            return false;
        }
        #endregion

        #region Calendar 관련 메서드
        /// <summary>
        /// Clears every marked day, then asks each channel item to start a CHANGE_MONTH search at
        /// midnight of the calendar's current date. The clear has to come first because
        /// SetCalendarDatesByChannelItem only ever adds marks.
        /// </summary>
        private void SetCalendarDates()
        {
            calDataInMonth.ClearSpecialDaysInMonth();

            for (int i = 0; i < m_ChannelManager.GetChannelItemCount(); i++)
            {
                m_ChannelManager.GetChannelItemByIndex(i).StartSearch(ENUM_CHANNELSEARCHMODE.CHANGE_MONTH, new DateTime(calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day, 0, 0, 0));
            }
        }
        /// <summary>
        /// Asks the device which days of the calendar's current month hold recordings for this one
        /// channel, and marks those days. Returns true only when the calendar's selected day is
        /// among them. False comes back for a missing handle, a failed query (Error =
        /// FAIL_TO_GET_CALENDAR) or a month without recordings on that day (Error = NO_ERROR).
        /// Existing marks are never removed here, so several channels add to the same set.
        /// </summary>
        private bool SetCalendarDatesByChannelItem(ChannelItem item)
        {
            if (item.DeviceHandle == IntPtr.Zero)
            {
                return false;
            }

            int[] channels = new int[1];
            bool founddateinmonth = false;
            channels[0] = item.Channel;
            // The channel list reaches native code as a raw pointer, so the array is pinned to
            // keep the garbage collector from moving it during the call; the finally block
            // releases the pin even if the query throws.
            GCHandle gc = GCHandle.Alloc(channels, GCHandleType.Pinned);
            try
            {
                ST_RECORDEDDATES recordeddates = new ST_RECORDEDDATES();
                IntPtr temChPtr = gc.AddrOfPinnedObject();

                // One lock serializes calendar and record-list queries across all channels and
                // devices.
                lock (m_objQueryDatesLock)
                {
                    bool b = LibDeviceSDK.DSDK_QueryRecordDatesInMonth(item.DeviceHandle, calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, temChPtr, channels.Length, ref recordeddates);
                    if (b)
                    {
                        // flag is indexed from zero by day of month: for example, flag[4] > 0
                        // marks day 5, and if the calendar's current day is 5 the method returns
                        // true.
                        for (int i = 0; i < recordeddates.flag.Length; i++)
                        {
                            if (recordeddates.flag[i] > 0)
                            {
                                Console.WriteLine("{0} Data exist ", i + 1);
                                calDataInMonth.AddSpecialDaysInMonth(i + 1);

                                if (calDataInMonth.CurrentDateTime.Day == (i + 1))
                                {
                                    founddateinmonth = true;
                                }
                            }
                        }
                        item.Error = ENUM_SEARCHERROR.NO_ERROR;
                    }
                    else
                    {
                        item.Error = ENUM_SEARCHERROR.FAIL_TO_GET_CALENDAR;
                    }
                }
            }
            finally
            {
                if (gc.IsAllocated)
                {
                    gc.Free();
                }
            }

            return founddateinmonth;
        }
        #endregion

        #region Get&Set Data Manage

        /// <summary>
        /// Reads the stream type selected in the toolbar combo box. Searches run off the UI thread,
        /// so the read is marshalled with Invoke when required, and Invoke blocks until the lambda
        /// has set item. No selection falls back to the main stream.
        /// </summary>
        private int GetCurrentStreamType()
        {
            SimpleComboItem item = null;
            if (tsPlayToolbar.InvokeRequired)
            {
                tsPlayToolbar.Invoke(new Action(() =>
                {
                    item = (SimpleComboItem)tsPlayStreamType.SelectedItem;
                }));
            }
            else
            {
                item = (SimpleComboItem)tsPlayStreamType.SelectedItem;
            }

            if (item == null)
            {
                return (int)ENUM_STREAMTYPE.STREAMTYPE_MAIN;
            }
            return item.id;
        }

        /// <summary>
        /// Loads the recorded segments for this channel into its timeline row, stores in
        /// item.HasData whether any were found, and returns that value. m_nSearchMode 0 queries the
        /// calendar's current day; any other value queries the m_tmStartTime to m_tmEndTime range.
        /// The SDK returns native memory holding consecutive ST_RECORDEDFILE structures, which are
        /// copied out and then handed back with DSDK_ReleaseRecordFiles.
        /// </summary>
        private bool SetRecordedDataByChannelItem(ChannelItem item)
        {
            if (item.DeviceHandle == IntPtr.Zero)
            {
                return false;  ///< DEVICE HANDLE
            }
            int structsize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ST_RECORDEDFILE));
            int streamType = GetCurrentStreamType();  ///< STREAM TYPE

            // Cleared first so that every path that finds nothing reports no data.
            item.HasData = false;

            lock (m_objQueryDatesLock)
            {
                bool b = false;
                // Devices on this protocol are queried for the whole day across all channels (-1)
                // in one attempt, and the results are filtered by channel. This path ignores
                // m_nSearchMode, leaves item.Error untouched and never retries.
                if (LibDeviceSDK.DSDK_GetProtocolTypeByDeviceHandle(item.DeviceHandle) == (int)ENUM_SDKTYPE.GENERIC_SHORT)
                {
                    ST_RECORDEDFILELIST recordList = new ST_RECORDEDFILELIST();

                    if (LibDeviceSDK.DSDK_QueryRecordFilesInDayEx(item.DeviceHandle, calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day,
                        -1, streamType, ref recordList))
                    {
                        TimeDurationList datalist = new TimeDurationList();
                        for (int i = 0; i < recordList.size; i++)
                        {
                            // Element i starts structsize * i bytes past the list's base pointer;
                            // for example, element 2 is read at base + 2 * structsize.
                            ST_RECORDEDFILE f = (ST_RECORDEDFILE)Marshal.PtrToStructure(recordList.item + (structsize * i), typeof(ST_RECORDEDFILE));

                            if (f.channel == item.Channel)
                            {
                                AddTimeDurationList(datalist, f);
                                item.HasData = true;
                            }
                        }

                        // The row is replaced even when no file matches this channel, which clears
                        // segments left from a previous search.
                        listTimeline.SetRowData(item.RowIndex, datalist);

                        LibDeviceSDK.DSDK_ReleaseRecordFiles(ref recordList);
                    }
                }
                else
                {
                    ST_RECORDEDFILELIST recordList = new ST_RECORDEDFILELIST();
                    // Up to three attempts. A success or the SDK's no-data error ends the loop at
                    // once; any other failure leaves FAIL_TO_GET_RECORDFILE set and tries again
                    // immediately.
                    int retryCount = 3;
                    while (retryCount > 0)
                    {
                        if (m_nSearchMode == 0)
                        {
                            b = LibDeviceSDK.DSDK_QueryRecordFilesInDayEx(item.DeviceHandle, calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day,
                                item.Channel, streamType, ref recordList);
                        }
                        else
                        {
                            b = (LibDeviceSDK.DSDK_QueryRecordFilesByTime(item.DeviceHandle, item.Channel, ref m_tmStartTime, ref m_tmEndTime, streamType, ref recordList) == ENUM_DSDKRESULT.DSDK_NOERROR);
                        }

                        if (b)
                        {
                            if (item.Channel == 1)
                            {
                                Console.WriteLine("Debug ... ");
                            }

                            // A successful query with zero files leaves the timeline row as it was
                            // and returns false with Error set to NO_ERROR.
                            if (recordList.size > 0)
                            {
                                TimeDurationList datalist = new TimeDurationList();
                                for (int i = 0; i < recordList.size; i++)
                                {
                                    ST_RECORDEDFILE f = (ST_RECORDEDFILE)Marshal.PtrToStructure(recordList.item + (structsize * i), typeof(ST_RECORDEDFILE));

                                    AddTimeDurationList(datalist, f);
                                }

                                listTimeline.SetRowData(item.RowIndex, datalist);
                                item.HasData = true;
                            }
                            else
                            {
                                item.HasData = false;
                            }
                            item.Error = ENUM_SEARCHERROR.NO_ERROR;
                            // Released only after every entry has been copied, because the
                            // structures are read straight from the SDK's buffer.
                            LibDeviceSDK.DSDK_ReleaseRecordFiles(ref recordList);
                            break;
                        }
                        else
                        {
                            uint err = LibDeviceSDK.DSDK_GetSDKLastError(item.DeviceHandle);
                            // No data is not a passing failure, so the loop stops with NO_DATA,
                            // which the search handler shows as no data rather than as a failure.
                            if (err == LibDeviceSDK.CONST_DAHUAERROR_NO_DATA)
                            {
                                item.Error = ENUM_SEARCHERROR.NO_DATA;
                                break;
                            }
                            else
                            {
                                item.Error = ENUM_SEARCHERROR.FAIL_TO_GET_RECORDFILE;
                                retryCount--;  // Retry Data
                            }
                        }
                    }
                }
            }

            return item.HasData;
        }
        /// <summary>
        /// Converts one recorded file into a TimeDuration on the timeline, clipped to the searched
        /// window. In daily mode, a file that starts before the current day starts at 00:00:00 and
        /// one that ends after it ends at 24:00:00. So a file from 23:30 on the previous day to
        /// 01:15 becomes 00:00:00 to 01:15:00. A negative record type is stored as 0, and a null
        /// list is ignored.
        /// </summary>
        private void AddTimeDurationList(TimeDurationList data, ST_RECORDEDFILE item)
        {
            if (data == null)
            {
                return;
            }
            int shour = item.starttime.wHour;
            int smin = item.starttime.wMinute;
            int ssec = item.starttime.wSecond;
            int ehour = item.endtime.wHour;
            int emin = item.endtime.wMinute;
            int esec = item.endtime.wSecond;
            
            if (m_nSearchMode == 0)   // DAILY
            {
                if ((item.starttime.wYear < calDataInMonth.CurrentDateTime.Year) 
                    || (item.starttime.wMonth < calDataInMonth.CurrentDateTime.Month) 
                    || (item.starttime.wDay < calDataInMonth.CurrentDateTime.Day))
                {
                    shour = smin = ssec = 0;
                }
                if ((item.endtime.wYear > calDataInMonth.CurrentDateTime.Year) 
                    || (item.endtime.wMonth > calDataInMonth.CurrentDateTime.Month) 
                    || (item.endtime.wDay > calDataInMonth.CurrentDateTime.Day))
                {
                    // TimeSpan(24, 0, 0) is one full day, so the segment runs to the end of the
                    // timeline's day.
                    ehour = 24;
                    emin = 0;
                    esec = 0;
                }
            }
            else
            {
                TimeSpan ts1 = new TimeSpan(item.starttime.wHour, item.starttime.wMinute, item.starttime.wSecond);
                TimeSpan ts2 = new TimeSpan(item.endtime.wHour, item.endtime.wMinute, item.endtime.wSecond);
                TimeSpan tsStart = new TimeSpan(m_tmStartTime.wHour, m_tmStartTime.wMinute, m_tmStartTime.wSecond);
                TimeSpan tsEnd = new TimeSpan(m_tmEndTime.wHour, m_tmEndTime.wMinute, m_tmEndTime.wSecond);

                // Range mode compares times of day only, not dates: files wholly outside the range
                // are dropped and overlaps are trimmed. With a 09:00 to 17:00 range, an 08:30 to
                // 10:00 file becomes 09:00 to 10:00.
                if (ts2 < tsStart)  // Skip Data
                {
                    return;                    
                }
                else if (ts1 > tsEnd)  // Skip Data
                {
                    return;  
                }
                else if( ts1 < tsStart )
                {
                    shour = m_tmStartTime.wHour;
                    smin = m_tmStartTime.wMinute;
                    ssec = m_tmStartTime.wSecond;
                }
                // A separate test, because a file can overrun both ends: 08:00 to 18:00 against
                // 09:00 to 17:00 becomes 09:00 to 17:00.
                if (ts2 > tsEnd)
                {
                    ehour = m_tmEndTime.wHour;
                    emin = m_tmEndTime.wMinute;
                    esec = m_tmEndTime.wSecond;
                }
            }

            Console.WriteLine("[ch = {0}] {1:00}:{2:00}:{3:00} ~ {4:00}:{5:00}:{6:00}", item.channel, shour, smin, ssec, ehour, emin, esec);

            data.Add(new TimeDuration(new TimeSpan(shour, smin, ssec), new TimeSpan(ehour, emin, esec), ((item.recordtype < 0) ? 0 : item.recordtype)));
        }
        #endregion

        #region Set HealthViewer
        /// <summary>
        /// Picks the viewer grid from the number of timeline rows currently visible. One row gives
        /// 1x1, and up to four rows (zero included) give 2x2; more rows keep the current template.
        /// The visible rows are then bound to viewer slots.
        /// </summary>
        private void AutoChangeViewTemplate()
        {
            int visibleRowCount = listTimeline.GetCurrentVisibleRowCount();
            if (visibleRowCount == 1)
            {
                ViewTemplate viewTemplate = new ViewTemplate(1, 1, "", null);
                vgMainSearch.ViewTemplate = viewTemplate;
            }
            else if (visibleRowCount <= 4)
            {
                ViewTemplate viewTemplate = new ViewTemplate(2, 2, "", null);
                vgMainSearch.ViewTemplate = viewTemplate;
            }
            SetViewerData();
        }
        /// <summary>
        /// Makes the same choice over all timeline rows, with steps up to 4x4: for example, 7 rows
        /// give 3x3 and 12 give 4x4. More than 16 rows keeps the existing template. Every row is
        /// then bound to a slot.
        /// </summary>
        private void AutoChangeViewTemplateAll()
        {
            int totalRowCount = listTimeline.RowCount;
            if (totalRowCount == 1)
            {
                ViewTemplate viewTemplate = new ViewTemplate(1, 1, "", null);
                vgMainSearch.ViewTemplate = viewTemplate; 
            }
            else if (totalRowCount <= 4)
            {
                ViewTemplate viewTemplate = new ViewTemplate(2, 2, "", null);
                vgMainSearch.ViewTemplate = viewTemplate; 
            }
            else if (totalRowCount <= 9)
            {
                ViewTemplate viewTemplate = new ViewTemplate(3, 3, "", null);
                vgMainSearch.ViewTemplate = viewTemplate; 
            }
            else if (totalRowCount <= 16)
            {
                ViewTemplate viewTemplate = new ViewTemplate(4, 4, "", null);
                vgMainSearch.ViewTemplate = viewTemplate; 
            }
            SetViewerDataAll();
        }
        /// <summary>
        /// Chooses the template only and leaves viewer data alone; the stop path calls it with 4 to
        /// get a 2x2 grid.
        /// </summary>
        private void AutoChangeViewTemplateAllByRowCount(int rowcount)
        {
            if (rowcount == 1)
            {
                ViewTemplate viewTemplate = new ViewTemplate(1, 1, "", null);
                vgMainSearch.ViewTemplate = viewTemplate;
            }
            else if (rowcount <= 4)
            {
                ViewTemplate viewTemplate = new ViewTemplate(2, 2, "", null);
                vgMainSearch.ViewTemplate = viewTemplate;
            }
            else if (rowcount <= 9)
            {
                ViewTemplate viewTemplate = new ViewTemplate(3, 3, "", null);
                vgMainSearch.ViewTemplate = viewTemplate;
            }
            else if (rowcount <= 16)
            {
                ViewTemplate viewTemplate = new ViewTemplate(4, 4, "", null);
                vgMainSearch.ViewTemplate = viewTemplate;
            }
        }
        /// <summary>
        /// After a search changes the view template and the timeline rows: scrolls the timeline
        /// back to the first row and lays out and repaints the viewers and the timeline.
        /// </summary>
        private void UpdateViewArea()
        {
            listTimeline.FirstVisibleRow = 0;
            vgMainSearch.PerformLayout();
            vgMainSearch.Refresh();
            listTimeline.Refresh();
        }
        /// <summary>
        /// Binds viewer slot i to item i, titles it from the i-th visible timeline row, and drops
        /// any subtitles.
        /// </summary>
        private void SetViewerData()
        {
            int visibleCount = listTimeline.GetCurrentVisibleRowCount();
            for (int i = 0; i < visibleCount; i++)
            {
                TimelineTitle title = listTimeline.GetVisibleRowTitle(i);

                vgMainSearch.SetItemIndex(i, i, 0, 0);
                vgMainSearch.SetTitle(i, title.Text);
                vgMainSearch.ClearSubTitles(i);
            }
            return;
        }
        /// <summary>
        /// Performs the same binding over every timeline row rather than only the visible ones.
        /// </summary>
        private void SetViewerDataAll()
        {
            int totalRowCount = listTimeline.RowCount;
            for (int i = 0; i < totalRowCount; i++)
            {
                TimelineTitle title = listTimeline.GetRowTitle(i);

                vgMainSearch.SetItemIndex(i, i, 0, 0);
                vgMainSearch.SetTitle(i, title.Text);
                vgMainSearch.ClearSubTitles(i);
            }
            return;
        }
        #endregion

        #region EVENT METHOD
        /// <summary>
        /// Switches to thumbnail search: unchecks the timeline search button and shows the
        /// thumbnail tab (index 1). Clicks while already in that mode do nothing.
        /// </summary>
        private void tsMainThumbnailSearch_Click(object sender, EventArgs e)
        {
            if (m_enumSearchMode == ENUM_SEARCHMODE.THUMBNAIL)  // No Changed
            {
                return;
            }
            m_enumSearchMode = ENUM_SEARCHMODE.THUMBNAIL;
            tsMainTimelineSearch.Checked = false;
            tbRightContainer.SelectedIndex = 1;   // Select Thumbnail Search
        }
        private void listTimeline_OnChangeVisibleRows(object sender, EventArgs e)
        {
        }


        #endregion

        /// <summary>
        /// Closing takes two passes. The first attempt cancels the close, stops the disconnect
        /// timer and starts an asynchronous stop with close set; that stop hides the form and calls
        /// Close again once the streams are down. m_bClosingFlag then lets the second attempt
        /// through.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Console.WriteLine("MainForm_FormClosing Enter");

            if (!m_bClosingFlag)
            {
                m_bClosingFlag = true;

                e.Cancel = true;

                tmCheckDisconnect.Stop();

                StopPlayback(true, true, true);
            }
            Console.WriteLine("MainForm_FormClosing Leave");
        }

        /// <summary>
        /// Releases native resources after the form has closed: the device SDK first, then the
        /// client SDK's command socket and handle, then the client SDK itself. The handle is zeroed
        /// so it cannot be released twice.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Console.WriteLine("MainForm_FormClosed Enter");

            // Unitialize SDK 무조건 필요!!!
            LibDeviceSDK.DSDK_Uninitialize();
            if (m_handle != IntPtr.Zero)
            {
                LibClientSDK.CSDK_DisconnectCommandSocket(m_handle);
                LibClientSDK.CSDK_DeleteHandle(m_handle);
                m_handle = IntPtr.Zero;
            }

            LibClientSDK.CSDK_Uninitialize();
            GC.Collect();
            Console.WriteLine("MainForm_FormClosed Leave");
        }

        /// <summary>
        /// Looks up login details cached by device ID; returns false when the ID has no entry,
        /// leaving logininfo at its default.
        /// </summary>
        private bool GetDeviceLoginInfo(int id, out ST_DEVICELOGININFO logininfo)
        {
            return m_dicDeviceLoginInfo.TryGetValue(id, out logininfo);
        }

        /// <summary>
        /// Resumes each channel by index under m_lockButton, the same lock that playback start
        /// holds, so a resume cannot interleave with a stream being opened.
        /// </summary>
        private void tsPlayPlay_Click(object sender, EventArgs e)
        {
            lock (m_lockButton)
            {
                for (int i = 0; i < m_ChannelManager.GetChannelItemCount(); i++)
                {
                    PlayPlayback(i);
                }
            }
        }

        private void tsPlayPause_Click(object sender, EventArgs e)
        {
            PauseAllPlayback();
        }
        /// <summary>
        /// Pauses every channel by index under the same button lock.
        /// </summary>
        private void PauseAllPlayback()
        {
            lock (m_lockButton)
            {
                for (int i = 0; i < m_ChannelManager.GetChannelItemCount(); i++)
                {
                    PausePlayback(i);
                }
            }
        }

        /// <summary>
        /// Stops all playback either on the calling thread or, when asynch is set, on a worker task
        /// behind a wait dialog so the UI stays responsive. clearchannel also removes viewer
        /// contents, channel items, every device handle and the timeline rows, and resets to a
        /// four-row 2x2 layout. close then hides and closes the form. m_bStopFlag is raised before
        /// anything is stopped.
        /// </summary>
        private void StopPlayback(bool asynch = false, bool clearchannel = false, bool close = false)
        {
            m_bStopFlag = true;
            Thread.Sleep(100);
            SetPlayDownloadMode(false);
            if (asynch)
            {
                // The task hides this dialog once its work is done.
                m_WaitStatusMessage.ShowEx(this, "Please wait while stop all the playback streams ...", FormStartPosition.CenterParent, 0);
                Task.Factory.StartNew(() =>
                {
                    // Stop All Playback
                    StopAllPlayback();
                    // Status Bar Message Update
                    DisplayStatusText(Resources.DALBENOAppString.MsgStatusStopped);


                    // Image Delete
                    vgMainSearch.ClearImageData(-1);
                    if(clearchannel)
                    {
                        vgMainSearch.Clear(-1);
                        m_ChannelManager.ClearChannels();
                        LibDeviceSDK.DSDK_DeleteAllDeviceHandle();
                        
                        // Timeline and template changes go to the UI thread through Invoke because
                        // this code runs on a worker task.
                        this.Invoke(new Action(() =>
                        {
                            AutoChangeViewTemplateAllByRowCount(4);
                            listTimeline.ClearRowData(-1);
                            listTimeline.ClearRowTitle();
                            listTimeline.RowCount = 4;
                        }));
                    }
                    m_WaitStatusMessage.InvokeSafeHide();

                    if (close)
                    {
                        this.Invoke(new Action(() =>
                        {
                            Visible = false;
                            Close();
                        }));
                    }
                });
                // Runs right after the task is started, on the calling thread, so the calendar
                // marks are cleared without waiting for the streams to stop.
                if (clearchannel)
                {
                    calDataInMonth.ClearSpecialDaysInMonth();
                }
            }
            else
            {
                // Stop All Playback
                StopAllPlayback();
                // Status Bar Message Update
                DisplayStatusText(Resources.DALBENOAppString.MsgStatusStopped);
                tsPlayToolbar.Update();

                // Image Delete
                vgMainSearch.ClearImageData(-1);

                // Delete Recorded Data
                listTimeline.ClearRowData(-1);
                // Update forces an immediate repaint. Unlike the asynchronous path, timeline
                // segments are cleared here even when channels are kept.
                listTimeline.Update();

                if (clearchannel)
                {
                    vgMainSearch.Clear(-1);
                    calDataInMonth.ClearSpecialDaysInMonth();
                    m_ChannelManager.ClearChannels();
                    LibDeviceSDK.DSDK_DeleteAllDeviceHandle();
                    
                    listTimeline.ClearRowTitle();

                    AutoChangeViewTemplateAllByRowCount(4);
                    listTimeline.RowCount = 4;
                }
            }
        }

        /// <summary>
        /// Opens a day playback stream for every channel item that has none, with no retries and no
        /// memory check. Each failure appears as a five-second tooltip on the item's viewer slot,
        /// with cameras numbered from 1 (channel 0 is Camera 1). The remote log entry is written
        /// for each item whether or not its stream opened.
        /// </summary>
        private void StartAsyncPlayback()
        {
            int streamType = GetCurrentStreamType();

            lock (m_lockButton)
            {
                for (int i = 0; i < m_ChannelManager.GetChannelItemCount(); i++)
                {
                    ChannelItem item = m_ChannelManager.GetChannelItemByIndex(i);
                    if (item.PlayHandle == IntPtr.Zero)
                    {
                        item.PlayHandle = LibDeviceSDK.DSDK_StartDecodePlaybackStreamByDayEx(item.DeviceHandle, item.Channel, streamType, calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day, (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420, IntPtr.Zero);
                    }

                    WriteRemoteLog(ENUM_LOGCATEGORY.LOGCATEGORY_DATA_PLAYBACK, (int)ENUM_LOGACTIVE.LOGACTIVE_ACCESSS_PLAYBACKSTREAM, item.DeviceID, item.Channel, streamType, 0, 0, 0);  // stream started
                    if (item.PlayHandle == IntPtr.Zero)
                    {
                        Console.WriteLine("Playback Fail {0}", item.Channel);
                        string msg = String.Format("Fail to start playback for Camera {0}!" + Environment.NewLine + "Please check the selected device or network status."
                            , (item.Channel + 1));
                        vgMainSearch.ShowMessageTooltip(i, msg, 5000);
                    }
                    else
                    {
                        Console.WriteLine("Playback Success {0}", item.Channel);
                        vgMainSearch.SetPlayAndPause(i, true);
                    }
                }
            }

        }

        /// <summary>
        /// Opens a decoded playback stream for the item, by day or by the searched time range
        /// depending on m_nSearchMode, and returns true when the item ends up with a play handle. A
        /// stream is opened only if the item has none and its record search found data; an existing
        /// handle counts as success at once. Up to three attempts are made. When the process is
        /// already over the memory limit, isMemoryError is set instead.
        /// </summary>
        private bool StartPlaybackByChannelItem(ChannelItem item, out bool isMemoryError)
        {
            item.GotFirstData = false;

            isMemoryError = false;
            int streamType = GetCurrentStreamType();
            int retryCount = 3;
            bool b = false;
            lock (m_lockButton)
            {
                while (retryCount > 0)
                {
                    if (item.PlayHandle == IntPtr.Zero && item.HasData)
                    {
                        // PrivateMemorySize64 is in bytes, so dividing by 1024 gives kilobytes;
                        // above 2,000,000 KB, roughly 2 GB, no new stream is opened.
                        long proc64Memory = Process.GetCurrentProcess().PrivateMemorySize64 / 1024;
                        if (proc64Memory > 2000000)  // 2GB
                        {
                            isMemoryError = true;
                            break;
                        }

                        if (m_nSearchMode == 0)
                        {
                            item.PlayHandle = LibDeviceSDK.DSDK_StartDecodePlaybackStreamByDayEx(item.DeviceHandle, item.Channel, streamType, calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day, (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420, IntPtr.Zero);
                        }
                        else
                        {
                            item.PlayHandle = LibDeviceSDK.DSDK_StartDecodePlaybackStreamByTimeEx(item.DeviceHandle, item.Channel, streamType, ref m_tmStartTime, ref m_tmEndTime, (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420, IntPtr.Zero);
                        }
                    }
                    retryCount--;  // Retry Playback

                    WriteRemoteLog(ENUM_LOGCATEGORY.LOGCATEGORY_DATA_PLAYBACK, (int)ENUM_LOGACTIVE.LOGACTIVE_ACCESSS_PLAYBACKSTREAM, item.DeviceID, item.Channel, streamType, 0, 0, 0);  // stream started
                    if (item.PlayHandle == IntPtr.Zero)
                    {
                        Console.WriteLine("Playback Fail {0}, LastError : {1}", item.Channel, LibDeviceSDK.DSDK_GetSDKLastError(item.DeviceHandle));
                        // A zero last error gives no reason to expect another attempt to behave
                        // differently, so the loop ends early.
                        if (LibDeviceSDK.DSDK_GetSDKLastError(item.DeviceHandle) == 0)  // no error code
                        {
                            break;
                        }
                        Console.WriteLine("Retry ................... {0}", item.Channel);
                    }
                    else
                    {
                        Console.WriteLine("Playback Success {0}", item.Channel);
                        vgMainSearch.SetPlayAndPause(item.RowIndex, true);
                        b = true;
                        break;
                    }
                }
            }
            return b;
        }
        
        // Playback Start/Stop for old version
        private void tsPlayStartStopOld_Click(object sender, EventArgs e)
        {
            // Tag is 0 or null when stopped and 1 when running. Here start launches searches, and
            // stop runs asynchronously without clearing channels.
            if ((tsPlayStartStop.Tag == null) || ((int)tsPlayStartStop.Tag == 0))
            {
                StartPlayback();
                return;
            }
            StopPlayback(true);
        }

        // Playback Start/Stop
        private void tsPlayStartStop_Click(object sender, EventArgs e)
        {
            // Search runs with the toolbar disabled so the button cannot be clicked again
            // mid-search. Only a successful search flips the button to Stop and enables the
            // playback controls.
            if ((tsPlayStartStop.Tag == null) || ((int)tsPlayStartStop.Tag == 0))
            {
                tsPlayToolbar.Enabled = false;
                bool bRet = Search();
                tsPlayToolbar.Enabled = true;
                if (!bRet)
                {
                    return;
                }

                tsPlayStartStop.Text = Resources.DALBENOAppString.Stop;
                tsPlayStartStop.Tag = 1;   // Start
                tsPlayStartStop.ImageKey = "stop";
                tsPlayStartStop.ToolTipText = Resources.DALBENOAppString.Stop;
                tsPlayDownload.Enabled = true;
                tsPlayFast.Enabled = true;
                tsPlayNext.Enabled = true;
                tsPlayNormal.Enabled = true;
                tsPlayPause.Enabled = true;
                tsPlayPlay.Enabled = true;
                tsPlayPrev.Enabled = true;
                tsPlaySlow.Enabled = true;
                tsPlayTimelineMode.Enabled = true;
                // Search mode 1 locks the time-range tab; other modes lock the date picker,
                // download button and from/to pickers, so the search inputs cannot change while
                // results are shown.
                if (m_nSearchMode == 1)
                {
                    tabSearchTime.Enabled = false;
                }
                else
                {
                    dtDate.Enabled = btDownload.Enabled = dtFrom.Enabled = dtTo.Enabled = false;
                }

                return;
            }
            // Stops asynchronously with channels and device handles cleared. It then restores the
            // Search button, disables the playback controls, re-enables all search inputs and
            // resets m_nSearchMode to -1, which matches neither mode value tested above.
            StopPlayback(true, true);
            tsPlayToolbar.Update();
            tsPlayStartStop.Text = Resources.DALBENOAppString.Search;
            tsPlayStartStop.Tag = 0;   // Stop
            tsPlayStartStop.ImageKey = "start";
            tsPlayStartStop.ToolTipText = Resources.DALBENOAppString.Search;
            tsPlayDownload.Enabled = false;
            tsPlayFast.Enabled = false;
            tsPlayNext.Enabled = false;
            tsPlayNormal.Enabled = false;
            tsPlayPause.Enabled = false;
            tsPlayPlay.Enabled = false;
            tsPlayPrev.Enabled = false;
            tsPlaySlow.Enabled = false;
            tsPlayTimelineMode.Enabled = false;
            tabSearchTime.Enabled = true;
            dtDate.Enabled = btDownload.Enabled = dtFrom.Enabled = dtTo.Enabled = true;
            
            m_nSearchMode = -1;
        }

        /// <summary>
        /// Starts a search on each channel item with default arguments. An exception from any item
        /// ends the loop and is only logged, so later items are not started.
        /// </summary>
        private void StartPlayback()
        {
            try
            {
                for (int i = 0; i < m_ChannelManager.GetChannelItemCount(); i++)
                {
                    m_ChannelManager.GetChannelItemByIndex(i).StartSearch();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("StopAllPlayback : {0}", e.Message);
            }
        }
        /// <summary>
        /// Stops every open stream: clears the row's play state, stops the SDK stream, zeroes
        /// PlayHandle so StartPlaybackByChannelItem opens a fresh stream next time, and clears the
        /// slot's image. Viewer slots are addressed by item index. An exception ends the loop and
        /// is only logged.
        /// </summary>
        private void StopAllPlayback()
        {
            try
            {
                for (int i = 0; i < m_ChannelManager.GetChannelItemCount(); i++)
                {
                    ChannelItem item = m_ChannelManager.GetChannelItemByIndex(i);
                    if (item.PlayHandle != IntPtr.Zero)
                    {
                        vgMainSearch.SetPlayAndPause(i, false);
                        LibDeviceSDK.DSDK_StopPlaybackStream(item.PlayHandle);
                        item.PlayHandle = IntPtr.Zero;
                        Console.WriteLine("Playback Stop {0}", item.Channel);
                        vgMainSearch.ClearImageData(i);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("StopAllPlayback : {0}", e.Message);
            }
        }
    }
}
