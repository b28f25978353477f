/*
 * Sends one map or line transfer request through Lua and ends shortly after. Initialize marks the
 * role with EMark.Transfor and finishes at once when no transfer is needed. It also finishes when
 * the current or target map disallows transmission, showing a tip in that case. Otherwise it arms
 * a 0.01 s delay. Update waits while a non-idle activity runs, then calls _Transfor once and
 * finishes after another second; Stop removes the mark.
 */
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// 传送到指定地图AI参数
    /// </summary>
    public class CAITMParam : CNewAIParam
    {
        /// <summary>
        /// 地图Id
        /// </summary>
        public int mapId = -1;
        /// <summary>
        /// 线Id
        /// </summary>
        public int lineId = -1;        
    }

    /// <summary>
    /// 自动传送到指定地图
    /// </summary>
    public class CAITransforToMap : CAIBase
    {
        /// <summary>
        /// Lua window handle; double.MinValue marks that no window is open.
        /// </summary>
        private double m_tipWndId;
        private float m_passTime = 0;                 //已经进行的地图时间
        private float m_waitTime = 0;                 //当前操作等待时间
        /// <summary>
        /// Set once the request has been issued; after that, only the one-second timeout is
        /// checked.
        /// </summary>
        private bool m_reqSent = false;               //是否发送传送协议

        private int m_mapId = -1;
        private int m_lineId = -1;

        public CAITransforToMap()
        {

        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            if (m_entity is CRole)
            {
                CRole.GetInstance().GetMarkMgr().AddMark(EMark.Transfor);
            }
            CAITMParam transforParam = param as CAITMParam;
            m_mapId = transforParam.mapId;
            m_lineId = transforParam.lineId;
            // Reset so that a reused parameter object does not carry the line into the next
            // transfer.
            transforParam.lineId = -1;
            m_reqSent = false;
            // No transfer is needed when the map id is not positive, or when the role is already
            // on the target map and either on the requested line or no line was requested.
            if (m_mapId <= 0 || (m_mapId == CMap.GetInstance().GetMapID() && (CRole.GetInstance().GetLineId() == m_lineId || m_lineId == -1)))
            {
                Debuger.Log("不需要传送", m_mapId, CMap.GetInstance().GetMapID());
                m_finished = true;
            }
            m_waitTime = 0.01f;
            int languageId = 0;
            // Checks the current map first (tip 102040), then the target map (tip 105277); a
            // missing map row allows transmission.
            Data.Beans.t_mapBean mapBean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(CMap.GetInstance().GetMapID());
            if (null != mapBean && mapBean.t_use_transmission != 1)
            {
                languageId = 102040;
                m_finished = true;
            }
            else
            {
                mapBean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_mapId);
                if (null != mapBean && mapBean.t_use_transmission != 1)
                {
                    languageId = 105277;
                    m_finished = true;
                }
            }
            if (languageId > 0)
            {
                Data.Beans.t_languageBean languageBean = ConfigBean.getBean<Data.Beans.t_languageBean, int>(languageId);
                // Fallback text for when the language row is missing.
                string content = "传送失败";
                if (null != languageBean)
                {
                    content = languageBean.t_content;
                }
                LuaBrigde.GetInstance().ShowTip(1, content);
            }
        }

        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
        }

        /// <summary>
        /// 被攻击了
        /// </summary>
        private void _OnBeAttack(IParam p)
        {
            m_finished = true;
        }

        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.BeAttackedEvent, _OnBeAttack, this);
        }

        private void _ShowTip()
        {
            m_passTime = 0;
            if (!m_finished)
            {
                m_tipWndId = LuaBrigde.GetInstance().OpenWindowSync("Common/TransforTipWnd","wnd_chuansong");
            }
        }

        private void _HideTip()
        {
            if (m_tipWndId != double.MinValue)
            {
                LuaBrigde.GetInstance().CloseWindw(m_tipWndId);
            }
            m_tipWndId = double.MinValue;
        }

        private void _Transfor()
        {
            // A dead defender sends nothing; Update still sets m_reqSent, so the AI ends after the
            // one-second wait.
            CDefender defender = m_entity as CDefender;
            if (null != defender && defender.IsDead())
            {
                return;
            }

            // Requests only when the map differs or a required line differs.
            if (m_mapId != CMap.GetInstance().GetMapID() || (m_lineId != -1 && m_lineId != CRole.GetInstance().GetLineId()))
            {
                LuaBrigde.GetInstance().CallLua("TransforToMap", m_mapId, m_lineId, null);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="dt"></param>
        public override void Update(float dt)
        {
            base.Update(dt);

            // Any non-idle first activity freezes the timers, so the request waits until the
            // entity is idle.
            CActivity activity = m_entity.GetActivityMgr().GetFirstActivity();
            if (null != activity)
            {
                // 给出特定条件结束行动  
                if (!(activity is CIdleActivity))    //允许执行的活动                  
                {
                    return;
                }
            }

            // Example: the first idle frame with dt 0.016 passes 0.01, sends the request and
            // resets the timer. After more than 1.0 s of further idle frames without the AI being
            // stopped, it finishes.
            m_passTime += dt;
            if (!m_reqSent && m_passTime >= m_waitTime)  //发送传送协议
            {
                _Transfor();
                m_passTime = 0;
                m_reqSent = true;
            }
            else if (m_reqSent && m_passTime > 1.0f) //发出传送请求后, 如果1秒内没传送,自动结束AI
            {
                m_finished = true;
            }
        }

        public override void Stop()
        {
            base.Stop();
            // Only a role carries the mark added in Initialize, so only a role has it removed.
            if (m_entity is CRole)
            {
                CRole.GetInstance().GetMarkMgr().RemoveMark(EMark.Transfor);
            }
        }
    }
}
