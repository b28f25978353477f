/*
 * Keeps the role on a hang-up point inside a dungeon map. Initialize takes the point from the
 * spawner named in DungeonAIParam and the map from wherever the role is now. When no child runs,
 * Update ends the AI outside dungeon maps and walks back to the point when farther than
 * m_posOffset. Otherwise it starts the hang-up child that the map's t_ai config selects, with
 * movement and child handling inherited from CAIDungeon.
 */
using System;
using System.Globalization;
using UnityEngine;
using Data.Beans;

/// <summary>
/// 挂机副本AI,
/// 功能:自动移动到挂机副本的挂机点,副本内挂机
/// </summary>
public class CAIWorldBossDungeon : CAIDungeon
{
    protected int m_mapId;      //挂机点所在地图
    protected Vector3 m_targetPos;  //目标位置

    public CAIWorldBossDungeon()
    {
		
    }

    public override void Initialize(Tower.CNewAIParam param)
    {
        var p = param as DungeonAIParam;
        base.Initialize(param);
        try
        {
            Data.Beans.t_spawerBean spawerBean = ConfigBean.getBean<t_spawerBean, int>(p.spawerId);
            string[] posArr = spawerBean.t_spaw_point.Split(',');
            // The map is the current one, not the spawner's, so the point is always treated as
            // lying on this map.
            m_mapId = Tower.CMap.GetInstance().GetMapID();
            m_targetPos = new Vector3(float.Parse(posArr[0], CultureInfo.InvariantCulture), float.Parse(posArr[1], CultureInfo.InvariantCulture), float.Parse(posArr[2], CultureInfo.InvariantCulture));
        }
        catch (Exception e)
        {
            // Any parse failure, including a missing spawner row, ends the AI.
            Debuger.LogError("任务AI参数解析错误", e.StackTrace);
            m_finished = true;
        }
    }

    public override void Update(float dt)
    {
        if (m_finished)
        {
            return;
        }
        if (null != m_innerAI)    //如果有子AI,则先执行子AI
        {
            m_innerAI.Update(dt);
            if (m_innerAI.IsFinish())
            {
                _StopInnerAI();
            }
        }
        else
        {
            //不在副本中, 结束AI
            Data.Beans.t_mapBean mapBean = ConfigBean.getBean<t_mapBean, int>(Tower.CMap.GetInstance().GetMapID());
            // A t_isclone of 0 marks a non-dungeon map; a missing map row also ends the AI.
            if (mapBean == null || mapBean.t_isclone == 0)
            {
                m_finished = true;
                return;
            }
            //不在挂机点就移动到挂机点
            if (Vector3.Distance(Tower.CRole.GetInstance().GetPosition(), m_targetPos) > m_posOffset)
            {
                _MoveToPos(m_mapId, m_targetPos, true);
            }
            else
            {
                // t_ai is '+'-separated, and its first field selects the child; for example,
                // "1+..." starts point hang-up. Codes 4 and 5 start the same collection child. Any
                // other first field starts nothing, so this branch runs again next frame. Fewer
                // than two fields falls back to plain hang-up.
                string[] param = mapBean.t_ai.Split('+');
                if (null != param && param.Length >= 2)
                {
                    if (param[0] == "0")
                    {
                        _StartInnerAI<Tower.CAIHangUp>(Tower.EAIType.HangUp);
                    }
                    else if (param[0] == "1")
                    {
                        _StartInnerAI<Tower.CAIPointHangUp>(Tower.EAIType.HangUp);
                    }
                    else if (param[0] == "2")
                    {
                        _StartInnerAI<Tower.CAIPlayerHangUp>(Tower.EAIType.HangUp);
                    }
                    else if (param[0] == "3")
                    {
                        _StartInnerAI<Tower.CAIPathHangUp>(Tower.EAIType.HangUp);
                    }
                    else if (param[0] == "4")
                    {
                        _StartInnerAI<Tower.CAICollectionHangUp>(Tower.EAIType.HangUp);
                    }
                    else if(param[0]=="5")
                    {
                        _StartInnerAI<Tower.CAICollectionHangUp>(Tower.EAIType.HangUp);
                    }
                    else if(param[0]=="10")     //首领杀手AI 先打赏金 找BOSS
                    {
                        _StartInnerAI<AIFirstHangUp>(Tower.EAIType.HangUp);
                    }
                }
                else
                {
                    _StartInnerAI<Tower.CAIHangUp>(Tower.EAIType.HangUp);
                }
            }
        }
    }
}
