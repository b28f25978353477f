/*
 * Counts idle time for the local role. Once it has idled long enough on a map that allows
 * auto-fighting, it dispatches the hang-up input event. The constructor reads the wait length and
 * a level threshold from global config, and FakeCtr refills the countdown. Each DoActivity tick
 * either resets the countdown when something blocks hang-up or subtracts dt, and it reports true
 * in every case.
 */
using Data.Beans;

namespace Tower
{
    class CRoleIdleActivity : CIdleActivity
    {
        private float m_time;

        private float m_defaultTime;
        
        protected int newBieLevel;
        
        public CRoleIdleActivity()
        {
            // The int param is scaled by 0.001, so 2000 becomes 2 seconds; without the bean the
            // wait is 2 seconds.
            Data.Beans.t_globalBean globalBean = ConfigBean.getBean<t_globalBean, int>(19077);
            if (globalBean != null)
            {
                m_defaultTime = globalBean.t_int_param * 0.001f;
            }
            else
            {
                m_defaultTime = 2.0f;
            }

            // Below this level the hang-up can be skipped; it defaults to 120 when the bean is
            // missing.
            globalBean = ConfigBean.getBean<t_globalBean, int>(19084);
            if (globalBean != null)
            {
                newBieLevel = globalBean.t_int_param;
            }
            else
            {
                newBieLevel = 120;
            }
        }

        public override void FakeCtr(IParam param)
        {
            m_time = m_defaultTime;
            base.FakeCtr(param);
        }

        public override bool InitActivity()
        {

            return base.InitActivity();
        }

        public override EActivityType GetActivityType()
        {
            return EActivityType.Idle;
        }

        public override bool DoActivity(float dt)
        {
            // While loading, the countdown is left as it is rather than reset.
            if(LuaBrigde.GetInstance().IsLoading())
            {
                return true;
            }
            
            // A paused AI, a map without auto-fight or a running AI other than hang-up each
            // restart the full wait, so only uninterrupted eligible idle time counts.
            if (CRole.GetInstance().GetAIManager().Paused)
            {
                m_time = m_defaultTime;
                return true;
            }
            
            //挂机点开关 1为开
            Data.Beans.t_mapBean t_mapBean = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
            if (t_mapBean.t_auto_fight != 1)
            {
                m_time = m_defaultTime;
                return true;
            }
            
            //如果当前有其他AI在运行，则不进入挂机状态
            CAIBase curAI = CRole.GetInstance().GetAIManager().CurAI;
            if (curAI != null && curAI.GetAIType() != EAIType.HangUp)
            {
                m_time = m_defaultTime;
                return true;
            }
            // With the 2-second default and 0.02 s ticks, 100 eligible ticks in a row reach the
            // check.
            m_time -= dt;
            if (m_time <= 0.0f)
            {
                //如果当前等级小于NEWBIE等级，并且自动主线任务已触发，则不进入自动挂机
                if(CRole.GetInstance().GetLevel() < newBieLevel && LuaBrigde.GetInstance().CallLua<bool>("AutoGoFirstTaskAI"))
                {
                    //简化主线任务后，如果主线任务被停止，该处自动挂机点暂停不做处理
                }
                else
                {
                    // This branch is reached when the role is at or above the level threshold or
                    // the Lua call returns false; the Lua call runs only below the threshold. The
                    // shared LuaParam object is filled right before the dispatch.
                    CNewAIParam newAIParam = LuaParam.RoleHangUpParam;
                    newAIParam.evtId = EEventID.InputHangUpEvent;
                    newAIParam.boolValue = true;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputHangUpEvent, newAIParam);
                }
                // The countdown restarts after either outcome, so the check repeats once every
                // wait period.
                m_time = m_defaultTime;
            }

            return true;
        }

        /// <summary>
        /// Reports true without calling the base ActivityOver.
        /// </summary>
        public override bool ActivityOver()
        {          
            return true;
        }
    }
}
