using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TorroDex
{
    /**
     * <summary>
     * 표시 채널의 정보를 관리하기 위한 클래스
     * </summary>
     */
    public class ChannelManager
    {
        /// <summary>
        /// The position in this list is the channel index used by every index-based lookup, so list
        /// order decides which channel index 0, 1, ... refers to.
        /// </summary>
        private List<ChannelItem> m_ChannelList = new List<ChannelItem>();

        /**
         * <summary>
         * 표시 채널 리스트 정보를 갱신
         * </summary>
         * <param name="devicehandle">장비의 로그인 핸들</param>
         * <param name="deviceid">장비 아이디</param>
         * <param name="channel">채널 리스트 배열</param>
         */
        public void SetChannelList(IntPtr devicehandle, int deviceid, int[] channel)
        {
            // Replaces the whole list rather than merging, and every previous item is dropped.
            m_ChannelList.Clear();

            for(int i = 0; i < channel.Length; i++)
            {
                // Items built here keep RowIndex at 0 and PlayHandle at IntPtr.Zero until a caller
                // sets them.
                m_ChannelList.Add(new ChannelItem(devicehandle, deviceid, channel[i]));
            }
        }

        /**
         * <summary>
         * 채널 인덱스로 채널 정보를 얻음
         * </summary>
         * <param name="index">채널 인덱스 (0 ~ channel count-1)</param>
         * <returns>채널 정보</returns>
         */
        public ChannelItem GetChannelItemByIndex(int index)
        {
            // An out-of-range index returns null instead of throwing, so callers must check the
            // result.
            if (index < 0 || index >= m_ChannelList.Count())
                return null;

            return m_ChannelList[index];
        }

        /**
         * <summary>
         * 채널 아이디로 일치하는 채널 정보를 얻음
         * </summary>
         * <param name="deviceid">장비 아이디</param>
         * <param name="channel">채널</param>
         * <returns>일치하는 채널 정보</returns>
         */
        public ChannelItem GetChannelItemByID(int deviceid, int channel)
        {
            for (int i = 0; i < m_ChannelList.Count(); i++)
            {
                // The first match wins, because duplicate device/channel pairs are never rejected
                // when adding.
                if (m_ChannelList[i].DeviceID == deviceid && m_ChannelList[i].Channel == channel)
                    return m_ChannelList[i];
            }
            return null;
        }

        /**
         * <summary>
         * 채널 인덱스로 재생 핸들을 얻음
         * </summary>
         * <param name="index">채널 인덱스 (0 ~ channel count-1)</param>
         * <returns>재생 핸들</returns>
         */
        public IntPtr GetPlayHandleByIndex(int index)
        {
            // An out-of-range index returns IntPtr.Zero, which looks the same as a valid item
            // whose play handle has not been set yet.
            if (index < 0 || index >= m_ChannelList.Count())
                return IntPtr.Zero;

            return m_ChannelList[index].PlayHandle;
        }

        /**
         * <summary>
         * 몇개의 채널을 가지고 있는지
         * </summary>
         * <returns>보유 채널의 개수</returns>
         */
        public int GetChannelItemCount()
        {
            return m_ChannelList.Count();
        }

        /**
         * <summary>
         * 채널 리스트를 배열로 구함
         * </summary>
         * <returns>채널 배열</returns>
         */
        public int[] GetChannelArray()
        {
            // An empty list yields null, not an empty array.
            if (m_ChannelList.Count() == 0)
                return null;

            int[] result = new int[m_ChannelList.Count()];

            for (int i = 0; i < m_ChannelList.Count(); i++)
                result[i] = m_ChannelList[i].Channel;

            return result;
        }

        /**
         * <summary>
         * 재생 핸들로 채널 인덱스를 구함
         * </summary>
         * <param name="playhandle">재생 핸들</param>
         * <returns>보유 채널 인덱스</returns>
         */
        public int GetIndexByPlayHandle(IntPtr playhandle)
        {
            if (m_ChannelList.Count() == 0)
                return -1;
            for (int i = 0; i < m_ChannelList.Count(); i++)
            {
                // Passing IntPtr.Zero matches the first item whose play handle is still unset.
                if (m_ChannelList[i].PlayHandle == playhandle)
                    return i;
            }
            return -1;
        }

        /**
         * <summary>
         * 재생 핸들로 채널 정보를 구함
         * </summary>
         * <param name="playhandle">재생 핸들</param>
         * <returns>채널 정보</returns>
         */
        public ChannelItem GetItemByPlayHandle(IntPtr playhandle)
        {
            if (m_ChannelList.Count() == 0)
                return null;
            for (int i = 0; i < m_ChannelList.Count(); i++)
            {
                // Matches the same way as GetIndexByPlayHandle, so IntPtr.Zero returns the first
                // item without a play handle.
                if (m_ChannelList[i].PlayHandle == playhandle)
                    return m_ChannelList[i];
            }
            return null;
        }
        
        /**
         * <summary>
         * 채널을 추가한다.
         * </summary>
         * <param name="deviceid">장비 아이디</param>
         * <param name="channel">채널</param>
         * <param name="rowindex">화면 상에 행 인덱스</param>
         * <remarks>
         * 인자 중 rowindex는 실제 표시 채널들이 표시되는 화면에서 해당 표시 채널의 행의 위치를 나타낸다.
         * </remarks>
         */
        public void AddChannel(int deviceid, int channel, int rowindex)
        {
            // No duplicate check is made, and DeviceHandle stays IntPtr.Zero for items added this
            // way.
            m_ChannelList.Add(new ChannelItem(deviceid, channel, rowindex));
        }

        public void AddChannel(ChannelItem item)
        {
            m_ChannelList.Add(item);
        }

        /**
         * <summary>
         * 현재 가지고 있는 채널을 모두 클리어
         * </summary>
         */
        public void ClearChannels()
        {
            m_ChannelList.Clear();
        }
    }

    /**
     * <summary>
     * 채널 정보 클래스
     * </summary>
     */
    public class ChannelItem
    {
        /// <summary>
        /// One task slot per channel is shared by StartSearch and StopSearch, so only one of them
        /// can be in flight at a time.
        /// </summary>
        private Task m_StreamTask = null;

        /// <summary>
        /// 비동기 태스크 안에서 작업을 취소할 수 있기 위해 CancellationTokenSource 를 구현해줌
        /// </summary>
        private CancellationTokenSource m_CancelTokenSource = null;

        public delegate void SearchEventHandler(object sender, ENUM_CHANNELSEARCHMODE mode, DateTime datetime);

        public event SearchEventHandler StartSearchEvent;
        public event EventHandler StopSearchEvent;

        /**
         * <summary>채널의 디바이스 핸들을 얻음</summary>
         */
        public IntPtr DeviceHandle { get; set; }
        /**
         * <summary>채널의 재생 핸들을 얻음</summary>
         */
        public IntPtr PlayHandle { get; set; }
        /**
         * <summary>채널 번호</summary>
         */
        public int Channel { get; set; }

        /**
         * <summary>채널의 원격 재생의 장비 아이디를 얻음</summary>
         */
        public int DeviceID { get; set; }

        /**
         * <summary>채널의 최근 표시 에러 상태를 얻음</summary>
         */
        public ENUM_SEARCHERROR Error { get; set; }

        /**
         * <summary>
         * 채널의 행 위치를 얻음
         * </summary>
         * <remarks>
         * 행의 위치는 원격 잭의 채널 번호에 의해서 정해지지 않고 단순히 화면 상에 배치된 표시 채널의 순서에
         * 따른다.
         * </remarks>
         */
        public int RowIndex { get; set; }

        public bool HasData { get; set; }
        public bool GotFirstData { get; set; }
        public bool HasError { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        /**
         * <summary>
         * 기본 생성자
         * </summary>
         * <param name="devicehandle">장비핸들</param>
         * <param name="deviceid">장비 아이디</param>
         * <param name="channel">카메라번호</param>
         */
        public ChannelItem(IntPtr devicehandle, int deviceid, int channel)
        {
            DeviceHandle = devicehandle;
            Channel = channel;
            DeviceID = deviceid;
        }

        /**
         * <summary>
         * 기본 생성자
         * </summary>
         * <param name="deviceid">장비 아이디</param>
         * <param name="channel">카메라번호</param>
         * <param name="rowindex">화면 상에 행 인덱스</param>
         */
        public ChannelItem(int deviceid, int channel, int rowindex)
        {
            Channel = channel;
            DeviceID = deviceid;
            RowIndex = rowindex;
        }

        public void StartSearch(ENUM_CHANNELSEARCHMODE mode = ENUM_CHANNELSEARCHMODE.NONE, DateTime dt = default(DateTime))
        {
            // The old task and its token source are released only if it ran to completion, was
            // canceled or faulted. With any other status the slot stays taken and this call starts nothing.
            if (m_StreamTask != null)
            {
                if (m_StreamTask.Status == TaskStatus.RanToCompletion || m_StreamTask.Status == TaskStatus.Canceled || m_StreamTask.Status == TaskStatus.Faulted)
                {
                    m_StreamTask.Dispose();
                    m_CancelTokenSource.Dispose();
                    m_StreamTask = null;
                    m_CancelTokenSource = null;
                }
            }

            if (m_StreamTask == null)
            {
                m_CancelTokenSource = new CancellationTokenSource();
                TaskParam param = new TaskParam();
                param.CancelToken = m_CancelTokenSource.Token;
                param.Mode = mode;
                param.EventDateTime = dt;

                // StartSearchEvent handlers run inside this task, not on the caller's thread, so
                // handlers that touch controls must marshal back to the UI thread.
                m_StreamTask = new Task(DoSearchTaskWork, param);
                m_StreamTask.Start();

                System.Console.WriteLine("Start Search .... DeviceID = {0}, Channel = {1}", DeviceID, Channel);
            }
        }

        public void StopSearch()
        {
            // Uses the same release rule as StartSearch, but a stop requested while a search task
            // is still pending or running is queued behind it rather than dropped.
            if (m_StreamTask != null)
            {
                if (m_StreamTask.Status == TaskStatus.RanToCompletion || m_StreamTask.Status == TaskStatus.Canceled || m_StreamTask.Status == TaskStatus.Faulted)
                {
                    m_StreamTask.Dispose();
                    m_CancelTokenSource.Dispose();
                    m_StreamTask = null;
                    m_CancelTokenSource = null;
                }
            }

            if (m_StreamTask == null)
            {
                m_CancelTokenSource = new CancellationTokenSource();
                TaskParam param = new TaskParam();
                param.CancelToken = m_CancelTokenSource.Token;

                // StopSearchEvent is also raised from a task, off the caller's thread.
                m_StreamTask = new Task(DoStopTaskWork, param);
                m_StreamTask.Start();
                System.Console.WriteLine("Stop Search .... DeviceID = {0}, Channel = {1}", DeviceID, Channel);
            }
            else
            {
                m_StreamTask = m_StreamTask.ContinueWith(t => DoStopTaskWork(null));
            }

        }

        private void DoStopTaskWork(object param)
        {
            // With no subscribers the task finishes at once without doing anything.
            if (StopSearchEvent != null)
                StopSearchEvent.Invoke(this, new EventArgs());
        }
        private void DoSearchTaskWork(object param)
        {
            if (StartSearchEvent != null)
            {
                // The state object is always the TaskParam built in StartSearch.
                TaskParam oParam = (TaskParam)param;
                StartSearchEvent.Invoke(this, oParam.Mode, oParam.EventDateTime);
            }
        }
    }

    /// <summary>
    /// Carries the mode and event time from StartSearch into the background task.
    /// </summary>
    public class TaskParam
    {
        public CancellationToken CancelToken { get; set; }

        public DateTime EventDateTime { get; set; }

        public ENUM_CHANNELSEARCHMODE Mode { get; set; }
    }
}
