using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

namespace Tower 
{
    public class CPlayerInput
    {
        private static CPlayerInput m_instance = null;

        bool m_inputAxisFlag = false;
        Vector3 m_tmpMoveDirection = Vector3.zero;
        Vector3 m_moveDirection = Vector3.zero;

        UnityEngine.GameObject m_targetTmpObj = null;
        ulong m_selectEftId = 0;
        int m_collectId = -1; //记录上一个采集物ID
	    int m_targetDefenderId = -1;
        int m_targetTmpId = -1;
	    int m_lastTargetId = -1;
        Vector3 m_mousePos = Vector3.zero;
	    Vector3 m_npcPos = Vector3.zero;
	    Vector3 m_excursion = Vector3.zero;

        public List<Vector3> m_List = new List<Vector3>();
        CGo m_clickEffect;
        CGo m_clickEffectRed;
        bool m_mouseLongPress = false;
        bool m_mouseDownOnUI = false;
        ulong m_timerID = 0;
        ulong m_effectTimer = 0;
        Vector3 m_effectPos = Vector3.zero;
        int m_clickCheckDis = 0;

        public bool m_ShowTopHead = true;
	    bool m_bMonsterBloodCreated = false;
        bool m_HeadEverShow=false;

        int m_enabledMark = 0;
        public bool Enabled { 
            get 
            {
                return m_enabledMark >= 0;    
            }
            set
            {
                if (value) m_enabledMark++;else m_enabledMark--;
                CJoystick.GetInstance().ShowJoystick(value);
            }
        }
        public static CPlayerInput GetInstance()
        {
            if (m_instance == null) m_instance = new CPlayerInput();
            return m_instance;
        }

        public CPlayerInput()
        {
            m_clickEffect = CClassCacheManager.New<CGo>();
            m_clickEffectRed = CClassCacheManager.New<CGo>();           
            m_selectEffectMgr = CSelectEffectMgr.GetInstance();
        }

        public void Initialize()
        {
            m_clickEffect.Load("eff_sence_jiantou_green");
            m_clickEffectRed.Load("eff_sence_jiantou_red");
            
            m_clickEffect.SetActive(false);
            m_clickEffectRed.SetActive(false);


            m_inputAxisFlag = false;
            m_targetDefenderId = -1;
            m_clickCheckDis = Screen.width / 20;

            Global.g_eventDispatcher.AddEventListener(EEventID.PlayerInputSelect, LuaSetTarget, this);
#if !no_a_star
            Global.g_eventDispatcher.AddEventListener(EEventID.ASYNC_ASTAR_RESULT, _AsyncAstarResult, this);
#endif
            Global.g_eventDispatcher.AddEventListener(EEventID.ASYNC_CHANGE_OBSTRACLE, _ChangeObstracle, this);
        }

        void _ChangeObstracle(IParam obj)
        {

        }

        void _AsyncAstarResult(IParam obj)
        {
            StaticParam.CNetworkByte nb = obj as StaticParam.CNetworkByte;
            var nodes = nb.m_content as List<Vec2>;
            if (nodes != null)
            {
                List<Vector3> path = new List<Vector3>();
                for (int i=nodes.Count-1;i>=0;i--)
                {
                    var src = nodes[i];
                    var p = new Vector3((float)((src.x + 0.5) * CMapSetting.MapTileSize.x), 0.0f, (float)((src.y + 0.5) * CMapSetting.MapTileSize.y));
                    CMapSetting.FixMapPos(ref p);
                    path.Add(p);
                }

                StaticParam.sAStarParam.m_path = path;
                Global.g_eventDispatcher.DispatchEvent(EEventID.AStarResult, StaticParam.sAStarParam);
                CMap.GetInstance().SeekPathFinish();
            }
        }

