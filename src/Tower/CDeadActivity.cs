/*
 * Plays an entity's death. InitActivity sets the Dead state, dispatches EntityDead_Event, and does
 * per-type cleanup: dismount and hang point removal for players, and target clearing, shadow
 * removal and hang point removal for monsters. Monsters then pass through two timed stages driven
 * by DoActivity: a short knockback arc away from the killer, then a fade-out or an instant hide
 * with an effect near the configured corpse time. ActivityOver restores a player's opacity and
 * hang point window. CRoleDeadActivity adds a parsed server string, the revival window or clone
 * callback, and an enemy-list request.
 */
using System;
using UnityEngine;

namespace Tower
{  
    // CDeadActivity 死亡行为
    public class CDeadActivity : CActivity
    {
        /// <summary>
        /// Matches the t_type values from monster config; only Boss is compared, to skip the arc
        /// and to pick the boss effect.
        /// </summary>
        public enum enemyType : int
        {
            XiaoGuai = 1,           // 小怪
            JingYingGuai = 2,       // 精英怪
            Boss = 3,               // BOSS
        }

        #region 行为成员变量

        /// <summary>
        /// Current stage. Only monsters leave none: they move to fly at the start and to sink near
        /// the disappear time.
        /// </summary>
        CDeadActivity.DeadAni m_DeadAni;
        Vector3 m_flyDir = Vector3.zero;
        Vector3 m_dir;

        /// <summary>
        /// Seconds since the death started, accumulated in DoActivity and compared against the arc
        /// duration and m_DisapperTime.
        /// </summary>
        float m_PassTime;
        /// <summary>
        /// Seconds until the corpse is gone; monsters read it from config and raise it to at least
        /// 2.
        /// </summary>
        float m_DisapperTime = 0.5f;

        protected int m_killerid;
        protected string m_roleId;
        protected string m_roleName = string.Empty;
        protected bool m_bRec;
        /// <summary>
        /// Makes the death-animation replay in _fly happen at most once.
        /// </summary>
        bool m_bPlayed;

        int m_monsterType = (int)enemyType.XiaoGuai;

        /// <summary>
        /// With height 7 and gravity 45, the arc lasts sqrt(14/45), about 0.558 s, and peaks at
        /// 1.75 units, a quarter of this value, because the start speed brings the arc back to its
        /// start height at that time. Speed 7 moves about 3.9 units sideways when no tile blocks
        /// it.
        /// </summary>
        float _deadFlyHeight = 7.0f;
        float _deadFlySpeed = 7.0f;
        /// <summary>
        /// Chosen at random when the sink stage begins: true fades the corpse, false hides it at
        /// once with an effect.
        /// </summary>
        bool m_playsink;

        Vector3 _deadFlyDir;
        float _deadFlyTime;
        float _curDeadFlyTime;
        float _flyY;
        float _startYSpeed;
        const float GRAVIT = 45f;

        #endregion

        public enum DeadAni
        {
            none,       // 没有动画
            fly,//击飞
            sink,//沉入地下
        }


        public CDeadActivity()
        { }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_DeadAni = DeadAni.none;
            m_dir = Vector3.zero;
            m_flyDir = Vector3.zero;
            m_PassTime = 0.0f;
            m_DisapperTime = 0.5f;

            m_killerid = 0;
            m_roleId = string.Empty;
            m_roleName = string.Empty;
            m_bRec = false;
            m_bPlayed = false;
        }

        public void SetKillId(int id, string roleId, string roleName)
        {
            m_killerid = id;
            m_roleId = roleId;
            m_roleName = roleName;
        }

        public void SetRecFlag(bool rec)
        {
            m_bRec = rec;
        }

        // 检查行为是否可以进行
        public override bool InitActivity()
        {
            base.InitActivity();

            // With m_bRec set, the death animation starts at normalized time 0.99, so the end pose
            // shows instead of the full animation.
            float _normalizeTime = m_bRec ? 0.99f : 0.0f;

            // 播放死亡动作
            if (m_entity is CMonster)
            {
                m_entity.SetState(CEntity.EEntityState.Dead, "SiWang", true, _normalizeTime);
            }
            else
            {
                m_entity.SetState(CEntity.EEntityState.Dead, "SiWang", true, _normalizeTime);
            }

            // 设置行为状态
            SetActivityStatus(CActivity.EActivityStatus.Doing);

            // 抛出一个死亡事件.
            StaticParam.DeadEventParam.m_entityId = m_entity.GetEntityID();
            Debuger.Log("实体死亡", m_entity.GetEntityType(), m_entity.GetEntityID());
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.EntityDead_Event, StaticParam.DeadEventParam);

