/*
 * Pooled deferred calls that bind up to three arguments to a delegate. The CGo classes queue them
 * until an object exists. Init must run before Execute. Execute calls the bound delegate with the
 * stored arguments. Instances go back through CClassCacheManager after they run on the real
 * object.
 */
using System;

namespace Tower
{
    public abstract class CViewCmd : IClassCache
    {
        protected CViewCmd()
        {
        }
        /// <summary>
        /// The base version does nothing. Each generic subclass overrides it to invoke its bound
        /// delegate.
        /// </summary>
        public virtual void Execute()
        {
        }
    }

    public sealed class CViewCmd<T> : CViewCmd
    {
        T m_param;
        public Action<T> m_func;
        public CViewCmd()
        {
        }
        /// <summary>
        /// Overwrites any values left from an earlier use, since instances are reused from the
        /// pool.
        /// </summary>
        public void Init(T t, Action<T> func)
        {
            m_param = t;
            m_func = func;
        }
        public override void Execute()
        {
            // m_func is null until Init runs, so executing before Init throws.
            m_func(m_param);
        }
    }

    public sealed class CViewCmd<T, U> : CViewCmd
    {
        T m_param1;
        U m_param2;
        public Action<T, U> m_func;
        public CViewCmd()
        {
        }
        /// <summary>
        /// Stores both arguments, for example a vector and the local flag used for positions and
        /// rotations.
        /// </summary>
        public void Init(T t, U u, Action<T, U> func)
        {
            m_param1 = t;
            m_param2 = u;
            m_func = func;
        }
        public override void Execute()
        {
            m_func(m_param1, m_param2);
        }
    }

    public sealed class CViewCmd<T, U, V> : CViewCmd
    {
        T m_param1;
        U m_param2;
        V m_param3;
        public Action<T, U, V> m_func;
        public CViewCmd()
        {
        }
        /// <summary>
        /// Stores three arguments. CUIGo uses this form to pass a path, an atlas and a sprite name.
        /// </summary>
        public void Init(T t, U u, V v, Action<T, U, V> func)
        {
            m_param1 = t;
            m_param2 = u;
            m_param3 = v;
            m_func = func;
        }
        public override void Execute()
        {
            m_func(m_param1, m_param2, m_param3);
        }
    }
}
