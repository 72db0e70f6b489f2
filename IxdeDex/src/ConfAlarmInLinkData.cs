/*
 * Holds one alarm-input link record, with a device id, an alarm id, a parent camera and four link
 * slots that start at -1, plus a list type for these records.
 */
using System.Collections.Generic;

namespace IxdeDex
{
    class ConfAlarmInLinkData
    {
        public int deviceid;
        public int alarmid;
        public int parentcamera;
        public int[] link = new int[4];

        public ConfAlarmInLinkData()
        {
            for (int i = 0; i < 4; i++)
            {
                link[i] = -1;
            }
        }
    }

    class ConfAlarmInLinkDataList : System.Collections.Generic.List<ConfAlarmInLinkData>
    {
        public ConfAlarmInLinkDataList()
        { }
    }
}
