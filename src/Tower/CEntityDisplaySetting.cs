/*
 * Decides which entities are drawn under the chosen performance level, as a lazily created
 * singleton. It keeps at most a configured number of other players visible. When too many are
 * shown it hides the lowest-VIP unlocked one, when a slot frees it shows the highest-VIP hidden
 * one, and each player's pets and escorts then follow that player. The settings row, monster and
 * player hiding and the Unity quality level are refreshed on the OnXingNengClose event. That
 * refresh waits while the local role carries the buff whose id comes from global config 17017. It
 * also counts live skill and hit effects so callers can ask whether another one may be spawned.
 */
using Data.Beans;
using Data.Containers;
using System;
using System.Collections.Generic;

namespace Tower
{
	public class CEntityDisplaySetting
	{
        private static CEntityDisplaySetting m_instance;

        private bool hideMonster = false;
        private bool hideAllPlayer = false;
        private t_display_settingBean setting;
        private int m_paradeBuffId = 0;
        /// <summary>
        /// Number of non-role players made visible through this class. AddPlayer, RemovePlayer and
        /// the fill and trim loops change it together with the IsShowMode changes they make.
        /// </summary>
        private int m_screenPlayerNum = 0;
        /// <summary>
        /// Scratch state for _SelectPlayer during one visit: the best candidate found so far and
        /// its VIP level, where -1 means none chosen yet.
        /// </summary>
        private int m_selectVIPLevel = 0;
        private float m_selectDis = 0;
        private CPlayer m_selectPlayer = null;
        /// <summary>
        /// Live effect counters for normal attacks, skill effects and hit effects, compared against
        /// caps in SkillEffectLeftable and AddHitEffect.
        /// </summary>
        private int m_skillEffectNum = 0;
        private int m_normalEftNum = 0;
        private int m_nowHitEft = 0;

        /// <summary>
        /// Entity ids of locked players. _SelectPlayer never picks them, so they are neither hidden
        /// by trimming nor chosen when filling; only the keys are checked.
        /// </summary>
        private Dictionary<int, bool> lockList = new Dictionary<int, bool>();

        /// <summary>
        /// Applies the settings once now, and again each time OnXingNengClose is dispatched.
        /// </summary>
        private CEntityDisplaySetting()
        {
            _UpdateSetting();
            Global.g_eventDispatcher.AddEventListener(EEventID.OnXingNengClose, _UpdateSetting, this);
        }

