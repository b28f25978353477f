/*
 * Moves an entity along way-point paths, both on the ground and in flight, with speed kept as the
 * BASE_SPEED property. InitInstance reads speed, fly time, skill template id and a node path from
 * the shared stream, and turns the path into a move or fly command only when the entity's state
 * matches. StartMove and StartFly join new nodes onto the path from the current position and then
 * run the given activities. StopMove reconciles a stop position with the running move: it
 * continues, turns in place or snaps to the position. The two way-point lists are created once per
 * object and cleared on FakeDtr, so pooled reuse keeps the same instances.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using Data;
namespace Tower
{
  /// <summary>
  /// 直线移动器
  /// </summary>
  public class CMover : CDefender
  {
    public CWayPoints m_wayPoints;
    public CWayPoints m_flyWayPoints;
    public float m_speed = 300;

    public CMover()
    {
      m_wayPoints = CClassCacheManager.New<CWayPoints>();
      m_flyWayPoints = CClassCacheManager.New<CWayPoints>();
      _InstanceMoverProperty();
    }

    public override void FakeCtr(IParam param)
    {
      base.FakeCtr(param);
    }

    public override void FakeDtr()
    {
      base.FakeDtr();
      m_wayPoints.Clear();
      m_flyWayPoints.Clear();
    }

    public override void InitTemplate(object data)
    {
      base.InitTemplate(data);
    }

    void _InstanceMoverProperty()
    {
      // The loop covers the single value 301, adding a pooled property slot for it if the map
      // lacks one.
      for (int i = 301; i < 302; i++)
      {
        if (!m_propertyValueMap.ContainsKey((EPropertyType)i))
        {
          m_propertyValueMap.Add((EPropertyType)i, CClassCacheManager.New<CPropertyValue>());
        }
      }
    }

    public override bool InitInstance(object data)
    {
      base.InitInstance(data);

      SetSpeed(BinaryStreamReader.Singleton.ReadInt32());

      int flyTimerMs = BinaryStreamReader.Singleton.ReadInt32();
      int skillTid = BinaryStreamReader.Singleton.ReadInt32();

      // The node count is a 16-bit value. When it is 0, pathList stays null and neither command is
      // built.
      int nodeNum = BinaryStreamReader.Singleton.ReadInt16();
      Vector3 pos = Vector3.zero;
      List<Vector3> pathList = null;
      if (nodeNum > 0)
      {
        pathList = new List<Vector3>();
      }
      for (int i = 0; i < nodeNum; ++i)
      {
        float x = BinaryStreamReader.Singleton.ReadFloat();
        float y = BinaryStreamReader.Singleton.ReadFloat();
        float z = BinaryStreamReader.Singleton.ReadFloat();
        // Vector3 is a struct, so each Add stores a copy and reusing pos across iterations is
        // sound.
        pos.Set(x, y, z);
        pathList.Add(pos);
      }
      // Nodes become a command only in the Move or Fly state. Otherwise they are read and
      // dropped.
      if (GetState() == EEntityState.Move && nodeNum > 0)
      {
        CMoveCmd moveCmd = CClassCacheManager.New<CMoveCmd>();
        moveCmd.SetPath(pathList);
        GetActivityCmdMgr().Add(moveCmd);
      }
      else if (GetState() == EEntityState.Fly && nodeNum > 0)
      {
        CFlyCmd flyCmd = CClassCacheManager.New<CFlyCmd>();
        flyCmd.SetPath(pathList);
        // The fly time is passed on in the milliseconds read from the stream, along with the skill
        // template id.
        flyCmd.SetFlyTime(flyTimerMs);
        flyCmd.SetTempleteID(skillTid);
        GetActivityCmdMgr().Add(flyCmd);   
      }
      return true;
    }

    //跑步动起来
    public virtual void StartMoveSingle(List<Vector3> nodes, CActivity activity)
    {
      m_wayPoints.Join(nodes, GetPosition());
      GetActivityMgr().ExcuteSingleActivity(activity);
    }

    //跑步动起来
    public virtual void StartMove(List<Vector3> nodes, params CActivity[] datas)
    {
      m_wayPoints.Join(nodes, GetPosition());
      GetActivityMgr().ExcuteActivity(datas);
    }
    public virtual void StopMove(Vector3 pos, Vector3 forward)
    {
      CActivity activity = GetActivityMgr().GetFirstActivity();

      if (activity != null && activity is CMoveActivity)
      {
        // Lets the way points reconcile the stop position with the current position; the result
        // says whether the two match.
        bool isSame = m_wayPoints.Stop(pos, GetPosition());

        if (isSame)
        {
          ((CMoveActivity)activity).ContinueActivity();
        }
        else if (Vector3.Distance(GetPosition(), pos) > CMapSetting.MapTileSize.x)
        {
          SetPosition(pos);
          SetDirection(forward);
          m_wayPoints.Clear();
          return;
        }

        StaticParam.SetDirectionActivityParam.entity = this;
        StaticParam.SetDirectionActivityParam.m_direction = forward;

        // Queues a turn to the final facing ahead of other activities, using the shared static
        // parameter.
        GetActivityMgr().InsertActivity(CClassCacheManager.New<CSetDirectionActivity>(StaticParam.SetDirectionActivityParam));
      }
      else
      {
        // With no move running, the stop is applied directly.
        SetPosition(pos);
        SetDirection(forward);
        m_wayPoints.Clear();
      }
    }

    //飞行动起来
    public virtual void StartFly(List<Vector3> nodes, CActivity activity)
    {
      m_flyWayPoints.Join(nodes, GetPosition());
      GetActivityMgr().ExcuteActivity(activity);
    }

    public float GetSpeed()
    {
      // Speed is read from the property map, not from m_speed.
      return GetPropertyWithType(EPropertyType.BASE_SPEED);
    }

    public void SetSpeed(float speed)
    {
      SetOrInstanceProperty(EPropertyType.BASE_SPEED, EPropertyFlag.BASE, speed);
    }

    public CWayPoints GetWayPoints()
    {
      return m_wayPoints;
    }

    public CWayPoints GetFlyWayPoints()
    {
      return m_flyWayPoints;
    }

    public override CEntity.EEntityType GetEntityType()
    {
      return CEntity.EEntityType.Mover;
    }
  }
}
