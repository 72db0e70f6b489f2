/*
 * Holds one device's login info and detail structs along with a per-channel detail list. The list
 * is indexed by zero-based camera number, and callers fill it by clearing it and then adding
 * channels in camera order. The two query methods answer for a camera index and bounds-check it
 * against the list count, so an unfilled list makes every camera unavailable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorreBex.Data
{
    public class DeviceDetailData
    {
        public ST_DEVICELOGININFOEX DeviceInfo { get { return m_DeviceInfoEx;} }
        public ST_DEVICEDETAIL DeviceDetail { get { return m_DeviceDetail; } }
        public List<ST_CHANNELDETAIL> ChannelDetailList { get { return m_ChannelDetailList; } }

        private ST_DEVICELOGININFOEX m_DeviceInfoEx;
        private ST_DEVICEDETAIL m_DeviceDetail;
        private List<ST_CHANNELDETAIL> m_ChannelDetailList = new List<ST_CHANNELDETAIL>();
        private MasterDeviceData m_MasterData = new MasterDeviceData(0, "", 0, 0, 0, "", 0);

        public DeviceDetailData(ST_DEVICELOGININFOEX deviceinfo, ST_DEVICEDETAIL devicedetail)
        {
            m_DeviceInfoEx = deviceinfo;
            m_DeviceDetail = devicedetail;
        }

        public void ClearChannelDetailList()
        {
            m_ChannelDetailList.Clear();
        }

        public void AddChannelDetailList(ST_CHANNELDETAIL channeldetail)
        {
            m_ChannelDetailList.Add(channeldetail);
        }

        /// <summary>
        /// Returns true only when the index is within the filled list and that channel's enabled
        /// field is positive.
        /// </summary>
        public bool IsCameraAvaiable(int camera)
        {
            if(camera < 0 || camera >= m_ChannelDetailList.Count)
            {
                return false;
            }
            return m_ChannelDetailList[camera].enabled > 0 ? true : false;
        }

        /// <summary>
        /// Returns the channel's own name when it is set. An index outside the list yields the
        /// empty string.
        /// </summary>
        public string GetCameraName(int camera)
        {
            if (camera < 0 || camera >= m_ChannelDetailList.Count)
            {
                return "";
            }
            
            if(m_ChannelDetailList[camera].name == null || m_ChannelDetailList[camera].name.Length == 0)
            {
                // An unnamed channel gets the localized camera text plus its one-based number, so
                // camera 0 becomes that text followed by " 1".
                return DorreBex.Resources.DALBENOAppString.Cam + @" " + (camera + 1);
            }
            else
            {
                return m_ChannelDetailList[camera].name;
            }
        }
    }
}
