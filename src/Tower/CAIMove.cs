/*
 * Moves a role to a point, or along the player's input direction, as a pooled AI. Initialize
 * copies and adjusts the target from a shared CAIMoveParam, Start and _Resume issue the move
 * through _MoveToTarget, and Update watches the role's first activity and its distance to the
 * target to decide when the move is over. Types 0 and 1 path-find to the target and may show a
 * moving-tip window, while types 2 and 3 keep an input-driven move activity running. Stop and
 * Pause halt a role that is still walking, both locally and on the server.
 */
using UnityEngine;
using LuaInterface;
using Data.Beans;

namespace Tower
{
    public class CAIMoveParam : CNewAIParam
    {
        public int moveType; //0 表示单点寻路 1 开门函数参数 2向某个方向走 3 将角色按切线方向移动
        public Vector3 targetPos;
        public bool showTranfor;
        public bool doOffset;

        /// <summary>
        /// Read by Initialize, which then sets this flag back to true on the param object.
        /// </summary>
        public bool stopMoveWhenEnd = false;
    }

    public class CAIMove : CAIBase
    {
        /// <summary>
        /// Whether the final target tile is walkable. When it is not, Update ends on idle or on an
        /// empty waypoint list instead of on arrival.
        /// </summary>
        bool m_targetIsWalk = true;
        protected Vector3 m_targetPos;

        private CMover mover;
        /// <summary>
        /// Handle of the moving-tip window opened by _MoveToTarget.
        /// </summary>
        double m_winId;
        bool m_canTransfor;
        bool m_stopWhenEnd;

        /// <summary>
        /// Set once a move is issued; type 1 clears it after a flight so the move is issued again.
        /// </summary>
        bool m_moved;
        int m_nowMapId;
        int m_moveType;
        /// <summary>
        /// Last input direction from InputMove_Event; zero ends type 2 and 3 moves. It starts as
        /// Vector3.one so those moves do not end at once.
        /// </summary>
        Vector3 m_direction;
        /// <summary>
        /// False makes Update skip one frame after Initialize or a resume, giving the issued move
        /// time to become the first activity.
        /// </summary>
        bool m_updated;

        /// <summary>
        /// Counts frames on which the role was found idle; see Update.
        /// </summary>
        int m_idleNum = 0;

        public CAIMove()
        {
            
        }

        /// <summary>
        /// The entity must be a CMover, or the cast throws.
        /// </summary>
        public override void FakeCtr(IParam data)
        {
            base.FakeCtr(data);
            CAICtrParam param = (CAICtrParam)data;
            mover = (CMover)param.entity;
            m_direction = Vector3.one;
        }

