/*
 * Keeps a pool of network request handlers for each handler type, behind a lazily created
 * singleton. The constructor fills one queue for each HandlerType from REQ_CONNECT up to, but not
 * including, END. GetHandler takes a handler from that queue, or builds a new one when the queue
 * is empty. RecycleHandler puts a handler back. Both take the same lock, so concurrent callers are
 * serialized.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

public class HandlerCache {
    public static HandlerCache m_instance = null;

    private Dictionary<HandlerType, Queue<Handler>> m_cache;
    private object m_syncObj;

    //---------------------------------------------------
    private HandlerCache(int size) {
        m_syncObj = new object();
        m_cache = new Dictionary<HandlerType, Queue<Handler>>(new HandlerTypeCompare());

        // With the size of 20 that GetInstance passes, this builds five queues (1000 to 1004) of
        // 20 handlers each, 100 handlers in total.
        for (int i = (int)HandlerType.REQ_CONNECT; i < (int)HandlerType.END; ++i) {
            HandlerType type = (HandlerType)i;
            Queue<Handler> queue = new Queue<Handler>();
            for (int j = 0; j < size; ++j) {
                queue.Enqueue(_CreateHandler(type));
            }
            m_cache.Add(type, queue);
        }
    }

    //------------------------------------------------------------
    public static HandlerCache GetInstance() {
        if (m_instance == null) {
            m_instance = new HandlerCache(20);
        }
        return m_instance;
    }
    
    //------------------------------------
    public enum HandlerType {
        REQ_CONNECT = 1000,
        REQ_SEND,
        REQ_CLOSE,
        REQ_RECEIVE,
        RES_SEND,
        END
    }
    //------------------------------------
    private Handler _CreateHandler(HandlerType type) {
        switch (type) {
            case HandlerType.REQ_CONNECT:
                return new ReqConnectToServerHandler();
            case HandlerType.REQ_SEND:
                return new ReqSendToServerHandler();
            case HandlerType.REQ_CLOSE:
                return new ReqCloseSocketHandler();
            case HandlerType.REQ_RECEIVE:
                return new ReqReceiveDataHandler();
            case HandlerType.RES_SEND:
                return new ResWriteFinishHandler();
        }
        return null;
    }
    //---------------------------------
    public Handler GetHandler(HandlerType type) {
        lock (m_syncObj) {
            Queue<Handler> queue = null;
            if (m_cache.TryGetValue(type, out queue)) {
                if (queue != null) {
                    try {
                        // Dequeue on an empty queue throws InvalidOperationException. The
                        // exception is swallowed so the call falls through and a fresh handler is
                        // created instead.
                        return queue.Dequeue();
                    }
                    catch (System.InvalidOperationException) {
                    }
                }
            }
            return _CreateHandler(type);
        }
    }
    //---------------------------------
    public void RecycleHandler(HandlerType type, Handler handler) {
        lock (m_syncObj) {
            Queue<Handler> queue = null;
            if (m_cache.TryGetValue(type, out queue)) {
                if (queue != null) {
                    // The handler is queued as it is, without clearing its parameters, and the
                    // queue has no size limit.
                    queue.Enqueue(handler);
                }
            }
        }
    }
    //---------------------------------
    public void Clear() {
        // Runs without the lock. It also removes the dictionary entries, so afterwards GetHandler
        // always creates new handlers and RecycleHandler drops whatever it is given.
        var itor = m_cache.GetEnumerator();
        while (itor.MoveNext()) {
            itor.Current.Value.Clear();
        }
        m_cache.Clear();
    }
    //-------------------------------------------
    public class HandlerTypeCompare : IEqualityComparer<HandlerType> {
        public HandlerTypeCompare() { }

        public bool Equals(HandlerType x, HandlerType y) {
            return x == y;
        }

        public int GetHashCode(HandlerType obj) {
            // Hashes by the enum's integer value, so each type gets its own hash.
            return (int)obj;
        }
    }
}
