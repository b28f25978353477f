/*
 * Drives an automatic hang-up loop for the role: on a fixed refresh timer it picks one target
 * among players, monsters, collectable objects and dropped goods, then attacks, gathers or walks
 * to it, and otherwise tours a looping list of waypoints. Initialize reads per-map config that
 * gives each of the four target kinds a priority and lists the waypoints. On each refresh, Update
 * clears the per-kind candidates and visits all entities through _SelectBestTarget, which records
 * the nearest valid entity of each kind. _GetBestEntityTypeId then turns those records into one
 * target id. Gathering runs as a pooled child AI that Update drives until it finishes, and no
 * retargeting happens meanwhile. While the role is dead, Update waits and can request a revive.
 */
using System.Collections.Generic;
using System.Globalization;
using Data.Beans;
using Tower;
using UnityEngine;

public class AIFirstHangUp : CAIHangUp
{
    /// <summary>
    /// Indices into the four per-kind arrays below; typeNum is their length.
    /// </summary>
    const int typePlayer = 0;
    const int typeMonster = 1;
    const int typeCollection = 2;
    const int typeGoods = 3;
    const int typeNum = 4;


    /// <summary>
    /// Child AI currently running; only gathering is started here. While it is set, Update forwards
    /// ticks to it and does no target selection.
    /// </summary>
    protected CAIBase m_innerAI;

    

    /// <summary>
    /// True when the map config supplied at least one waypoint; _GotoNextPoint does nothing while
    /// it is false.
    /// </summary>
    bool doPath;

    /// <summary>
    /// Index of the waypoint currently used as the centre. It is incremented before use and wraps
    /// to 0 past the end.
    /// </summary>
    int pathIdx;

    /// <summary>
    /// Per kind, the distance from the role to the recorded candidate. -1 means nothing has been
    /// recorded this refresh, which lets the first valid entity win.
    /// </summary>
    float[] miniFirstDistanceArr = new float[typeNum];

    /// <summary>
    /// Per kind, the entity id of the nearest valid candidate found in the current visit, or -1.
    /// </summary>
    int[] firstEntityIds = new int[typeNum];

    /// <summary>
    /// Per kind, the configured priority. A larger value ranks higher, and a negative value makes
    /// _SelectBestTarget ignore that kind entirely.
    /// </summary>
    int[] firstArr = new int[typeNum];

    /// <summary>
    /// The four kind indices ordered by descending priority, built by _SortFrist in Initialize.
    /// </summary>
    List<int> firstSelectArr = new List<int>();

    /// <summary>
    /// Waypoints for the current map, already snapped with CMapSetting.FixMapPos.
    /// </summary>
    List<Vector3> m_path = new List<Vector3>();

    public AIFirstHangUp() : base()
    {

    }

    public override void Initialize(CNewAIParam param)
    {
        base.Initialize(param);
        // The config row is keyed by the current map, so the AI must be initialized on the map it
        // will run on. With no row, priorities and waypoints are left unchanged.
        t_mapBean mapData = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
        if (mapData != null)
        {
            firstSelectArr.Clear();
            // The t_ai string is split on '+'. Fields 2 to 5 are the priorities for player,
            // monster, collection and goods, and fields from 6 on are waypoints written as
            // 'x,y,z'. Fields 0 and 1 are not read here.
            string[] arr = mapData.t_ai.Split('+');
            for (int i = 0; i < typeNum; i++)
            {
                if (arr.Length > i + 2)
                {
                    // int.Parse throws on a non-numeric field, which aborts Initialize; a missing
                    // field defaults to 0.
                    firstArr[i] = int.Parse(arr[i + 2]);
                }
                else
                {
                    firstArr[i] = 0;
                }
                    
                firstSelectArr.Add(i);
            }
            // Example: priorities {0, 5, 2, -1} sort to the order monster, collection, player,
            // goods. List.Sort is not stable, so kinds with equal priority end up in no defined
            // order.
            firstSelectArr.Sort(_SortFrist);
            m_path.Clear();
            for (int i = 6; i < arr.Length; ++i)
            {
                var cur = arr[i];
                string[] parts = cur.Split(',');
                // A waypoint without exactly three parts logs an error and ends the AI, leaving
                // m_path holding only the points parsed before it.
                if (parts == null || parts.Length != 3)
                {
                    Debuger.Err("挂机路点配置错误");
                    m_finished = true;
                    return;
                }
                // Invariant culture makes '.' the decimal separator whatever the device locale is.
                var vtrans = new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
                CMapSetting.FixMapPos(ref vtrans);
                m_path.Add(vtrans);
            }
            doPath = m_path.Count > 0;          
            // Sets the first centre. When pathIdx starts at 0 and there are at least two points,
            // this is m_path[1], because _GotoNextPoint increments before indexing.
            _GotoNextPoint();
        }
    }

