/*
 * Runs a worker loop that repeatedly asks its Viewer to do stream work until told to stop. It also
 * counts frames to report frames per second. FramCounter keeps an average over a window that
 * restarts every RefreshTime ms, plus the frame count of the last second.
 */
using System;
using System.Threading;

namespace ZalvaTor
{
    class ThreadStreamWorks
    {
        private Viewer m_Owner;
        /// <summary>
        /// Volatile, so the loop on the worker thread sees a stop requested from another thread.
        /// </summary>
        private volatile bool m_bStopWork;

        public ThreadStreamWorks(Viewer owner)
        {
            this.m_Owner = owner;
        }

        public void RequestStopWork()
        {
            m_bStopWork = true;
        }

        /// <summary>
        /// Loops until RequestStopWork is called or DoStreamWork returns false, sleeping 10 ms
        /// between calls. A thread interrupt ends the loop instead of propagating.
        /// </summary>
        public void DoWork()
        {
            try
            {
                while (!m_bStopWork)
                {
                    if (!this.m_Owner.DoStreamWork())
                    {
                        break;
                    }

                    Thread.Sleep(10);
                }
            }
            catch (ThreadInterruptedException e)
            {
                Console.WriteLine(e.Message);
            }
            Console.WriteLine("Terminated Thread *******************************  ");
        }
    }

    class FramCounter
    {
        public long RefreshTime { get; set; }
        public long TotalFrameCount { get; set; }
        public long LastFramesPerSecond { get; set;}
        public double FramesPerSecond { get; set; }

        private long m_nLastTickCount;
        private long m_nStartTickCount;
        private long m_nTempFrameCount;

        public FramCounter(int refreshtime = 0)
        {
            this.Reset();
            this.RefreshTime = refreshtime;
        }

        public void Reset()
        {
            m_nLastTickCount = 0;
            m_nStartTickCount = 0;
            m_nTempFrameCount = 0;
            this.TotalFrameCount = 0;
            this.LastFramesPerSecond = 0;
        }

        public void AddFrame()
        {
            this.TotalFrameCount++;
            this.m_nTempFrameCount++;

            if (m_nStartTickCount == 0)
                m_nStartTickCount = Environment.TickCount;

            // With RefreshTime set, the average restarts after that many ms and counts the current
            // frame as the first.
            if (this.RefreshTime > 0 && Environment.TickCount - m_nStartTickCount > this.RefreshTime)
            {
                m_nStartTickCount = Environment.TickCount;
                this.TotalFrameCount = 1;
                Console.WriteLine("Refresh FPS ***************************************************************** ");
            }
        }

        /// <summary>
        /// At most once per second, publishes the frames counted since the last publish and the
        /// average total / elapsed ms * 1000; for example, 250 frames over 10000 ms gives 25.
        /// </summary>
        public void CalcLastFramesPerSecond()
        {
            if (Environment.TickCount - m_nLastTickCount > 1000)
            {
                m_nLastTickCount = Environment.TickCount;
                this.LastFramesPerSecond = m_nTempFrameCount;

                if (this.TotalFrameCount == 0)
                    this.FramesPerSecond = 0;
                else
                    this.FramesPerSecond = ((double)this.TotalFrameCount / (Environment.TickCount - m_nStartTickCount)) * 1000.0;

                m_nTempFrameCount = 0;
            }
        }
    }
}
