/*
 * Runs a chain of child AIs described by a string, one entry at a time, on the entity it is given.
 * Entries are separated by ';' and their fields by '+', and the first field picks the kind: "1"
 * moves to a position, "2" plays a serial by id, and "3" hangs up. A "3" entry first walks back to
 * the position of the "1" entry before it if the entity is not already there. At most one inner AI
 * is held; _StartInnerAI builds it from the class cache and publishes the current index through
 * the shared LuaParam.sPhases object with a PhasesChange event. Update starts the next entry
 * whenever the inner AI finishes, and Stop tears it down and raises AIListEnd.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using Tower;
using Data;

/// <summary>
/// Payload sent with PhasesChange; a single shared instance, LuaParam.sPhases, is overwritten and
/// re-sent on each inner AI start.
/// </summary>
public class CPhases : IParam
{
    /// <summary>
    /// Holds the index of the entry whose inner AI was just started, because _StartInnerAI runs
    /// before m_curIndex is incremented.
    /// </summary>
    public int m_curPhase=0;//当前阶段
}

public class CAIListParam : CNewAIParam
{
    /// <summary>
    /// Index of the first entry to run; _CheckIsHangUpPos still looks at the entry just before it
    /// when the first run entry is a "3".
    /// </summary>
    public int m_start =0;//从第几条开始
    /// <summary>
    /// For example "1+10+0+40;3+0" moves to an x/z point and then hangs up there.
    /// </summary>
    public string m_aiList=string.Empty;
}
/// <summary>
/// 顺序序列播放
/// </summary>
public class CAIList : CAIBase
{
    List<string> m_aiList = new List<string>();
    protected CAIBase m_innerAI = null;
    /// <summary>
    /// Index of the next entry to start. _StartNextAI increments it after handling an entry, except
    /// when a hang-up is deferred for a walk back.
    /// </summary>
    int m_curIndex;
    public override void Initialize(CNewAIParam data)
    {
        CAIListParam param = data as CAIListParam;
        // A false boolValue finishes the list at once without reading any entries.
        if (!param.boolValue)
        {
            m_finished = true;
            return;
        }
        m_curIndex = param.m_start;
        m_aiList.Clear();
        if (param!=null)
        {            
            // An empty string still yields one empty entry, which _StartNextAI later rejects for
            // having fewer than two fields.
            string[] splits = param.m_aiList.Split(';');
            for (int i = 0; i < splits.Length; i++) m_aiList.Add(splits[i]);
            if (m_aiList.Count== 0)
            {
                Debuger.Err("播放剧情错误参数错误:" + param.m_aiList);
                m_finished = true; ;
            }
            else
                _StartNextAI();
        }else
        {
            Debuger.Err("播放剧情错误参数错误");
            m_finished = true;
        }
    }
    public override void Start()
    {
        base.Start();        
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        // The death check runs before the finished check, so a dead entity stops the chain even
        // while an inner AI is mid-way.
        if ((m_entity as CDefender).IsDead())
        {
            m_finished = true;
        }
        if (m_finished)
            return;

        if (m_innerAI != null)
        {
            m_innerAI.Update(dt);
            if (m_innerAI.IsFinish())
            {
                // The finished inner AI is stopped and returned to the cache inside _StartInnerAI
                // when the next one is built. An unrecognised kind starts nothing, so the finished
                // AI stays held and the next entry is tried on the following Update.
                _StartNextAI();
            } 
        }
    }

    public CAIBase GetInnerAI()
    {
        return m_innerAI;
    }

    public override void Pause()
    {
        base.Pause();
    }

    public override void Stop()
    {
        base.Stop();
        _StopInnerAI();
        Global.g_eventDispatcher.DispatchEvent(EEventID.AIListEnd, null);
    }

    /// <summary>
    /// Returns true when a hang-up may start now. If the previous entry is a "1" move with at least
    /// four fields and the entity is not exactly at its target, it starts a move back there and
    /// returns false. _StartNextAI then returns without advancing, so the same "3" entry is retried
    /// once that move finishes. A short "1" entry marks the list finished but still returns true.
    /// </summary>
    bool _CheckIsHangUpPos()
    {
        if (m_curIndex<=0)
        {
            return true;
        }

        string[] data = m_aiList[m_curIndex - 1].Split('+');
        if (data.Length >= 2 && data[0] == "1" )
        {
            if (data.Length > 3)
            {
                Vector3 currpos = m_entity.GetPosition();
                // The y coordinate is always 0, x is field 1, and z is field 3 divided by
                // CMapSetting.EntityPosReviseZ; field 2 is not read. If that divisor were 2,
                // "1+10+5+40" would give (10, 0, 20).
                Vector3 pos = new Vector3(float.Parse(data[1], CultureInfo.InvariantCulture), 0, float.Parse(data[3], CultureInfo.InvariantCulture) / CMapSetting.EntityPosReviseZ);
                // Vector3.Equals compares components exactly, so any tiny drift from the target
                // triggers another move.
                if (pos.Equals(currpos))
                {
                    return true;
                }
                else
                {
                    CAIMoveParam moveparam = LuaParam.RoleMoveParam;
                    moveparam.moveType = 1;
                    moveparam.targetPos = pos;
                    moveparam.doOffset = false;
                    moveparam.showTranfor = true;
                    this._StartInnerAI<CAIMove>(EAIType.Move, moveparam);
                    return false;
                }
            }
            else
            {
                m_finished = true;                
            }
        }
        return true;
    }
    void _StartNextAI()
    {
        if (m_aiList.Count > m_curIndex)
        {
            string[] data = m_aiList[m_curIndex].Split('+');
            UnityEngine.Debug.Log(m_aiList[m_curIndex] + "           " + m_curIndex + "     " + Time.time + "    当前位置" + CRole.GetInstance().GetPosition());
            if (data.Length >= 2)
            {
                if (data[0] == "2")
                {
                    CAIPlaySerialParam splate = LuaParam.AIPlaySerialParam;
                    // Field 1 is parsed with the current culture and throws on non-numeric text.
                    splate.m_serialId = int.Parse(data[1]);
                    this._StartInnerAI<CAIPlaySerial>(EAIType.PlaySerial, splate);
                }
                else if (data[0] == "3")
                {
                    // Returning here skips the increment below, so the hang-up entry stays current
                    // while the walk back runs.
                    if (!_CheckIsHangUpPos())
                        return;
                    this._StartInnerAI<CAIHangUp>(EAIType.HangUp);
                    CAIHangUp ai = m_innerAI as CAIHangUp;
                    if (ai!=null)
                    {
                        ai.SetHangUpPattern(false); 
                    }
                }
                else if (data[0] == "1")
                {
                    if (data.Length > 3)
                    {
                        CAIMoveParam param = LuaParam.RoleMoveParam;
                        param.moveType = 1;
                        param.targetPos = new Vector3(float.Parse(data[1], CultureInfo.InvariantCulture), 0, float.Parse(data[3], CultureInfo.InvariantCulture) / CMapSetting.EntityPosReviseZ);
                        param.doOffset = false;
                        param.showTranfor = true;
                        this._StartInnerAI<CAIMove>(EAIType.Move, param);
                    }
                    else
                    {
                        m_finished = true;
                        Debuger.Err("播放剧情错误参数错误" + m_aiList[m_curIndex] + "-------:" + m_curIndex);
                    }
                }
            }
            else
            {
                Debuger.Err("播放剧情错误参数错误" + m_aiList[m_curIndex] + "-------:" + m_curIndex);
                m_finished = true;
            }
            // The index advances even after a malformed entry, but by then m_finished is set and
            // Update stops the chain.
            ++m_curIndex;
        }
        else
        {
            m_finished = true;
        }     
    }


    /// <summary>
    /// The old inner AI is stopped before the new one is created, initialized and started. Only
    /// then is the phase index published, so listeners see the new AI already running.
    /// </summary>
    protected virtual void _StartInnerAI<T>(EAIType type, CNewAIParam p = null)
        where T : CAIBase, new()
    {
        _StopInnerAI();
        // StaticParam.RoleAICtrParam is a shared object whose fields are overwritten before every
        // New call.
        CAICtrParam CAIparam = StaticParam.RoleAICtrParam;
        CAIparam.entity = m_entity;
        CAIparam.aiType = type;
        m_innerAI = CClassCacheManager.New<T>(CAIparam);
        m_innerAI.Initialize(p);
        m_innerAI.Start();

        LuaParam.sPhases.m_curPhase = m_curIndex;
        Global.g_eventDispatcher.DispatchEvent(EEventID.PhasesChange, LuaParam.sPhases);
    }

    /// <summary>
    /// Stops the inner AI, returns it to the class cache and clears the reference, so it is safe to
    /// call when nothing is held.
    /// </summary>
    void _StopInnerAI()
    {
        if (m_innerAI != null)
        {
            m_innerAI.Stop();
            CClassCacheManager.Delete(ref m_innerAI);
            m_innerAI = null;
        }
    }
}
