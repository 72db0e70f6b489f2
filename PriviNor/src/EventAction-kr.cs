/*
 * Queues device events and sound requests and works them off on three threads started by
 * StartEventAction. AddEventQueue sends each event to a critical or a normal queue, each with its
 * own lock. Looping ThreadEventWorks instances call OnEventProcess and OnCriticalEventProcess,
 * which each take one event per pass and hand it to the MainForm owner. Sound requests are
 * per-type flags in a 16-slot array: AddBeepQueue raises a flag, and OnBeepProcess plays every
 * raised flag and clears it. StopEventAction asks each loop to end, waits briefly, then aborts it.
 */
using System;
using System.Timers;
using System.Media;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using DorreBex;
using DorreBex.Resources;

namespace PriviNor
{
    class EventAction //ref System.Timers,System.Media
    {
        protected MainForm m_owner;

        protected static EventAction m_me;
        protected bool m_bEnd = false;

        /// <summary>
        /// Write(Add) 될 때의 동기화 객체
        /// </summary>
        protected readonly object m_objLock = new object();

		/// <summary>
		/// Read(Delete) 될 때의 동기화 객체
		/// </summary>
		protected readonly object m_objListLock = new object();

		/// <summary>
		/// Critical 이벤트의 queue 관리 객체
		/// </summary>
		protected readonly object m_objCriticalLock = new object();

		/// <summary>
		/// Queue&lt;T&gt; is not thread-safe, hence every Enqueue and Dequeue runs under that
		/// queue's lock.
		/// </summary>
		private Queue<ST_EVENTDATAEX> m_queEventData = new Queue<ST_EVENTDATAEX>();
		private Queue<ST_EVENTDATAEX> m_queCriticalData = new Queue<ST_EVENTDATAEX>();

        private ThreadEventWorks m_EventWork = null;
        private Thread m_EventThread = null;

		private ThreadEventWorks m_CriticalEventWork = null;
		private Thread m_CriticalEventThread = null;

        private ThreadEventWorks m_BeepWork = null;
        private Thread m_BeepThread = null;

        /// <summary>
        /// One slot per ENUM_EVENTSOUND value, 0 to 15: zero means idle, and any positive count
        /// means a sound waiting to play.
        /// </summary>
        private int[] m_nBeepFlags = null;

        public EventAction(MainForm owner)
        {
            m_owner = owner;
            m_me = this;

            m_nBeepFlags = new int[16];
        }

        public void AddEventQueue(ST_EVENTDATAEX eventdataex)
        { 
			// Only iscritical above zero takes the fast path; zero or a negative value goes to the
			// normal queue.
			if (eventdataex.eventdata.iscritical > 0)
			{
				// 가능한 한빨리 critical이벤트 수행
				lock (m_objCriticalLock)
				{
					m_queCriticalData.Enqueue(eventdataex);
                    Console.WriteLine("Critical EVEN PUSH*************************************************");
				}
			}
			else
			{
				lock (m_objLock)
				{
					m_queEventData.Enqueue(eventdataex);
				}
			}
		}

        public void AddBeepQueue(int soundtype)
        {
            if (soundtype < 0 || soundtype >= m_nBeepFlags.Length)
            {
                return;
            }

            // The check and the increment are separate steps, so two callers racing can push a
            // count to 2; OnBeepProcess only tests for a positive value and resets to 0, so the
            // sound still plays once.
            if (m_nBeepFlags[soundtype] > 0)
            {
                // 이미 큐에 대기중인 요청이다
                return;
            }
            
            Interlocked.Increment(ref m_nBeepFlags[soundtype]);
            Console.WriteLine("[AddBeepQueue] m_nBeepFlags[{0}] = {1}", soundtype, m_nBeepFlags[soundtype]);
        }

