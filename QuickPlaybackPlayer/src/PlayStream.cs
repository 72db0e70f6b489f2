/*
 * Pairs a capture time with an in-memory byte buffer for one frame. Callers fill the buffer
 * returned by GetStream, then GetImage decodes it, while GetTimeString and GetTime expose the
 * time.
 */
namespace QuickPlaybackPlayer
{
    using System;
    using System.Drawing;
    using System.IO;
    using DorreBex;

    internal class PlayStream
    {
        private SYSTEMTIME m_playtime;
        private MemoryStream m_stream;

        public PlayStream(SYSTEMTIME playtime)
        {
            this.m_playtime = playtime;
            this.m_stream = new MemoryStream();
        }

        public PlayStream()
        {
            this.m_playtime = new SYSTEMTIME();
            this.m_stream = new MemoryStream();
        }

        public string GetTimeString()
        {
            // Pads each part to two digits and leaves the date out, so 9:05:07 becomes "09:05:07".
            return string.Format("{0:00}:{1:00}:{2:00}", this.m_playtime.wHour, this.m_playtime.wMinute, this.m_playtime.wSecond);
        }

        public MemoryStream GetStream()
        {
            return this.m_stream;
        }

        public Image GetImage()
        {
            try
            {
                // Returns null when decoding fails, such as on an empty buffer; GDI+ needs the
                // stream kept open while the image is used.
                return Image.FromStream(this.m_stream);
            }
            catch
            {
                return null;
            }
        }

        public DateTime GetTime()
        {
            return new DateTime(this.m_playtime.wYear, this.m_playtime.wMonth, this.m_playtime.wDay, this.m_playtime.wHour, this.m_playtime.wMinute, this.m_playtime.wSecond, this.m_playtime.wMilliseconds);
        }
    }
}
