/*
 * Event argument types for stream callbacks. StreamDataEventArgs carries one frame's buffer
 * pointer, size, pixel format, dimensions and time, and DownloadDataEventArgs reports a download's
 * file, format and progress. Both identify their source by ID and stream handle.
 */
using System;
using System.Runtime.InteropServices;

namespace DorreBex.Common
{
    public class StreamDataEventArgs
    {
        public int ID { get; set; }
        public IntPtr StreamHandle { get; set; }
        public int Status { get; set; }
        public int PixelFormat { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// Only the unmanaged pointer is held, with Size as its length; the frame bytes are not
        /// copied into this object.
        /// </summary>
        public IntPtr Buffer { get; set; }
        public int Size { get; set; }
        public DateTime Time { get; set; }
        public bool IsFirstFrame { get; set; }

        /// <summary>
        /// Reads a SYSTEMTIME structure from unmanaged memory at the pointer and copies its fields
        /// into a DateTime. If the fields form no valid date, for example a zero month, the
        /// constructor throws and the default DateTime, year 1, is returned instead.
        /// </summary>
        static public DateTime ConvertToDateTime(IntPtr time)
        {
            SYSTEMTIME systime = (SYSTEMTIME)Marshal.PtrToStructure(time, typeof(SYSTEMTIME));

            try
            {
                return new DateTime(systime.wYear, systime.wMonth, systime.wDay, systime.wHour, systime.wMinute, systime.wSecond, systime.wMilliseconds);
            }
            catch
            {
            }

            return new DateTime();
        }
    }

    public class DownloadDataEventArgs
    {
        public enum ENUM_DOWNLOADTYPE
        {
            /// <summary>
            /// BY_FILESIZE and BY_PERCENT take the implicit values 1 and 2.
            /// </summary>
            BY_FILECOUNT = 0,
            BY_FILESIZE,
            BY_PERCENT,
        }

        public int ID { get; set; }
        public IntPtr StreamHandle { get; set; }
        public int Status { get; set; }
        public string Filename { get; set; }
        public ENUM_DOWNLOADTYPE DownloadType { get; set; }
        public ENUM_DOWNLOADFORMAT DownloadFormat { get; set; }
        public int TotalSize { get; set; }
        public int DownloadSize { get; set; }
        public int Percent { get; set; }
        public bool IsDone { get; set; }
    }
}
