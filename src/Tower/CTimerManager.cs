/*
 * Runs timed callbacks against its own clock, which only advances by the deltaTime passed to
 * Update. Each timer is stored by id with its next due time on that clock, its interval, its
 * remaining count and its owner. Update collects the due timers, orders them and calls them.
 * Removing by id or by owner just drops dictionary entries; a removal made inside a callback is
 * honoured by the check done before each call.
 */
using System;
using System.Collections.Generic;

namespace Tower
{
    /// <summary>
    /// 定时器: 由 GameManagerInCS.Update 驱动. 到期的定时器按到期时间 (同时到期按添加顺序) 回调,
    /// 每次 Update 每个定时器最多回调一次. id 从 1 开始, 0 表示无效.
    /// </summary>
    public class CTimerManager
    {
        private class CTimer
        {
            public ulong m_id;
            public double m_due;
            public float m_interval;
            public int m_repeat;    // 剩余次数, -1 为无限
            public object m_owner;
            public Action<IParam> m_callback;
            public IParam m_param;
        }

        private static CTimerManager m_instance;

        public static CTimerManager GetInstance()
        {
            if (m_instance == null) m_instance = new CTimerManager();
            return m_instance;
        }

        private ulong m_nextId = 0;
        private double m_time = 0;
        private Dictionary<ulong, CTimer> m_timers = new Dictionary<ulong, CTimer>();
        /// <summary>
        /// Reused scratch list of the timers due in the current Update. It is cleared at the start
        /// of each Update so no new list is allocated every frame.
        /// </summary>
        private List<CTimer> m_due = new List<CTimer>();

        /// <summary>
        /// sec 秒后回调一次 callback(param).
        /// </summary>
        public ulong AddDelay(float sec, object owner, Action<IParam> callback, IParam param = null)
        {
            return AddTimer(sec, 0, 1, owner, callback, param);
        }

        /// <summary>
        /// delay 秒后第一次回调, 之后每 interval 秒一次, 共 repeat 次 (-1 为一直重复, 直到移除).
        /// </summary>
        public ulong AddTimer(float delay, float interval, int repeat, object owner, Action<IParam> callback, IParam param = null)
        {
            CTimer timer = new CTimer();
            timer.m_id = ++m_nextId;
            // Due times are absolute on m_time. At m_time 10, a delay of 2 is due at 12, and the
            // timer fires once the accumulated deltas bring m_time to 12 or more.
            timer.m_due = m_time + delay;
            timer.m_interval = interval;
            timer.m_repeat = repeat;
            timer.m_owner = owner;
            timer.m_callback = callback;
            timer.m_param = param;
            m_timers.Add(timer.m_id, timer);
            return timer.m_id;
        }

        /// <summary>
        /// 移除定时器; logMiss 为 true 时, 找不到 id 会给出警告.
        /// </summary>
        public void RemoveId(ulong id, bool logMiss = true)
        {
            if (!m_timers.Remove(id) && logMiss)
                Debuger.Wrn("CTimerManager 移除的定时器不存在", id);
        }

        /// <summary>
        /// 移除 owner 的所有定时器; logMiss 为 true 时, 一个也没有会给出警告.
        /// </summary>
        public void RemoveObj(object owner, bool logMiss = true)
        {
            List<ulong> ids = new List<ulong>();
            foreach (var kv in m_timers)
            {
                // == on object operands compares references, so only the very same owner instance
                // matches.
                if (kv.Value.m_owner == owner) ids.Add(kv.Key);
            }
            // Ids are gathered first because removing entries from a dictionary while enumerating
            // it throws.
            foreach (ulong id in ids) m_timers.Remove(id);
            if (ids.Count == 0 && logMiss)
                Debuger.Wrn("CTimerManager 对象没有定时器", owner);
        }

        public void Update(float deltaTime)
        {
            m_time += deltaTime;
            m_due.Clear();
            // All due timers are picked before any callback runs, so callbacks may add or remove
            // timers freely. A timer added from a callback is first considered in the next Update.
            foreach (CTimer timer in m_timers.Values)
            {
                if (timer.m_due <= m_time) m_due.Add(timer);
            }
            if (m_due.Count == 0) return;
            m_due.Sort((a, b) => a.m_due != b.m_due ? a.m_due.CompareTo(b.m_due) : a.m_id.CompareTo(b.m_id));

            for (int i = 0; i < m_due.Count; i++)
            {
                CTimer timer = m_due[i];
                // 前面的回调可能已移除了它
                if (!m_timers.ContainsKey(timer.m_id)) continue;
                // The count or the schedule is updated before the call. A positive count is
                // decremented and the timer is dropped at zero, while -1 or any other value not
                // above zero is moved on by interval. With interval 0.5 and a 2-second frame, the
                // timer fires once and is still due at the next Update, so it catches up one call
                // per frame.
                if (timer.m_repeat > 0 && --timer.m_repeat == 0)
                    m_timers.Remove(timer.m_id);
                else
                    timer.m_due += timer.m_interval;
                try
                {
                    timer.m_callback(timer.m_param);
                }
                catch (Exception e)
                {
                    Debuger.Err(e.Message, e.StackTrace);
                }
            }
        }
    }
}