    private int _SortFrist(int a, int b)
    {
        // b is compared against a, so the sort runs in descending priority.
        return firstArr[b].CompareTo(firstArr[a]);
    }

    private void _GotoNextPoint()
    {
        if (!doPath) {
            return;
        }
        // Guards against doPath being true while no points are stored; the AI then ends.
        if (m_path.Count == 0)
        {
            m_finished = true;
            return;
        }
        ++pathIdx;
        var vpath = Vector3.zero;
        // Trace with three points and pathIdx 0: successive calls pick indices 1, 2, 0, 1 and so
        // on, so the route loops without end.
        if (m_path.Count > pathIdx)
        {
            vpath = m_path[pathIdx];
        }
        else
        {
            pathIdx = 0;
            vpath = m_path[pathIdx];
        }
        SetCenter(vpath);
    }

    /// <summary>
    /// Visitor called for each entity during a refresh. Every path returns false, so it never
    /// reports a pick itself. It only updates firstEntityIds and miniFirstDistanceArr with the
    /// nearest valid entity of each kind, and the caller must reset both arrays to -1 beforehand.
    /// </summary>
    protected override bool _SelectBestTarget(CEntity entity, IParam Param)
    {
        if (entity == m_role)
            return false;
        
        // Entities farther than m_range from the centre are skipped, except when the HangUpType
        // setting is 1; range is not checked in that case.
        if ( Vector3.Distance(entity.GetPosition(), m_centerPos) > m_range && Tower.CGameSetting.GetInstance().HangUpType.GetValue<int>() != 1)
        {
            return false;
        }
        
        CGoods goods = entity as CGoods;
        CDefender npc = entity as CDefender;
        CCollection col = entity as CCollection;

        // Only goods for which IsBelongTo returns true for this role are considered here.
        if (goods != null && goods.IsBelongTo(m_role.GetRoleId()))
        {
            // With a full bag, only items on the always-pick list qualify.
            if (!m_isBagFull || m_awaysPickItems.Contains(goods.GetTemplateID<int>()))
            {
                // When m_isAutoPick is set, goods are not recorded at all, so they never become a
                // target through this selection.
                if (m_isAutoPick)
                {
                    return false;
                }
                if (firstArr[typeGoods] < 0)
                {
                    return false;
                }
                int goodsId = (int)entity.GetTemplateID();
                t_itemBean newItemData = ConfigBean.getBean<t_itemBean, int>(goodsId);
                t_itemBean firstItemData = null;
                // firstItemData stays null when no goods were recorded yet (id -1) or the recorded
                // entity is gone. In that case the first qualifying goods always replaces the
                // record.
                if (firstEntityIds[typeGoods] > 0)
                {
                    var finalEntity = CEntityManager.GetInstance().GetEntity(firstEntityIds[typeGoods]);
                    if (finalEntity != null && finalEntity is CGoods)
                    {
                        firstItemData = ConfigBean.getBean<t_itemBean, int>((int)finalEntity.GetTemplateID());
                    }
                }
                 if (m_setting.ItemCanPickUp(goodsId))
                {
                    float distance = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());

                    // Otherwise the closer goods wins, and an equal distance keeps the earlier
                    // one.
                    if (firstItemData == null || miniFirstDistanceArr[typeGoods] < 0 || distance < miniFirstDistanceArr[typeGoods])
                    {
                        firstEntityIds[typeGoods] = entity.GetEntityID();
                        miniFirstDistanceArr[typeGoods] = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                    }
                }
                   
                

                
            }
        }
        else if (npc != null && m_role.DebuffAble(npc))
        {
            if (npc.IsDead())
            {
                return false;
            }

            CMonster mon = npc as CMonster;
            // With AvoidBoss set, boss monsters are never chosen.
            if (mon != null && m_setting.AvoidBoss.GetValue<bool>() && mon.GetMonsterType() == CMonster.EMonsterType.bossMonster)
            {
                return false;
            }

            // In a safe area, judged by the role's own position, players are never chosen.
            bool safeArea = CMap.GetInstance().IsSafeByMapPosition(m_entity.GetPosition());
            CPlayer player = npc as CPlayer;
            if (safeArea && player != null)
            {
                return false;
            }

            if (player != null && !m_role.DebuffAble(npc))
            {
                return false;
            }

            if (npc is CMonster)
            {
                if (firstArr[typeMonster] < 0)
                {
                    return false;
                }
                // The recorded id is looked up again. If it no longer resolves to a monster, the
                // current one is recorded unconditionally; otherwise it is recorded only if it is
                // closer.
                CMonster mons = CEntityManager.GetInstance().GetEntity(firstEntityIds[typeMonster]) as CMonster;
                if (mons != null)
                {
                    float distance = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());

                    if (miniFirstDistanceArr[typeMonster] < 0 || miniFirstDistanceArr[typeMonster] > distance)
                    {
                        firstEntityIds[typeMonster] = entity.GetEntityID();
                        miniFirstDistanceArr[typeMonster] = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                    }
                }
                else
                {
                    firstEntityIds[typeMonster] = entity.GetEntityID();
                    miniFirstDistanceArr[typeMonster] = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                }
            }
            else if (npc is CPlayer)
            {
                if (firstArr[typePlayer] < 0)
                {
                    return false;
                }
                CPlayer pl = CEntityManager.GetInstance().GetEntity(firstEntityIds[typePlayer]) as CPlayer;
                if (pl != null)
                {
                    float distance = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());

                    if (miniFirstDistanceArr[typePlayer] < 0 || miniFirstDistanceArr[typePlayer] > distance)
                    {
                        firstEntityIds[typePlayer] = entity.GetEntityID();
                        miniFirstDistanceArr[typePlayer] = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                    }
                }
                else
                {
                    firstEntityIds[typePlayer] = entity.GetEntityID();
                    miniFirstDistanceArr[typePlayer] = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                }
            }
        }
        else if (col != null)
        {
            if (firstArr[typeCollection] < 0)
            {
                return false;
            }

            // Collections whose GetCompId equals the role's are skipped.
            if (col.GetCompId() == m_role.GetCompId())
            {
                return false;
            }

            // Same keep-the-nearest rule as for monsters and players.
            CCollection collection = CEntityManager.GetInstance().GetEntity(firstEntityIds[typeCollection]) as CCollection;
            if (collection != null)
            {
                float distance = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                if (miniFirstDistanceArr[typeCollection] < 0 || miniFirstDistanceArr[typeCollection] > distance)
                {
                    firstEntityIds[typeCollection] = entity.GetEntityID();
                    miniFirstDistanceArr[typeCollection] = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                }
            }
            else
            {
                firstEntityIds[typeCollection] = entity.GetEntityID();
                miniFirstDistanceArr[typeCollection] = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
            }
        }
        return false;
    }

    /// <summary>
    /// Replaces any running child AI. The control parameter is a shared static object that is
    /// overwritten on each call. The child comes from CClassCacheManager, so it must be released
    /// through _StopInnerAI rather than dropped. Initialize runs before Start.
    /// </summary>
    protected void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new()
    {
        _StopInnerAI();
        CAICtrParam param1 = StaticParam.RoleAICtrParam;
        param1.entity = m_entity;
        param1.aiType = type;
        m_innerAI = CClassCacheManager.New<T>(param1);
        m_innerAI.Initialize(p);
        m_innerAI.Start();
    }

    protected void _StopInnerAI()
    {
        if (m_innerAI != null)
        {
            m_innerAI.Stop();
            // Returns the child to the class cache. The reference is cleared so that Update and
            // Pause stop touching it.
            CClassCacheManager.Delete<CAIBase>(ref m_innerAI);
            m_innerAI = null;
        }
    }

    /// <summary>
    /// Pausing also pauses the child. Update calls _Resume when m_paused is set.
    /// </summary>
    public override void Pause()
    {
        base.Pause();
        if (m_innerAI != null)
        {
            m_innerAI.Pause();
        }
    }

    /// <summary>
    /// Turns the per-kind records into one target entity id, or -1 when nothing was recorded.
    /// firstSelectArr[0] is a kind index and never negative, so the first branch runs only when the
    /// top-ranked kind is typePlayer. That branch checks goods, player, monster and collection in a
    /// fixed order. Otherwise kinds are tried in priority order; for example, with the order
    /// monster, collection, player, goods and a recorded collection and player, the collection is
    /// returned.
    /// </summary>
    private int _GetBestEntityTypeId()
    {
        if (firstSelectArr[0] <= 0)
        {
            if (firstEntityIds[typeGoods] > 0) 
            {
                return firstEntityIds[typeGoods];
            }
            if (firstEntityIds[typePlayer] > 0)
            {
                return firstEntityIds[typePlayer];
            }
            else if (firstEntityIds[typeMonster] > 0)
            {
                return firstEntityIds[typeMonster];
            }
            else if (firstEntityIds[typeCollection] > 0 )
            {
                return firstEntityIds[typeCollection];
            }
        }
        else {
            for (int i = 0; i < typeNum; ++i)
            {
                var v = firstSelectArr[i];
                if (firstEntityIds[v] > 0)
                {
                    return firstEntityIds[v];
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// One tick. Death handling runs every tick, while target work runs only when no child AI is
    /// active and m_refreshTime has accumulated.
    /// </summary>
    public override void Update(float dt)
    {

        // Any update after a pause resumes the AI first.
        if (m_paused)
        {
            _Resume();
        }

        if (m_role.IsDead())
        {
            if (!m_revive)
            {
                if (m_setting.AutoRevive.GetValue<bool>())
                {
                    // m_passTime doubles as the death timer: the revive request is sent only after
                    // at least 5 seconds dead.
                    m_passTime += dt;
                    if (m_passTime < 5.0f)
                    {
                        return;
                    }
                    // This global config row supplies a money threshold. The request is skipped,
                    // and retried next tick, while both bound and regular money are below it or
                    // the row is missing.
                    t_globalBean gb = ConfigBean.getBean<t_globalBean, int>(16422);

                    if (gb == null || (m_role.GetBindMoney() < gb.t_int_param && m_role.GetMoney() < gb.t_int_param))
                    {
                        return;
                    }

                    CBattleService.GetInstance().ReqReviveUseProp(m_role.GetEntityID());
                    // m_revive blocks repeat requests until the role is alive and a refresh clears
                    // it.
                    m_revive = true;
                }
                else
                {
                    // Without auto-revive, death ends the hang-up.
                    m_finished = true;
                }
            }
            else
            {
                // Holds the timer at 0 while the requested revive is pending.
                m_passTime = 0;
            }

        }
        else
        {
            if (m_finished)
            {
                return;
            }
            if (m_innerAI != null)
            {
                m_innerAI.Update(dt);
                // A finished child is released, and target selection resumes on a later refresh.
                if (m_innerAI.IsFinish())
                {
                    _StopInnerAI();
                }
            }
            else
            {
                m_passTime += dt;
                if (m_passTime < m_refreshTime)
                {
                    return;
                }

                // Subtracting instead of zeroing keeps the remainder. With m_refreshTime 0.5 and
                // 0.7 accumulated, the refresh runs and 0.2 carries over.
                m_passTime -= m_refreshTime;

                // HP as a percentage, passed to _AutoTransfer; for example, 300 of 1200 gives 25.
                float rate = m_role.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP)
                    / m_role.GetPropertyWithType(CDefender.EPropertyType.HP);
                rate *= 100.0f;
                this._AutoTransfer(rate);
                m_transferUsed = false;

                m_revive = false;

                // Bag state comes from Lua on each refresh and is read by _SelectBestTarget.
                m_isBagFull = LuaBrigde.GetInstance().CallLua<bool>("IsRoleBagFull");

                CEntity entity = CEntityManager.GetInstance().GetEntity(m_targetId);

                // Retargeting happens only when the current target is gone, is goods while the bag
                // is full, or is a defender that can no longer be debuffed. A live collection
                // target is kept.
                bool r = false;
                if (entity == null)
                    r = true;
                if (entity is CGoods)
                    r =  m_isBagFull;
                else if (entity is CDefender )
                    r = !m_role.DebuffAble(entity);
                if (r)
                {
                    // The reset to -1 is required, because _SelectBestTarget treats a negative
                    // distance as no candidate yet.
                    for (int i = 0; i < typeNum; ++i) {
                        firstEntityIds[i] = -1;
                        miniFirstDistanceArr[i] = -1;
                    }
                    
                    if (m_knownTargetTmpId != null)
                    {
                        // With a known template id, _SelecKnownTarget is used instead, and
                        // m_targetId is not reassigned here.
                        CEntityManager.GetInstance().VisitEntity(_SelecKnownTarget);
                     }
                     else
                     {
                        CEntityManager.GetInstance().VisitEntity(_SelectBestTarget);
                        m_targetId = _GetBestEntityTypeId();
                     }               
                }
                CEntity targetEntity = CEntityManager.GetInstance().GetEntity(m_targetId);
                if (targetEntity != null)
                {
                    m_targetPos = targetEntity.GetPosition();
                    if (targetEntity is CDefender)
                    {
                        // _GetBestSkill fills m_toUseSkillId. With no skill chosen this tick, the
                        // role neither attacks nor moves.
                        _GetBestSkill();
                        if (!string.IsNullOrEmpty(m_toUseSkillId))
                        {
                            CRole role = m_entity as CRole;
                            if (role == null)
                            {
                                return;
                            }
                            CMonster monster = targetEntity as CMonster;

                            t_skillBean skillData = ConfigBean.getBean<t_skillBean, string>(m_toUseSkillId);

                            float dis = Vector3.Distance(m_entity.GetPosition(), targetEntity.GetPosition());

                            // Attack when the skill can dash to the target or the target is
                            // already within m_skillDis; otherwise walk closer.
                            if (role.CanTriggerDash(skillData, m_targetId) || dis < m_skillDis)
                            {
                                _AttackTarget();
                            }
                            else
                            {
                                _MoveToTarget();
                            }
                        }
                    }
                    else if (targetEntity is CGoods)
                    {
                        _UpdateAupickItem();
                        this._MoveToTarget();
                    }
                    else if (targetEntity is CCollection)
                    {
                        CCollection item = targetEntity as CCollection;
                        // Gathering starts only inside the collection's own interaction distance
                        // and only when the role's current activity is idle.
                        if (Vector3.Distance(m_entity.GetPosition(), targetEntity.GetPosition()) < item.GetDistance())
                        {
                            if (!(CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CRoleIdleActivity))
                            {
                                //cannot do this. give up;
                                return;
                            }
                            // The shared hang-up parameter object carries the collection to the
                            // gather AI.
                            CNewAIParam param = Tower.LuaParam.RoleHangUpParam;
                            param.objValue = targetEntity;
                            _StartInnerAI<CAICollection>(EAIType.Gather, param);
                        }
                        else
                        {
                            _MoveToTarget();
                        }
                    }
                }
                else if (m_HangUpPattern)
                {
                    _MoveToCenter();
                }
                else {
                    UnityEngine.Debug.Log("-------------挂机ai结束了");
                    m_finished = true;
                }
                
                // Once the role is idle and within one map tile of the current centre, the centre
                // advances to the next waypoint, so the role tours the path between fights.
                CActivity acitiy = m_entity.GetActivityMgr().GetFirstActivity();
                if (acitiy == null || acitiy is CIdleActivity) {
                    if (Vector3.Distance(m_entity.GetPosition(), m_centerPos) < CMapSetting.MapTileSize.x)
                    {
                        _GotoNextPoint();
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// With waypoints, it walks to the current centre by path-finding. It does so only when no move
    /// mark blocks movement, no commands are queued, and the role is more than 0.5 away. Without
    /// waypoints, the base behaviour is used.
    /// </summary>
    protected override void _MoveToCenter()
    {
        if (m_path.Count > 0)
        {
            
            if (m_role.GetMarkMgr().IsNoMark(EMark.Move)
                && m_role.GetActivityCmdMgr().IsEmpty())
            {

                var toPos = m_centerPos;
                if (Vector3.Distance(m_entity.GetPosition(), toPos) > 0.5f) {
                    CPlayerInput.GetInstance().CalculatePath(toPos, 5000);
                }
                
            }
        }
        else {
            base._MoveToCenter();
        }
        
    }

    /// <summary>
    /// Stopping also stops and releases any child AI.
    /// </summary>
    public override void Stop()
    {
        base.Stop();
        _StopInnerAI();
    }

}
