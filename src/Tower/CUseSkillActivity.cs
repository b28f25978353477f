/*
 * Plays one configured skill for an entity. FakeCtr reads the skill id, target, direction and
 * start offset and loads the skill bean. InitActivity then enters the attack state, shows the
 * warning zone, builds the timed chain of sub-activities, plays voice sounds and schedules the
 * start, special, bullet and landing effects through timers. DoActivity advances the total time
 * and the sub-activity manager, sends the break event at most once and ends the activity when the
 * sub-activities are used up. Timer, effect and sound ids are collected in lists so that
 * _BreakSkill can cancel them, and a missing skill bean ends the activity at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CUseSkillActivity : CActivity
    {
        /// <summary>
        /// Skill key; GetSkinSkillEffectId reads the part before the first '+' as an integer.
        /// </summary>
        protected string m_skillID;

        /// <summary>
        /// 技能特效id
        /// </summary>
        protected ulong m_doEftId = 0;
        /// <summary>
        /// This list object is handed to each CUseSkillEffectTimerParam and filled by the
        /// landing-effect callbacks; _BreakSkill removes the effects it holds.
        /// </summary>
        protected List<ulong> m_effectIds = new List<ulong>();
        /// <summary>
        /// Ids returned by CTimerManager.AddDelay; _BreakSkill cancels them, and FakeDtr clears the
        /// list.
        /// </summary>
        protected List<ulong> m_effectDelays = new List<ulong>();
        /// <summary>
        /// Sound ids from the landing-effect callbacks, also handed to each timer param so
        /// _BreakSkill can stop them.
        /// </summary>
        protected List<int> m_sndList = new List<int>();
        protected int m_selectId;
        /// <summary>
        /// Set once the skill's t_delay has passed, or at once when the start offset already covers
        /// it. Until then _BreakSkill always cancels effects.
        /// </summary>
        protected bool m_eftTriggered;

        protected Vector3 m_selectPos = new Vector3();
        protected Vector3 m_dir = new Vector3();

        /// <summary>
        /// Holds the sub-activities built by _InitSubActs; DoActivity updates them every frame.
        /// </summary>
        protected CActivityManager m_actMgr = new CActivityManager();
        protected Data.Beans.t_skillBean m_skillBean;

        /// <summary>
        /// The offset into the skill at which this run begins, in seconds; for example, 0.5 when
        /// the skill is joined half a second late.
        /// </summary>
        protected float m_startTime;
        protected float m_timePassed;
        /// <summary>
        /// Running time since the skill began, including the start offset.
        /// </summary>
        protected float m_timePassedTotal;

        //技能时间
        protected float m_skillTime;
        /// <summary>
        /// True when the entity is in show mode and the display setting allows this skill's effect;
        /// ActivityOver uses it to decide whether to remove the effect registration.
        /// </summary>
        protected bool m_eft_usable;

        /// <summary>
        /// Weighted voice lines shared by all instances and loaded once from a global config entry.
        /// </summary>
        private static Dictionary<string, int> sndRandonMap = new Dictionary<string, int>();

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CUseSkillActivityParam temp = param as StaticParam.CUseSkillActivityParam;

            // These are reset on every reuse from the class cache, before the parameter type is
            // checked.
            m_doEftId = 0;
            m_eftTriggered = false;
            breakEvtSent = false;
            m_timePassedTotal = 0;

            if(null!=temp)
            {
                m_skillID = temp.skillID;            
                m_selectId = temp.selectId;
                m_dir.Set(temp.dir.x, temp.dir.y, temp.dir.z);
                m_selectPos.Set(temp.selectPos.x, temp.selectPos.y, temp.selectPos.z);
                // fromTime lets the skill start part way through. Without this param the start is
                // 0 and m_skillID keeps its previous value.
                m_timePassedTotal = temp.fromTime;
            }
            
            m_skillBean = ConfigBean.getBean<Data.Beans.t_skillBean, string>(m_skillID);
            // With no bean, m_timePassed and m_startTime keep their old values, and InitActivity
            // and DoActivity both end the activity.
            if (null == m_skillBean)
            {
                return;
            }
            m_timePassed = m_timePassedTotal;
            m_startTime = m_timePassedTotal;
            m_eft_usable = false;
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            m_effectIds.Clear();
            m_effectDelays.Clear();
        }

        /// <summary>
        /// 得到子活动管理器
        /// </summary>
        public CActivityManager GetSubActMgr()
        {
            return m_actMgr;
        }

        public override void Start()
        {
            base.Start();
            // The Move mark stays on for the whole skill; Stop removes it.
            m_entity.GetMarkMgr().AddMark(EMark.Move);
        }

        private static void PlayRandomSnd(CEntity entity)
        {
            if (!(entity is CRole))
            {
                return;
            }
            // The map is filled once. Its config key depends on the role's sex at first use (18005
            // for sex 1, 18006 otherwise), and entries have the form name+weight separated by ';',
            // for example "a+3000;b+2000".
            if (sndRandonMap.Count == 0)
            {
                int key = CRole.GetInstance().GetSex() == 1 ? 18005 : 18006;
                Data.Beans.t_globalBean globBean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(key);
                if (null != globBean)
                {
                    string[] skillRandomSound = globBean.t_string_param.Split(';');
                    for (int i=0;i<skillRandomSound.Length;i++)
                    {
                        string[] kv = skillRandomSound[i].Split('+');
                        sndRandonMap.Add(kv[0], int.Parse(kv[1]));
                    }
                }
            }
            int sum = 0;
            // The dice falls in 0..9999 and weights are added up in the dictionary's enumeration
            // order. The first entry whose running sum reaches the dice plays; with weights 3000
            // and 2000, a dice of 4200 plays the second, and a dice above 5000 plays nothing.
            int dice = UnityEngine.Random.Range(0, 10000);
            var iter = sndRandonMap.GetEnumerator();
            while(iter.MoveNext())
            {
                sum += iter.Current.Value;
                if (dice <= sum)
                {
                    CAudioManager.GetInstance().PlayEffect(iter.Current.Key);
                    return;
                }
            }
        }

        public override bool InitActivity()
        {
            // Skill use is announced before the bean check, so listeners get the true event even
            // when the skill ends at once; ActivityOver sends the matching false.
            BoolParam useSkillParam = StaticParam.PlayerUseSkillParam;
            useSkillParam.value = true;
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.PlayerUseSkill, useSkillParam);

            if (null == m_skillBean)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }

            //进入技能
            m_entity.SetState(CEntity.EEntityState.Attack, null, true, m_startTime);

            if (m_skillBean.t_warning_effect > 0)
            {
                // t_delay is in milliseconds; for example, 500 becomes 0.5 s.
                CSkillWarningZone.ShowWarningZone(m_entity.GetEntityID(), m_skillBean.t_warning_effect, m_selectPos, m_entity.GetPosition(), m_dir, m_skillBean.t_delay / 1000f, m_startTime);
            }

            #region //动作特效辅助计算
            Data.Beans.t_skillBean useSkillBean = m_skillBean;
            Vector3 pos = m_entity.GetPosition();
            // For target type 1, effects start from the player's fabao object when it exists and
            // from the entity otherwise.
            if (useSkillBean.t_skill_target == 1)
            {
                CPlayer player = m_entity as CPlayer;
                if (player != null)
                {
                    CEntityGo fabaoGo = player.GetFaBaoGo();
                    if (fabaoGo != null)
                    {
                        pos = fabaoGo.GetPosition();
                    }
                }
            }

            // A selected entity that can be found overrides the selection position given in the
            // param.
            CEntity entity = CEntityManager.GetInstance().GetEntity(m_selectId);
            if (entity != null)
            {
                m_selectPos = entity.GetPosition();
            }
            m_entity.SetDirection(m_dir);
            #endregion


            // The chain is built only after the direction and target position are settled.
            _InitSubActs();

            // 音效
            if (m_entity is CRole)
            {
                // 随机喊一句
                if (m_entity.IsShowMode && useSkillBean.t_use_sound > 0) 
                {
                    Data.Beans.t_soundBean soundBean = ConfigBean.getBean<Data.Beans.t_soundBean, int>(useSkillBean.t_use_sound);
                    if (null != soundBean)
                    {
                        CAudioManager.GetInstance().PlayEffect(soundBean.t_resource);
                    }
                }
                // The random voice line plays for the role even outside show mode.
                PlayRandomSnd(m_entity);
            }

            m_eft_usable = m_entity.IsShowMode && CEntityDisplaySetting.GetInstance().SkillEffectLeftable(m_entity as CAttacker, m_skillID);
            // 伤害特效
            if (m_eft_usable)
            {
                CEntityDisplaySetting.GetInstance().AddSkillEffect(m_entity, m_skillID);
                if (useSkillBean.t_use_effect > 0)   //起手特效(在自身播放)
                {
                    CAddViewEffectParam param = StaticParam.AddEffectParam;
                    param.type = EViewEffectEType.Normal;

                    // The start effect may be swapped through the skin's mapping; Valkyrie skins
                    // with multi type 16 and pet skins with multi type 1 keep the default effect.
                    int effectID = useSkillBean.t_use_effect;          
                    if(m_entity is ValkyrieBeauty)
                    {
                        ValkyrieBeauty valkyrieBeauty = m_entity as ValkyrieBeauty;
                        int skinID = valkyrieBeauty.GetSkinId();
                        Data.Beans.t_skinBean skinBean = ConfigBean.getBean<Data.Beans.t_skinBean, int>(skinID);
                        if(skinBean.t_skin_MultiType != 16)
                        {
                           int tempeclgID=GetSkinSkillEffectId(skinBean.t_skin_effect);
                            
                           if(tempeclgID!=0)
                            {
                                effectID = tempeclgID;
                            }
                        }
                    }
                    else if(m_entity is CPet)
                    {
                        CPet pet = m_entity as CPet;
                        int skinID = pet.GetPetSkinId();
                     
                        Data.Beans.t_skinBean skinBean = ConfigBean.getBean<Data.Beans.t_skinBean, int>(skinID);
                        if(skinBean.t_skin_MultiType!=1)
                        {
                            int tempeclgID=GetSkinSkillEffectId(skinBean.t_skin_effect);
                            
                            if(tempeclgID!=0)
                            {
                                effectID = tempeclgID;
                            }
                        }
                    }

                    param.effectId = effectID;
                    param.forward = m_dir;
                    // t_use_eft_type 0 places the effect in the world at pos; any other value
                    // attaches it through the entity's own effect manager.
                    if (useSkillBean.t_use_eft_type == 0)
                    {
                        param.hasPos = true;
                        param.pos = pos;
                        m_doEftId = Global.g_effectManager.AddEffect(param);
                    }
                    else
                    {
                        param.hasPos = false;
                        m_doEftId = m_entity.GetEffectMgr().AddEffect(param);
                    }
                }

                CAttacker attacker = m_entity as CAttacker;
                skill = attacker.GetSkillMgr().GetSkill(m_skillID);

                if (attacker != null)
                {
                    ulong ulTemp = 0;
                    float speed;
                    float delay = useSkillBean.t_delay / 1000f;
                    // Effects already due at the start offset trigger at once. For example, with
                    // t_delay 500, m_startTime 0.8 sets the flag now, while m_startTime 0.2 leaves
                    // it to a timer whose id is kept for cancelling.
                    if (delay <= m_startTime)
                    {
                        m_eftTriggered = true;
                    } else
                    {
                        ulTemp = CTimerManager.GetInstance().AddDelay(useSkillBean.t_delay / 1000f, null, (IParam objs) =>
                        {
                            m_eftTriggered = true;
                        });
                        m_effectDelays.Add(ulTemp);
                    }

                    // t_effect_id is a ';'-separated list of skill effect ids, and ids with no
                    // config are skipped. Type 1 plays a special effect; type 2 plays a projectile
                    // and an optional landing effect.
                    string[] skillEftReps = useSkillBean.t_effect_id.Split(';');
                    for (int i = 0, icnt = skillEftReps.Length; i < icnt; i++)
                    {
                        int nEftID = int.Parse(skillEftReps[i]);
                        Data.Beans.t_skill_effectBean eftBean = ConfigBean.getBean<Data.Beans.t_skill_effectBean, int>(nEftID);
                        if (eftBean == null)
                        {
                            continue;
                        }
                        if (eftBean.t_effect_type == 1)
                        {
                            #region //特效类型
                            if (eftBean.t_special_effect > 0)
                            {
                                CUseSkillEffectTimerParam param = CClassCacheManager.New<CUseSkillEffectTimerParam>(null);
                                param.m_specialEffect = eftBean.t_special_effect;
                                param.m_type = EViewEffectEType.Normal;
                                param.m_speed = eftBean.t_speed;
                                param.m_dir = m_dir;
                                param.m_pos = m_selectPos;
                                param.m_selectId = m_selectId;
                                param.m_effectIds = m_effectIds;
                                param.m_sndList = m_sndList;
                                param.m_sndId = eftBean.t_effect_sound;
                                delay = useSkillBean.t_delay / 1000f;
                                // If the delay has already passed, the attack starts now with
                                // fromTime set to how far into it the skill is: delay 0.5 and
                                // start 0.8 give 0.3. Otherwise it waits delay minus start, so 0.5
                                // - 0.2 waits 0.3 s.
                                if(delay <= m_startTime)
                                {
                                    param.fromTime = m_startTime - delay;
                                    attacker.Attack(param);
                                }
                                else
                                {
                                    param.fromTime = 0;
                                    ulTemp = CTimerManager.GetInstance().AddDelay(delay - m_startTime, attacker, attacker.Attack, param);
                                    m_effectDelays.Add(ulTemp);
                                }
                            }
                            #endregion
                        } else if (eftBean.t_effect_type == 2)
                        {
                            #region //投射
                            //拖尾
                            int bulletEft = eftBean.t_bullet_effect;
                            // The bullet effect follows the same skin rules as the start effect
                            // but reads t_skin_bullet_effect.
                            if(m_entity is ValkyrieBeauty)
                            {
                                ValkyrieBeauty valkyrieBeauty = m_entity as ValkyrieBeauty;
                                int skinID = valkyrieBeauty.GetSkinId();
                                Data.Beans.t_skinBean skinBean = ConfigBean.getBean<Data.Beans.t_skinBean, int>(skinID);
                                if(skinBean.t_skin_MultiType!=16)
                                {
                                    int tempeclgID=GetSkinSkillEffectId(skinBean.t_skin_bullet_effect);
                                    if(tempeclgID!=0)
                                    {
                                        bulletEft = tempeclgID;
                                    }
                                }
                            }
                           else if(m_entity is CPet)
                            {
                                CPet pet = m_entity as CPet;
                                int skinID = pet.GetPetSkinId();
                            
                                Data.Beans.t_skinBean skinBean = ConfigBean.getBean<Data.Beans.t_skinBean, int>(skinID);
                                if(skinBean.t_skin_MultiType!=1)
                                {
                                    int tempeclgID=GetSkinSkillEffectId(skinBean.t_skin_bullet_effect);
                                    if(tempeclgID!=0)
                                    {
                                        bulletEft = tempeclgID;
                                    }
                                }
                            }

                            if (bulletEft > 0)
                            {
                                CUseSkillEffectTimerParam param = CClassCacheManager.New<CUseSkillEffectTimerParam>(null);
                                param.m_specialEffect = bulletEft;
                                param.m_type = EViewEffectEType.Bullet;
                                param.m_speed = eftBean.t_speed;
                                param.m_dir = m_dir;
                                param.m_pos = m_selectPos;
                                param.m_selectId = m_selectId;
                                param.m_effectIds = m_effectIds;
                                param.m_sndList = m_sndList;
                                param.m_sndId = eftBean.t_effect_sound;
                                delay = useSkillBean.t_delay / 1000f;
                                if(delay <= m_startTime)
                                {
                                    param.fromTime = m_startTime - delay;
                                    attacker.Attack(param);
                                }
                                else
                                {
                                    param.fromTime = 0;
                                    ulTemp = CTimerManager.GetInstance().AddDelay(delay - m_startTime, attacker, attacker.Attack, param);
                                    m_effectDelays.Add(ulTemp);
                                }
                            }

                            //投射特效落点
                            if (eftBean.t_special_effect > 0)  //在目标位置播特效
                            {
                                // Landing time is the delay plus travel time, with t_speed divided
                                // by 1000. For example, delay 0.5 s, distance 6 and speed 12 give
                                // t = 1.0, scheduled at t - m_startTime; with speed 0 only the
                                // delay counts.
                                speed = eftBean.t_speed / 1000f;
                                float t = useSkillBean.t_delay / 1000f;
                                if(speed>0)
                                {
                                    t += Vector3.Distance(pos, m_selectPos) / speed;
                                }
                                // The callback reads m_selectPos when it fires, not when it is
                                // scheduled, and it reuses the shared StaticParam.AddEffectParam.
                                ulTemp = CTimerManager.GetInstance().AddDelay(t - m_startTime, m_entity, (IParam objs) =>
                                {
                                    CAddViewEffectParam param = StaticParam.AddEffectParam;
                                    param.type = EViewEffectEType.Normal;
                                    param.effectId = eftBean.t_special_effect;
                                    param.forward = m_dir;
                                    param.hasPos = true;
                                    param.pos = m_selectPos;
                                    param.fromTime = m_startTime - t;
                                    ulong id = Global.g_effectManager.AddEffect(param);
                                    m_effectIds.Add(id);

                                    if (eftBean.t_effect_sound > 0)
                                    {
                                        Data.Beans.t_soundBean soundBean = ConfigBean.getBean<Data.Beans.t_soundBean, int>(eftBean.t_effect_sound);
                                        if (null != soundBean)
                                        {
                                            int sound_id = CAudioManager.GetInstance().PlayEffect(soundBean.t_resource);
                                            m_sndList.Add(sound_id);
                                        }
                                    }
                                });
                                m_effectDelays.Add(ulTemp);
                            }
                            #endregion
                        }
                    }
                }
            }
            return base.InitActivity();
        }
        
        
        /// <summary>
        /// The mapping format is skillId+effectId;... and each entry is compared with the number
        /// before '+' in m_skillID. For example, "1001+2" against "1001+5500;1002+5600" returns
        /// 5500; an empty string or no match returns 0, which callers treat as keeping the default.
        /// </summary>
        private int GetSkinSkillEffectId(string effect)
        {
            if(!string.IsNullOrEmpty(effect))
            {
                string[] split = effect.Split(';');
                for(int i=0;i<split.Length;i++)
                {
                    int skillID = int.Parse(split[i].Split('+')[0]);
                     
                    int skill = int.Parse(m_skillID.Split('+')[0]);
                     
                    if(skillID==skill)
                    {
                        return int.Parse(split[i].Split('+')[1]);  
                    }
                }
            }
            return 0;
        }

        private void _InitSubActs()
        {
            m_skillTime = 0;
            if (m_skillBean == null)
            {
                return;
            }
            
            // A '+'-separated list of target kinds that block sprinting: 1 player, 2 boss, 3
            // elite, 4 small monster.
            List<string> limitTypeArray = null;
            if (!string.IsNullOrEmpty(m_skillBean.t_movetype))
            {
                string[] movetype = m_skillBean.t_movetype.Split('+');
                limitTypeArray = new List<string>(movetype);
            }

            float actTime = 0;
            CSubActivity subActivity = null;
            CPlayer targetPlayer = CEntityManager.GetInstance().GetEntity(m_selectId) as CPlayer;
            CMonster targetMonster = CEntityManager.GetInstance().GetEntity(m_selectId) as CMonster;

            // Entries are separated by ';' and fields by '+'. Type 1 is 1+milliseconds+animation;
            // type 2 is 2+dirX+dirZ+speed+distance+animation, with speed and distance in
            // hundredths.
            string[] skillActs = m_skillBean.t_skill_acts.Split(';');
            for (int i = 0; i < skillActs.Length; i++)
            {
                subActivity = null;
                actTime = 0;
                string[] actInfo = skillActs[i].Split('+');
                switch (actInfo[0])
                {
                    case "1"://动作
                        // For example, "1+800+atk" gives a 0.8 s animation step.
                        actTime = int.Parse(actInfo[1]) / 1000f;
                        StaticParam.subActParam.entity = m_entity;
                        StaticParam.subActParam.time = actTime;
                        StaticParam.subActParam.animation = actInfo[2];
                        subActivity = CClassCacheManager.New<CSubActivity>(StaticParam.subActParam);
                        break;
                    case "2"://冲刺
                        bool bSprint = true;
                        if (limitTypeArray != null)
                        {
                            if (targetPlayer != null && limitTypeArray.Contains("1"))
                            {
                                bSprint = false;
                            }
                            else if (targetMonster != null)
                            {
                                switch (targetMonster.GetMonsterType())
                                {
                                    case CMonster.EMonsterType.bossMonster:
                                        if (limitTypeArray.Contains("2"))
                                        {
                                            bSprint = false;
                                        }
                                        break;
                                    case CMonster.EMonsterType.eliteMonster:
                                        if (limitTypeArray.Contains("3"))
                                        {
                                            bSprint = false;
                                        }
                                        break;
                                    case CMonster.EMonsterType.smallMonster:
                                        if (limitTypeArray.Contains("4"))
                                        {
                                            bSprint = false;
                                        }
                                        break;
                                }

                            }
                        }

                        if (bSprint)
                        {
                            StaticParam.sprintActParam.entity = m_entity;
                            StaticParam.sprintActParam.dir = new Vector3(int.Parse(actInfo[1]), 0, int.Parse(actInfo[2]));
                            StaticParam.sprintActParam.speed = int.Parse(actInfo[3]) / 100f;
                            StaticParam.sprintActParam.distance = int.Parse(actInfo[4]) / 100f;
                            StaticParam.sprintActParam.animation = actInfo[5];
                            // For example, speed 500 and distance 300 become 5 and 3, giving a
                            // time of 0.6 s.
                            actTime = StaticParam.sprintActParam.distance / StaticParam.sprintActParam.speed;
                            StaticParam.sprintActParam.time = actTime;
                            subActivity = CClassCacheManager.New<CSprintActivity>(StaticParam.sprintActParam);
                        }
                        else
                        {
                            // A blocked sprint keeps the same duration but only plays the
                            // animation in place as a plain sub-activity.
                            actTime = int.Parse(actInfo[4]) / 100f / (int.Parse(actInfo[3]) / 100f);
                            StaticParam.subActParam.entity = m_entity;
                            StaticParam.subActParam.time = actTime;
                            StaticParam.subActParam.animation = actInfo[5];
                            subActivity = CClassCacheManager.New<CSubActivity>(StaticParam.subActParam);
                        }
                        break;
                }
                // Unknown act types add no sub-activity and count zero time.
                if(subActivity!=null)
                {
                    GetSubActMgr().InsertActivity(subActivity);
                }
                // m_skillTime is the sum of all step times; for example, 0.8 + 0.6 gives 1.4 s.
                m_skillTime += actTime;
            }

            // Fast-forwards the chain by the start offset so a late-joined skill plays from the
            // right point.
            GetSubActMgr().UpdateForward(m_timePassedTotal);
        }

        public override bool DoActivity(float dt)
        {
            if(null==m_skillBean)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }
            m_timePassedTotal += dt;

            GetSubActMgr().Update(dt);

            // skill stays null unless effects were usable in InitActivity, so without effects no
            // break event is ever sent.
            if(!breakEvtSent && skill != null)
            {
                if(skill.HasBreakMeSkill(m_timePassedTotal))
                {
                    m_entity.GetEventDispatcher().DispatchEvent(EEventID.HasBreakSkill,null);
                    breakEvtSent = true;
                }
            }

            // The skill ends when the sub-activity chain is used up, not when m_skillTime is
            // reached.
            if (GetSubActMgr().IsEmpty())
            {
                SetActivityStatus(EActivityStatus.Over);
            }
            return base.DoActivity(dt);
        }

        public override void QuickenActivity()
        {
            _BreakSkill();
            base.QuickenActivity();
        }

        public override bool LeaveActivity()
        {
            _BreakSkill();
            return base.LeaveActivity();
        }

        protected void _BreakSkill()
        {
            if(null!=m_skillBean)
            {
                // Timers, effects and sounds are cancelled when the break type is 2 or the delay
                // has not yet passed; otherwise the triggered effects play out.
                if (m_skillBean.t_break_type == 2 || !m_eftTriggered)
                {
                    int i = 0, iCnt;

                    for (i = 0, iCnt = m_effectDelays.Count; i < iCnt; i++)
                    {
                        CTimerManager.GetInstance().RemoveId(m_effectDelays[i]);
                    }

                    for (i = 0, iCnt = m_effectIds.Count; i < iCnt; i++)
                    {
                        Global.g_effectManager.RemoveEffect(m_effectIds[i]);
                    }

                    for (i = 0, iCnt = m_sndList.Count; i < iCnt; i++)
                    {
                        CAudioManager.GetInstance().Stop(m_sndList[i]);
                    }
                }
            }
        }


        public float GetTotalPassedTime()
        {
            return m_timePassedTotal;
        }

        public float GetSkillTime()
        {
            return m_skillTime;
        }

        public string GetSkillID()
        {
            return m_skillID;
        }

        public override void Stop()
        {
            base.Stop();
            m_entity.GetMarkMgr().RemoveMark(EMark.Move);
        }

        public override bool ActivityOver()
        {
            // Leftover sub-activities go back to the class cache so none carries over into the
            // next reuse.
            while(!GetSubActMgr().IsEmpty())
            {
                CActivity act = GetSubActMgr().PopActivity();
                CClassCacheManager.Delete<CActivity>(ref act);
            }
            // Cleared so a reused instance never checks the old skill; InitActivity fetches it
            // again.
            skill = null;


            if (m_eft_usable)
            {
                CEntityDisplaySetting.GetInstance().RemoveSkillEffect(m_entity, m_skillID);
            }

            BoolParam param = StaticParam.PlayerUseSkillParam;
            param.value = false;
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.PlayerUseSkill, param);

            return base.ActivityOver();
        }
        private CSkill skill;
        /// <summary>
        /// Reset in FakeCtr so each run can send the break event once.
        /// </summary>
        private bool breakEvtSent = false;
    }
}