        public static CEntityDisplaySetting GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new CEntityDisplaySetting();
            }
            return m_instance;
        }

        /// <summary>
        /// If the local role currently has the buff with the id from global config 17017, nothing
        /// is applied; a RemoveBuff listener is added instead so the update runs when that buff
        /// goes. Otherwise it reads the hide options, loads the display row for the performance
        /// level, sets Unity's quality level, fills and trims players to the cap, and refreshes
        /// every entity.
        /// </summary>
        private void _UpdateSetting(IParam p = null)
        {
            t_globalBean parade = ConfigBean.getBean<t_globalBean, int>(17017);
            if (parade != null)
            {
                m_paradeBuffId = parade.t_int_param;
                if (CRole.GetInstance().GetBuffMgr().GetBuff(m_paradeBuffId) != null)
                {
                    CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RemoveBuff_Event, OnRemoveBuff, this);
                    return;
                }
            }

            this.hideMonster = CGameSetting.GetInstance().XN_Guaiwu.GetValue<bool>();
            this.hideAllPlayer = CGameSetting.GetInstance().XN_Wanjia.GetValue<bool>();

            int xingneng = CGameSetting.GetInstance().XingNeng.GetValue<int>();
            this.setting = GameDataManager.Instance.t_display_settingContainer.GetBin(xingneng);
            // SetQualityLevel receives the performance index directly, so the setting's values
            // index the project's quality level list.
            UnityEngine.QualitySettings.SetQualityLevel(CGameSetting.GetInstance().XingNeng.GetValue<int>());
            // Filling runs before trimming. A raised cap shows hidden players first, and a lowered
            // cap, including 0 when all players are hidden, then hides the excess.
            _TryAddPlayers();
            _TryClearPlayers();
            CEntityManager.GetInstance().VisitEntity(_UpdateEntityDisplay, null);
        }

        /// <summary>
        /// Only removal of the postponed buff triggers the update, and the listener is then
        /// dropped, so _UpdateSetting can register it again if the buff is present next time.
        /// </summary>
        private void OnRemoveBuff(IParam obj)
        {
            StaticParam.CBuffEventParam param = obj as StaticParam.CBuffEventParam;
            if (param.m_buffId == m_paradeBuffId)
            {
                _UpdateSetting(null);
                CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.RemoveBuff_Event, OnRemoveBuff, this);
            }
        }

        /// <summary>
        /// Monsters follow hideMonster and goods are always shown. Players keep their current
        /// visibility but have their pets and escorts reapplied.
        /// </summary>
        private bool _UpdateEntityDisplay(CEntity entity, IParam p)
        {
            CMonster monster = entity as CMonster;
            CPlayer player = entity as CPlayer;
            CGoods goods = entity as CGoods;

            if (monster != null)
            {
                monster.SetShowMode(!this.hideMonster);
                return false;
            }
            else if (goods != null)
            {
                goods.SetShowMode(true);
            }

            if (player != null)
            {
                player.SetShowMode(player.IsShowMode);
                _SetPlayerOwns(player);
            }
            return false;
        }

        /// <summary>
        /// Cap on visible other players: 0 when all players are hidden, otherwise t_player_num from
        /// the settings row, or 10 with no row.
        /// </summary>
        private int _ScreenPlayerMaxNum()
        {
            if (this.hideAllPlayer)
            {
                return 0;
            }

            if (this.setting != null)
            {
                return this.setting.t_player_num;
            }

            return 10;
        }

        /// <summary>
        /// Zeroes the counters when the role leaves the map. It also calls RemoveObj with this, the
        /// owner object AddHitEffect registers its delays under.
        /// </summary>
        public void RoleLeaveMap()
        {
            this.m_screenPlayerNum = 0;
            this.m_normalEftNum = 0;
            this.m_skillEffectNum = 0;
            this.m_nowHitEft = 0;
            CTimerManager.GetInstance().RemoveObj(this);
        }

        /// <summary>
        /// A hidden player is shown and counted, then players are trimmed to the cap, which can
        /// hide the lowest-VIP unlocked player, possibly this one. Pets and escorts are updated in
        /// every case, and a null player changes nothing.
        /// </summary>
        public void AddPlayer(CPlayer player)
        {
            if (player != null &&
                !player.IsShowMode)
            {
                player.SetShowMode(true);
                this.m_screenPlayerNum += 1;
                _TryClearPlayers();
            }
            _SetPlayerOwns(player);
        }

        /// <summary>
        /// Each pass visits all entities to find the shown, unlocked, non-role player with the
        /// lowest VIP and hides it, until the count is within the cap or no candidate is left.
        /// Example: cap 2 with shown VIP levels 3, 0 and 5 hides the VIP 0 player and leaves the
        /// count at 2.
        /// </summary>
        private void _TryClearPlayers()
        {
            while (this.m_screenPlayerNum > _ScreenPlayerMaxNum())
            {
                m_selectPlayer = null;
                m_selectDis = -1;
                m_selectVIPLevel = -1;
                // A BoolParam of false tells _SelectPlayer to look among shown players. The param
                // is taken from CClassCacheManager and handed back after the visit.
                BoolParam param = CClassCacheManager.New<BoolParam>(null);
                param.value = false;
                CEntityManager.GetInstance().VisitEntity(_SelectPlayer, param);
                CClassCacheManager.Delete(param);
                if (this.m_selectPlayer != null && this.m_selectPlayer.IsShowMode)
                {
                    m_selectPlayer.SetShowMode(false);
                    _SetPlayerOwns(m_selectPlayer);
                    this.m_screenPlayerNum -= 1;
                    this.m_selectPlayer = null;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Only a shown player changes state: it leaves the lock list, is hidden and uncounted, and
        /// its freed slot is refilled. Its pets and escorts are updated even when it was already
        /// hidden.
        /// </summary>
        public void RemovePlayer(CPlayer player)
        {
            
            if (player != null && player.IsShowMode)
            {
                if (this.lockList.ContainsKey(player.GetEntityID()))
                {
                    this.lockList.Remove(player.GetEntityID());
                }
                player.SetShowMode(false);
                this.m_screenPlayerNum -= 1;
                _TryAddPlayers();
            }
            _SetPlayerOwns(player);
        }

        /// <summary>
        /// Mirror of _TryClearPlayers. It picks the hidden, unlocked, non-role player with the
        /// highest VIP and shows it, until the cap is reached or no candidate remains.
        /// </summary>
        private void _TryAddPlayers()
        {
            while (this.m_screenPlayerNum < _ScreenPlayerMaxNum())
            {
                m_selectPlayer = null;
                m_selectDis = -1;
                m_selectVIPLevel = -1;
                BoolParam param = CClassCacheManager.New<BoolParam>(null);
                param.value = true;
                CEntityManager.GetInstance().VisitEntity(_SelectPlayer, param);
                CClassCacheManager.Delete(param);
                if (this.m_selectPlayer != null && !m_selectPlayer.IsShowMode)
                {
                    m_selectPlayer.SetShowMode(true);
                    _SetPlayerOwns(m_selectPlayer);
                    this.m_screenPlayerNum += 1;
                    this.m_selectPlayer = null;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Pushes a player's visibility to its pets and escorts by visiting all entities twice with
        /// the player in a pooled OneParam.
        /// </summary>
        private void _SetPlayerOwns(CPlayer player)
        {
            if (player == null)
            {
                return;
            }

            OneParam param = CClassCacheManager.New<OneParam>(null);
            param.value = player;
            CEntityManager.GetInstance().VisitEntity(_SetPlayerPet, param);
            CEntityManager.GetInstance().VisitEntity(_SetPlayerEscort, param);
            CClassCacheManager.Delete(param);
        }

        /// <summary>
        /// Matches pets by owner id. A pet is shown only when its owner is shown and ShowPlayerPet
        /// allows it; the visitor returns true on a match.
        /// </summary>
        private bool _SetPlayerPet(CEntity entity, IParam p)
        {
            OneParam param = (OneParam)(p);
            CPlayer player = param.value as CPlayer;
            CPet pet = entity as CPet;
            if (pet != null && player != null 
                && pet.GetPlayerId() == player.GetEntityID())
            {
                pet.SetShowMode(player.IsShowMode && ShowPlayerPet(player));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches escorts by owner id. An escort is shown only when its owner is shown and
        /// ShowPlayerEscort allows it.
        /// </summary>
        private bool _SetPlayerEscort(CEntity entity, IParam p)
        {
            OneParam param = (OneParam)(p);
            CPlayer player = param.value as CPlayer;
            CEscort escort = entity as CEscort;
            if (escort != null
                && player != null
                && escort.GetOwnerId() == player.GetEntityID())
            {
                escort.SetShowMode(player.IsShowMode && ShowPlayerEscort(player));
                return true;
            }

            return false;
        }


        /// <summary>
        /// Locks the player before AddPlayer runs, so the trim inside AddPlayer can never choose
        /// this player. An id that is already locked is ignored, and an unknown entity reaches
        /// AddPlayer as null.
        /// </summary>
        public void AddLockPlayer(int entityId)
        {
            if (!lockList.ContainsKey(entityId))
            {
                lockList.Add(entityId, true);
                CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
                AddPlayer(entity as CPlayer);
            }
        }

        /// <summary>
        /// Only unlocks the player; its visibility stays as it is until a later trim or fill.
        /// </summary>
        public void RemoveLockPlayer(int entityId)
        {
            if (lockList.ContainsKey(entityId))
            {
                lockList.Remove(entityId);
            }
        }

        /// <summary>
        /// Candidate chooser for the fill and trim loops, skipping non-players, the role and locked
        /// ids. With value true it considers hidden players and keeps the highest VIP; with false
        /// it considers shown players and keeps the lowest. A level of -1 accepts the first
        /// candidate, and the strict comparisons keep the first player met among equal levels.
        /// </summary>
        private bool _SelectPlayer(CEntity entity, IParam p)
        {
            BoolParam param = p as BoolParam;
            CPlayer player = entity as CPlayer;
            if (player == null)
            {
                return false;
            }

            if (entity is CRole)
            {
                return false;
            }

            if (lockList.ContainsKey(entity.GetEntityID()))
            {
                return false;
            }

            if (param.value)
            {
                if (entity.IsShowMode)
                {
                    return false;
                }

                if (player.GetVipLevel() > m_selectVIPLevel || m_selectVIPLevel < 0)
                {
                    m_selectVIPLevel = player.GetVipLevel();
                    m_selectPlayer = player;
                }
            }
            else
            {
                if (!entity.IsShowMode)
                {
                    return false;
                }

                if (player.GetVipLevel() < m_selectVIPLevel || m_selectVIPLevel < 0)
                {
                    m_selectVIPLevel = player.GetVipLevel();
                    m_selectPlayer = player;
                }
            }
            return false;
        }

        /// <summary>
        /// The local role is always shown. Another player gets a slot while under the cap. At the
        /// cap, a player with VIP above 0 is still added, pushing out the lowest-VIP shown player
        /// through the trim, while a VIP 0 player goes through RemovePlayer. Pets and escorts take
        /// their owner's setting, and are hidden when the owner is not found.
        /// </summary>
        public void OnEntityAdd(CEntity entity)
        {
            CPet pet = entity as CPet;
            CRole role = entity as CRole;
            CGoods goods = entity as CGoods;
            CPlayer player = entity as CPlayer;
            CMonster monster = entity as CMonster;
            CEscort escort = entity as CEscort;

            if (role != null)
            {
                role.SetShowMode(true);
                _SetPlayerOwns(role);
            }
            else if (player != null)
            {
                if (m_screenPlayerNum < this._ScreenPlayerMaxNum())
                {
                    AddPlayer(player);
                }
                else
                {
                    if (player.GetVipLevel() > 0)
                    {
                        AddPlayer(player);
                    }
                    else
                    {
                        RemovePlayer(player);
                    }
                }
            }
            else if (monster != null)
            {
                monster.SetShowMode(!hideMonster);
            }
            else if (pet != null)
            {
                CEntity owner = CEntityManager.GetInstance().GetEntity(pet.GetPlayerId());
                pet.SetShowMode(ShowPlayerPet(owner as CPlayer));
            }
            else if (escort != null)
            {
                CEntity owner = CEntityManager.GetInstance().GetEntity(escort.GetOwnerId());
                escort.SetShowMode(ShowPlayerEscort(owner as CPlayer));
            }
            else if (goods != null)
            {
                goods.SetShowMode(true);
            }
            else
            {
                entity.SetShowMode(true);
            }
        }

        /// <summary>
        /// A non-player becomes null, which RemovePlayer ignores. A shown player frees its slot for
        /// the best hidden one.
        /// </summary>
        public void OnEntityRemove(CEntity entity)
        {
            RemovePlayer(entity as CPlayer);
        }

        /// <summary>
        /// The role always shows wings. Other players show them only while visible and enabled by
        /// the row, and with no row loaded the result is true.
        /// </summary>
        public Boolean ShowPlayerWing(CPlayer player)
        {
            if (player == null)
            {
                return false;
            }

            if (player is CRole)
            {
                return true;
            }

            if (this.setting != null)
            {
                return (player.IsShowMode && this.setting.t_show_player_wing == 1);
            }

            return true;
        }

        /// <summary>
        /// Same rule as wings: role always, others by visibility and the row's pet switch, and true
        /// with no row.
        /// </summary>
        public Boolean ShowPlayerPet(CPlayer player)
        {
            if (player == null)
            {
                return false;
            }

            if (player is CRole)
            {
                return true;
            }

            if (setting != null)
            {
                return (player.IsShowMode && setting.t_show_player_pet == 1);
            }

            return true;
        }

        /// <summary>
        /// Unlike wings and pets, escorts default to hidden when no settings row is loaded.
        /// </summary>
        public Boolean ShowPlayerEscort(CPlayer player)
        {
            if (player == null)
            {
                return false;
            }

            if (player is CRole)
            {
                return true;
            }

            if (setting != null)
            {
                return (player.IsShowMode && setting.t_show_player_dart == 1);
            }

            return false;
        }

        /// <summary>
        /// Depends only on the global title option; the player is only checked for null.
        /// </summary>
        public Boolean ShowPlayerTitle(CPlayer player)
        {
            if (player == null)
            {
                return false;
            }

            return CGameSetting.GetInstance().Title.GetValue<Boolean>();
        }

        /// <summary>
        /// Mount effects need the row's switch, a visible player and mountLevel of at least
        /// t_mount_eft_min_lvl. For example, with a minimum of 5, level 4 is hidden and level 5 is
        /// shown.
        /// </summary>
        public Boolean ShowPlayerMountEffect(CPlayer player, int mountLevel)
        {
            if (player == null)
            {
                return false;
            }

            if (player is CRole)
            {
                return true;
            }

            if (this.setting != null && player.IsShowMode && this.setting.t_show_player_mount_effect == 1)
            {
                return mountLevel >= this.setting.t_mount_eft_min_lvl;
            }

            return false;
        }

        /// <summary>
        /// Same rule as mount effects, using the wing-effect switch and t_wing_eft_min_lvl.
        /// </summary>
        public Boolean ShowPlayerWingEffect(CPlayer player, int wingLevel)
        {
            if (player == null)
            {
                return false;
            }

            if (player is CRole)
            {
                return true;
            }

            if (this.setting != null && player.IsShowMode && this.setting.t_show_player_wing_eft == 1)
            {
                return wingLevel >= this.setting.t_wing_eft_min_lvl;
            }

            return false;
        }

        /// <summary>
        /// Other players' effects need a loaded row that enables them and a visible player; with no
        /// row they are hidden.
        /// </summary>
        public Boolean ShowPlayerEffect(CPlayer player)
        {
            if (player == null)
            {
                return false;
            }

            if (player is CRole)
            {
                return true;
            }

            if (this.setting != null)
            {
                return (player.IsShowMode && this.setting.t_show_player_effect == 1);
            }

            return false;
        }

        /// <summary>
        /// Goods names show only when a settings row exists and enables them.
        /// </summary>
        public Boolean ShowGoodsName()
        {
            if (this.setting != null)
            {
                return (this.setting.t_show_goods_name == 1);
            }
            return false;
        }

        /// <summary>
        /// Non-player attackers always count as normal effects, and player effects are classed by
        /// _GetSkillPos; class -1 changes no counter. RemoveSkillEffect must receive the same
        /// attacker and skillId so the same counter goes back down.
        /// </summary>
        public void AddSkillEffect(CEntity attacker, string skillId)
        {
            int effectPos = -1;
            if (!(attacker is CPlayer))
            {
                effectPos = 0;
            }
            else
            {
                effectPos = _GetSkillPos(skillId);
            }
            if (effectPos == 0)
            {
                this.m_normalEftNum++;
            }
            else if (effectPos == 1)
            {
                this.m_skillEffectNum++;
            }
        }

        public void RemoveSkillEffect(CEntity attacker, string skillId)
        {
            int effectPos = -1;
            if (!(attacker is CPlayer))
            {
                effectPos = 0;
            }
            else
            {
                effectPos = _GetSkillPos(skillId);
            }
            if (effectPos == 0)
            {
                this.m_normalEftNum--;
            }
            else if (effectPos == 1)
            {
                this.m_skillEffectNum--;
            }
        }

        /// <summary>
        /// The role's effects are always allowed. Others need the OtherPlayerEffect option on and
        /// their counter below the row's cap, or below 20 with no row. Unclassified player skills
        /// are always allowed.
        /// </summary>
        public Boolean SkillEffectLeftable(CEntity attacker, string skillId)
        {
            if (attacker is CRole)
            {
                return true;
            }

            if (!CGameSetting.GetInstance().OtherPlayerEffect.GetValue<bool>())
            {
                return false;
            }

            int effectPos = -1;
            if (!(attacker is CPlayer))
            {
                effectPos = 0;
            }
            else
            {
                effectPos = _GetSkillPos(skillId);
            }

            if (effectPos == 0)
            {
                if (this.setting != null)
                {
                    return (this.m_normalEftNum < this.setting.t_skill_effect_number);
                }

                return (this.m_normalEftNum < 20);
            }

            if (effectPos == 1)
            {
                if (this.setting != null)
                {
                    return (this.m_skillEffectNum < this.setting.t_super_skill_effect_number);
                }

                return (this.m_skillEffectNum < 20);
            }
            return true;
        }

        /// <summary>
        /// Expects exactly two '+'-separated parts with an integer first part; for example,
        /// "1001+3" looks up skill button 1001. A button whose t_skill_btn is 1 gives class 0 and
        /// any other button gives 1. Bad input or an unknown button gives -1.
        /// </summary>
        private int _GetSkillPos(string skillId)
        {
            string[] strs = skillId.Split('+');
            if (strs != null && strs.Length == 2)
            {
                int btnSkillId = -1;
                if (int.TryParse(strs[0], out btnSkillId))
                {
                    t_skill_btnBean btn = ConfigBean.getBean<t_skill_btnBean, int>(btnSkillId);
                    if (btn != null)
                    {
                        if (btn.t_skill_btn == 1)
                        {
                            return 0;
                        }
                        return 1;
                    }

                }
            }
            return -1;
        }

        /// <summary>
        /// Refused for a non-role defender when other-player effects are off, or once the count
        /// reaches the row's t_max_hit_eft_num. With no row it refuses only above 10, so up to 11
        /// may run. A known effect is counted and released after t_time milliseconds, so 1500
        /// becomes a 1.5 s delay; an unknown id returns true uncounted.
        /// </summary>
        public bool AddHitEffect(int eftId, CDefender denfender = null)
        {
            if (denfender != null 
                && !(denfender is CRole) 
                && !CGameSetting.GetInstance().OtherPlayerEffect.GetValue<bool>())
            {
                return false;
            }

            if (this.setting != null)
            {
                if (this.m_nowHitEft >= this.setting.t_max_hit_eft_num)
                {
                    return false;
                }
            }
            else
            {
                if (this.m_nowHitEft > 10)
                {
                    return false;
                }
            }
            t_effectBean eft = ConfigBean.getBean<t_effectBean, int>(eftId);
            if (eft != null)
            {
                this.m_nowHitEft++;
                CTimerManager.GetInstance().AddDelay(eft.t_time/1000.0f, this, _OnHitEftEnd);
            }
            return true;
        }

        /// <summary>
        /// Delay callback from AddHitEffect that releases one hit-effect slot.
        /// </summary>
        private void _OnHitEftEnd(IParam p)
        {
            this.m_nowHitEft--;
        }
	}
}
