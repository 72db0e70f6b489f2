/*
 * Runs a caller-supplied delegate with up to three arguments on a newly created thread. RunOnce
 * wraps the handler and its arguments in an AsynchWork object, and that object's DoAsynchWork
 * method becomes the thread's entry point. Each call replaces the stored thread and work
 * references with new ones.
 */
using System.Threading;

namespace DorreBex
{
    public class AsynchWorkManager
    {
        public delegate void WorkHandler(object parem1, object param2, object param);
        
        Thread m_Thread;
        AsynchWork m_Work;

        public AsynchWorkManager()
        {
        }

        public void RunOnce(WorkHandler handler, object parem1 = null, object param2 = null, object param3 = null)
        {
            m_Work = new AsynchWork(handler, parem1, param2, param3);
            // The thread's start method takes no parameters, so the three arguments reach the
            // handler through the fields stored in m_Work.
            m_Thread = new Thread(m_Work.DoAsynchWork);
            m_Thread.Start();
        }
    }

    class AsynchWork
    {
        private object Param1 { get; set; }
        private object Param2 { get; set; }
        private object Param3 { get; set; }

        public AsynchWorkManager.WorkHandler DoWork;

        public AsynchWork(AsynchWorkManager.WorkHandler handler, object param1 = null, object param2 = null, object param3 = null)
        {
            DoWork = handler;
            Param1 = param1;
            Param2 = param2;
            Param3 = param3;
        }

        public void DoAsynchWork()
        {
            // With a null handler, the thread starts and ends without doing any work.
            if (DoWork != null)
            {
                DoWork(Param1, Param2, Param3);
            }
        }        
    }
}
