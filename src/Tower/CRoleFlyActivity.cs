/*
 * Runs the local role's flight along a given route. SetMsgInfo must supply the board id and the
 * waypoints before InitActivity, which plays a config sound, starts the after-image and sends the
 * route to the server. Start and Stop bracket the whole flight: they add and remove the Fly, Move
 * and Attack marks, set and clear the phantom flag and switch the AI off and on. ActivityOver ends
 * the trail and the sound and reports the stop position.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    public class CRoleFlyActivity : CFlyActivity
    {
        private bool m_rided;
        private int boardId;
        private List<Vector3> wayList = new List<Vector3>();
        private int m_sndId;
        
        public CRoleFlyActivity()
        {
            
        }

        /// <summary>
        /// Copies the caller's list, so later changes to that list do not alter the route; null
        /// leaves the route empty.
        /// </summary>
        public void SetMsgInfo(int tmpId, List<Vector3> list)
        {
            boardId = tmpId;
            wayList.Clear();
            if (list != null)
            {
                wayList.AddRange(list);
            }
        }

        public override void Start()
        {
            base.Start();
            m_rided = false;
            m_entity.GetMarkMgr().AddMark(EMark.Fly);
            m_entity.GetMarkMgr().AddMark(EMark.Move);
            m_entity.GetMarkMgr().AddMark(EMark.Attack);
            CRole.GetInstance().SetPhantom(true);
            CRole.GetInstance().GetAIManager().Enabled = false;
            
        }
        
        public override bool InitActivity()
        {
        	// The string param of global config 18002 names the sound; a missing bean or an empty
        	// string plays nothing.
        	Data.Beans.t_globalBean hitSnd = ConfigBean.getBean<t_globalBean, int>(18002);
            if (hitSnd !=null && !string.IsNullOrEmpty(hitSnd.t_string_param)) {
                m_sndId = CAudioManager.GetInstance().PlayMusic(hitSnd.t_string_param, null, SndTypeMusic.SndTypeEffect);
            }
        	CRole.GetInstance().DoAfterImage();
            // The route is sent only when the base init succeeds, and this method reports false
            // either way.
            bool retVal = base.InitActivity();
            if (retVal)
            {
                CMapService.GetInstance().ReqFly(boardId, wayList);
            }

            return false;
        }
        
        public override bool ActivityOver()
        {
			CRole.GetInstance().EndAfterImage();
            CAudioManager.GetInstance().Stop(m_sndId);
            CMapService.GetInstance().ReqStopMove(m_entity.GetPosition(), m_entity.GetDirection());
            return base.ActivityOver();
        }
        
        public override void Stop()
        {
            CRole.GetInstance().GetAIManager().Enabled = true;
            base.Stop();
            m_entity.GetMarkMgr().RemoveMark(EMark.Fly);
            m_entity.GetMarkMgr().RemoveMark(EMark.Move);
            m_entity.GetMarkMgr().RemoveMark(EMark.Attack);
            CRole.GetInstance().SetPhantom(false);
        }
    }
}
