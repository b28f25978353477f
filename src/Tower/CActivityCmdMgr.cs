/*
 * Keeps one entity's commands in a first-in, first-out queue and runs them against that entity's
 * first activity. FakeCtr must receive a CEntityInitParam to bind the entity before Add or Update
 * is used. Update runs commands in order and passes each one to CClassCacheManager.Delete after it
 * runs. A command that cannot run yet blocks every command behind it, and an activity in the Doing
 * state that stands in its way is asked to speed up. When both the queue and the activity list end
 * up empty, an idle command is added and run at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tower
{
    public class CActivityCmdMgr : IClassCache
    {
        private CEntity m_entity;
        private List<CActivityCmd> m_cmdList = new List<CActivityCmd>();

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            // The queue is emptied on every reuse from the class cache, even when the parameter
            // turns out to be of the wrong type.
            m_cmdList.Clear();

            StaticParam.CEntityInitParam initParam = param as StaticParam.CEntityInitParam;
            if(null!=initParam)
            {
                m_entity = initParam.m_entity;
                _Init(m_entity);
            }
            else
            {
                // With any other parameter type, m_entity keeps whatever it held before this call.
                Debuger.Err("参数类型不是CEntityInitParam： "+param.GetType().FullName);
            }
        }

        /// <summary>
        /// 初始化实体
        /// </summary>
        /// <param name="entity"></param>
        private void _Init(CEntity entity)
        {
            if(entity==null)
            {
                Debuger.Err("CActivityCmdMgr.log _Init函数entity参数为空");
                return;
            }
            m_entity = entity;
        }

        /// <summary>
        /// 添加命令
        /// </summary>
        /// <param name="cmdObj">命令对象</param>
        /// <param name="isNowRun">是否立即执行</param>
        public bool Add(CActivityCmd cmdObj,bool isNowRun = false)
        {
            if(cmdObj==null)
            {
                Debuger.Err("CActivityCmdMgr.log Add函数cmdObj参数为空");
                return false;
            }

            m_cmdList.Add(cmdObj);

            //如果只有一个命令，则可以执行
            if(m_cmdList.Count == 1 && isNowRun)
            {
                Update(0);
            }
            return true;
        }


        public bool IsEmpty()
        {
            return m_cmdList.Count == 0;
        }

        /// <summary>
        /// 更新命令
        /// </summary>
        public void Update(float dt)
        {
            // Each pass looks at the entity's current first activity again, so a command that has
            // just run can unblock or block the next one in the same frame.
            while (m_cmdList.Count > 0)
            {
                CActivity firstActivity = m_entity.GetActivityMgr().GetFirstActivity();
                CActivityCmd activityCmd = m_cmdList.First();
                // A null entry is dropped and the loop stops for this frame, so later commands
                // wait for the next Update.
                if (activityCmd == null)//判断命令是否为空
                {
                    m_cmdList.RemoveAt(0);
                    Debuger.Err("CActivityCmdMgr.log  Update, 命令队列获取异常");
                    break;
                }
                
                if (activityCmd.CanRunCmd(firstActivity))
                {
                    activityCmd.RunCmd(m_entity);
                    m_cmdList.RemoveAt(0);
                    CClassCacheManager.Delete<CActivityCmd>(ref activityCmd);
                }
                else
                {
                    // The blocked command stays at the head of the queue; only an activity in the
                    // Doing state is asked to finish early so the command can run in a later
                    // Update.
                    if (firstActivity != null && firstActivity.GetActivityStatus() == CActivity.EActivityStatus.Doing)
                    {
                        firstActivity.QuickenActivity();
                    }

                    // Breaking here keeps the commands behind the blocked one from running ahead
                    // of it.
                    break;
                }
            }

            //重新判断idle
            if(m_entity.GetActivityMgr().GetFirstActivity()==null && m_cmdList.Count <= 0)
            {
                m_entity.GetActivityCmdMgr().Add(CClassCacheManager.New<CIdleCmd>(null),true);
            }
        }
    }
}
