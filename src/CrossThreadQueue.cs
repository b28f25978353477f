using System.Collections.Generic;
using Assets.Scripts.Net;

/// <summary>
/// FIFO of network events: socket threads push, the main thread peeks and shifts. Every call locks.
/// </summary>
public class CrossThreadQueue {
    private Queue<RMessage> m_queue = new Queue<RMessage>();

    public void push(RMessage msg) {
        lock (m_queue) {
            m_queue.Enqueue(msg);
        }
    }

    /// <summary>
    /// The head without removing it, or null when the queue is empty.
    /// </summary>
    public RMessage peek() {
        lock (m_queue) {
            return m_queue.Count > 0 ? m_queue.Peek() : null;
        }
    }

    /// <summary>
    /// Removes the head, if any.
    /// </summary>
    public void shift() {
        lock (m_queue) {
            if (m_queue.Count > 0) {
                m_queue.Dequeue();
            }
        }
    }

    public int length() {
        lock (m_queue) {
            return m_queue.Count;
        }
    }

    /// <summary>
    /// Drops every queued event.
    /// </summary>
    public void destroy() {
        lock (m_queue) {
            m_queue.Clear();
        }
    }
}
