/*
 * Base for classes that run a single loop on a background thread. Start spawns a thread that
 * raises Started, runs the subclass's OnThreadProc, clears the resume flag and then raises Stopped
 * and Complated. Subclasses poll IsResume to know when to leave the loop, and they may block on
 * WaitEvent, which Stop and CallEvent release early.
 */
using System;
using System.Diagnostics;
using System.Threading;
using static WebControlLib.PingUtil;

namespace WebControlLib
{
    public abstract class ThreadHelper
    {
        /// <summary>
        /// Auto-reset, so each Set releases at most one WaitOne and then resets itself.
        /// </summary>
        protected EventWaitHandle m_waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        protected Thread          m_thread     = null;

        private bool m_bResume = false;

        public event EventHandler Started;
        public event EventHandler Stopped;
        public event EventHandler Complated;

        public void Sleep(int millisecondsTimeout) { Thread.Sleep(millisecondsTimeout); }

        public void Start() { OnStart(); }

        /// <summary>
        /// Calls Stop first, so a second Start joins the running thread before launching a new one.
        /// IsBackground means this thread does not keep the process alive.
        /// </summary>
        protected virtual void OnStart()
        {
            Stop();

            if (m_thread == null)
            {
                m_bResume = true;
                this.m_thread = new Thread(this.ThreadProc) { IsBackground = true };
                this.m_thread.Start();
            }
        }

        public void Stop(bool bJoin = true) { OnStop(bJoin); }

        /// <summary>
        /// The flag is cleared and the handle signalled before the join so that the loop can notice
        /// and exit, and the join blocks the caller until OnThreadProc returns. With bJoin false
        /// the thread is let go without waiting.
        /// </summary>
        protected virtual void OnStop(bool bJoin)
        {
            if (m_thread != null)
            {
                m_bResume = false;
                m_waitHandle.Set();

                Thread thread = m_thread;
                m_thread = null;

                if (bJoin) { thread.Join(); }
            }
        }

        public void WaitEvent(int millisecondsTimeout = 500) { m_waitHandle.WaitOne(millisecondsTimeout); }

        public void CallEvent() { m_waitHandle.Set(); }

        /// <summary>
        /// Started, Stopped and Complated are raised on the worker thread, not on the thread that
        /// called Start.
        /// </summary>
        private void ThreadProc()
        {
            if (Started != null) { Started(this, new EventArgs()); }

            OnThreadProc();
            m_bResume = false;

            if (Stopped != null) { Stopped(this, new EventArgs()); }
            if (Complated != null) { Complated(this, new EventArgs()); }
        }

        abstract protected void OnThreadProc();

        /// <summary>
        /// Writes one trace line tagged with the reflected type name of the first stack frame that
        /// has a method.
        /// </summary>
        public static void WriteLog(string text)
        {
            var trace = new StackTrace(true);

            foreach (StackFrame frame in trace.GetFrames())
            {
                if (frame.GetMethod() != null)
                {
                    var msg = "[ThreadHelper] ";
                    msg += frame.GetMethod().ReflectedType.Name;
                    msg += " - ";
                    msg += text;

                    Trace.WriteLine(msg);
                    break;
                }
            }
        }

        public bool IsResume() { return m_bResume; }

        /// <summary>
        /// After Dispose the wait handle is closed, so WaitEvent and CallEvent can no longer be
        /// used.
        /// </summary>
        public void Dispose()
        {
            Stop();
            m_waitHandle.Close();
        }
    }
}