            // 以下死亡处理便于观察.
            if (m_entity is CPlayer)
            {
                CPlayer player = (CPlayer)(m_entity);
                player._RemoveHangPointWnd();
                player.PlayWings(false);
                player.RideDown();
            }

            //设置击飞方向
            CEntity killer = CEntityManager.GetInstance().GetEntity(m_killerid);
            if (killer != null)
            {
                m_flyDir = m_entity.GetPosition() - killer.GetPosition();
                // _StartDeadFly zeroes y again, so only the horizontal direction from killer to
                // victim is used.
                m_flyDir.y = m_entity.GetPosition().y;
                m_flyDir = m_flyDir.normalized;
            }


            // 如果当前选中的目标死亡，则清空选中的目标
            if (m_entity is CMonster)
            {
                if (m_entity == CPlayerInput.GetInstance().GetCurrentTarget())
                {
                    CPlayerInput.GetInstance().SetTarget(-1, false);
                }

                // 移除阴影特效，应该显示怪物尸体
                m_entity.GetEffectMgr().RemoveEffect(m_entity.GetShadowId());

                m_DeadAni = DeadAni.fly;
                // _StartDeadFly runs before the config read, but m_monsterType is first needed in
                // DoActivity, so the boss check sees the config value.
                _StartDeadFly();

                Data.Beans.t_monsterBean refData = ConfigBean.getBean<Data.Beans.t_monsterBean, Int32>((Int32)m_entity.GetTemplateID());
                if (refData != null)
                {
                    // The config value is in milliseconds: 1500 becomes 1.5 s and is then raised
                    // to the 2 s floor. The sink stage then starts at 1.3 s, after the arc of
                    // about 0.558 s.
                    m_DisapperTime = refData.t_corpse_disappear_time * 0.001f;
                    m_monsterType = refData.t_type;
                }

                if (m_DisapperTime < 2f)
                {
                    m_DisapperTime = 2f;
                }

                // 删除悬浮条
                CMonster monster = (CMonster)(m_entity);
                // Boss monsters keep their hang point here.
                if (monster.GetMonsterType() != CMonster.EMonsterType.bossMonster)
                {
                    monster.GetEventDispatcher().DispatchEvent(EEventID.RemoveMonsterHangPoint, null);
                }

            }
            else if (m_entity is CPlayer)
            {
                // 如果当前选中的目标死亡，则清空选中的目标
                CPlayerInput.GetInstance().SetTarget(-1, false);

                // 取消碰撞盒
                m_entity.ToggleCollider(false);
            }

