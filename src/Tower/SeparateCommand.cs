/**
 * 分散优化代码管理
 * */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
namespace Tower
{
    /**
     * 单个分散操作对象
     * */
    public class CSeparateCommand : IClassCache
    {
        /// <summary>
        /// Set by SetParams and cleared by FakeCtr.
        /// </summary>
        private Action m_func;
        private object m_obj;
        /// <summary>
        /// Set by CSeparateManager to Time.realtimeSinceStartup when the command is queued; Reset
        /// sets it back to zero.
        /// </summary>
        private float beginTime;
        /**
         * 清空函数
         * */
        public override void FakeCtr(IParam param)
        {
            m_func = null;
            m_obj = null;
        }
        public void SetParams(Action func, object obj)
        {
            m_func = func;
            m_obj = obj;
        }
        /**
         * 执行该命令
         * */
        public virtual void Execute()
        {
            // Invoked without a null check, so executing a command with no action throws
            // NullReferenceException.
            m_func();
        }
        /**
         * 是否是有效命令
         * */
        public virtual bool IsValidCommand()
        {
            return true;
        }
        /// <summary>
        /// Base commands finish after one Execute; overrides can return false to be executed again
        /// on later Updates.
        /// </summary>
        public virtual bool IsFinish()
        {
            return true;
        }

        public void SetAddTime(float p)
        {
            beginTime = p;
        }

        public float GetAddTime()
        {
            return beginTime;
        }

        public virtual void Reset()
        {
            beginTime = 0.0f;
        }

        /// <summary>
        /// False lets the manager remove the command once it finishes, and true keeps it in the
        /// list.
        /// </summary>
        public virtual bool NeedCache()
        {
            return false;
        }
    }
    /**
     * 分散管理器
     * */
    public class CSeparateManager
    {
        private static CSeparateManager m_instance = null;
        private bool m_startup = false;             //这个标志为真，Update才会工作。默认未开启
        private List<CSeparateCommand> m_cmdList = new List<CSeparateCommand>();         //保存分散操作命令
        private int MAX_COMMAND_PRE_FRAME = 1;      //一帧能够执行命令的最大个数
        /// <summary>
        /// Checked only after each command has run, so one slow command can overrun it.
        /// </summary>
        private float MAX_TIME_DELAY_PRE_FRAME = 0.01f; //一帧能够执行命令的最大时间，单位是秒
        /// <summary>
        /// Indexes of finished commands to drop at the end of Update.
        /// </summary>
        private List<int> m_removeList = new List<int>();
        /// <summary>
        /// Where the next Update resumes after the time budget ran out.
        /// </summary>
        private int m_currentIndex = 0;
        /**
         * 获取分散管理器的唯一实例
         * */
        public static CSeparateManager GetInstance()
        {
            if (null == m_instance)
                m_instance = new CSeparateManager();
            return m_instance;
        }

        /**
         * 开启分散命令的执行
         * */
        public void Startup(bool proessAddSameEntity = false)
        {
            m_startup = true;
            // Passing true clears the add time of every queued command.
            if (proessAddSameEntity)
            {
                for (int i = 0; i < m_cmdList.Count; i++)
                {
                    m_cmdList[i].Reset();
                }
            }
        }
        /**
         * 获取执行状态
         * */
        public bool IsRunning()
        {
            return m_startup;
        }

        /**
         * 添加分散命令
         * */
        public void AddCommand(Action callback, object callobj, IParam param, bool addToStartup = true)
        {
            // Wraps the callback in a pooled CSeparateCommand.
            CSeparateCommand cmd = CClassCacheManager.New<CSeparateCommand>();
            cmd.SetParams(callback, callobj);
            AddCommand(cmd, addToStartup);
        }
        /**
         * 添加分散命令
         * */
        public void AddCommand(CSeparateCommand cmd, bool addToStartup = true)
        {
            if (null != m_cmdList)
            {
                cmd.SetAddTime(Time.realtimeSinceStartup);
                m_cmdList.Add(cmd);
                // Each add sets the running flag to addToStartup, so adding with false pauses the
                // manager until Startup, even with earlier commands pending.
                m_startup = addToStartup;

            }
            else
                Debuger.Log("CSeparateManager m_cmdList == null");
        }
        /// <summary>
        /// Also true for an empty list, and a base command reports finished even before it runs.
        /// </summary>
        public bool IsEmpty()
        {
            for (int i = 0; i < m_cmdList.Count; i++)
            {
                if (m_cmdList[i].IsFinish() == false)
                    return false;
            }
            return true;
        }
        /**
         * 分散命令的及时执行
         * */
        public void Update(float deltaTime)
        {
            if (!m_startup)
                return;
            // If the list is empty while running, each Update logs this and returns without
            // clearing m_startup.
            if (m_currentIndex >= m_cmdList.Count)
            {
                Debuger.Err("索引位置超过队列长度!");
                return;
            }
            float realBeginTimeSinceStartup = Time.realtimeSinceStartup;
            float everyFrameDelay = 0.0f;                            //每帧的执行时间
            int currentIndex = m_currentIndex;
            while (currentIndex < m_cmdList.Count)
            {
                CSeparateCommand cmd = m_cmdList[currentIndex];
                // Null or invalid commands are skipped but stay in the list.
                if (null != cmd && cmd.IsValidCommand())
                {
                    cmd.Execute();
                    if (cmd.IsFinish())
                    {
                        currentIndex++;

                        if (!cmd.NeedCache())
                            m_removeList.Add(currentIndex - 1);

                    }
                    else
                    {
                        // An unfinished command ends this Update's loop.
                        break;
                    }
                }
                else
                {
                    currentIndex++;
                }
                if (currentIndex == m_cmdList.Count)
                {
                    // Reaching the end stops the manager and rewinds to the start; cached commands
                    // stay in the list for a later Startup.
                    m_startup = false;
                    m_currentIndex = 0;
                    break;
                }
                everyFrameDelay = Time.realtimeSinceStartup - realBeginTimeSinceStartup;
                if (everyFrameDelay >= MAX_TIME_DELAY_PRE_FRAME)
                {
                    // Budget spent, so remember where to resume.
                    m_currentIndex = currentIndex;
                    break;
                }
            }
            if (m_removeList.Count > 0)
            {
                // Removed back to front so earlier indexes stay valid, and m_currentIndex drops by
                // one for each removed command before it: index 2 with commands 0 and 1 removed
                // becomes 0, still pointing at the third command.
                for (int i = m_removeList.Count - 1; i >= 0; i--)
                {
                    if (m_removeList[i] < m_currentIndex)
                        m_currentIndex--;
                    m_cmdList.RemoveAt(m_removeList[i]);
                    m_removeList.RemoveAt(i);
                }
            }
        }
    }
}
