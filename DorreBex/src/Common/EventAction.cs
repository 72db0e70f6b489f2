/*
 * Decouples event producers from event handlers. AddEventQueue and AddBeepQueue only enqueue;
 * three background threads started by StartEventAction each poll one queue and pass items to the
 * normal handler, the critical handler or the beeper. Critical events have their own queue and
 * thread, so a slow normal handler cannot delay them. Items added before StartEventAction wait in
 * their queues, and handlers run on the worker threads, not the caller's. StopEventAction signals
 * the workers, waits briefly and aborts any that lag; a later start builds fresh workers.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using DorreBex.Data;
using System.Timers;
using System.Threading;

namespace DorreBex.Common
{
    public class EventAction
    {
        protected volatile static EventAction m_me = null;
        protected bool m_bEnd = false;

        /// <summary>
        /// The queues are concurrent because producers may call the Add methods from any thread
        /// while each worker dequeues on its own thread.
        /// </summary>
        private ConcurrentQueue<EventData> m_queEventData = new ConcurrentQueue<EventData>();
        private ConcurrentQueue<EventData> m_queCriticalData = new ConcurrentQueue<EventData>();
        private ConcurrentQueue<int> m_queBeepData = new ConcurrentQueue<int>();

        private ThreadEventWorks m_EventWork = null;
        private Thread m_EventThread = null;
        private ThreadEventWorks m_CriticalEventWork = null;
        private Thread m_CriticalEventThread = null;
        private ThreadEventWorks m_BeepWork = null;
        private Thread m_BeepThread = null;
        private int m_nRemainBeepTime = 0;
        private bool m_bStartAction = false;
        public bool IsStartAction { get { return m_bStartAction; } }
        public event DorreBex.Common.JalveVanClientManager.EventDataHandler m_fNormalEventDataHandler;
        public event DorreBex.Common.JalveVanClientManager.EventDataHandler m_fCriticalEventDataHandler;
        
        /// <summary>
        /// Either handler may be null; the matching worker then still dequeues items and discards
        /// them.
        /// </summary>
        public EventAction(JalveVanClientManager.EventDataHandler fNormalEventDataHandler = null, JalveVanClientManager.EventDataHandler fCriticalEventDataHandler = null)
        {
            m_me = this;
            m_fNormalEventDataHandler = fNormalEventDataHandler;
            m_fCriticalEventDataHandler = fCriticalEventDataHandler;            
        }

        public void AddEventQueue(ST_EVENTDATAEX eventdataex)
        {
            EventData data = Data.Converter.GetEventData(eventdataex);
            // IsCritical alone decides the route, and each converted event lands in exactly one of
            // the two queues.
            if (data.IsCritical)
            {
                m_queCriticalData.Enqueue(data);
                Console.WriteLine("Critical EVEN PUSH*************************************************");
            }
            else
            {
                m_queEventData.Enqueue(data);
            }
        }

        public void AddBeepQueue(int duration)
        {
            m_queBeepData.Enqueue(duration);
        }


        public void StartEventAction()
        {
            if (m_bStartAction)
                return;

            m_EventWork = new ThreadEventWorks(this);
            m_EventWork.DoThreadWork += new ThreadEventWorks.DoThreadWorkHandler(OnEventProcess);
            m_EventThread = new Thread(new ThreadStart(m_EventWork.DoWork));

            m_EventThread.Start();
            // critical work
            m_CriticalEventWork = new ThreadEventWorks(this);
            m_CriticalEventWork.DoThreadWork += new ThreadEventWorks.DoThreadWorkHandler(OnCriticalEventProcess);
            m_CriticalEventThread = new Thread(new ThreadStart(m_CriticalEventWork.DoWork));
            m_CriticalEventThread.Start();

            // beep work
            m_BeepWork = new ThreadEventWorks(this);
            m_BeepWork.DoThreadWork += new ThreadEventWorks.DoThreadWorkHandler(OnBeepProcess);
            m_BeepThread = new Thread(new ThreadStart(m_BeepWork.DoWork));

            m_BeepThread.Start();


            m_bStartAction = true;
        }

        public void StopEventAction()
        {
            if (!m_bStartAction)
                return;

            // Each worker gets a stop request and 100 ms to finish its current pass before it is
            // aborted, so a stop waits at most about 300 ms in total.
            if (null != m_EventThread)
            {
                m_EventWork.RequestStopWork();
                if (!m_EventThread.Join(100))
                    m_EventThread.Abort();
                // Clearing the references lets a later StartEventAction create new workers whose
                // stop flag starts false.
                m_EventWork = null;
                m_EventThread = null;
            }

            if (null != m_CriticalEventThread)
            {
                m_CriticalEventWork.RequestStopWork();
                if (!m_CriticalEventThread.Join(100))
                    m_CriticalEventThread.Abort();
                m_CriticalEventWork = null;
                m_CriticalEventThread = null;
            }


            if (null != m_BeepThread)
            {
                m_BeepWork.RequestStopWork();
                if (!m_BeepThread.Join(100))
                    m_BeepThread.Abort();
                m_BeepWork = null;
                m_BeepThread = null;
            }


            m_bStartAction = false;
        }

        private static void OnTimedEvent(object source, ElapsedEventArgs e)
        {
        }

        public bool OnEventProcess()
        {

            EventData data;
            // At most one item is handled per pass. With the 10 ms sleep in DoWork this gives
            // roughly 100 items per second per queue, fewer if the handler itself takes time.
            if ((m_queEventData.Count > 0) && (m_queEventData.TryDequeue(out data)))
            {
                if (null != m_fNormalEventDataHandler)
                {
                    m_fNormalEventDataHandler(data);
                }
            }

            return true;
        }
        public bool OnCriticalEventProcess()
        {
            if (m_queCriticalData.Count > 0)
            {
                Console.WriteLine("Critical EVEN BACK*************************************************");

                EventData criticaldata;
                if (m_queCriticalData.TryDequeue(out criticaldata))
                {
                    if (null != m_fCriticalEventDataHandler)
                    {
                        m_fCriticalEventDataHandler(criticaldata);
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Each positive queued duration yields one 500 ms beep at 5000 Hz; zero or negative
        /// entries are dequeued and skipped. Console.Beep blocks, so queued beeps play one after
        /// another on this thread.
        /// </summary>
        public bool OnBeepProcess()
        {
            if (!m_queBeepData.TryDequeue(out m_nRemainBeepTime))
                return true;

            if (m_nRemainBeepTime > 0)
            {
                int nStartTime = Win32API.GetTickCount();
                Console.Beep(5000, 500);
                m_nRemainBeepTime -= (Win32API.GetTickCount() - nStartTime);
                if (m_nRemainBeepTime < 0)
                {
                    m_nRemainBeepTime = 0;
                }
            }
            
            return true;
        }
    }
    /// <summary>
    /// Runs one polling loop on its own thread. It calls the DoThreadWork subscriber, sleeps 10 ms
    /// and repeats until RequestStopWork is called or the subscriber returns false.
    /// </summary>
    internal class ThreadEventWorks
    {

        EventAction m_Owner;
        public delegate bool DoThreadWorkHandler();
        public event DoThreadWorkHandler DoThreadWork;
        public ThreadEventWorks(EventAction owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// Volatile so that the worker thread sees a stop request made from the thread calling
        /// StopEventAction.
        /// </summary>
        private volatile bool m_bStopWork = false;

       

        public void RequestStopWork()
        {
            m_bStopWork = true;

        }

        public void DoWork()
        {
            // The flag is checked once per pass, so a stop takes effect only after the current
            // handler call and sleep finish.
            while (!m_bStopWork)
            {
                try
                {
                    if(!DoThreadWork())
                        break;

                    Thread.Sleep(10);
                }
                catch (Exception e)
                {
                    // An exception from a handler is logged and the loop continues, so one bad
                    // event does not end the worker; the 10 ms sleep is skipped in that pass.
                    Console.WriteLine("[EventAction:DoWork] error = {0}",e.Message);
                }
            }
            Console.WriteLine("terminated ThreadEventWorks.... ");
        }
    }
}