        public void Update()
        {
            if (!Enabled) return;
            
            float tv = Input.GetAxis("Vertical");
            float th = Input.GetAxis("Horizontal");

            if (tv > 0.01f || tv < -0.01f || th > 0.01f || th < -0.01f)
            {
                m_inputAxisFlag = true;
                CActivity t = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
                bool t_isNormalMoveState = false;
                if (t == null || !(t is CInputMoveActivity))
                {
                    t_isNormalMoveState = true;
                    CAIMoveParam amp = LuaParam.RoleMoveParam;
                    amp.evtId = EEventID.InputMoveEvent;
                    amp.stopMoveWhenEnd = false;
                    amp.moveType = (int)EActivityDistanceType.DISTANCE_STOP;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, amp);
                }
                m_tmpMoveDirection.Set(th, 0, tv);

                if (!t_isNormalMoveState && Vector3.Angle(m_tmpMoveDirection, m_moveDirection) < 10f)
                {
                    return;
                }

                m_moveDirection.Set(th, 0, tv);

                StaticParam.DirectionChangeParam.m_direction = m_moveDirection;
                Global.g_eventDispatcher.DispatchEvent(EEventID.InputMove_Event, StaticParam.DirectionChangeParam);
            }
            else if (m_inputAxisFlag)
            {
                CActivity t = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
                if (t != null && t is CInputMoveActivity)
                {
                    t.LeaveActivity();
                }

                m_inputAxisFlag = false;
                m_moveDirection.Set(0, 0, 0);
                 StaticParam.DirectionChangeParam.m_direction = m_moveDirection;
                 Global.g_eventDispatcher.DispatchEvent(EEventID.InputMove_Event, StaticParam.DirectionChangeParam);
            }
            else
            {
                //鼠标按下
                if (Input.GetMouseButtonDown(0))
                {
                    m_mousePos = Input.mousePosition;
                    m_mouseLongPress = false;
                    CTimerManager.GetInstance().RemoveId(m_timerID);
                    m_timerID = CTimerManager.GetInstance().AddDelay(3f, this, _OnLongPress);
                    m_mouseDownOnUI = UGUIExtend.IsPointerOverUIObject();
                    if (m_mouseDownOnUI) LuaBrigde.GetInstance().OpenUIClickEff();
                    
                }

                //鼠标释放
                if (Input.GetMouseButtonUp(0))
                {
                    GameObject tmpObj = EventSystem.current.currentSelectedGameObject;
                    if (tmpObj == null)
                    {
                        OneParam p = CClassCacheManager.New<OneParam>();
                        p.value = 0;
                        Global.g_eventDispatcher.DispatchEvent(EEventID.InputUp, p);
                        CClassCacheManager.Delete(p);
                    }
                    else
                    {
                        OneParam p = CClassCacheManager.New<OneParam>();
                        p.value = tmpObj;
                        Global.g_eventDispatcher.DispatchEvent(EEventID.InputUp, p);
                        CClassCacheManager.Delete(p);
                    }

                    if (!m_mouseDownOnUI)
                    {
                        Vector3 mouseUpPos = Input.mousePosition;
                        if (Vector2.Distance(m_mousePos, mouseUpPos) > m_clickCheckDis) return;
                        _CheckObjects();
                    }
                }
            }

            if (m_targetDefenderId != -1 && CEntityManager.GetInstance().GetEntity(m_targetDefenderId) == null)
                m_targetDefenderId = -1;
        }


