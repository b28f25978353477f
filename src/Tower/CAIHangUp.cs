/*
 * Runs automatic combat for the player role: it picks targets, chooses skills, attacks or paths
 * toward the target, picks up its own drops, returns to a center point, and auto-revives or
 * auto-transfers. Update does nothing until m_passTime reaches m_refreshTime, so real decisions
 * happen about every half second. Skill and break events set m_passTime back to m_refreshTime so
 * that the next Update acts at once. Target choice runs as an entity visit with _SelectBestTarget,
 * or with _SelecKnownTarget when a monster template was given. That choice is kept in m_targetId,
 * with m_miniEntityDis as the distance that a rival must beat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Data;
using Data.Beans;
using Data.Impl;
using Data.SQLite;
using Data.DB;
using static Tower.StaticParam;
using ProtoObject;
using ProtoObject.Request;
using ProtoObject.Response;
using ProtoObject.CsWebClient;

namespace Tower
{
	public class CAIHangUp : CAIBase
	{
        /// <summary>
        /// Anchor of the hunting area. Targets are looked for within m_range of it, and
        /// _MoveToCenter walks back to it.
        /// </summary>
        protected Vector3 m_centerPos;
        protected float m_range = 0f;
        protected Vector3 m_targetPos;

        /// <summary>
        /// Entity id of the current target; -1 means none.
        /// </summary>
        protected int m_targetId = -1;
        protected string m_toUseSkillId;
        protected float m_skillDis = 0f;
        /// <summary>
        /// Distance to the current best candidate during a selection pass; -1 means no candidate
        /// yet, so the first valid entity wins.
        /// </summary>
        protected float m_miniEntityDis = -1f;
        protected List<SkillInfo> m_skillList = new List<SkillInfo>();

        /// <summary>
        /// Id of the pending timer that empties m_releasedSkills; 0 means none is pending.
        /// </summary>
        protected ulong m_clearTimerId = 0;
        /// <summary>
        /// Gap kept between the role and a melee target when pathing, from global 18017 in
        /// hundredths of a unit.
        /// </summary>
        protected float m_skillUseDis = 0.15f;
        protected float m_clearTime = 0f;
        protected bool m_transferUsed = false;
        protected List<string> m_releasedSkills = new List<string>();
        /// <summary>
        /// Interval between decision passes in Update, in seconds.
        /// </summary>
        protected float m_refreshTime = 0.5f;
        /// <summary>
        /// Starts equal to m_refreshTime, so the first Update after Initialize acts immediately.
        /// </summary>
        protected float m_passTime = 0.5f;
        protected bool m_revive = false;
        protected CRole m_role;
        protected bool m_isBagFull = false;
        protected bool m_bagFullTiped = false;
        protected bool m_showTip = false;
        protected bool m_useSuperSkill = false;
        protected List<int> m_awaysPickItems = new List<int>();
        /// <summary>
        /// Position in the role's normal-skill chain; a value above 0 means a chain is in progress
        /// and _GetBestSkill continues it.
        /// </summary>
        protected int m_normalSkillIdx = 0;
        /// <summary>
        /// Template id of the only monster to hunt; when set, targets are chosen by
        /// _SelecKnownTarget. It is compared as text, so any boxed type whose ToString matches a
        /// template id works.
        /// </summary>
        protected object m_knownTargetTmpId;
        /// <summary>
        /// Item ids of the transfer scrolls from global 10079, tried in order by _AutoTransfer.
        /// </summary>
        protected int[] m_transfers;
        protected int m_reviveId = -1;
        protected bool m_canTransfor = false;
        protected CGameSetting m_setting = null;
        protected bool m_HangUpPattern = true;
        private int[] m_pickEquips;
        protected bool m_isAutoPick = false;
        private bool m_hasEnemy = false;
        protected class SkillInfo : IClassCache
        {
            public string id;
            public int type;
            public CSkill skill;
        }

        public CAIHangUp()
        {
            // Global 10002 is in milliseconds, so 1500 gives a combo reset delay of 1.5 seconds.
            Data.Beans.t_globalBean gbean = ConfigBean.getBean<t_globalBean, int>(10002);
            if (gbean != null)
                m_clearTime = gbean.t_int_param/1000f;

            gbean = ConfigBean.getBean<t_globalBean, int>(18017);
            if (gbean != null)
                m_skillUseDis = gbean.t_int_param / 100f;
        }
        /// <summary>
        /// 作为假ai，开始ai时会立即被调用，参数是角色ai参数
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // This AI requires its entity to be a CRole; the cast throws for anything else.
            m_role = (CRole)m_entity;
        }

        protected void _ClearReleasedSkills(IParam p = null)
        {
            // Also used as the timer callback, so it clears the id of the timer that has just
            // fired.
            m_clearTimerId = 0;
            m_releasedSkills.Clear();
        }

        protected void _OnSkillUsed(IParam p)
        {
            CUseSkillSucessEventParam param = (CUseSkillSucessEventParam)p;
            string skillId = param.m_skillId;
            bool isNormalSkill = false;

            List<string> normalSkillList = m_role.NormalSkillList();
            // A skill counts as normal when it appears in the role's normal-skill list.
            int normalIndx = normalSkillList.IndexOf(skillId);
            isNormalSkill = normalIndx >= 0;
            
            // Any earlier reset timer is cancelled so that only the most recent skill decides when
            // the chain resets.
            if (m_clearTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_clearTimerId);
                m_clearTimerId = 0;
            }

            if (isNormalSkill)
            {
                // Advances the chain and wraps: with three normal skills, index 2 becomes 3 and
                // then goes back to 0. The reset timer then returns the chain to the start if no
                // further skill follows within m_clearTime.
                m_normalSkillIdx++;
                if(m_normalSkillIdx >= m_role.NormalSkillList().Count)
                {
                    m_normalSkillIdx = 0;
                }
                m_clearTimerId = CTimerManager.GetInstance().AddDelay(m_clearTime, this, _ClearReleasedSkills);
            }
            else
            {
                // Any other skill breaks the normal chain at once.
                m_normalSkillIdx = 0;
                _ClearReleasedSkills();
            }
            CSkill ca = m_role.GetSkillMgr().GetSkill(skillId);
            if (ca != null)
            {
                var dictionary = ca.GetBreakSkillList();
                var it = dictionary.GetEnumerator();
                
                while(it.MoveNext()){
                    // One delay is scheduled per break-list entry, using its value as the delay.
                    // Each delay ends by forcing an immediate decision pass, so the next chained
                    // skill is picked without waiting a full refresh.
                    CTimerManager.GetInstance().AddDelay(it.Current.Value, this, _OnNormalSkillCDEnd);
                }
            }
        }

        //////////事件/////
        protected override void _AddEventListeners()
        {
            base._AddEventListeners();

            // All role listeners are registered with this object as owner, so
            // _RemoveEventListeners can drop them in one call per dispatcher.
            m_role.GetEventDispatcher().AddEventListener(EEventID.UseSkillSuccess_Event, _OnSkillUsed, this);
            m_role.GetEventDispatcher().AddEventListener(EEventID.PlayerUseSkill, _OnSkillEnd, this);
            m_role.GetEventDispatcher().AddEventListener(EEventID.HasBreakSkill, _HasBreak, this);
            m_role.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
            m_role.GetEventDispatcher().AddEventListener(EEventID.TransforResult, _TransforResult, this);
            m_role.GetEventDispatcher().AddEventListener(EEventID.SkillUpDate_Event, _OnSkillLevelUp, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PlayerInputSelectEntity, _PlayerSelect, this);
        }
        private void _PlayerSelect(IParam ip)
        {
            IntParam param = ip as IntParam;
            if (param != null)
            {
                // A manual selection by the player overrides the chosen target. It is kept on the
                // next pass as long as it stays attackable.
                SetTarget(param.value);
            }
        }
        private void _TransforResult(IParam p)
        {
            BoolParam param = p as BoolParam;
            if(param != null && param.value){
                // A successful transfer ends hang-up.
                m_finished = true;
            }
        }
        private void _OnSkillLevelUp(IParam obj)
        {
            m_skillList.Clear();
            List<string> skillList = m_role.SkillList();
            for (int i = 0, c = skillList.Count; i < c; ++i)
            {
                // Skill ids start with a numeric type before the first '+', so "2+..." gives type
                // 2. A non-numeric prefix throws.
                string[] info = skillList[i].Split('+');
                SkillInfo si = CClassCacheManager.New<SkillInfo>(null);
                si.id = skillList[i];
                si.type = int.Parse(info[0]);
                si.skill = m_role.GetSkillMgr().GetSkill(skillList[i]);
                m_skillList.Add(si);
            }
        }
        protected void _OnSkillEnd(IParam param)
        {
            BoolParam bp = param as BoolParam;
            if (bp != null && bp.value == false)
            {
                // Only a false result forces a new decision; a true result lets the normal refresh
                // interval apply.
                m_passTime = m_refreshTime;
            }
        }
        protected void _HasBreak(IParam param)
        {
            m_passTime = m_refreshTime;
        }
        protected void _OnNormalSkillCDEnd(IParam param)
        {
            m_passTime = m_refreshTime;
        }
        protected virtual void _RoleEnterMap(IParam p){
            // Entering any map ends hang-up, since the center and the range belong to the previous
            // map.
            m_finished = true;
        }

        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();

            m_role.GetEventDispatcher().RemoveEventListenerOfObj(this);
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            // Also cancels the combo reset timer and every pending break-skill delay owned by this
            // object.
            CTimerManager.GetInstance().RemoveObj(this);
        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            // Every start clears the known target and recenters on the role, so callers that want
            // either must set it after initialization.
            m_knownTargetTmpId = null;
            m_HangUpPattern = true;
            m_bagFullTiped = false;
            m_setting = CGameSetting.GetInstance();
            m_centerPos = m_role.GetPosition();
            m_passTime = m_refreshTime;
            m_releasedSkills.Clear();
            _OnSkillLevelUp(null);

            m_awaysPickItems.Clear();
            // Global 10264 holds '+'-separated item template ids that are still picked up when the
            // bag is full. Parts that are not numbers are skipped.
            Data.Beans.t_globalBean gbean = ConfigBean.getBean<t_globalBean, int>(10264);
            if (gbean != null)
            {
                int val = 0;
                string[] strIds = gbean.t_string_param.Split('+');
                for(int i = 0; i < strIds.Length; ++i){
                    if(int.TryParse(strIds[i], out val)){
                        m_awaysPickItems.Add(val);
                    }
                }
            }
            gbean = ConfigBean.getBean<t_globalBean, int>(16359);
            if (gbean != null)
            {       
                string[] itemIds = gbean.t_string_param.Split('+');
                // The array is reused when its length already matches; every slot is then
                // overwritten.
                if(m_pickEquips == null || m_pickEquips.Length != itemIds.Length){
                    m_pickEquips = new int[itemIds.Length];
                }
                for(int idx = 0; idx < itemIds.Length; idx++)
                {
                    m_pickEquips[idx] = int.Parse(itemIds[idx]);
                }
            }else{
                m_pickEquips = new int[0];
            }
            m_normalSkillIdx = 0;

            m_skillDis = 0;
            m_targetId = -1;
            m_toUseSkillId = null;
            m_clearTimerId = 0;
            m_useSuperSkill = true;
            _ClearReleasedSkills();
            m_transferUsed = false;
            // Without a config row for the current map, hang-up ends immediately and the remaining
            // setup is skipped.
            t_mapBean bean = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
            if (bean == null)
            {
                m_finished = true;
                return;
            }
            
            string[] ss = bean.t_ai.Split('+');
            // The map's t_ai value is '+'-separated and its second field is the hunt radius in
            // hundredths of a unit, so "1+800" gives 8 units. With fewer fields, m_range keeps its
            // previous value.
            if (ss != null && ss.Length >= 2)
                m_range = int.Parse(ss[1])/100f;
            
            Data.Beans.t_globalBean tgb = ConfigBean.getBean<t_globalBean, int>(10079);
            if (tgb != null)
            {
                string[] s = tgb.t_string_param.Split('+');
                if (s != null)
                {
                    int length = s.Length;
                    m_transfers = new int[s.Length];
                    for (int i=0;i<length;i++)
                    {
                        m_transfers[i] = int.Parse(s[i]);
                    }
                }
                else
                    m_transfers = new int[0];
            }

            tgb = ConfigBean.getBean<t_globalBean, int>(10050);
			if (tgb != null)
			{	
				m_reviveId = tgb.t_int_param;
			}

            m_canTransfor = true;
            if (bean != null)
            {
                // Auto-transfer is allowed only on maps whose t_use_transmission is 1.
                m_canTransfor = bean.t_use_transmission == 1;
            }

            m_showTip = true;
        }

        protected override void _Resume()
        {
            base._Resume();
            _OnSkillLevelUp(null);
            // After a pause, the area is recentered only when the role stands idle, so a resume in
            // the middle of a movement keeps the old center.
            if (m_role.GetActivityMgr().GetFirstActivity() is CIdleActivity)
            {
                m_centerPos = m_role.GetPosition();
            }
        }

        public override void Start()
        {
            base.Start();
            if (m_showTip)
            {
                // Announces that hang-up has started; Stop sends the matching false value.
                BoolParam bp = LuaParam.RoleHangUpTipParam;
                bp.value = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.HangUpToggleEvent, bp);
            }
        }

        public override void Stop()
        {
            base.Stop();
            if (m_showTip)
            {
                BoolParam bp = LuaParam.RoleHangUpTipParam;
                bp.value = false;
                Global.g_eventDispatcher.DispatchEvent(EEventID.HangUpToggleEvent, bp);
            }
        }

        public void SetCenter(Vector3 pos)
        {
            m_centerPos = pos;
        }

        public void SetKnownTargetTmpId(object id)
        {
            m_knownTargetTmpId = id;
        }

        protected virtual void _MoveToTarget()
        {
            CEntity tTarget = CEntityManager.GetInstance().GetEntity(m_targetId);
            // A new path is requested only when movement is not blocked and no activity commands
            // are queued, so repeated passes don't override an ongoing command.
            if (tTarget != null && m_role.GetMarkMgr().IsNoMark(EMark.Move) && m_role.GetActivityCmdMgr().IsEmpty())
            {
                bool isDefender = tTarget is CDefender;
                m_targetPos = tTarget.GetPosition();
                if (!isDefender)
                {
                    // Non-defenders are walked onto directly, unless already within 0.1 units.
                    if ((m_targetPos - m_entity.GetPosition()).magnitude > 0.1f)
                        CPlayerInput.GetInstance().CalculatePath(m_targetPos);
                }
                else
                {
                    Vector3 fromDir = (m_targetPos - m_entity.GetPosition()).normalized;
                    // Aims m_skillUseDis short of the target on the line of approach. With the
                    // role at (0,0,0), the target at (5,0,0) and a gap of 0.15, the goal is
                    // (4.85,0,0).
                    Vector3 fixPos = m_targetPos - fromDir * m_skillUseDis;
                    int c = 0;
                    while (!CMap.GetInstance().IsTileWalkAble(fixPos))
                    {
                        // If that spot isn't walkable, random points within m_skillUseDis of the
                        // target are tried, up to four in all, before falling back to the target's
                        // own position.
                        if (c > 3)
                        {
                            fixPos = m_targetPos;
                            break;
                        }
                        Vector2 rand2D = UnityEngine.Random.insideUnitCircle;
                        fixPos = m_targetPos + new Vector3(rand2D.x, 0, rand2D.y) * m_skillUseDis;
                        c++;
                    }

                    CPlayerInput.GetInstance().CalculatePath(fixPos);

                }
            }
        }
        
        protected virtual void _MoveToCenter() 
        {
            if (m_role.GetMarkMgr().IsNoMark(EMark.Move) && m_role.GetActivityCmdMgr().IsEmpty()) 
            {
                // HangUpType 1 means the role does not return to the center; the same setting also
                // removes the range limit in _SelectBestTarget.
                if ((CGameSetting.GetInstance().HangUpType.GetValue<int>()) == 1)
                {
                    return;
                }

                Vector3 myPos = m_entity.GetPosition();
                Vector3 diff = m_centerPos;
                // Within 0.5 units of the center counts as already there.
                if ((myPos - diff).magnitude > 0.5f)
                {
                    CPlayerInput.GetInstance().CalculatePath(m_centerPos);
                }
            }
        }

        protected virtual void _AttackTarget()
        {
            if(!m_role.GetMarkMgr().IsNoMark(EMark.Attack)){
                return;
            }
            CEntity tEntity = CEntityManager.GetInstance().GetEntity(m_targetId);
            if (tEntity != null && m_role.DebuffAble(tEntity))
            {
                if(tEntity is CPlayer){
                    // An enemy player standing in a safe area ends hang-up with a tip instead of
                    // being attacked.
                    bool isSaft = CMap.GetInstance().IsSafeByMapPosition(tEntity.GetPosition());
                    if(isSaft){
                        Data.Beans.t_languageBean tlangBean = ConfigBean.getBean<t_languageBean, int>(101024);
                        if(tlangBean != null){
                            LuaBrigde.GetInstance().ShowTip(1, tlangBean.t_content);
                        }
                        m_finished = true;
                        return;
                    }
                }
                // The input target is set before the skill is used, so the skill is cast on this
                // entity.
                CPlayerInput.GetInstance().SetTarget(m_targetId, false);
                m_role.UseSkill(m_toUseSkillId);

                //在仙板家园自动练装卸就结束
                t_globalBean gb = ConfigBean.getBean<t_globalBean, int>(16500);
                // On the map named by global 16500, a single attack ends hang-up.
                if(CMap.GetInstance().GetMapID() == gb.t_int_param)
                {
                    m_finished = true;
                    return;
                    
                }
            }
        }
        protected void _GetBestSkill(){
            m_skillDis = 0;
            m_toUseSkillId = string.Empty;
            string targetSkillId = null;
            
            // While a normal-skill chain is in progress, its next step wins over every other
            // skill.
            if(m_normalSkillIdx > 0){
                targetSkillId = m_role.NormalSkillList()[m_normalSkillIdx];
            }else{
                for (int c = m_skillList.Count, i = 0; i < c; i++)
                {
                    SkillInfo si = m_skillList[i];
                    // Otherwise the first usable skill in role order whose t_auto_use is 0 is
                    // chosen.
                    if (si.skill.Usable())
                    {
                        //技能为自动释放技能
                        t_skillBean skillBean = ConfigBean.getBean<t_skillBean, string>(si.id);
                        if (skillBean != null && skillBean.t_auto_use == 0){
                            targetSkillId = si.id;
                            break;
                        }
                    }
                }
            }
            
            // If nothing qualified, the first normal skill is used and the chain restarts from
            // index 0. With no normal skills, m_toUseSkillId stays empty and no attack happens.
            if(string.IsNullOrEmpty(targetSkillId)){
                m_normalSkillIdx = 0;
                List<string> normalSkillList = m_role.NormalSkillList();
                if(normalSkillList.Count > 0){
                    targetSkillId = normalSkillList[m_normalSkillIdx];
                }
            }
            if (!string.IsNullOrEmpty(targetSkillId))
            {
                m_toUseSkillId = targetSkillId;
                t_skillBean bean2 = ConfigBean.getBean<t_skillBean, string>(targetSkillId);
                if (bean2 != null)
                {
                    int teleport = 0;
                    if (bean2.t_teleport == 1)
                    {
                        String[] sss = bean2.t_teleport_behavior.Split('+');
                        if (sss.Length >= 4)
                        {
                            teleport = int.Parse(sss[1]);
                        }
                    }
                    // Skill range is stored in hundredths of a unit, so a t_distance of 300 lets
                    // the attack start within 3 units.
                    m_skillDis = bean2.t_distance * 0.01f;
                }
            }
        }
        //检查背包是否有装备
        protected void _UpdateAupickItem(){
            m_isAutoPick = false;
            t_mapBean mapBean = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
            // On maps whose t_drop is 1 the flag stays false, so owned drops remain valid targets
            // there.
            if(mapBean != null && mapBean.t_drop == 1)
            {
                return;
            }
            for(int idx = 0; idx < m_pickEquips.Length; idx++)
            {
                // Wearing any equipment listed in global 16359 sets the flag, and the selection
                // passes then skip all of the role's own drops.
                if(LuaBrigde.GetInstance().CallLua<bool>("IsEquipOn", m_pickEquips[idx], true))
                {
                    m_isAutoPick = true;
                    break;
                }
            }
        }
        /// <summary>
        /// Visitor for one entity. It never returns true, and the running best choice is kept in
        /// m_targetId and m_miniEntityDis.
        /// </summary>
        protected virtual bool _SelectBestTarget(CEntity entity, IParam Param)
        {
            if (entity == m_role)
            {
                return false;
            }

            // Entities outside m_range of the center are ignored, unless HangUpType 1 lifts the
            // limit.
            if ((entity.GetPosition() - m_centerPos).magnitude > m_range && (CGameSetting.GetInstance().HangUpType.GetValue<int>() != 1))
            {
                return false;
            }
            int lastId = m_targetId;
            CGoods goods = entity as CGoods;
            CDefender defender = entity as CDefender;
            if (goods != null && goods.IsBelongTo(m_role.GetRoleId()))
            {
                if(m_isAutoPick){
                    return false;
                }
                //判断是自动拾取还是背包满了
                if(m_isBagFull && !m_awaysPickItems.Contains(goods.GetTemplateID<int>())){
                    // The full-bag tip is shown once per full period; Update clears m_bagFullTiped
                    // when space frees up.
                    if(!m_bagFullTiped){
                        m_bagFullTiped = true;
                        LuaBrigde.GetInstance().ShowTip(1, "您的背包已满，临时关闭拾取功能");
                    }
                    return false;
                }
                int tId = (int)entity.GetTemplateID();
                Data.Beans.t_itemBean itemBean1 = ConfigBean.getBean<t_itemBean, int>(tId);
                Data.Beans.t_itemBean lastItemBean = null;
                if (m_targetId > 0)
                {
                    CEntity lastEntity = CEntityManager.GetInstance().GetEntity(m_targetId);
                    if (lastEntity != null && lastEntity is CGoods)
                    {
                        lastItemBean = ConfigBean.getBean<t_itemBean, int>((int)lastEntity.GetTemplateID());
                    }
                }
                
                if (CGameSetting.GetInstance().ItemCanPickUp(tId))
                {
                    float curDis = (m_role.GetPosition() - entity.GetPosition()).magnitude;
                    // A pickable drop replaces any current target that is not a drop, and replaces
                    // another drop only when it is nearer. Drops therefore outrank enemies.
                    if(lastItemBean == null || m_miniEntityDis < 0 || curDis < m_miniEntityDis)
                    {
                        m_targetId = entity.GetEntityID();
                    }
                }
            	
            }
            else if (defender != null && m_role.DebuffAble(defender))
            {
                if (defender.IsDead())
                {
                    return false;
                }
            	
                CMonster monster = defender as CMonster;
                // Bosses are skipped when the AvoidBoss setting is on.
                if (monster != null && m_setting.AvoidBoss.GetValue<bool>() && monster.GetMonsterType() == CMonster.EMonsterType.bossMonster)
                {
                    return false;
                }
                // Other players are not chosen while the role itself stands in a safe area.
                bool isSaft = CMap.GetInstance().IsSafeByMapPosition(m_entity.GetPosition());
                CPlayer player = defender as CPlayer;
                if (isSaft && player != null)
                {
                    return false;
                }
                if (player != null && !m_role.DebuffAble(defender))
                {
                    return false;
                }
                if (m_targetId > 0)
                {
                    CEntity tmpEntity = CEntityManager.GetInstance().GetEntity(m_targetId);
                    if (tmpEntity != null)
                    {
                        // A drop already chosen is never displaced by an enemy.
                        if(tmpEntity is CGoods){
                            return false;
                        }
                        if (tmpEntity is CMonster)
                        {
                            //第一次必选玩家
                            if(player != null){
                                m_targetId = entity.GetEntityID();
                            }else{
                                float curDis = (m_role.GetPosition() - entity.GetPosition()).magnitude;
                                if(m_miniEntityDis < 0 || m_miniEntityDis > curDis){
                                    m_targetId = entity.GetEntityID();
                                }
                            }
                        }
                        else if (tmpEntity is CPlayer && player != null)
                        {
                            float curDis = (m_role.GetPosition() - entity.GetPosition()).magnitude;
                            if (m_miniEntityDis < 0 || m_miniEntityDis > curDis)
                            {
                                m_targetId = entity.GetEntityID();
                            }
                        }
                    }
                    else
                    {
                        // A current target id that no longer resolves to an entity is replaced by
                        // this candidate.
                        m_targetId = entity.GetEntityID();
                    }                    
                }
                else
                {
                    m_targetId = entity.GetEntityID();
                }
            }

            if (lastId != m_targetId)
            {
                // The distance is recorded after every change of target, so later candidates must
                // be nearer than the new choice.
                m_miniEntityDis = (m_role.GetPosition() - entity.GetPosition()).magnitude;
            }
            
            return false;
        }

        /// <summary>
        /// Visitor for a fixed monster template. It applies the range strictly whatever the
        /// HangUpType, and it also never returns true.
        /// </summary>
        protected virtual bool _SelecKnownTarget(CEntity entity, IParam Param)
        {
            if (entity == m_role)
            {
                return false;
            }
            
            float distance = (entity.GetPosition() - m_centerPos).magnitude;
            if (distance > m_range)
            {
                return false;
            }
            CGoods goods = entity as CGoods;
            // An owned drop qualifies when the bag has room or when its template is in the
            // always-pick list. A full bag shows no tip here.
            if (goods != null && goods.IsBelongTo(m_role.GetRoleId())
                && (!m_isBagFull || m_awaysPickItems.Contains(goods.GetTemplateID<int>())))
            {
                //拾取装备，停止拾取
                if(m_isAutoPick){
                    return false;
                }
                int tId = (int)entity.GetTemplateID();
                t_itemBean itemBean1 = ConfigBean.getBean<t_itemBean, int>(tId);
                t_itemBean lastItemBean = null;
                if (m_targetId > 0)
                {
                    CEntity lastEntity = CEntityManager.GetInstance().GetEntity(m_targetId);
                    if (lastEntity != null && lastEntity is CGoods)
                    {
                        lastItemBean = ConfigBean.getBean<t_itemBean, int>((int)lastEntity.GetTemplateID());
                    }
                }
                if (CGameSetting.GetInstance().ItemCanPickUp(tId))
                {
                    float curDis = (m_role.GetPosition() - entity.GetPosition()).magnitude;
                    if(lastItemBean == null || m_miniEntityDis < 0 || curDis < m_miniEntityDis)
                    {
                        m_targetId = entity.GetEntityID();
                        m_miniEntityDis = curDis;
                    }
                }
                //获取最近的物品
                return false;
            }
            CDefender df = entity as CDefender;
            if(df != null && !m_role.DebuffAble(df)){
                return false;
            }
            // Entities other than drops count only when their template id matches the known
            // target. The nearest match within range wins.
            if (entity.GetTemplateID().ToString() == m_knownTargetTmpId.ToString())
            {
                float curDis = (m_role.GetPosition() - entity.GetPosition()).magnitude;
                if(m_miniEntityDis < 0 || m_miniEntityDis > curDis){
                    m_targetId = entity.GetEntityID();
                    m_miniEntityDis = curDis;
                }
            }
            return false;
        }

        public void SetTarget(int entityId)
        {
            m_targetId = entityId;
        }

        protected void _AutoTransfer(float leftPH)
        {
            // No transfer is attempted when the map forbids it or one has already been used in
            // this pass.
            if (!m_canTransfor)
            {
                return;
            }
            if (m_transferUsed)
            {
                return;
            }

            m_hasEnemy = false;
            // _CheckHasDefender returns true on the first attackable entity it sees, which sets
            // m_hasEnemy.
            CEntityManager.GetInstance().VisitEntity(_CheckHasDefender);

            //判断地图，没有敌人或者在安全区都不自动传送
            if(!m_hasEnemy || CMap.GetInstance().IsSafeByMapPosition(m_entity.GetPosition())){
                return;
            }

            // leftPH is a percentage: with 300 of 1000 HP it is 30, and a threshold setting of 40
            // triggers a transfer.
            if (m_setting.AutoTransfer.GetValue<bool>() && leftPH < m_setting.AutoTransferPercent.GetValue<float>())
            {
                if (m_transfers.Length > 0)
                {
                    int itemId = -1;
                    for (int i = 0; i < m_transfers.Length; itemId = m_transfers[i], i++)
                    {
                        if (LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemId, true))
                        {
                            break;
                        }
                    }

                    if (itemId > 0 && LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemId, true))
                    {
                        LuaBrigde.GetInstance().CallLua("UseRoleItem", itemId, 1);
                        // Using the scroll ends hang-up.
                        m_transferUsed = true;
                        m_finished = true;
                    }
                }
            }
        }

        private bool _CheckHasDefender(CEntity entity, IParam p){
            if(m_role.DebuffAble(entity)){
                m_hasEnemy = true;
                return true;
            }
            return false;
        }
        
        public void SetHangUpPattern(bool isTrue)
        {
            m_HangUpPattern = isTrue;
        }

        public override void Update(float dt)
        {
            base.Update(dt);
            if (m_role.IsDead())
            {
                if (!m_revive)
                {
                    // Without auto-revive, nothing happens while dead.
                    if (m_setting.AutoRevive.GetValue<bool>())
                    {
                        // m_passTime doubles as the death timer: a revive is requested only after
                        // 5 seconds of being dead.
                        m_passTime += dt;
                        if (m_passTime < 5)
                        {
                            return;
                        }
                        
                        Data.Beans.t_globalBean gb = ConfigBean.getBean<t_globalBean, int>(16422);
                        // The revive needs bind money or money of at least the amount in global
                        // 16422; without that config row, no revive is requested.
                        if(gb == null || (m_role.GetBindMoney() < gb.t_int_param && m_role.GetMoney() < gb.t_int_param)){
                            return;
                        }
                        CBattleService.GetInstance().ReqReviveUseProp(m_role.GetEntityID());
                        // The request is sent once. While still dead, the else branch keeps
                        // m_passTime at 0, so after revival the first pass waits a full interval.
                        m_revive = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    m_passTime = 0;
                }

                return;
            }
            m_passTime += dt;
            if (m_passTime < m_refreshTime)
            {
                return;
            }

            // The remainder is kept, so 0.62 seconds with an interval of 0.5 leaves 0.12 toward
            // the next pass.
            m_passTime = m_passTime - m_refreshTime;

            float leftPH = m_role.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP)/m_role.GetPropertyWithType(CDefender.EPropertyType.HP);
            leftPH = leftPH * 100;
            _AutoTransfer(leftPH);

            m_transferUsed = false;
            // Leaving the dead branch clears the revive flag, so a later death can request again.
            m_revive = false;
            m_isBagFull = LuaBrigde.GetInstance().CallLua<bool>("IsRoleBagFull");
            if(!m_isBagFull)
            {
                m_bagFullTiped = false;
            }
            CEntity targetEntity = CEntityManager.GetInstance().GetEntity(m_targetId);
            bool updateTarget = false;
            // A drop target is dropped only when the bag is full; any other target is dropped once
            // the role can no longer attack it.
            if (targetEntity is CGoods)
            {
                updateTarget = m_isBagFull;
            }
            else
            {
                updateTarget = !m_role.DebuffAble(targetEntity);
            }
            
            if (updateTarget)
            {
                // Each new selection pass starts from no candidate, so the first valid entity wins
                // and nearer ones replace it.
                m_targetId = -1;
                m_miniEntityDis = -1;
                if(m_knownTargetTmpId != null){
                    CEntityManager.GetInstance().VisitEntity(_SelecKnownTarget);
                }else{
                    CEntityManager.GetInstance().VisitEntity(_SelectBestTarget);
                }
            }
            CEntity tar = CEntityManager.GetInstance().GetEntity(m_targetId);
            if(tar != null ){
                m_targetPos = tar.GetPosition();
                if (tar is CDefender)
                {
                    _GetBestSkill();
                    if(!string.IsNullOrEmpty(m_toUseSkillId)){
                        CRole role = m_entity as CRole;
                        if(role == null){
                            return;
                        }
                        CMonster monster = tar as CMonster;
                        t_skillBean skillBean = ConfigBean.getBean<t_skillBean, string>(m_toUseSkillId);
                        float curDis = (m_entity.GetPosition() - tar.GetPosition()).magnitude;
                        // The attack happens when a dash skill can reach the target, or when the
                        // role is within the skill range plus a 0.01 tolerance; otherwise the role
                        // paths closer.
                        if (role.CanTriggerDash(skillBean, m_targetId) || curDis < m_skillDis + 0.01f)
                        {
                            _AttackTarget();
                        }
                        else
                        {
                            _MoveToTarget();
                        }
                    }
                }
                else if (tar is CGoods)
                {
                    // Before walking to a drop, the equipment check updates m_isAutoPick, which
                    // the next selection pass uses to skip drops.
                    _UpdateAupickItem();
                    _MoveToTarget();
                }
            }
            else{
                // With no target, the pattern flag decides between returning to the center and
                // ending hang-up.
                if(m_HangUpPattern)
                    _MoveToCenter();
                else
                {
                    Debug.Log("-------------挂机ai结束了");
                    m_finished = true;
                }
            }
        }

    }
}
