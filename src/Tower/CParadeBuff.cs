/*
 * A buff that, when applied to the player role, marks it for attack, pauses all AI, disables the
 * role's AI and player input, and moves the role along waypoints parsed from m_value. UnEffect
 * removes the mark and turns AI and input back on. If the role is not yet registered in the entity
 * manager, the move waits for the role-enter-map event on the owner's dispatcher. Waypoint parsing
 * drops the points that lie before the role's current position on the route.
 */
using Data.Beans;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Tower
{
    public class CParadeBuff:CBuffBase
    {
        public CParadeBuff()
        { 
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
        }

        public override void Init(int buffID, ref CEntity defender, float time)
        {
            base.Init(buffID, ref defender, time);
        }

        /// <summary>
        /// Computes the waypoint path before choosing an activity, because the path depends on the
        /// role's current position.
        /// </summary>
        void _RoleBuffMove(IParam p){


            List<Vector3> vec = _GetWayPoints(m_value);


            // If a role move activity is already in progress, it is popped and reused and later
            // resumed with ContinueActivity. Otherwise a new activity is created from the pool
            // with the shared activity parameter.
            bool isFirst = false;
            CActivity act = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
            if ((act != null) && (act is CRoleMoveActivity) && (act.GetActivityStatus() == CActivity.EActivityStatus.Doing))
            {
                act = CRole.GetInstance().GetActivityMgr().PopActivity();
            }
            else
            {
                isFirst = true;

                StaticParam.CActivityParam para1 = StaticParam.Activity;
                para1.entity = CRole.GetInstance();
                act = CClassCacheManager.New<CRoleMoveActivity>(para1);
            }


            // The move only starts with at least two waypoints.
            if (vec.Count >= 2)
            {
                CRole.GetInstance().StartMoveSingle(vec, act);
                if (!isFirst)
                {
                    act.ContinueActivity();
                }

            }

        }

        public override void Effect()
        {
            base.Effect();
            // Only CRole owners get these effects, and the move always targets the role singleton.
            if (m_owner is CRole)
            {
                m_owner.GetMarkMgr().AddMark(EMark.Attack);


                LuaParam.TogglePauseAllAIParam.value = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.TogglePauseAllAI, LuaParam.TogglePauseAllAIParam);
                CRole.GetInstance().GetAIManager().Enabled = false;
                CPlayerInput.GetInstance().Enabled = false;


                // When the role is not yet in the entity manager, the move is deferred to
                // RoleEnterMap_Event, and that listener calls _RoleBuffMove.
                if (CEntityManager.GetInstance().GetEntity(CRole.GetInstance().GetEntityID()) == null)
                {
					Debug.Log("==============>>>>>>>>>>>>>>主角为进入场景");
                    m_owner.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleBuffMove, this);
                }
                else
                {
                    _RoleBuffMove(null);
                }


            }

        }

        public override void UnEffect()
        {
            base.UnEffect();
            if (m_owner is CRole)
            {
                m_owner.GetMarkMgr().RemoveMark(EMark.Attack);

                LuaParam.TogglePauseAllAIParam.value = false;
                Global.g_eventDispatcher.DispatchEvent(EEventID.TogglePauseAllAI, LuaParam.TogglePauseAllAIParam);
                CRole.GetInstance().GetAIManager().Enabled = true;
                CPlayerInput.GetInstance().Enabled = true;
            }

        }

        /// <summary>
        /// The role is on the segment when the distances pre-to-role plus role-to-next equal
        /// pre-to-next within 0.01. For example, with pre (0,0,0), next (10,0,0) and the role at
        /// (4,0,0), 4 + 6 = 10 is true, while a role at (4,1,0) gives about 10.2, which is false.
        /// </summary>
        bool _CheckPointIsOnLine(Vector3 preV, Vector3 nextV)
        {
            bool result = false;
            float dishv = Vector3.Distance(preV, nextV);
            Vector3 rolev = CRole.GetInstance().GetPosition();
            float rolev2pre = Vector3.Distance(preV, rolev);
            float rolev2next = Vector3.Distance(nextV, rolev);


            if (Mathf.Abs(dishv - (rolev2next + rolev2pre)) < 0.01)
            {
                result = true;
            }


            return result;
        }

        //"832.979,156.116,457.9134+855.649,153.878,452.913+892.437,148.989,439.6026"

        List<Vector3> _GetWayPoints(string strWay)
        {
            List<Vector3> vec3List = new List<Vector3>();
            List<Vector3> oriVec3List = new List<Vector3>();
            vec3List.Clear();
            oriVec3List.Clear();

            Vector3 _v = Vector3.one;
            // Every distance is measured from this position, captured once per parse.
            Vector3 _actorPosition = CRole.GetInstance().GetPosition();

            float roleDishToNearest = -1.0f;
            int roleNearestIndex = -1;

            bool haveIncludeOwn = false;


            // Points are separated by '+' and coordinates by ','. Entries without exactly three
            // coordinates are skipped. float.Parse uses the invariant culture and throws on bad
            // numbers.
            string[] pointGroup = strWay.Split('+');
            for (int i = 0; i < pointGroup.Length; i++)
            {

                string[] _positionKey = pointGroup[i].Split(',');

                if (_positionKey.Length == 3)
                {
                    // Vector3 is a struct, so each Add stores a copy of the current value even
                    // though _v is reused.
                    _v.Set(float.Parse(_positionKey[0], CultureInfo.InvariantCulture), float.Parse(_positionKey[1], CultureInfo.InvariantCulture), float.Parse(_positionKey[2], CultureInfo.InvariantCulture));
                    oriVec3List.Add(_v);

                    float rolev2point = System.Math.Abs(Vector3.Distance(_v, _actorPosition));


                    // When the role is exactly at a point, or on the segment from this point to
                    // the next one, that point and every later valid point are kept.
                    if (rolev2point == 0)
                    {
                        haveIncludeOwn = true;
                    }else

                    if ((i < pointGroup.Length - 1) && (!haveIncludeOwn))//如果第一个点是在当前角色所在的方向线路上，那么
                    {
                        Vector3 _v1 = Vector3.one;
                        string[] _positionKey1 = pointGroup[i + 1].Split(',');
                        if (_positionKey1.Length == 3)
                        {
                            _v1.Set(float.Parse(_positionKey1[0], CultureInfo.InvariantCulture), float.Parse(_positionKey1[1], CultureInfo.InvariantCulture), float.Parse(_positionKey1[2], CultureInfo.InvariantCulture));
                        }
                        if (_positionKey1.Length == 3 && _CheckPointIsOnLine(_v, _v1))
                        {
                            haveIncludeOwn = true;
                        }
                    }



                    // Until a point is kept, this only tracks the index of the point nearest the
                    // role.
                    if (haveIncludeOwn)
                    {
                        vec3List.Add(_v);
                    }
                    else if (roleDishToNearest < 0 || (roleDishToNearest > rolev2point))
                    {
                        roleDishToNearest = rolev2point;
                        roleNearestIndex = i;
                    }


                }
            }

            // If the role was never found on the route, the path runs from the nearest point
            // onward. For example, with points A, B and C and the role nearest B, the path is B
            // then C.
            if (vec3List.Count == 0)
            {
                for (int i = 0; i < oriVec3List.Count; i++)
                {
                    if (roleNearestIndex <= i)
                    {
                        vec3List.Add(oriVec3List[i]);
                    }
                }
            }



            return vec3List;
        }
    }
}