        void _ShowEffect(Vector3 pos)
        {
            CTimerManager.GetInstance().RemoveId(m_effectTimer);
            m_effectTimer = CTimerManager.GetInstance().AddDelay(1.1f, this, _OnEffectTimer);

            m_effectPos.Set(pos.x, pos.y, pos.z);
            m_clickEffect.SetActive(false);
            m_clickEffectRed.SetActive(false);
            

            if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(pos), 1))
            {
                m_clickEffect.SetPosition(m_effectPos);
                m_clickEffect.SetActive(true);
            }
            else
            {
                m_clickEffectRed.SetPosition(m_effectPos);
                m_clickEffectRed.SetActive(true);
            }
        }

        void _OnEffectTimer(IParam param)
        {
            m_effectTimer = 0;
            m_clickEffect.SetActive(false);
            m_clickEffectRed.SetActive(false);
        }

        void _OnLongPress(IParam param)
        {
            m_mouseLongPress = true;
        }

        void _CheckObjects()
        {
            if (EventSystem.current == null)
            {
                return;
            }

            Camera t_cam = CGameCameraCtl.GetInstance().GetComCamera();
            if (t_cam == null) return;

            if (UGUIExtend.IsPointerOverUIRocker())
                return;

            Ray ray = Camera.main.ScreenPointToRay(m_mousePos);
            RaycastHit[] hits = Physics.RaycastAll(ray, 1000);
            if (hits == null || hits.Length == 0) return;

            GameObject topObj = null;
            GameObject entityObj = null;
            GameObject groundObj = null;
            Vector3 groundHitPoint = Vector3.zero;
            for (int i = 0, max=hits.Length;i<max;i++)
            {
                int t_layer = hits[i].transform.gameObject.layer;
                if (t_layer == LayerMask.NameToLayer("TopEntity"))
                {
                    if (topObj == null)
                        topObj = hits[i].collider.gameObject;
                }
                else if (t_layer == LayerMask.NameToLayer("Entity"))
                {
                    if (entityObj == null)
                        entityObj = hits[i].collider.gameObject;
                }
                else if (t_layer == LayerMask.NameToLayer("Ground") || t_layer == LayerMask.NameToLayer("Map3D"))
                {
                    if (groundObj == null)
                    {
                        groundObj = hits[i].collider.gameObject;
                        groundHitPoint = hits[i].point;
                    }
                    if(groundHitPoint.y < hits[i].point.y) groundHitPoint = hits[i].point;
                }
            }


            if (topObj != null || entityObj != null)
            {
                if (Vector3.Distance(m_mousePos, Input.mousePosition) > 20 || m_mouseLongPress) return;

                m_targetTmpId = -1;
                m_targetTmpObj = topObj ?? entityObj;   
                CEntityManager.GetInstance().VisitEntity(_GetTarget, null);
                IntParam t_param = CClassCacheManager.New<IntParam>();
                t_param.value = m_targetDefenderId;
                Global.g_eventDispatcher.DispatchEvent(EEventID.PlayerInputSelectEntity, t_param);
                CClassCacheManager.Delete(t_param);
            }
            else if (groundObj != null)
            {
                if(UGUIExtend.IsPointerOverUIObject()){
                    return;
                }

                if (CJoystick.GetInstance().GetIsTouch())
                {
                    return;
                }

                CAIMoveParam param = LuaParam.RoleMoveParam;
                param.evtId = EEventID.InputMoveEvent;
                param.moveType = (int)EActivityDistanceType.DISTANCE_0;
                param.stopMoveWhenEnd = false;
                param.targetPos = groundHitPoint;
                Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, param);
                _ShowEffect(groundHitPoint);
            }

            Global.g_eventDispatcher.DispatchEvent(EEventID.ClickMove_Event, null);
        }

        bool _GetTarget(CEntity entity, IParam param)
        {
            if (entity is CRole) return false;
            if (entity.GetShowObj().IsGameObject(m_targetTmpObj) 
                || entity.GetEffectObj((byte)ECE_Bones.Start).IsGameObject(m_targetTmpObj))
            {
                CDefender de = entity as CDefender;
                if (de != null && de.IsDead()) return true;
				if(entity is CDefender || entity is CNPC || entity is CCollection)
				{
					CActivity ac = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
					if(ac == null || ac is CIdleActivity)
					{
						Vector3 dir = entity.GetPosition()-CRole.GetInstance().GetPosition();
						CRole.GetInstance().SetDirection(dir, 0.1f);
					}
				
				
					m_targetTmpId = entity.GetEntityID();
					
					if(entity is CCollection)
					{
						CCollection col = entity as CCollection;
						CAIMoveParam amp = CClassCacheManager.New<CAIMoveParam>();
	                    amp.evtId = EEventID.InputMoveEvent;
						amp.moveType = (int)EActivityDistanceType.DISTANCE_1;
						m_npcPos = entity.GetPosition();

						Vector3 tpos = entity.GetPosition(); //目标的位置
						Vector3 hpos = CRole.GetInstance().GetPosition(); //主角的位置
						float dis = Vector3.Distance(tpos, hpos); //主角和物体之间的距离
						float tdis = col.GetDistance(); //物体的距离.
						if(m_collectId != m_targetTmpId && dis >= tdis)
						{
							amp.targetPos = m_npcPos;
		                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, amp);
                        }
                        CClassCacheManager.Delete(amp);
					}
							
				    SetTarget(m_targetTmpId, true);

                    if (entity is CEscort && m_targetTmpId == CEscortService.GetInstance().GetEntityID())
				    {
				    }
				    else if (entity is CNPC)
				    {
                        CAIMoveParam amp = CClassCacheManager.New<CAIMoveParam>();
                        amp.evtId = EEventID.InputMoveEvent;
                        amp.moveType = (int)EActivityDistanceType.DISTANCE_1;
					    m_excursion = CRole.GetInstance().GetPosition() - entity.GetPosition();

					    if (m_excursion.magnitude > m_excursion.normalized.magnitude)
					    {
						    m_excursion.Normalize();
						    m_npcPos = entity.GetPosition() + m_excursion;
						    amp.targetPos = m_npcPos;
                            Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, amp);
					    }
                        CClassCacheManager.Delete(amp);
				    }
				    else if (CRole.GetInstance().DebuffAble(entity))
				    {
					    var ms = CRole.GetInstance().GetNormalSkillList();
					    if (ms.Count > 0)
					    {
                            CAIAttackMoveParam amp = LuaParam.RoleUseSkillParam;
                            amp.evtId = EEventID.InputAttackEvent;
						    amp.skillId = ms[0];
                            Global.g_eventDispatcher.DispatchEvent(EEventID.InputAttackEvent, amp);
					    }
				    }				
                    m_lastTargetId = m_targetTmpId;
			        m_targetTmpId = -1;
			        m_targetTmpObj = null;
				
                    return true;
                }
            }
            return false;
        }

        public int GetLastTargetId()
        {
            return m_lastTargetId;
        }

        private void LuaSetTarget(IParam obj)
        {
            int targetId = ((IntParam)obj).value;
            SetTarget(targetId);
        }

        CSelectEffectMgr m_selectEffectMgr;
	    CEntity m_lastSelectEnt = null;
        // 设置选择的怪物，空则为-1
        public void SetTarget(int id, bool playerSelect=false)
        {
            CEntity seEntity = CEntityManager.GetInstance().GetEntity(id);
            if (seEntity != null)
            {
                if (seEntity.GetState() == CEntity.EEntityState.Dead || !seEntity.CanSelect())
                {
                    return;
                }
            }
            CEntity entity = CEntityManager.GetInstance().GetEntity(m_targetDefenderId);
            if (entity != null)
            {
                entity.ToggleCollider(true);
            }
            int ori = m_targetDefenderId;
            m_targetDefenderId = id;
            

            if (ori != id)
            {
                if (entity != null && m_selectEffectMgr.IsSelectTarget())
                {
                    m_selectEffectMgr.RemoveEffect();
                }

                entity = CEntityManager.GetInstance().GetEntity(id);
                m_selectEffectMgr.ShowEffect(entity);
			}

            entity = CEntityManager.GetInstance().GetEntity(m_targetDefenderId);
            if (entity != null && entity is CNPC)
            {
                entity.ToggleCollider(true);
            }

            if (id != 0)
            {
                if (entity is CMonster) _SwitchMonster((CMonster)entity);
                _SwitchEntityTopHead(entity);
                _SelectEntity(entity, playerSelect);
            }

            if (id > 0 && ori != id)
            {
                if (entity is CMonster || entity is CPlayer)
                {
                    CBattleService.GetInstance().ReqChooseEntity(id);
                }
            }

        }

        void _SelectEntity(CEntity target,bool playerSelect = false)
        {
            StaticParam.EntitySelectParam.playerSelect = playerSelect;

            if (target == null)
            {
				m_lastSelectEnt = null;
                StaticParam.EntitySelectParam.m_targetId = 0;
                StaticParam.EntitySelectParam.entType = 0;
                Global.g_eventDispatcher.DispatchEvent(EEventID.EntitySelect_Event, StaticParam.EntitySelectParam);
                return;
            }

            if (target is CDefender || target is CNPC || target is CCollection)
			{
				m_lastSelectEnt = target;
                int entType = (int)target.GetEntityType();
                
                if (entType == (int)CEntity.EEntityType.Monster && ((CMonster)m_lastSelectEnt).GetMonsterType() == CMonster.EMonsterType.bossMonster)
                    entType = -1;
                if (target is CNPC   || target is CCollection || target is CEscort)
				{
					StaticParam.EntitySelectParam.m_targetId = m_targetDefenderId;
					StaticParam.EntitySelectParam.entType = entType;

					target.GetEventDispatcher().DispatchEvent(EEventID.EntitySelect_Event,
						StaticParam.EntitySelectParam);
					
					Global.g_eventDispatcher.DispatchEvent(EEventID.EntitySelect_Event, StaticParam.EntitySelectParam);
				}
				else
				{
                    CDefender de = m_lastSelectEnt as CDefender;
					if (de != null)
					{
						StaticParam.EntitySelectParam.m_targetId = m_targetDefenderId;
						StaticParam.EntitySelectParam.entType = entType;
						Global.g_eventDispatcher.DispatchEvent(EEventID.EntitySelect_Event, StaticParam.EntitySelectParam);
					}
				}
            }
		}

		void _SwitchMonster(CMonster monster)
		{
            if (monster != null)
            {
                if (monster.GetMonsterType() != CMonster.EMonsterType.bossMonster)
                {
                    StaticParam.sMonsterSelectParam.m_MonsterEntId = monster.GetEntityID();
                }
                else
                {
                    StaticParam.sMonsterSelectParam.m_MonsterEntId = int.MinValue;
                }
            }
            else
            {
                StaticParam.sMonsterSelectParam.m_MonsterEntId = int.MinValue;
            }

            StaticParam.sMonsterSelectParam.isGlobal = true;

            if (!m_bMonsterBloodCreated)
            {
                m_bMonsterBloodCreated = true;
                LuaBrigde.GetInstance().OpenWindow("InGame/MonsterHangPointWnd",
                "Wnd_hangPoint_monster", StaticParam.sMonsterSelectParam);
            }
            else
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.MonsterSelect, StaticParam.sMonsterSelectParam);
            }
		}
		

		void _SwitchEntityTopHead(CEntity ent)
		{
			if (!m_ShowTopHead) return;

			int id = int.MinValue;

			if (ent != null)
			{
				int entType = (int)ent.GetEntityType();
				if(ent is CPlayer)
				{
					id = ent.GetEntityID();
				}
                if (ent is CMonster && (ent as CMonster).GetMonsterType() == CMonster.EMonsterType.bossMonster)
                {
                    id = ent.GetEntityID();
                    entType = -1;
                }
				float curHp = 1;
				float totalHp = 1;
                int job = 0;
				string atlas = string.Empty;
				string head = string.Empty;
                int bloodNum = 1;
				int level = 1;
                string nickname = string.Empty;
                int fashionid=-1;
                if (ent != null && ent is CDefender)
                {
                    totalHp = ((CDefender)ent).GetPropertyWithType(CDefender.EPropertyType.HP);
                    curHp = ((CDefender)ent).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                    level = ((CDefender)ent).GetLevel();
                }
                if (ent is CPlayer)
                {
                    job = (ent as CPlayer).GetProfession();
                    nickname = (ent as CPlayer).GetNickname();
                    fashionid = (ent as CPlayer).GetFashionId(15);
                }
                if (ent is CMonster)
                {
                    (ent as CMonster).GetHead(out atlas, out head);
                    bloodNum = (ent as CMonster).GetBloodNum();
                }
				StaticParam.EntitySelectParam_EntityTopHead.m_targetId = id;
                StaticParam.EntitySelectParam_EntityTopHead.entType = entType;
				StaticParam.EntitySelectParam_EntityTopHead.hp = (int)curHp;
				StaticParam.EntitySelectParam_EntityTopHead.maxhp = (int)totalHp;
				StaticParam.EntitySelectParam_EntityTopHead.name = string.IsNullOrEmpty(nickname) ? ent.GetName() : nickname;
                StaticParam.EntitySelectParam_EntityTopHead.job = job;
				StaticParam.EntitySelectParam_EntityTopHead.head_atlas = atlas;
				StaticParam.EntitySelectParam_EntityTopHead.head = head;
				StaticParam.EntitySelectParam_EntityTopHead.bloodnum = bloodNum;
				StaticParam.EntitySelectParam_EntityTopHead.level = level;
                StaticParam.EntitySelectParam_EntityTopHead.touxiangfasId = fashionid;
				if (m_HeadEverShow)
				{
					Global.g_eventDispatcher.DispatchEvent(EEventID.EntityTopHead_Event, StaticParam.EntitySelectParam_EntityTopHead);
				}
				else
				{
					m_HeadEverShow = true;
					LuaBrigde.GetInstance().OpenWindow("InGame/EntityTopHeadWnd",
						"wnd_zhujiemian_otherinfo", StaticParam.EntitySelectParam_EntityTopHead);
				}
				
			}
			else
			{
				StaticParam.EntitySelectParam_EntityTopHead.m_targetId = id;
				if(m_HeadEverShow)
				{
					Global.g_eventDispatcher.DispatchEvent(EEventID.EntityTopHead_Event, StaticParam.EntitySelectParam_EntityTopHead);
				}
				else
				{
					m_HeadEverShow = true;
					LuaBrigde.GetInstance().OpenWindow("InGame/EntityTopHeadWnd",
						"wnd_zhujiemian_otherinfo", StaticParam.EntitySelectParam_EntityTopHead);
				}
			}

		}

		void ToLuaEntityDead_Event(IParam data)
		{
			StaticParam.DeadEventParam.m_entityId = m_lastSelectEnt.GetEntityID();
			Global.g_eventDispatcher.DispatchEvent(EEventID.EntityDead_Event, StaticParam.DeadEventParam);
		}

		void ToLuaAddBuff_Event(IParam data)
		{

		}

		void ToLuaRemoveBuff_Event(IParam data)
		{

		}
	

        public void CalculatePath(Vector3 position, int nSeek = 5000)
        {
            m_List.Clear();
            Vector3 t_mapHardPos = CRole.GetInstance().GetPosition();
            t_mapHardPos = CMapSetting.FixWorldPos(t_mapHardPos);
            position = CMapSetting.FixWorldPos(position);

            int mapX = (int)(Mathf.Floor(t_mapHardPos.x / CMapSetting.MapTileSize.x));
            int mapY = (int)(Mathf.Floor(t_mapHardPos.z / CMapSetting.MapTileSize.y));
            int tmX = (int)(Mathf.Floor(position.x / CMapSetting.MapTileSize.x));
            int tmY = (int)(Mathf.Floor(position.z / CMapSetting.MapTileSize.y));

            bool startOutSide = !CMap.GetInstance().IsTileWalkAble(position);
            
            bool startFixOk = false;
            //目标点为不可行走区
            if (startOutSide)
            {
                float t_testOffset = Mathf.Min(CMapSetting.MapTileSize.x, CMapSetting.MapTileSize.y) / Vector3.Distance(t_mapHardPos, position);
                float tRate = 1f;
                Vector3 testFix = position;
                while (tRate > 0.0f)
                {
                    tRate = tRate - t_testOffset;
                    testFix = Vector3.Lerp(t_mapHardPos, position, tRate);
                    if (CMap.GetInstance().IsTileWalkAble(testFix))
                    {
                        startFixOk = true;
                        break;
                    }
                }

                if (startFixOk)
                {
                    position = testFix;
                }
                else
                {
                    return;
                }
            }

            bool ssTest = true;
            float testOffst = Mathf.Min(CMapSetting.MapTileSize.x, CMapSetting.MapTileSize.y) / Vector3.Distance(t_mapHardPos, position);
            float testOffInit = testOffst;
            Vector3 testPos = t_mapHardPos;
            while (testOffInit < 1.0f)
            {
                testPos = Vector3.Lerp(t_mapHardPos, position, testOffInit);
                if (!CMap.GetInstance().IsTileWalkAble(testPos))
                {
                    ssTest = false;
                    break;
                }
                testOffInit += testOffst;
            }

            if (ssTest)
            {
                m_List.Add(CRole.GetInstance().GetPosition());

                CMapSetting.FixMapPos(ref position);
                m_List.Add(position);
            }
            else
            {
                //相邻块不处理寻路.
                if (startFixOk && startOutSide)
                {
                    tmX = (int)(Mathf.Floor(position.x / CMapSetting.MapTileSize.x));
                    tmY = (int)(Mathf.Floor(position.z / CMapSetting.MapTileSize.y));

                    if (mapX == tmX && mapY == tmY)
                    {
                        return;
                    }
                }

                List<Vector3> ret = CMap.GetInstance().SeekPath((int)(Mathf.Floor(t_mapHardPos.x / CMapSetting.MapTileSize.x)),
                        (int)(Mathf.Floor(t_mapHardPos.z / CMapSetting.MapTileSize.y)),
                        (int)(Mathf.Floor(position.x / CMapSetting.MapTileSize.x)),
                        (int)(Mathf.Floor(position.z / CMapSetting.MapTileSize.y)));
                if (ret == null) return;
                m_List = ret;
                CMapSetting.FixMapPos(ref position);

                m_List.Add(position);
            }
            
            bool newAct = false;
            CActivity t_act = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
            if (t_act != null && t_act is CRoleMoveActivity && t_act.GetActivityStatus() == CActivity.EActivityStatus.Doing)
            {
                t_act = CRole.GetInstance().GetActivityMgr().PopActivity();
            }
            else
            {
                newAct = true;
                StaticParam.CActivityParam param = StaticParam.Activity;
                param.entity = CRole.GetInstance();
                t_act = CClassCacheManager.New<CRoleMoveActivity>(param);
            }
            
            if (m_List.Count >= 2)
            {
                StaticParam.CActivityParam param = StaticParam.Activity;
                param.entity = CRole.GetInstance();
                CRole.GetInstance().StartMove(m_List, new CActivity[] {t_act });

                if (!newAct) t_act.ContinueActivity();
            }
            else
            {
                Debuger.Log("=====>>>主角路径点为空..");
            }
		}




	    public CEntity GetCurrentTarget()
	    {
		    return CEntityManager.GetInstance().GetEntity(m_targetDefenderId);
	    }

        public bool GetIsMouseDownOnUI()
        {
            return m_mouseDownOnUI;
        }
        public void Clear()
        {
            m_bMonsterBloodCreated = false;
            m_HeadEverShow = false;
        }
        public void Uninitialize()
        {
            m_clickEffect.Unload(true);
            m_clickEffectRed.Unload(true);
            
            m_targetDefenderId = -1;

#if !no_a_star
            Global.g_eventDispatcher.RemoveEventListener(EEventID.ASYNC_ASTAR_RESULT, _AsyncAstarResult, this);
#endif
            Global.g_eventDispatcher.RemoveEventListener(EEventID.ASYNC_CHANGE_OBSTRACLE, _ChangeObstracle, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.PlayerInputSelect, LuaSetTarget, this);
        }
    }

    public class InitParam : IParam
    {
        public CGo go;
    }
}