        private void DoBeepTask(object param)
        {
            // param must be a boxed int. EVENTSOUND_CUSTOM plays nothing but still has its flag
            // cleared.
            int soundtype = (int)param;
            string strCustomFolder = Utils.BaseDirectory + "\\sounds\\";
            if (soundtype != (int)ENUM_EVENTSOUND.EVENTSOUND_CUSTOM)
            {
                DorreBex.Common.EventSound.Play((ENUM_EVENTSOUND)soundtype, strCustomFolder);
            }

            Interlocked.Exchange(ref m_nBeepFlags[soundtype], 0);
            Console.WriteLine("[DoBeepTask] m_nBeepFlags[{0}] = {1}", soundtype, m_nBeepFlags[soundtype]);
        }

        /// <summary>
        /// Each queue gets its own ThreadEventWorks and thread, with the handler subscribed before
        /// Start so the first pass finds it. These are foreground threads, so they keep the process
        /// alive until StopEventAction ends them.
        /// </summary>
        public void StartEventAction()
        {
            // event 처리
            m_EventWork = new ThreadEventWorks(this);
            m_EventWork.DoThreadWork += new ThreadEventWorks.DoThreadWorkHandler(OnEventProcess);
            m_EventThread = new Thread(new ThreadStart(m_EventWork.DoWork));
            m_EventThread.Start();

			// critical event 처리
			m_CriticalEventWork = new ThreadEventWorks(this);
			m_CriticalEventWork.DoThreadWork += new ThreadEventWorks.DoThreadWorkHandler(OnCriticalEventProcess);
			m_CriticalEventThread = new Thread(new ThreadStart(m_CriticalEventWork.DoWork));
			m_CriticalEventThread.Start();

            // Beep 처리
            m_BeepWork = new ThreadEventWorks(this);
            m_BeepWork.DoThreadWork += new ThreadEventWorks.DoThreadWorkHandler(OnBeepProcess);
            m_BeepThread = new Thread(new ThreadStart(m_BeepWork.DoWork));
            m_BeepThread.Start();
        }

        /// <summary>
        /// Each loop gets up to 100 ms after the stop request to exit before Thread.Abort. The
        /// fields are then nulled, so a second call skips already stopped threads.
        /// </summary>
        public void StopEventAction()
        {
            // event 처리
            if (m_EventThread != null)
            {
                m_EventWork.RequestStopWork();
                if (!m_EventThread.Join(100))
                {
                    m_EventThread.Abort();
                }
                m_EventWork = null;
                m_EventThread = null;
            }

			// critical event 처리
			if (m_CriticalEventThread != null)
			{
				m_CriticalEventWork.RequestStopWork();
				if (!m_CriticalEventThread.Join(100))
				{
					m_CriticalEventThread.Abort();
				}
				m_CriticalEventWork = null;
				m_CriticalEventThread = null;
			}

            // Beep 처리
            if (m_BeepThread != null)
            {
                m_BeepWork.RequestStopWork();
                if (!m_BeepThread.Join(100))
                {
                    m_BeepThread.Abort();
                }
                m_BeepWork = null;
                m_BeepThread = null;
            }
        }

        private static void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            
        }

        /// <summary>
        /// NormalEvent queue 에서 데이터를 한개 빼서 boardgrid 에 display 해준다
        /// thread work 함수로서 처리할 이벤트가 없으면 true 를 리턴한다
        /// </summary>
        /// <returns></returns>
        public bool OnEventProcess() 
        {
            // One event per pass, and the worker sleeps at least 10 ms between passes, so each
            // queue drains at no more than about 100 events a second.
            if (m_queEventData.Count > 0)
            {
                ST_EVENTDATAEX data;
                lock (m_objLock)
                {
                    data = m_queEventData.Dequeue();
                }

                // 이벤트 처리
                m_owner.DoNormalEventAction(data);
            }
            // Always true, so DoWork's loop ends only through RequestStopWork or Abort.
            return true;
        }
		
