/*
 * Cross-map walk that, when stopped on the target map within 3 units of the target point,
 * dispatches the hang-up input event with boolValue true.
 */
using UnityEngine;

namespace Tower
{
    public class AIGoToMapHangUp : CAICrossMapMove
    {
        /// <summary>
        /// Makes Stop dispatch at most once per Initialize, even if Stop is called again.
        /// </summary>
        bool m_isStop; 

        public AIGoToMapHangUp() : base()
        {

        }

        public override void Initialize(CNewAIParam data)
        {
            base.Initialize(data);
            m_isStop = false;
        }

        public override void Stop()
        {
            base.Stop();
            if (!m_isStop)
            {
                m_isStop = true;
                if (this.m_targetMapId == CMap.GetInstance().GetMapID() && Vector3.Distance(this.m_entity.GetPosition(), m_targetPos) < 3.0f)
                {
                    LuaParam.RoleHangUpParam.evtId = EEventID.InputHangUpEvent;
                    LuaParam.RoleHangUpParam.boolValue = true;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputHangUpEvent, LuaParam.RoleHangUpParam);
                }
            }
            
        }
    }
}
