/*
 * Holds one plate-read event: plate text, confidence, plate and full images, source and MAC
 * addresses, car, device and camera ids and a car state, with two display strings built from
 * EventTime.
 */
using System;
using System.Drawing;

namespace DorreBex.Data
{
    public class LPREventData
    {
        public int EventID { get; set; }
        public DateTime EventTime { get; set; }
        public string PlateNumber { get; set; }
        public int Confidency { get; set; }
        public Image PlateImage { get; set; }
        public Image FullImage { get; set; }
        public string SourceAddress { get; set; }
        public string MacAddress { get; set; }
        public int CarID { get; set; }
        public int DeviceID { get; set; }
        public int CameraNo { get; set; }

        /// <summary>
        /// The values run 0, 1, 2 in order, so a new object's CarState reads NEW until set.
        /// </summary>
        public enum ENUM_CARSTATE
        {
            NEW = 0,
            UPDATED,
            LOST
        };

        public ENUM_CARSTATE CarState { get; set; }

        /// <summary>
        /// Produces 24-hour time with milliseconds padded to three digits after a space, e.g.
        /// "09:05:02 007".
        /// </summary>
        public string EventShortTimeString
        {
            get
            {
                // The zero padding widens fields but never cuts them, and DateTime keeps
                // Millisecond within 0 to 999, so that field always has three digits.
                return string.Format("{0:00}:{1:00}:{2:00} {3:000}", EventTime.Hour, EventTime.Minute, EventTime.Second, EventTime.Millisecond);
            }
        }

        /// <summary>
        /// Uses the current culture's short date pattern.
        /// </summary>
        public string EventShortDateString
        {
            get
            {
                // The time of day is dropped here, so pair this with EventShortTimeString for a
                // full stamp.
                return EventTime.ToShortDateString();
            }
        }
    }
}
