using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// One background thread with a handler queue. submit may be called from any thread; the thread
/// runs each handler's Action in order and returns it to HandlerCache. When the queue is empty it
/// calls OnBeforeThreadIdle and waits up to IDLE_WAIT ms for the next submit. start registers stop
/// with ThreadHandler, so ThreadHandler.StopAll stops the thread too.
/// </summary>
public class BaseHandlerProcessor {
    private static readonly int IDLE_WAIT = 100;

    protected volatile bool m_running;
    protected Queue<Handler> m_queue = new Queue<Handler>();

    private string m_name;
    private Thread m_thread;

    public BaseHandlerProcessor(string name) {
        m_name = name;
    }

    public void start() {
        if (m_running) {
            return;
        }
        m_running = true;
        m_thread = new Thread(_threadMain);
        m_thread.Name = m_name;
        m_thread.IsBackground = true;
        m_thread.Start(null);
        ThreadHandler.Add(() => stop(false));
    }

    /// <summary>
    /// Asks the thread to leave its loop. Handlers still queued are not run. With wait the caller
    /// blocks until the thread has ended.
    /// </summary>
    public void stop(bool wait) {
        m_running = false;
        lock (m_queue) {
            Monitor.PulseAll(m_queue);
        }
        Thread thread = m_thread;
        if (wait && thread != null && thread != Thread.CurrentThread) {
            thread.Join();
        }
    }

    public bool running() {
        return m_running;
    }

    public void submit(Handler handler) {
        lock (m_queue) {
            m_queue.Enqueue(handler);
            Monitor.Pulse(m_queue);
        }
    }

    protected virtual void _threadMain(object obj) {
        while (m_running) {
            Handler h = null;
            lock (m_queue) {
                if (m_queue.Count > 0) {
                    h = m_queue.Dequeue();
                }
            }

            if (h == null) {
                OnBeforeThreadIdle();
                lock (m_queue) {
                    if (m_running && m_queue.Count == 0) {
                        Monitor.Wait(m_queue, IDLE_WAIT);
                    }
                }
                continue;
            }

            try {
                h.Action();
            }
            catch (Exception e) {
                // Errors are logged and the loop keeps running.
                Report.ReportError(e.ToString());
            }
            HandlerCache.GetInstance().RecycleHandler(h.GetHandlerType(), h);
        }
    }

    /// <summary>
    /// Called on the processor thread each time the queue is found empty, before the wait.
    /// </summary>
    protected virtual void OnBeforeThreadIdle() {
    }
}
