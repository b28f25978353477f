/*
 * Wanders the entity through random moves inside a 6-unit circle around the player's position
 * recorded at Initialize. Whenever no inner move is running, Update starts a new CAIMove to a
 * random point. When that move finishes it is discarded, and a new one is picked on the next
 * frame. This repeats until an InputStopMessMove event marks the AI finished. Pause and Stop both
 * drop the inner move and cancel every activity of the player.
 */
using UnityEngine;

using Tower;
using Data;

public class CAIMessMove : CAIBase
{
    protected CAIBase m_innerAI = null;

    protected Vector3 m_centerPos;
    protected float m_range;

	public CAIMessMove() 
    {

	}
	
    void Start()
    {
    }

    public override void Initialize(CNewAIParam param)
    {
        base.Initialize(param);
        // The centre is taken from the player role, not from m_entity, and stays fixed for the
        // life of this AI.
        m_centerPos = CRole.GetInstance().GetPosition();
        m_range = 6f;
    }

    /// ---------------------------添加事件监听-------------
    protected override void _AddEventListeners()
    {
        base._AddEventListeners();


        Global.g_eventDispatcher.AddEventListener(EEventID.InputStopMessMove, _OnStopMessMoveAIEvent, this);
    }

    protected override void _RemoveEventListeners()
    {
        base._RemoveEventListeners();

        // Removes every listener this object registered, including the stop event added above.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    protected void _OnStopMessMoveAIEvent(IParam param = null)
    {
        m_finished = true;
    }


    public override void Update(float dt)
    {
        base.Update(dt);
        if (m_finished)
            return;

        if (m_innerAI != null)
        {
            m_innerAI.Update(dt);
            if (m_innerAI.IsFinish())
            {
                _StopInnerAI();
            }

            // Returning here means a new random target is chosen on a later frame, never in the
            // same frame the last move ended.
            return;
        }

        _RandomMove();
    }

    protected override void _Resume()
    {
        // Only the flag is cleared. Pause discarded the inner move, so the next Update picks a
        // fresh random target.
        m_paused = false;
    }

    public override void Pause()
    {
        m_paused = true;
        _StopInnerAI();

        CActivityManager _mgr = CRole.GetInstance().GetActivityMgr();
        _mgr.CancelAllActivity();
    }

    public override void Stop()
    {
        _StopInnerAI();
        base.Stop();

        CActivityManager _mgr = CRole.GetInstance().GetActivityMgr();
        _mgr.CancelAllActivity();
    }


    /// --------------------------------------------------------
    /// <summary> 开启子系统。 </summary>
    protected void _StartInnerAI<T>(EAIType type, CNewAIParam p = null)
        where T : CAIBase, new()
    {
        _StopInnerAI();
        CAICtrParam pr = StaticParam.RoleAICtrParam;
        pr.entity = m_entity;
        pr.aiType = type;
        m_innerAI = CClassCacheManager.New<T>(pr);
        m_innerAI.Initialize(p);
        m_innerAI.Start();
    }
    /// <summary> 停止AI子系统。 </summary>
    protected void _StopInnerAI()
    {
        if (m_innerAI != null)
        {
            m_innerAI.Stop();
            CClassCacheManager.Delete(ref m_innerAI);
            m_innerAI = null;
        }
    }


    private void _RandomMove()
    {
        float x = UnityEngine.Random.Range(-1.0f, 1.0f);
        float z = UnityEngine.Random.Range(-1.0f, 1.0f);
        // The distance is uniform along the radius, not over the area, so targets fall more
        // densely near the centre. For example x=0.3 and z=-0.4 normalise to (0.6, 0, -0.8), and
        // with radLen 5 the target is the centre plus (3, 0, -4).
        float radLen = UnityEngine.Random.Range(0, m_range);
        Vector3 radDir = (new Vector3(x, 0, z)).normalized;
        Vector3 targetPos = m_centerPos + radDir * radLen;
        CAIMoveParam param = LuaParam.RoleMoveParam;
        param.moveType = 1;
        param.targetPos = targetPos;
        param.doOffset = true;
        param.showTranfor = false;
        _StartInnerAI<CAIMove>(EAIType.Move, param);
    }
}