            return true;
        }

        void _SinkDown()
        {
            m_dir = CMapSetting.GetMap2DPos();
            m_dir = m_dir.normalized * 0.5f;

            m_entity.GetShowObj().SetPosition(CMapSetting.PlaneToMapPos(m_entity.GetShowObj().GetPosition(null, false)), false);
        }

        private void _fly(float dt)
        {
            // Bosses skip the arc but still go through the timed stages below.
            if (m_monsterType != (int)enemyType.Boss)
            {
                _DeadFlyUpdate(dt);
            }

            // Between the end of the arc and 0.7 s before disappearing, the death animation
            // restarts once at normalized 0.25, or 0.99 with m_bRec.
            if (m_PassTime > _deadFlyTime && m_PassTime <= m_DisapperTime - 0.7f)
            {
                if (m_bPlayed == false)
                {
                    m_bPlayed = true;
                    float _normalizeTime = m_bRec ? 0.99f : 0.25f;
                    m_entity.SetState(CEntity.EEntityState.Dead, "SiWang", true, _normalizeTime);
                }
            }
            else if (m_PassTime > m_DisapperTime - 0.7f)
            {
                if (m_bPlayed == false)
                {
                    m_bPlayed = true;
                    float _normalizeTime = m_bRec ? 0.99f : 0.25f;
                    m_entity.SetState(CEntity.EEntityState.Dead, "SiWang", true, _normalizeTime);
                }

                // Switching to sink makes this branch run only once, since DoActivity stops
                // calling _fly.
                m_DeadAni = DeadAni.sink;
                // The int overload returns 0 to 99, so values below 30 give a 30% chance of the
                // instant hide instead of the fade.
                int ret = UnityEngine.Random.Range(0, 100);
                m_playsink = true;
                if (ret < 30)
                {
                    m_playsink = false;
                }

                if (m_playsink == false)
                {
                    CAddViewEffectParam _addEffectParam = StaticParam.AddEffectParam;
                    _addEffectParam.type = EViewEffectEType.Normal;
                    if (m_monsterType != (int)enemyType.Boss)
                    {
                        _addEffectParam.effectId = 30016;
                    }
                    else
                    {
                        _addEffectParam.effectId = 30015;
                    }

                    _addEffectParam.forward = m_entity.GetDirection();
                    _addEffectParam.hasPos = false;

                    m_entity.GetEffectMgr().AddEffect(_addEffectParam);

                    // Transparency 0 hides the corpse at once; the fade in _sink is skipped for
                    // this death.
                    m_entity.GetShowObj().SetTransparent(0);
                }
            }

        }
       
        void _StartDeadFly() 
        {
            // Fall time from height h under gravity g: T = sqrt(2h/g).
            _deadFlyTime = Mathf.Sqrt(2f*_deadFlyHeight / GRAVIT);
            _deadFlyDir = m_flyDir;
            _deadFlyDir.y = 0.0f;
            _deadFlyDir = _deadFlyDir.normalized;
            _curDeadFlyTime = 0.0f;
            _flyY = m_entity.GetViewPosition().y;

            // A start speed of g·T/2 makes the height offset g/2·t·(T−t), which is zero at 0 and
            // at T and highest at T/2.
            _startYSpeed = GRAVIT / 2 * _deadFlyTime;

            // The entity turns to face back along the knockback, toward the killer.
            m_entity.SetDirection(-_deadFlyDir, 0.1f);
        }

        void _DeadFlyUpdate(float dt)
        {
            // Once the arc time is used up, the entity stays where it landed.
            if (_curDeadFlyTime >= _deadFlyTime)
            {
                return;
            }
            _curDeadFlyTime += dt;

            Vector3 oldPos = m_entity.GetViewPosition();
            Vector3 newPos = oldPos + _deadFlyDir * dt * _deadFlySpeed;
            // A step onto a non-walkable tile keeps the old horizontal position but still applies
            // the arc height.
            if (!CMap.GetInstance().IsTileWalkAble(newPos, 1))
                newPos = oldPos;

            // Height comes from the arc's start height and the total elapsed time, not from
            // per-frame increments, so uneven frame times do not add drift.
            newPos.y = _flyY + ((_startYSpeed * _curDeadFlyTime) + -GRAVIT / 2 * _curDeadFlyTime * _curDeadFlyTime);

            m_entity.SetViewPosition(newPos);
        }


        private void _sink(float dt)
        {
            // Fades over the last 1.5 s with opacity = remaining/1.5; with a 2 s disappear time at
            // 1.4 s it gives 0.4. Because this stage begins 0.7 s before the end, the first value
            // is about 0.47, not 1.
            if (m_PassTime > m_DisapperTime - 1.5f)
            {
                float temp = m_DisapperTime - m_PassTime;
                float trans = temp / 1.5f;
                trans = Mathf.Clamp(trans, 0, 1);

                m_entity.GetShowObj().SetTransparent(trans);              
            }
        }

        // 进行行为活动.

        public override bool DoActivity(float dt)
        {
            // For non-monsters the stage stays none, so this clock is the only thing that
            // advances.
            m_PassTime += dt;

            switch (m_DeadAni)
            {
                case DeadAni.none:
                    break;
                case DeadAni.fly:
                    _fly(dt);
                    break;
                case DeadAni.sink:                
                    if (m_playsink)
                    {
                        _sink(dt);
                    }
                    break;
                default:
                    break;
            }

            return base.DoActivity(dt);
        }

        public override CActivity.EActivityType GetActivityType()
        {
            return CActivity.EActivityType.Dieing;
        }

        public override bool ActivityOver()
        {
            // Restores full opacity and recreates the hang point window that InitActivity removed
            // for players.
            if (m_entity is CPlayer)
            {
                CPlayer player = (CPlayer)(m_entity);
                m_entity.GetShowObj().SetTransparent(1.0f);
                player._CreateHangPointWnd();
            }
            return base.ActivityOver();
        }

    }

    // CRoleDeadActivity
    public class CRoleDeadActivity : CDeadActivity
    {
        private float m_rebirthTime;
        /// <summary>
        /// -1 means SetParam gave no remaining time; any other value replaces m_rebirthTime in
        /// InitActivity.
        /// </summary>
        int m_remainTime = -1;
        int m_flag = 0;
        float m_delayDeadTimeId = 0;

        public CRoleDeadActivity()
        {}

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_rebirthTime = 0.0f;
            m_delayDeadTimeId = 0;
            m_flag = 0;
            m_remainTime = -1;
        }

        /// <summary>
        /// Expects at least eight '+'-separated fields: 0 killer entity id, 1 killer role id, 2
        /// killer name, 3 remaining time in ms, 7 flag. Other fields are ignored, and empty or
        /// shorter strings change nothing.
        /// </summary>
        public void SetParam(string param)
        {
            if(param == string.Empty)
            {
                return;
            }
            string[] TempStr = param.Split('+');
            if (TempStr.Length >= 8)
            {
                SetKillId(System.Int32.Parse(TempStr[0]), TempStr[1], TempStr[2]);
                // Milliseconds are scaled and truncated to whole seconds: 4500 becomes 4.
                m_remainTime = (int)(int.Parse(TempStr[3]) * 0.001f);
                SetFlag(int.Parse(TempStr[7]));
            }



        }

        public void SetFlag(int flag)
        {
            m_flag = flag;
        }

        public void SetRevialTime(int time)
        {
            m_rebirthTime = time;
        }
        // 检查行为是否可以进行
        public override bool InitActivity()
        {
            if (m_remainTime != -1)
            {
                m_rebirthTime = m_remainTime;
            }

            // In a clone, the flag goes to the Lua OnCloneDie handler; otherwise the revival
            // window opens with flag 0.
            if (LuaBrigde.GetInstance().CallLua<bool>("IsInClone"))
            {
                StaticParam.OpenRevivalWndParam.m_rebirthTime = m_rebirthTime;
                StaticParam.OpenRevivalWndParam.m_killerName = m_roleName;
                StaticParam.OpenRevivalWndParam.m_entityId = m_entity.GetEntityID();
                StaticParam.OpenRevivalWndParam.m_killerRoleid = m_roleId;
                StaticParam.OpenRevivalWndParam.m_flag = m_flag;
                LuaBrigde.GetInstance().CallLua("OnCloneDie", StaticParam.OpenRevivalWndParam);
            }
            else
            {
                StaticParam.OpenRevivalWndParam.m_rebirthTime = m_rebirthTime;
                StaticParam.OpenRevivalWndParam.m_killerName = m_roleName;
                StaticParam.OpenRevivalWndParam.m_entityId = m_entity.GetEntityID();
                StaticParam.OpenRevivalWndParam.m_killerRoleid = m_roleId;

                StaticParam.OpenRevivalWndParam.m_flag = 0;
                LuaBrigde.GetInstance().OpenWindow("InGame/RevivalWnd", "wnd_Sgp_battleResults", StaticParam.OpenRevivalWndParam);
            }

            // The enemy request is sent only when a killer role id is set and the current map's
            // config has t_can_revenge equal to 1.
            if (!string.IsNullOrEmpty(m_roleId))
            {
                Data.Beans.t_mapBean bean = ConfigBean.getBean<Data.Beans.t_mapBean, Int32>(CMap.GetInstance().GetMapID());
                if (null != bean)
                {
                    if (bean.t_can_revenge == 1)
                    {
                        LuaBrigde.GetInstance().ReqAddEnemy(m_roleId);
                    }
                }
            }


            return base.InitActivity();
        }

        /// <summary>
        /// Ends the activity when called as a WinClosed_Event handler; ActivityOver detaches it
        /// from that event.
        /// </summary>
        void OnRevivalWndClose(IParam datas)
        {
            SetActivityStatus(CActivity.EActivityStatus.Over);
        }

        public override bool ActivityOver()
        {
            Global.g_eventDispatcher.RemoveEventListener(EEventID.WinClosed_Event, OnRevivalWndClose, this);
            return base.ActivityOver();
        }
    }
}