        public override void Initialize(CNewAIParam data)
        {
            base.Initialize(data);
            m_idleNum = 0;
            m_nowMapId = CMap.GetInstance().GetMapID();
            CAIMoveParam param = (CAIMoveParam)data;
            m_moveType = param.moveType;
            m_updated = false;
            m_moved = false;
            m_targetPos = param.targetPos;

            m_stopWhenEnd = param.stopMoveWhenEnd;

            m_direction = Vector3.one;
            // Pulls the target half a unit toward the role: a target at (10,0,10) with the role at
            // (10,0,14) gives dir1 (0,0,4), normalized (0,0,1), so the target becomes (10,0,10.5).
            if (param.doOffset)
            {//计算偏移位置
                Vector3 dir1 = m_entity.GetPosition() - m_targetPos;
                Vector3 offsetPos = m_targetPos + dir1.normalized / 2f;
                if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(offsetPos), 1))
                {//偏移位置可行走
                    m_targetPos = offsetPos;
                }
                else
                {
                    Debuger.Wrn("偏移位置不可行走，取消偏移");
                }
            }
            // Walkability is checked after the offset is applied and before y is zeroed.
            m_targetIsWalk = CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(m_targetPos), 1);

            m_targetPos.y = 0;

            m_canTransfor = param.showTranfor;

            // The param is a shared object, so its flags are set back to stop-on-end, no tip and
            // no offset for the next caller that does not set them.
            param.stopMoveWhenEnd = true;
            param.showTranfor = false;
            param.doOffset = false;

            // MinValue marks "no tip window open", so at most one window is open at a time; a
            // pause closes it and the resumed move opens it again.
            m_winId = double.MinValue;
        }

        public override void Start()
        {
            base.Start();
            _MoveToTarget();
        }

        /// <summary>
        /// Returns without setting m_moved while the mover is locked or has queued commands, so
        /// type 1 retries from Update.
        /// </summary>
        void _MoveToTarget()
        {
            StaticParam.Activity.entity = m_entity;
            StaticParam.CActivityParam cp = StaticParam.Activity;

            if (!mover.GetMarkMgr().IsNoMark(EMark.Move) || !mover.GetActivityCmdMgr().IsEmpty())
            {
                return;
            }
            m_moved = true;
            if (m_moveType == 1 || m_moveType == 0)
            {
                // Types 0 and 1 path-find through CPlayerInput. The tip window opens only if none
                // is open, and it is told whether the map allows transmission and the target tile
                // is walkable.
                CPlayerInput.GetInstance().CalculatePath(m_targetPos, 5000);
                if (m_canTransfor && m_winId == double.MinValue)
                {
                    bool useTranby = false;
                    t_mapBean map = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
                    if (map != null)
                    {
                        useTranby = map.t_use_transmission == 1;
                    }
                    m_winId = LuaBrigde.GetInstance().OpenWindow1("Common/MovingTipWnd", "wnd_xiaofeixie", CMap.GetInstance().GetMapID(), m_targetPos,
                        useTranby && CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(m_targetPos), 1));
                }
                // Type 1 also mounts the role when it is a CRole.
                if(m_entity is CRole && m_moveType == 1)
                {
                    ((CRole)m_entity).RideOn();
                }
            }
            else if (m_moveType == 2)
            {
                // A zero input direction ends the move, but the input activity is still ensured on
                // this frame.
                if (m_direction == Vector3.zero)
                {
                    m_finished = true;
                }
                // An input-move activity followed by idle is queued only when an input move is not
                // already first; cp is the shared Activity param carrying this entity.
                if (!(mover.GetActivityMgr().GetFirstActivity() is CInputMoveActivity))
                {
                    mover.GetActivityMgr().ExcuteActivity(CClassCacheManager.New<CInputMoveActivity>(cp),
                        CClassCacheManager.New<CRoleIdleActivity>(cp));
                }

            }
            else if (m_moveType == 3)
            {
                if (m_direction == Vector3.zero)
                {
                    m_finished = true;
                }
                if (!(mover.GetActivityMgr().GetFirstActivity() is CInputMoveActivity))
                {
                    mover.GetActivityMgr().ExcuteActivity(CClassCacheManager.New<CInputMoveActivity>(cp), CClassCacheManager.New<CRoleIdleActivity>(cp));
                }
            }
        }

        /// <summary>
        /// Issues the move again and makes the next Update skip a frame.
        /// </summary>
        protected override void _Resume()
        {
            base._Resume();
            _MoveToTarget();
            m_updated = false;
        }

        public override void Update(float dt)
        {
            base.Update(dt);
            if (!m_updated)
            {
                m_updated = true;
                return;
            }
            CActivity activity = m_entity.GetActivityMgr().GetFirstActivity();
            // Type 1 issues the move again if it was never issued or a flight has ended. While
            // flying, it finishes once within 1 unit and marks the move as not issued, so walking
            // resumes after landing.
            if (m_moveType == 1)
            {
                if (!m_moved && !(activity is CFlyActivity))
                {
                    _MoveToTarget();
                    return;
                }
                if (activity is CFlyActivity)
                {
                    if (Vector3.Distance(m_entity.GetPosition(), m_targetPos) < 1)
                    {
                        m_finished = true;
                    }
                    m_moved = false;
                    return;
                }
            }
            if (activity != null)
            {
                // Moving, flying and skill activities keep the move going, and any other non-idle
                // activity ends it. Idle is allowed five times: checks with m_idleNum from 0 to 4
                // retry the move or finish on arrival, and the sixth idle frame ends it as
                // abnormal.
                if (!(activity is CMoveActivity) && !(activity is CFlyActivity) && !(activity is CRoleUseSkillActivity))
                {
                    if (activity is CRoleIdleActivity)
                    {
                        if (m_idleNum > 4)
                        {
                            m_finished = true;
                            UnityEngine.Debug.Log("AIMove------------------------异常结束：" + m_moveType);
                        }
                        else if (Vector3.Distance(m_entity.GetPosition(), m_targetPos) < 1)
                        {
                            m_finished = true;
                        }
                        else
                        {
                            _MoveToTarget();
                        }
                        ++m_idleNum;
                    }
                    else
                    {
                        m_finished = true;
                        // A transfer activity turns off the stop-on-end step, so Stop and Pause
                        // leave the role alone.
                        if (activity is CTransforActivity)
                        {
                            m_stopWhenEnd = false;
                        }
                    }
                }
            }
            else
            {
                // Having no activity at all ends the move.
                m_finished = true;
            }
            if (m_moveType == 0 || m_moveType == 1)
            {
                // An unwalkable target cannot be reached exactly, so the move ends when the global
                // role's waypoint list runs out or the role is idle; a walkable target ends the
                // move within 1 unit.
                if (!m_targetIsWalk)
                {
                    if (CRole.GetInstance().GetWayPoints().Length() == 0 || activity is CRoleIdleActivity)
                    {
                        m_finished = true;
                    }
                }
                else if (Vector3.Distance(m_entity.GetPosition(), m_targetPos) < 1)
                {
                    m_finished = true;
                }
            }
            else
            {
                if (Vector3.Distance(m_entity.GetPosition(), m_targetPos) < 1)
                {
                    m_finished = true;
                }
            }

        }

        /// <summary>
        /// Only an active CRoleMoveActivity is halted, locally and by a stop request to the server
        /// with the same position and direction.
        /// </summary>
        public override void Stop()
        {
            base.Stop();

            if (m_stopWhenEnd)
            {
                CActivity act = mover.GetActivityMgr().GetFirstActivity();
                if (act is CRoleMoveActivity)
                {
                    mover.StopMove(mover.GetPosition(), mover.GetDirection());
                    CMapService.GetInstance().ReqStopMove(mover.GetPosition(), mover.GetDirection());
                }
            }
        }

        /// <summary>
        /// Halts walking the same way as Stop, so a paused move does not keep the role walking.
        /// </summary>
        public override void Pause()
        {
            base.Pause();
            if (m_stopWhenEnd)
            {
                CActivity act = mover.GetActivityMgr().GetFirstActivity();
                if (act is CRoleMoveActivity)
                {
                    mover.StopMove(mover.GetPosition(), mover.GetDirection());
                    CMapService.GetInstance().ReqStopMove(mover.GetPosition(), mover.GetDirection());
                }
            }
        }

        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMove_Event, _OnDirectionChange, this);
        }

        void _OnDirectionChange(IParam param)
        {
            StaticParam.CDirectionChangeParam ip = param as StaticParam.CDirectionChangeParam;
            if (ip != null)
            {
                m_direction = ip.m_direction;
            }
        }

        /// <summary>
        /// Closes the tip window for path moves that could show one and clears the handle, so the
        /// next _MoveToTarget may open a new window.
        /// </summary>
        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            Global.g_eventDispatcher.RemoveEventListener(EEventID.InputMove_Event, _OnDirectionChange, this);
            if((m_moveType == 1 || m_moveType == 0) && m_canTransfor)
            {
                LuaBrigde.GetInstance().CloseWindw(m_winId, true, false, -1);
                m_winId = double.MinValue;
            }
        }
    }

    /// <summary>
    /// Move that, on its first Stop, asks for hang-up mode if the role ended within 1 unit of the
    /// target.
    /// </summary>
    public class AIMoveHangUp : CAIMove
    {
        bool m_isStop;
        public AIMoveHangUp()
        {

        }

        public override void Initialize(CNewAIParam data)
        {
            base.Initialize(data);
            // Cleared here so a reused instance reacts to its next Stop.
            m_isStop = false;
        }

        public override void Stop()
        {
            base.Stop();
            if(!m_isStop)
            {
                m_isStop = true;
                if (Vector3.Distance(m_entity.GetPosition(), m_targetPos) < 1)
                {
                    // Sent through the shared LuaParam.RoleHangUpParam with boolValue true.
                    LuaParam.RoleHangUpParam.evtId = EEventID.InputHangUpEvent;
                    LuaParam.RoleHangUpParam.boolValue = true;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputHangUpEvent, LuaParam.RoleHangUpParam);
                }
            }
        }
    }
}
