/*
 * Keeps per-device detail records keyed by device id and answers availability and display-name
 * lookups for a device, one of its cameras or an I/O point. Callers pass -1 for a camera or I/O
 * index that does not apply.
 */
using System.Collections.Generic;

namespace DorreBex.Data
{
    public class DeviceDetailDataDictionary : Dictionary<int, DeviceDetailData>
    {
        public string CameraPrefix { get; set; }
        public string InputPrefix { get; set; }
        public string OutputPrefix { get; set; }

        /// <summary>
        /// An existing record under the key is replaced rather than raising an error, so the last
        /// record added for a device wins.
        /// </summary>
        public void AddWithCheckDuplicate( int key, DeviceDetailData data )
        {
            if (ContainsKey(key)) Remove(key);
            Add(key, data);
        }

        public bool CheckCameraAvailability(int deviceid, int camera)
        {
            DeviceDetailData data;
            if (TryGetValue(deviceid, out data))
            {
                // A negative camera means the device itself, so any known device counts as
                // available.
                if (camera < 0) return true;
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

        public string GetItemName(int deviceid, int camera = -1, int ioindex = -1)
        {
            DeviceDetailData data;
            string name = "";
            // With neither index set, the name is the device's own name, falling back to its
            // address when the name is empty; an unknown device gives "".
            if (camera < 0 && ioindex < 0) //it is a device
            {
                if (TryGetValue(deviceid, out data))
                {
                    name = data.DeviceDetail.name;
                    if (name == "") name = data.DeviceInfo.deviceinfo.address;
                }
            }
            else if( camera >= 0 )
            {
                if (TryGetValue(deviceid, out data))
                {
                    name = data.GetCameraName(camera);
                    // Falls back to the one-based camera number, so camera 0 with no name becomes
                    // "1".
                    if (name == "") name = (camera + 1).ToString();
                }
            }
            else if( ioindex >= 0 )
            {
                // I/O names need no lookup and come back even for an unknown device, e.g. ioindex
                // 2 gives "3". When both indexes are set, the camera branch above wins.
                name = (ioindex + 1).ToString();
            }
            return name;
        }
    }
}
