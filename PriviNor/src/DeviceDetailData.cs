/*
 * Holds one device's login info and detail, its channel list and an array of per-camera status bit
 * sets, plus a dictionary keyed by device id that forwards camera queries to the matching entry.
 * Availability and names come from the channel list, while status comes from an array sized by the
 * device's channel count, so the two can differ in length. Status can be changed as a whole value,
 * as a whole array, or by setting or clearing the bits of a mask, and the set methods report
 * whether anything changed. Once DeviceDetail is set, an unknown device or camera gives false, 0
 * or "".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DorreBex;

namespace PriviNor
{
    public class DeviceDetailData
    {
        ST_DEVICELOGININFOEX m_DeviceInfoEx;
        ST_DEVICEDETAIL m_DeviceDetail;
        List<ST_CHANNELDETAIL> m_ChannelDetailList = new List<ST_CHANNELDETAIL>();
        /// <summary>
        /// Null until DeviceDetail is set; every status method indexes it, so DeviceDetail must be
        /// assigned before any status call.
        /// </summary>
        int[] m_CameraStatus; // BIT(0) : bMute, BIT(1) : bStreaming, BIR(2) : bRecord
        public ST_DEVICELOGININFOEX DeviceInfo
        {
            set { m_DeviceInfoEx = value; }
            get { return m_DeviceInfoEx; }
        }
        public ST_DEVICEDETAIL DeviceDetail
        {
            set 
            { 
                m_DeviceDetail = value;
                // Each assignment replaces the array with a zeroed one and drops any status kept
                // so far; for example, channelcount 4 gives four cameras, each with status 0.
                m_CameraStatus = new int[m_DeviceDetail.channelcount];
            }
            get { return m_DeviceDetail; }
        }

        public List<ST_CHANNELDETAIL> ChannelDetailList
        {
            get { return m_ChannelDetailList; }
        }

        public void ClearChannelDetailList()
        {
            m_ChannelDetailList.Clear();
        }

        public void AddChannelDetailList(ST_CHANNELDETAIL channeldetail)
        {
            m_ChannelDetailList.Add(channeldetail);
        }

        public bool IsCameraAvaiable(int camera)
        {
            if (camera < 0 || camera >= m_ChannelDetailList.Count())
                return false;
            // A channel counts as available when its enabled value is above zero.
            return (m_ChannelDetailList[camera].enabled > 0);
        }

        public string GetCameraName(int camera)
        {
            if (camera < 0 || camera >= m_ChannelDetailList.Count())
                return "";
            return (m_ChannelDetailList[camera].name);
        }

        public int GetCameraStatus(int camera)
        {
            if (camera < 0 || camera >= m_CameraStatus.Length)
                return 0;
            return (m_CameraStatus[camera]);
        }

        public bool GetCameraStatusByType(int camera, byte type)
        {
            if (camera < 0 || camera >= m_CameraStatus.Length)
                return false;
            // True only when every bit of the mask is set: with status 0x05, type 0x01 gives true
            // and type 0x03 gives false, and type 0 is true for any valid index.
            return ((m_CameraStatus[camera] & type) == type);
        }

        public bool GetCameraStatusByTypeEx(int camera, int type)
        {
            if (camera < 0 || camera >= m_CameraStatus.Length)
                return false;
            return ((m_CameraStatus[camera] & type) == type);
        }

        public bool SetCameraStatus(int camera, byte status)
        {
            if (camera < 0 || camera >= m_CameraStatus.Length)
                return false;

            // Returns false both for an out-of-range camera and for an unchanged value, so true
            // always means a real change.
            if (m_CameraStatus[camera] == status)
                return false;

            m_CameraStatus[camera] = status;
            return true;
        }

        public bool SetCameraStatusEx(int[] status)
        {
            // With equal lengths the caller's array itself becomes the store, so later edits to it
            // show up here. Otherwise only the shorter length is copied: with 4 stored and 2
            // given, cameras 0 and 1 are set and cameras 2 and 3 are kept.
            if (m_CameraStatus.Length == status.Length)
                m_CameraStatus = status;
            else
            {
                for (int i = 0; i < Math.Min(m_CameraStatus.Length, status.Length); ++i)
                    m_CameraStatus[i] = status[i];
            }
            return true;
        }

        public bool SetCameraStatusByType(int camera, byte type, bool set)
        {
            if (camera < 0 || camera >= m_CameraStatus.Length)
                return false;

            // Works on the low 8 bits only. The result is cast to byte, so any bits above bit 7
            // set through the Ex methods are cleared, and the change test compares low bytes. For
            // example, 0x07 with type 0x02 cleared becomes 0x05 and returns true.
            byte oldstatus = (byte)(m_CameraStatus[camera] & 0xFF);
            if (set)
            {
                m_CameraStatus[camera] = (byte)(m_CameraStatus[camera] | type);
            }
            else
            {
                m_CameraStatus[camera] = (byte)(m_CameraStatus[camera] & ~type);
            }
            return (oldstatus != m_CameraStatus[camera]);
        }

        public bool SetCameraStatusByTypeEx(int camera, int type, bool set)
        {
            if (camera < 0 || camera >= m_CameraStatus.Length)
                return false;

            // Keeps all 32 bits and compares whole values; for example, 0x100 with type 0x100 set
            // stays unchanged and returns false.
            int oldstatus = m_CameraStatus[camera];
            if (set)
            {
                m_CameraStatus[camera] = m_CameraStatus[camera] | type;
            }
            else
            {
                m_CameraStatus[camera] = m_CameraStatus[camera] & ~type;
            }
            return (oldstatus != m_CameraStatus[camera]);
        }
    }

    public class DeviceDetailDataDictionary : Dictionary<int, DeviceDetailData>
    {
        public void AddWithCheckDuplicate(int key, DeviceDetailData data)
        {
            // Replaces any entry with the same key instead of letting Add throw on the duplicate.
            if (ContainsKey(key))
                Remove(key);
            Add(key, data);
        }

        public bool CheckCameraAvailability(int deviceid, int camera)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
            {
                return data.IsCameraAvaiable(camera);
            }
            return false;
        }

        public bool CheckDeviceAvailability(int deviceid, int camera=-1)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
            {
                // A negative camera only asks whether the device is known; CheckCameraAvailability
                // has no such shortcut and returns false for it.
                if(camera < 0) 
                    return true;
                return data.IsCameraAvaiable(camera);
            }
            return false;
        }

        public string GetCameraName(int deviceid, int camera)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
            {
                return data.GetCameraName(camera);
            }
            return "";
        }

        public int GetCameraStatus(int deviceid, int camera)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
            {
                return data.GetCameraStatus(camera);
            }
            return 0;
        }

        public bool GetCameraStatusByType(int deviceid, int camera, byte type)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
            {
                return data.GetCameraStatusByType(camera, type);
            }
            return false;
        }

        public bool GetCameraStatusByTypeEx(int deviceid, int camera, int type)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
            {
                return data.GetCameraStatusByTypeEx(camera, type);
            }
            return false;
        }

        public bool SetCameraStatus(int deviceid, int camera, byte status)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
                return data.SetCameraStatus(camera, status);
            return false;
        }

        public bool SetCameraStatusEx(int deviceid, int[] status)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
                return data.SetCameraStatusEx(status);
            return false;
        }

        public bool SetCameraStatusByType(int deviceid, int camera, byte type, bool set)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
                return data.SetCameraStatusByType(camera, type, set);
            return false;
        }

        public bool SetCameraStatusByTypeEx(int deviceid, int camera, int type, bool set)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
                return data.SetCameraStatusByTypeEx(camera, type, set);
            return false;
        }
    }
}