		/// <summary>
		/// Critical event queue 에서 데이터를 한개 빼서 boardgrid 에 display 해준다
		/// thread work 함수로서 처리할 이벤트가 없으면 true 를 리턴한다
		/// </summary>
		/// <returns></returns>
		public bool OnCriticalEventProcess()
		{
            if (m_queCriticalData.Count > 0)
			{
                Console.WriteLine("Critical EVEN BACK*************************************************");
                ST_EVENTDATAEX data;
				lock (m_objCriticalLock)
				{
                    data = m_queCriticalData.Dequeue();
				}

				// 이벤트 처리
				m_owner.DoCriticalEventAction(data);
			}
			return true;
		}

	
        /// <summary>
        /// Beep 큐에 대기 중인 소리들을 한번에 처리한다
        /// </summary>
        /// <returns></returns>
        public bool OnBeepProcess()
        {
            try
            {
                // Walks all 16 flags in one pass. Console.Beep at 5000 Hz for 500 ms blocks this
                // thread, while the system sounds and SoundPlayer.Play return without waiting for
                // playback.
                for (int soundtype = 0; soundtype < m_nBeepFlags.Length; soundtype++)
                {
                    if (m_nBeepFlags[soundtype] > 0)
                    {
                        switch (soundtype)
                        {
                            // user default
                            case (int)ENUM_EVENTSOUND.BEEP:
                                Console.Beep(5000, 500);
                                break;
                            // predefined sounds
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_ASTERISK: // 1:
                                SystemSounds.Asterisk.Play();
                                break;
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_BEEP: // 2:
                                SystemSounds.Beep.Play();
                                break;
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EXCLAMATION: // 3:
                                SystemSounds.Exclamation.Play();
                                break;
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_HAND: // 4:
                                SystemSounds.Hand.Play();
                                break;
                            // custom sounds
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT1: // 6:
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT2: // 7:
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT3: // 8:
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT4: // 9:
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT5: // 10:
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT6: // 11:
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT7: // 12:
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT8: // 13:
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT9: // 14:
                            case (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT10: // 15:
                                    // Maps EVENT1 to EVENT10 onto 0 to 9; for example type 8,
                                    // EVENT3, becomes 2.
                                    string filename = DorreBex.Constants.GetPredefinedSoundFileName(soundtype - (int)ENUM_EVENTSOUND.EVENTSOUND_EVENT1);
                                    if (filename != null)
                                    {
                                        SoundPlayer player = new SoundPlayer(filename);
                                        player.Play();
                                    }
                                
                                break;
                        }

                        // Cleared only after playing, so a request for the same sound that arrives
                        // while it plays is absorbed by the raised flag.
                        Interlocked.Exchange(ref m_nBeepFlags[soundtype], 0);
                        Console.WriteLine("[OnBeepProcess] m_nBeepFlags[{0}] = {1}", soundtype, m_nBeepFlags[soundtype]);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends this pass before that sound's flag is cleared, so it and any
                // later flags are tried again on the next pass.
                Utils.WriteExceptionLog("PriviNor", "EventAction", "OnBeepProcess", e.Message);
            }
            return true;
        }
    }

    class ThreadEventWorks
    {
        public event DoThreadWorkHandler DoThreadWork;
        /// <summary>
        /// Returning false from the handler ends the loop.
        /// </summary>
        public delegate bool DoThreadWorkHandler();

        private EventAction m_Owner;
        
        /// <summary>
        /// thread 종료 event
        /// </summary>
        private volatile bool m_bStopWork = false;

        /// <summary>
        /// thread 생성자
        /// </summary>
        /// <param name="owner">event action parent</param>
        public ThreadEventWorks(EventAction owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// 생성된 thread 의 종료를 요청한다
        /// </summary>
        public void RequestStopWork()
        {
            // The field is volatile, so the loop thread sees the change; it takes effect at the
            // next check, after the current handler call and sleep finish.
            m_bStopWork = true;
        }

        /// <summary>
        /// thread work, 호출부에서는 new thread work 로 선언해서 thread 를 생성
        /// event process 를 계속 반복한다
        /// </summary>
        public void DoWork()
        {
            // An exception from the handler is logged and skips the Sleep, so the next pass starts
            // at once.
            while (!m_bStopWork)
            {
                try
                {
                    // 더이상 할 이벤트가 없으면 종료
                    if (DoThreadWork() == false) break;

                    Thread.Sleep(10);
                    continue;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[EventAction:DoWork] error = {0}", ex.Message);
                }
            }
            Console.WriteLine("terminated ThreadEventWorks.... ");
        }
    }
}
