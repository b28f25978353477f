/*
 * Holds the locally controlled player character as a CPlayer subclass reached through a static
 * singleton, together with its currencies, experience, titles, VIP, month-card, black-market and
 * activity-claim state. InitInstance fills it from a Message.ResPlayerInfo and the JSON in its
 * data field: skills, buffs, HP, camp, pending death or coma commands, titles, VIP data, activity
 * states and chat settings. Later updates come through ChangeProperty, CurrencyChanged and the
 * setters, and several of these dispatch events on the global or the entity's own dispatcher.
 * Skill input runs through UseSkill, which chooses between a dash chained with the skill and a
 * plain in-range cast, while BuffAble and DebuffAble decide targeting by entity type, camp and PK
 * mode. FakeCtr and FakeDtr pair listener registration with removal and reset fields, so the
 * object can be reused through CClassCacheManager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CRole : CPlayer
    {
        /// <summary>
        /// Negative codes passed as the currencytype argument of CurrencyChanged. Money and
        /// Bind_Money update int fields and Gold updates the long field; Bind_Gold has no branch
        /// there, so for it only the PackageCurrencyChanged event is dispatched.
        /// </summary>
        public enum EToken
        {

            Gold = -1,
            Money = -2,
            Bind_Gold = -3,
            Bind_Money = -4,
        }
        /// <summary>
        /// Static singleton slot, created lazily by GetInstance and cleared by DestoryMe; every
        /// CRole object reads and writes the same slot.
        /// </summary>
        private static CRole m_instance;//唯一角色数据
		private int m_merge;//是否合服
        private CAIManager m_aiMgr;//主角AI
        private int m_goodEvil = 0;//善恶度，恶人状态
        /// <summary>
        /// Set in InitInstance from the JSON "exp" number, read as a double and truncated to long.
        /// After that it changes only additively through ChangeProperty with EXP, and FakeDtr
        /// resets it to 0.
        /// </summary>
        private long m_currentExp;//当前exp,上限为（最大浮点支持数值-1）
        /// <summary>
        /// Stored as an absolute value: InitInstance reads "skillExp" from the skill manager JSON,
        /// and ChangeProperty with SKILLEXP overwrites it.
        /// </summary>
        private int m_skillExp;//玩家限制技能数量提升系数（玩法系统设计：玩家通过胜负和面子相关玩法的修炼系统经验获得等级提升，能够额外解锁若干神通位置）
        private int m_lineId = 0; //线路编号
        private int m_cultivation = 0; //修为值/
        /// <summary>
        /// Read and written only through GetExpToCultivationTimes and SetExpToCultivationTimes
        /// after InitInstance loads "expToCultivationTimes".
        /// </summary>
        private int m_expToCultivationTimes = 0; //经验兑换修为的次数
        private bool m_initFinish = false;//是否已经初始化完成
        private int m_vipExp = 0;//vip经验
        private int m_vipRewardFlag = 0;//vip领取奖励标识
        private bool m_isLoserVip = false;//vip不可升级标识
        /// <summary>
        /// _CreateHangPointWnd sets this and _RemoveHangPointWnd clears it; SetHangPointWndState
        /// compares against it so that RoleHangPointStateChange fires only on a real change.
        /// </summary>
        private bool m_wndIsShow =false; //当前政策层是否显示
        /// <summary>
        /// Seconds of Time.realtimeSinceStartup at the last dash. FakeCtr stamps it, so
        /// CanTriggerDash refuses a dash until one full cooldown has passed after the object is set
        /// up.
        /// </summary>
        private float m_lastTriggerDash = 0; //上次触发冲刺的时间
        private bool m_isInWorld = false;//是否在世界场景

        /// <summary>
        /// 角色称号列表
        /// </summary>
        private List<TitleData> m_titles = new List<TitleData>();
        /// <summary>
        /// 没拥有的角色称号列表
        /// </summary>
        private List<TitleData> m_inactiveTitles = new List<TitleData>();

        /// <summary>
        /// 钻石
        /// </summary>
        private int m_money = 1000;
        /// <summary>
        /// 绑定钻石
        /// </summary>
        private int m_bindMoney = 1000;
        /// <summary>
        /// 金币
        /// </summary>
        private long m_gold = 10000;
        /// <summary>
        /// vip到期时间
        /// </summary>
        private long m_vipPastTime = -1;
        /// <summary>
        /// 角色创建时间
        /// </summary>
        private string m_roleCreateTime = string.Empty;
      

        //黑市商品数据
        private List<BlackMarketData> m_blackMarketList = new List<BlackMarketData>();
        //月卡数据
        private List<MonthCardData> m_monthCardData = new List<MonthCardData>();
        //活动数据
        private Dictionary<int, ActivityData> m_activeReceiveStataMap = new Dictionary<int, ActivityData>();
        
        private bool m_isWedding;//是否在婚宴中
        public bool createFlag = false;
        /// <summary>
        /// Cleared on LeaveMap.
        /// </summary>
        private bool isHang = false;
        /// <summary>
        /// Audio handle returned by CAudioManager.PlayMusic; PlayMoveSound stops the previous
        /// handle before starting a new one, so only one move sound runs at a time.
        /// </summary>
        private int m_moveSnd;
        /// <summary>
        /// Effect handle from the effect manager, removed before each new move effect is added and
        /// on every stop path of PlayMoveSound.
        /// </summary>
        private ulong m_moveEft;
        public CRole()
        {
		
        }
        /// <summary>
        /// Runs base setup first, then registers three global listeners with this as owner; FakeDtr
        /// removes exactly these three. The AI manager is built from a pooled OneParam that carries
        /// this, and that param goes back to the cache right after New. The dash timer is stamped
        /// last, before InstanceProperty.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            Global.g_eventDispatcher.AddEventListener(EEventID.RoleLuaInitInstanceOver, _OnLuaInitOver, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.WingsUpDownRole, _WingsUpDownRole, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.LoadingEnd, _LoadingEnd, this);
            var aiParam = CClassCacheManager.New<OneParam>(null);
            aiParam.value = this;
            m_aiMgr = CClassCacheManager.New<CAIManager>(aiParam);
            CClassCacheManager.Delete(aiParam);
            m_lastTriggerDash = Time.realtimeSinceStartup;
            InstanceProperty();
        }
        /// <summary>
        /// Mirrors FakeCtr: the same listener triples are removed, the AI manager goes back to the
        /// cache, and fields, lists, marks and skill lists return to their initial defaults. Money
        /// 1000, bind money 1000 and gold 10000 match the field initializers, so a recycled object
        /// starts like a new one until InitInstance overwrites these values.
        /// </summary>
        public override void FakeDtr()
        {
            base.FakeDtr();
            Global.g_eventDispatcher.RemoveEventListener(EEventID.RoleLuaInitInstanceOver, _OnLuaInitOver, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.WingsUpDownRole, _WingsUpDownRole, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.LoadingEnd, _LoadingEnd, this);
            CClassCacheManager.Delete(m_aiMgr);
            m_aiMgr = null;
            m_goodEvil = 0;
            m_titles.Clear();
            m_inactiveTitles.Clear();
            m_monthCardData.Clear();
            m_activeReceiveStataMap.Clear();
            m_currentExp = 0;
            m_fightPower = 0;
            m_skillExp = 0;
            m_lineId = 0;
            m_cultivation = 0;
            m_expToCultivationTimes = 0;
            m_money = 1000;
            m_bindMoney = 1000;
            m_gold = 10000;
            m_initFinish = false;
            m_vipExp = 0;
            m_vipRewardFlag = 0;
            m_wndIsShow = false;
            m_blackMarketList.Clear();
            m_isInWorld = false;
            m_marker.Clear();
            skillList.Clear();
            normalSkillList.Clear();
        }
        /// <summary>
        /// Copies the template stats into the BASE layer of each property. data must be a
        /// t_playerBean; any other object, or null, only logs an error and leaves properties as
        /// base.InitTemplate set them.
        /// </summary>
        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);

            Data.Beans.t_playerBean pb = data as Data.Beans.t_playerBean;

            if (pb != null)
            {
                SetProperty(EPropertyType.HP, EPropertyFlag.BASE, pb.t_maxhp);
                SetProperty(EPropertyType.DEFENSE, EPropertyFlag.BASE, pb.t_def);
                SetProperty(EPropertyType.DODGE, EPropertyFlag.BASE, pb.t_dodage);
                SetProperty(EPropertyType.DODGE_RATE, EPropertyFlag.BASE, pb.t_dodage_rate);
                SetProperty(EPropertyType.CRITICAL_RESIST, EPropertyFlag.BASE, pb.t_crit_oppose);
                SetProperty(EPropertyType.CRITICAL_RESIST_RATE, EPropertyFlag.BASE, pb.t_crit_oppose_rate);
                SetProperty(EPropertyType.CRITICAL_HURT_MITIGATION_RATE, EPropertyFlag.BASE, pb.t_critHurt_oppose_rate);
                SetProperty(EPropertyType.HEART_RESIST_RATE, EPropertyFlag.BASE, pb.t_heart_oppose_rate);
                SetProperty(EPropertyType.BLOCK_MITIGATION, EPropertyFlag.BASE, pb.t_block);
                SetProperty(EPropertyType.BLOCK_RATE, EPropertyFlag.BASE, pb.t_block_rate);
                SetProperty(EPropertyType.ARMOR, EPropertyFlag.BASE, pb.t_armor);
                SetProperty(EPropertyType.HURT_MITIGATION_RATE, EPropertyFlag.BASE, pb.t_reduceHurt_rate);
                SetProperty(EPropertyType.FIVE_ELEMENTS_DEFENSE, EPropertyFlag.BASE, pb.t_fiveElem_def);
                SetProperty(EPropertyType.HEALTH_RECOVER, EPropertyFlag.BASE, pb.t_health);
                SetProperty(EPropertyType.ATTACK, EPropertyFlag.BASE, pb.t_attack);
                SetProperty(EPropertyType.SUNDER_ARMOR, EPropertyFlag.BASE, pb.t_sunder);
                SetProperty(EPropertyType.HIT, EPropertyFlag.BASE, pb.t_hit);
                SetProperty(EPropertyType.HIT_RATE, EPropertyFlag.BASE, pb.t_hit_rate);
                SetProperty(EPropertyType.CRITICAL, EPropertyFlag.BASE, pb.t_crit);
                SetProperty(EPropertyType.CRITICAL_RATE, EPropertyFlag.BASE, pb.t_crit_rate);
                SetProperty(EPropertyType.CRITICAL_HURT_RATE, EPropertyFlag.BASE, pb.t_critHurt_rate);
                SetProperty(EPropertyType.HEART_RATE, EPropertyFlag.BASE, pb.t_heart_rate);
                SetProperty(EPropertyType.BLOCK_PENETRATE_RATE, EPropertyFlag.BASE, pb.t_block_oppose_rate);
                SetProperty(EPropertyType.FIVE_ELEMENTS_ATTACK, EPropertyFlag.BASE, pb.t_fiveElem_attack); 
                
            }
            else
            {
                Debuger.Err("CPlayer.log 玩家模板数据初始化错误: ", data, pb);
            }

        }
        private List<string> skillList = new List<string>();
        private List<string> normalSkillList = new List<string>();
        /// <summary>
        /// Skill ids are read as text, '+' and a number; the part after the first '+' is parsed as
        /// the level. An id without '+' makes arrays[1] throw, and a non-numeric level makes
        /// int.Parse throw.
        /// </summary>
        public int GetSkillMinLevel()
        {
            int minLevel = 1;
            var _skillMgr = GetSkillMgr();
            if (_skillMgr != null)
            {
                var userSkill = GetNormalSkillList();
                var _skillList = _skillMgr.GetAllSkills();
                // Collects skills the skill manager holds that are not in the normal-skill list
                // and whose config has t_auto_use 0. The result is the lowest level among them,
                // e.g. ["x+4","y+2"] gives 2; it stays 1 when nothing qualifies or either list or
                // the manager is null.
                var disablesSkills = new List<string>();
                if (_skillList != null && userSkill != null)
                {
                    for (var i = 0; i < _skillList.Count; i++)
                    {
                        var has = false;
                        for (var j = 0; j < userSkill.Count; j++)
                        {
                            if (_skillList[i] == userSkill[j])
                            {
                                has = true;
                                break;
                            }
                        }
                        if (!has)
                        {
                            // The config lookup runs only for skills missing from the user list,
                            // so skills the player has placed are never checked for t_auto_use.
                            var skillCfg = ConfigBean.getBean<Data.Beans.t_skillBean, string>(_skillList[i]);
                            if (skillCfg.t_auto_use == 0)
                            {
                                disablesSkills.Add(_skillList[i]);
                            }
                        }
                    }

                    // Seeding from the first entry instead of keeping 1 lets the method return a
                    // value above 1; the loop below then lowers it to the minimum.
                    if (disablesSkills.Count > 0)
                    {
                        var arrays = disablesSkills[0].Split(new char[] { '+' });
                        minLevel = int.Parse(arrays[1]);
                    }

                    for (int i = 0; i < disablesSkills.Count; i++)
                    {
                        var arrays = disablesSkills[i].Split(new char[] { '+' });
                        var level = int.Parse(arrays[1]);
                        if (minLevel > level)
                        {
                            minLevel = level;
                        }
                    }
                }
            }

            return minLevel;
        }
        /// <summary>
        /// Stays -1 until SetServerID is called; FakeDtr leaves it unchanged.
        /// </summary>
        private int m_serverId = -1; //角色服务器ID
        public int GetServerID()
        {
            return m_serverId;
        }
        /// <summary>
        /// Every call stores the id and then asks the IM manager to check the default chat room,
        /// even when the id is unchanged.
        /// </summary>
        public void SetServerID(int serverId)
        {
            m_serverId = serverId;
            YoumeIMManager.GetInstance().CheckJoinChatDefaultRoom();
        }

        /// <summary>
        /// After the base refresh the collider is switched off and pass-through is switched on.
        /// WingsOn and EnterMap apply the same pair, and the end of the ride animation applies
        /// pass-through again.
        /// </summary>
        protected override void _RefreshOutline(IParam param = null)
        {
            base._RefreshOutline(param);
            ToggleCollider(false);
            SetThrouh(true);
        }
        public override void WingsOn()
        {
            base.WingsOn();
            ToggleCollider(false);
            SetThrouh(true);
        }
        /// <summary>
        /// Does nothing when not mounted, because m_mount is only animated while m_mountIsOn is
        /// set.
        /// </summary>
        public void PlayGetMountSuccessAnim()
        {
            if (!m_mountIsOn) return;
            m_mount.PlayAnimation("Show", 0, 0.15f);
        }
        /// <summary>
        /// PlayMoveSound(true) restarts the sound and effect with the mounted config ids if the
        /// role is in Move state, and stops both otherwise.
        /// </summary>
        protected override void _RideOn()
        {
            base._RideOn();
            PlayMoveSound(true);
            ToggleCollider(false);
        }
        /// <summary>
        /// Same call as in _RideOn, so a moving role switches to the unmounted sound and effect
        /// ids.
        /// </summary>
        protected override void _RideDown()
        {
            base._RideDown();
            PlayMoveSound(true);
        }
        public override void SetLevel(int level)
        {
            base.SetLevel(level);
        }
        protected override void _OnRideAnimateEnd(IParam p)
        {
            base._OnRideAnimateEnd(p);
            SetThrouh(true);
        }

        /// <summary>
        /// Builds the role from a Message.ResPlayerInfo; the cast throws for any other type. Plain
        /// message fields are applied first, then the JSON in playInfo.data. The method returns
        /// false only when that JSON is not an object, and the fields set before the parse stay
        /// applied.
        /// </summary>
        public override bool InitInstance(object Instancedata)
        {
            m_beautyId = -1;
            m_active = true;
            m_weddingState = false;
            m_changeModeState = false;
            Message.ResPlayerInfo playInfo = (Message.ResPlayerInfo)Instancedata;
            m_roleId = playInfo.roleId;
            SetProfession(playInfo.prefession);
            SetNickname(playInfo.nickname);
            m_transferLevel = playInfo.transferLevel;
            m_fightPower = playInfo.fightPower;
            m_money = playInfo.diamond;
            m_bindMoney = playInfo.bindDiamond;
            m_gold = playInfo.gold;
            SetLevel(playInfo.level);
            SetSpeed(playInfo.speed);
            // Marks from any earlier session are cleared before the new state is loaded.
            GetMarkMgr().Clear();

            //T+S中，角色对T下线
            CActivity transfor = GetActivityMgr().GetActitvity(CActivity.EActivityType.Transfor);
            // An activity of type Transfor that is still running is forced to Over, so it does not
            // continue into the rebuilt state.
            if (transfor != null)
            {
                transfor.SetActivityStatus(CActivity.EActivityStatus.Over);
            }
            SimpleJSON.JSONClass dataObj = SimpleJSON.JSON.Parse(playInfo.data) as SimpleJSON.JSONClass;
            if (dataObj != null)
            {
                m_currentExp = (long)(dataObj["exp"].AsDouble);
                m_goodEvil = dataObj["goodEvil"].AsInt;
                m_cultivation = dataObj["cultivation"].AsInt;
                m_expToCultivationTimes = dataObj["expToCultivationTimes"].AsInt;
                m_pkMode = (EPKMode)dataObj["pkMode"].AsInt;
                m_partName = dataObj["partName"];
                m_attackSign = dataObj["attackSign"].AsInt == 1;
                // An attackSign of 1 sets the flag and the BEELZEBUB state; any other value, or a
                // missing key, gives false and CIVILIAN.
                m_goodEvilState = m_attackSign ? EGoodEvilState.BEELZEBUB : EGoodEvilState.CIVILIAN;

                // Nesting decides what loads. Skills, camp, buffs, HP and activity commands need
                // "attacker" with "skillMgr". Titles need only "attacker". Everything from
                // "blackList" onward needs neither.
                if (dataObj.ContainsKey("attacker"))
                {
                    SimpleJSON.JSONClass attackObj = dataObj["attacker"].AsObject;
                    if (attackObj != null && attackObj.ContainsKey("skillMgr"))
                    {
                        SimpleJSON.JSONClass skillMgrObj = attackObj["skillMgr"].AsObject;
                        if (skillMgrObj != null && skillMgrObj.ContainsKey("skillManager"))
                        {

                            SimpleJSON.JSONArray skillManagerObj = skillMgrObj["skillManager"].AsArray;
                            if (skillManagerObj != null)
                            {
                                // Each array entry's "key" string is registered as a skill id;
                                // skillExp is read only when "skillManager" is present.
                                for (int i = 0, max = skillManagerObj.Count; i < max; ++i)
                                {
                                    GetSkillMgr().RegisterSkill(skillManagerObj[i]["key"]);
                                }
                            }
                            m_skillExp = skillMgrObj["skillExp"].AsInt;
                        }

                        #region Buff数据的初始化
                        // The defender object has no key check. Its "camp" becomes m_compId, which
                        // BuffAble, DebuffAble and the CAMP PK mode compare against.
                        SimpleJSON.JSONClass def = attackObj["defender"].AsObject;
                        m_compId = def["camp"].AsInt;
                        if (def.ContainsKey("m_buffManager"))
                        {
                            SimpleJSON.JSONClass buffMgrObj = def["m_buffManager"].AsObject;
                            SimpleJSON.JSONArray buffManagerObj = buffMgrObj["buffManager"].AsArray;
                            double serverTime = buffMgrObj["time"].AsDouble;
                            if (buffManagerObj != null)
                            {
                                // For each buff: config t_ico_yes 0 skips it. t_buff_type 1005
                                // adds it with its time unchanged, even zero or negative.
                                // Otherwise, if t_owner_time_type is 1005, the time becomes end -
                                // now + serverTime, e.g. 9000 - 8000 + 500 = 1500, and any result
                                // of 0 or less skips it. AddBuff receives the value cast to int.
                                for (int i = 0; i < buffManagerObj.Count; i++)
                                {
                                    int buffId = buffManagerObj[i]["key"].AsInt;
                                    double buffEndTime = buffManagerObj[i]["time"].AsDouble;
                                    var bufBean = ConfigBean.getBean<Data.Beans.t_buffBean, int>(buffId);
                                    // 该buff不挂载
                                    if (bufBean.t_ico_yes == 0)
                                    {
                                        continue;
                                    }

                                    if (bufBean.t_buff_type == 1005)
                                    {
                                    }
                                    else
                                    {
                                        if (bufBean.t_owner_time_type == 1005)
                                        {
                                            buffEndTime = buffEndTime - TimeUtils.currentMilliseconds() + serverTime; 
                                        }

                                        // 过期的buff不挂载
                                        if (buffEndTime <= 0)
                                        {
                                            continue;
                                        }
                                    }
                                    
                                    GetBuffMgr().AddBuff(buffId, (int)buffEndTime);
                                }
                            }
                        }

                        // 完成Buff的初始化， 是否可以优化：不需要额外的下面的代码
                        if (def.ContainsKey("currentHp"))
                        {
                            // Current HP is applied only when "currentHp" is present; without it
                            // the HP value is left as it was.
                            SetCurrentHp(def["currentHp"].AsFloat);
                        }
                        #endregion
                        SimpleJSON.JSONClass entityObj = def["Entity"].AsObject;

                        #region 活动数据的处理 触摸系统?
                        // Only the first element of activityManager is examined. Its "id" selects
                        // the command: Dieing queues a CDeadCmd with the entry's "value", Coma
                        // queues a CComaCmd, and Revive or any other id queues nothing.
                        if (entityObj.ContainsKey("activityManager"))
                        {
                            var activityMgrObj = entityObj["activityManager"].AsArray;
                            if (activityMgrObj != null)
                            {
                                int type = activityMgrObj[0]["id"].AsInt;
                                switch ((CActivity.EActivityType)type)
                                {
                                    case CActivity.EActivityType.Dieing:
                                        var d = CClassCacheManager.New<CDeadCmd>(null);
                                        d.SetParam(activityMgrObj[0]["value"]);
                                        GetActivityCmdMgr().Add(d);
                                        break;
                                    case CActivity.EActivityType.Coma:
                                        // The Coma branch writes into the shared
                                        // StaticParam.cComaCmdParam, so the value must be set
                                        // before New reads that param.
                                        StaticParam.cComaCmdParam.parameter = activityMgrObj[0]["value"];
                                        var c = CClassCacheManager.New<CComaCmd>(StaticParam.cComaCmdParam);
                                        GetActivityCmdMgr().Add(c);
                                        break;
                                    case CActivity.EActivityType.Revive: ///< 临时处理 3没有后端实现暂时忽略
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        #endregion

                    }

                    #region 称号数据的初始化
                    // Titles are rebuilt from scratch. Every configured title first goes into the
                    // inactive list, then each owned, unexpired title is moved to the active list
                    // by ChangeTitisl.
                    m_titles.Clear();
                    m_inactiveTitles.Clear();
                    //初始化所有称号
                    InitTitiels();
                    if (dataObj.ContainsKey("title"))
                    {
                        SimpleJSON.JSONClass titleMgrObj = dataObj["title"].AsObject;
                        // The current title id comes from the JSON and may be reset to -1 by the
                        // expiry check below.
                        m_title = titleMgrObj["current"].AsInt;
                        SimpleJSON.JSONArray titleListMgrObj = titleMgrObj["titles"].AsArray;
                        //更改称号数据
                        for (int i = 0; i < titleListMgrObj.Count; i++)
                        {
                            SimpleJSON.JSONClass tiObj = titleListMgrObj[i]["value"].AsObject;
                            // An entry whose "value" is not an object is logged with its index and
                            // skipped, so one bad entry does not stop the rest.
                            if(tiObj == null)
                            {
                                UnityEngine.Debug.LogError("称号数据异常，称号长度："+ titleListMgrObj.Count+ "  错误：索引" + i);
                                continue;
                            }
                            // A pastTime at or before now counts as expired unless it equals -1.
                            // With now at 5000, 4000 is expired while -1 and 6000 are kept. An
                            // expired title stays inactive, and if its "id" is the current title,
                            // m_title becomes -1.
                            if (tiObj["pastTime"].AsDouble <= TimeUtils.currentMilliseconds() && tiObj["pastTime"].AsDouble != -1)
                            {
                                if(m_title == tiObj["id"].AsInt)
                                {
                                    m_title = -1;
                                }
                            }
                            else
                            {
                                ChangeTitisl(titleListMgrObj[i]["key"].AsInt, true, tiObj["pastTime"]);
                            }                            
                        }
                    }
                    #endregion
                }
                if (dataObj.ContainsKey("blackList"))
                {
                    //初始化聊天系统
                    ChatService.GetInstance().InitByJson(dataObj["blackList"].AsArray);
                }
                #region 会员数据初始化
                // VIP level, exp and expiry time are loaded. Once the current milliseconds pass
                // m_vipPastTime, the level is forced to 0 locally, e.g. a pastTime of 1000 at now
                // 2000 gives level 0.
                if (dataObj.ContainsKey("vipManager"))
                {
                    SimpleJSON.JSONClass vipMgrObj = dataObj["vipManager"].AsObject;
                    m_vipLevel = vipMgrObj["level"].AsInt;
                    m_vipExp = vipMgrObj["exp"].AsInt;
                    SetVipPastTime((long)vipMgrObj["vipPastTime"].AsDouble);
                    if (TimeUtils.currentMilliseconds() > m_vipPastTime)
                    {
                        m_vipLevel = 0;
                    }
                    SetIsLoserVip(vipMgrObj["isLoserVip"].AsBool);
                    m_vipRewardFlag = vipMgrObj["rewardFlag"].AsInt;

                    // The black-market list is rebuilt from the JSON; vipLimit comes from config
                    // when a bean exists, and the list is then sorted by it.
                    if (vipMgrObj.ContainsKey("market"))
                    {
                        SimpleJSON.JSONArray marketMgrObj = vipMgrObj["market"].AsArray;
                        m_blackMarketList.Clear();
                        for (int i = 0; i < marketMgrObj.Count; i++)
                        {
                            BlackMarketData mBlackMarketData = new BlackMarketData();
                            mBlackMarketData.id = marketMgrObj[i]["id"].AsInt;
                            mBlackMarketData.isBuy = marketMgrObj[i]["buy"].AsBool;
                            Data.Beans.t_black_shopBean tBlacketBean = ConfigBean.getBean<Data.Beans.t_black_shopBean, int>(mBlackMarketData.id);
                            if (tBlacketBean != null)
                            {
                                mBlackMarketData.vipLimit = tBlacketBean.t_vip_limit;
                            }
                            m_blackMarketList.Add(mBlackMarketData);
                        }
                        BlackMarketSort();
                    }

                    // Month cards are cleared and re-added with isReceive false. This must run
                    // before the activity-state loops below, which set the receive flags on these
                    // entries; in the other order the Clear here would wipe those flags.
                    if (vipMgrObj.ContainsKey("monthCard"))
                    {
                        SimpleJSON.JSONArray monthCardMgrObj = vipMgrObj["monthCard"].AsArray;
                        m_monthCardData.Clear();
                        for (int i = 0; i < monthCardMgrObj.Count; i++)
                        {
                            SetMonthCard(monthCardMgrObj[i]["id"].AsInt, monthCardMgrObj[i]["time"].AsDouble.ToString(), false, true);
                        }
                    }
                }
                #endregion
                if (dataObj.ContainsKey("dayClearActiveState"))
                {
                    SimpleJSON.JSONArray dayClearActiveStateMgrObj = dataObj["dayClearActiveState"].AsArray;
                    for (int i = 0; i < dayClearActiveStateMgrObj.Count; i++)
                    {
                        // Ids are split with decimal arithmetic. For id 13090000201: lastKey = id
                        // % 10^11 = 13090000201, remainKey = lastKey % 10^8 = 90000201, tabKey =
                        // lastKey / 10^8 = 130. remainKey is below 10^8, so the int cast cannot
                        // overflow.
                        long activeNumKey = (long)dayClearActiveStateMgrObj[i]["id"].AsDouble;
                        long lastKey = activeNumKey % 100000000000L;
                        long remainKey = lastKey % 100000000L;
                        int tabKey = (int)(lastKey / 100000000L);
                        int state = dayClearActiveStateMgrObj[i]["value"].AsInt;
                        
                        //由于跨服服务器不同步，同标红无法共享，加上会员奖励与拉取间隔有关，所以在此处做了缓存处理
                        if (tabKey == 130)
                        {
                            if (remainKey == 90000201L)
                            {
                                AddMonthCardReceiveState(1, state == 3);
                            }
                            else if (remainKey == 90000202L)
                            {
                                AddMonthCardReceiveState(2, state == 3);
                            }
                            else if (remainKey == 90000203L)
                            {
                                AddMonthCardReceiveState(3, state == 3);
                            }
                        }

                        // Entries are keyed by remainKey, so ids that differ only above 10^8
                        // overwrite each other; the full id is kept as a string in key.
                        if (m_activeReceiveStataMap.ContainsKey((int)remainKey))
                        {
                            m_activeReceiveStataMap[(int)remainKey].state = state;
                            m_activeReceiveStataMap[(int)remainKey].key = activeNumKey.ToString();
                        }
                        else
                        {
                            ActivityData activityData = new ActivityData();
                            activityData.state = state;
                            activityData.key = activeNumKey.ToString();
                            m_activeReceiveStataMap.Add((int)remainKey, activityData);
                        }
                    }
                }

                if (dataObj.ContainsKey("activeState"))
                {
                    SimpleJSON.JSONArray activeStateMgrObj = dataObj["activeState"].AsArray;
                    for (int i = 0; i < activeStateMgrObj.Count; i++)
                    {
                        // Each entry goes through AddActiveReceive, which applies the same key
                        // split and month-card update.
                        AddActiveReceive((long)activeStateMgrObj[i]["id"].AsDouble, activeStateMgrObj[i]["value"].AsInt);
                    }
                }

                //帮会id
                if (dataObj.ContainsKey("guildId"))
                {
                    m_guildId = dataObj["guildId"];
                }
                // 世界聊天上限
                if (dataObj.ContainsKey("chatNum"))
                {
                    ChatService.GetInstance().InitChatNum(dataObj["chatNum"].AsInt);
                }
                else
                {
                    var t_globalBean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(19040);
                    if (t_globalBean != null)
                    {
                        ChatService.GetInstance().InitChatNum(t_globalBean.t_int_param);
                    }
                    else
                    {
                        ChatService.GetInstance().InitChatNum(20);
                    }
                    
                }
            }
            else
            {
                // Parse failure returns false here; nothing after this point runs, so createTime
                // and the model setup are only reached with a valid object.
                Debuger.Err("主角实例数据json解析出错: ", playInfo.data);
                return false;
            }
            //设置角色创建时间
            if (dataObj.ContainsKey("createTime"))
            {
                // "createTime" is parsed as milliseconds and stored as a seconds string, e.g.
                // "12345678" becomes "12345". A non-numeric value makes long.Parse throw.
                long createTime = long.Parse(dataObj["createTime"]);
                createTime = createTime / 1000;
                UnityEngine.Debug.Log("================>>>>>>>>>>>>>>>>>>>>>>createTime"+ createTime);
                m_roleCreateTime  = string.Format("{0}", createTime);
            }
                //设置模型资源，这个不属于功能生成，暂时项目初始化时干这个比较合理
                Data.Beans.t_jobBean jbean = ConfigBean.getBean<Data.Beans.t_jobBean, int>(GetProfession());
            // Model names and sex come from the profession's job config; when no bean exists they
            // keep their previous values.
            if (jbean != null)
            {
                SetResName(jbean.t_model);
                SetTempResName(jbean.t_model_temp);

                m_sex = jbean.t_sex; //性别初始化

            }
            return true;
        }
        public string GetRoleCreateTime()
        {
            return  m_roleCreateTime;
        }
        /// <summary>
        /// Only showid is applied; active and system are read from the param but do not affect the
        /// result. A param of another type logs its type name.
        /// </summary>
        private void _WingsUpDownRole(IParam Param)
        {
            StaticParam.MountWingsUpDownRoleParam param1 = Param as StaticParam.MountWingsUpDownRoleParam;
            if (param1 != null)
            {
                bool active = param1.active;
                string showid = param1.showid;
                int system = param1.system;
                SetWingsId(showid);
            }
            else
            {
                Debuger.Err("_MountWingsUpDownRole 参数异常: ", Param.GetType().FullName);
            }
        }

        public void SetEntityID(int id)
        {
            _SetEntityID(id);
        }

        public int GetLineId()
        {
            return m_lineId;
        }

        public override CEntity.EEntityType GetEntityType()
        {

            return EEntityType.Role;
        }

        /// <summary>
        /// The first call creates the instance through CClassCacheManager; later calls return that
        /// same object until DestoryMe clears it.
        /// </summary>
        public static CRole GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = CClassCacheManager.New<CRole>();
            }

            return m_instance;
        }

        protected override void _OnMapLoaded(IParam p)
        {
            base._OnMapLoaded(p);
            // On map load, a fake loading screen that is still showing is closed.
            if (LuaBrigde.GetInstance().IsLoading())
            {
                LuaBrigde.GetInstance().CloseFakeLoading();
            }
        }

        /// <summary>
        /// If global config 17017 exists and the role already carries the buff whose id is its int
        /// param, nothing happens. Otherwise, including when the config is missing, a
        /// ChuChangActivity is started through the shared idle param pointing at this.
        /// </summary>
        protected void _LoadingEnd(IParam i)
        {
            Data.Beans.t_globalBean t_ChuChangTimeBean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(17017);
            if (t_ChuChangTimeBean != null)
            {
                int t_BuffID = t_ChuChangTimeBean.t_int_param;
                if (GetInstance().GetBuffMgr().GetBuff(t_BuffID) != null)
                    return;
            }

            StaticParam._CIdleCmdParam.entity = this;
            var _Tmp = CClassCacheManager.New<ChuChangActivity>(StaticParam._CIdleCmdParam);
            GetActivityMgr().ExcuteActivity(_Tmp);
        }

        /// <summary>
        /// The event carries the position read back from GetPosition after the base call. The
        /// static param object is shared and overwritten on each call, so a listener that keeps a
        /// reference to it sees later positions.
        /// </summary>
        public override void SetPosition(Vector3 pos)
        {
            base.SetPosition(pos);

            var mPos = GetPosition();
            StaticParam.ChangePostionEventParam.m_postion = mPos;
            Global.g_eventDispatcher.DispatchEvent(EEventID.RolePosChange_Event, StaticParam.ChangePostionEventParam);
        }

        public override void SetViewPosition(Vector3 pos)
        {
            base.SetViewPosition(pos);
            var mPos = GetViewPosition();
            StaticParam.RoleChangeViewPosEventParam.m_postion = mPos;
            Global.g_eventDispatcher.DispatchEvent(EEventID.RolePosForCameraChange_Event, StaticParam.RoleChangeViewPosEventParam);
        }

        /// <summary>
        /// Sends the camera event with an arbitrary point without moving the entity.
        /// </summary>
        public void SetCenterViewPosition(Vector3 pos)
        {
            StaticParam.RoleChangeViewPosEventParam.m_postion = pos;
            Global.g_eventDispatcher.DispatchEvent(EEventID.RolePosForCameraChange_Event, StaticParam.RoleChangeViewPosEventParam);
        }


        /// <summary>
        /// The mount gets the same phantom state only while it is on; a later mount does not pick
        /// it up from here.
        /// </summary>
        public void SetPhantom(bool value)
        {
            m_showObject.SetPhantom(value);
            if (GetMountIsOn())
                m_mount.SetPhantom(value);
        }

        public void DoAfterImage()
        {
            m_showObject.ShowAfterImage();
        }

        public void EndAfterImage()
        {
            m_showObject.EndAfterImage();
        }
        /// <summary>
        /// 停止移动
        /// </summary>
        public override void StopMove(Vector3 pos, Vector3 forward)
        {
            SetPosition(pos);
            SetDirection(forward, 0.1f);
            GetWayPoints().Clear();
            var curAct = GetActivityMgr().GetFirstActivity();
            if (curAct != null)
            {
                if (GetState() == EEntityState.Move || GetState() == EEntityState.Fly)
                {
                    curAct.SetActivityStatus(CActivity.EActivityStatus.Over);
                }
            }
        }
        /// <summary>
        /// Two gates come first: no Attack mark and an empty activity command queue; otherwise the
        /// call is ignored without feedback. CanUse returns the entity to act on, or null when the
        /// skill cannot be used on the current input target.
        /// </summary>
        public override void UseSkill(string skillID, CActivity target = null)
        {
            if (GetMarkMgr().IsNoMark(EMark.Attack) && GetActivityCmdMgr().IsEmpty())
            {
                CSkill mSkill = GetSkillMgr().GetSkill(skillID);

                if (mSkill != null)
                {
                    CEntity selectEntity = mSkill.CanUse(CPlayerInput.GetInstance().GetCurrentTarget());
                    if (selectEntity != null)
                    {
                        Data.Beans.t_skillBean sb = ConfigBean.getBean<Data.Beans.t_skillBean, string>(skillID);
                        if (sb == null)
                        {
                            Debuger.Log("技能bean不存在: " + skillID);
                            return;
                        }

                        // When the role lacks the UseMoveSkill mark, skills whose config has
                        // t_movement 1 are refused silently.
                        if (GetMarkMgr().IsNoMark(EMark.UseMoveSkill) && sb.t_movement == 1)
                        {
                            return;
                        }
                        CActivity useSkillAct;
                        // Dash path: the dash and the skill run as one activity chain and the dash
                        // timer restarts. No range check is needed here, because CanTriggerDash
                        // already required the target to be beyond t_distance.
                        if (CanTriggerDash(sb, selectEntity.GetEntityID()))
                        {
                            CActivity dashAct = _BuildDashActivity(skillID, selectEntity.GetPosition());
                            useSkillAct = _BuildUseSkillActivity(skillID, selectEntity);
                            GetActivityMgr().ExcuteActivity(dashAct, useSkillAct);
                            m_lastTriggerDash = Time.realtimeSinceStartup;
                        }
                        else
                        {
                            if (sb != null)
                            {
                                    //超过距离
                                if (Vector3.Distance(GetPosition(), selectEntity.GetPosition()) > sb.t_distance / 100f + 0.01f)
                                {
                                    return;
                                }
                            }
                            useSkillAct = _BuildUseSkillActivity(skillID, selectEntity);

                            // The base call receives the configured t_skill_id rather than the
                            // skillID argument.
                            base.UseSkill(sb.t_skill_id, useSkillAct);
                        }
                        // Both paths mark the skill used and report success with the configured
                        // skill id.
                        mSkill.SkillUsed();
                        StaticParam.UseSkillSucessEventParam.m_skillId = sb.t_skill_id;
                        GetEventDispatcher().DispatchEvent(EEventID.UseSkillSuccess_Event, StaticParam.UseSkillSucessEventParam);
                    }
                    else
                    {
                        // When the skill itself is ready but no valid target exists, the tip from
                        // language config 103009 is shown and InputInterruptSkill fires; a skill
                        // that is not ready only logs.
                        if (mSkill.Usable())
                        { //可以使用技能时，光目标不对时报目标不对提示

                            var t_tipsDataBean = ConfigBean.getBean<Data.Beans.t_languageBean, int>(103009);
                            if (t_tipsDataBean != null)
                            {
                                LuaBrigde.GetInstance().ShowTip(1, t_tipsDataBean.t_content);
                            }
                            Global.g_eventDispatcher.DispatchEvent(EEventID.InputInterruptSkill, null);
                        }
                        else
                        {
                            Debuger.Log("技能未就绪", skillID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Direction is taken toward the selected entity unless that entity is a CRole, in which
        /// case the current input target is used. If that target is null, the current facing is
        /// kept. selectPos is always the role's own position.
        /// </summary>
        private CActivity _BuildUseSkillActivity(string skillId, CEntity selectEntity)
        {
            CEntity entity = CPlayerInput.GetInstance().GetCurrentTarget();
            if (!(selectEntity is CRole))
            {
                entity = selectEntity;
            }
            Vector3 dir = GetDirection();
            if (entity != null)
            {
                dir = entity.GetPosition() - GetPosition();
            }
            var param = CClassCacheManager.New<StaticParam.CUseSkillActivityParam>(null);
            param.entity = this;
            param.skillID = skillId;
            param.selectId = selectEntity.GetEntityID();
            param.dir = dir;
            param.selectPos = GetPosition();
            param.fromTime = 0;
            var ret = CClassCacheManager.New<CRoleUseSkillActivity>(param);

            // The pooled param returns to the cache right after New, so it must be a fresh object
            // per call rather than a shared static.
            CClassCacheManager.Delete(param);

            return ret;
        }

        private CActivity _BuildDashActivity(string skillID, Vector3 targetPos)
        {
            // Unlike the use-skill param, this writes into the shared StaticParam.dashParam, so
            // each new dash overwrites the previous values.
            StaticParam.dashParam.entity = this;
            StaticParam.dashParam.targetPos = targetPos;
            StaticParam.dashParam.skillId = skillID;

            return CClassCacheManager.New<CRoleDashActivity>(StaticParam.dashParam);
        }


        /// <summary>
        /// Allows a dash only if the skill has t_teleport set, its cooldown has passed, the target
        /// is a CDefender at a distance within the dash window, and every sampled point on the
        /// straight line to it is walkable.
        /// </summary>
        public bool CanTriggerDash(Data.Beans.t_skillBean sb, int selectId)
        {
            if (sb.t_teleport == 0)
            {
                return false;
            }

            // t_teleport_behavior is '+'-separated with at least four fields: field 1 is the extra
            // range and field 3 the cooldown in milliseconds. Non-numeric fields make int.Parse
            // throw.
            var paramArrs = sb.t_teleport_behavior.Split(new char[] { '+' });
            if (paramArrs.Length < 4)
            {
                Debuger.Log("突进参数长度不合理: " + paramArrs.Length);
                return false;
            }
            int coolTime = int.Parse(paramArrs[3]);

            // Elapsed time is converted to milliseconds: a last dash at 10.0 s and a press at 11.2
            // s gives 1200, which fails a 1500 cooldown.
            var pressTime = (Time.realtimeSinceStartup - m_lastTriggerDash) * 1000;
            if (pressTime < coolTime)
            {
                Debuger.Log("突进未冷却: " + pressTime);
                return false;
            }

            CDefender mAim = CEntityManager.GetInstance().GetEntity(selectId) as CDefender;
            if (mAim == null)
            {
                return false;
            }

            CMover mSelf = this as CMover;
            if (mSelf == null)
            {
                return false;
            }

            Vector3 mAimPos = mAim.GetPosition();
            // Distance is scaled by 100 to match t_distance. A dash happens only in the window
            // (t_distance, t_distance + field 1]: with 300 and 500, a target 5 units away (500)
            // qualifies, one 2 units (200) or 9 units (900) away does not.
            float mDisTmp = Vector3.Distance(GetPosition(), mAimPos) * 100;
            if (mDisTmp <= sb.t_distance)
            {
                return false;
            }

            if (int.Parse(paramArrs[1]) + sb.t_distance < mDisTmp)
            {
                return false;
            }

            bool isAllWalkAble = true;
            // The line is sampled at steps of minTile / scaledDistance. With a tile side of 0.5
            // and a scaled distance of 500, the step is 0.001, so 999 points are checked. The loop
            // stops at the first unwalkable tile.
            float processRatio = Mathf.Min(CMapSetting.MapTileSize.x, CMapSetting.MapTileSize.y) / mDisTmp;
            float ratTmp = processRatio;
            Vector3 checkPosTmp = GetPosition();
            while (ratTmp < 1.0f)
            {
                checkPosTmp = Vector3.Lerp(GetPosition(), mAimPos, ratTmp);
                if (!CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(checkPosTmp), 1))
                {
                    isAllWalkAble = false;
                    break;
                }
                ratTmp += processRatio;
            }

            if (isAllWalkAble)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// The EntityDead listener added here is removed in LeaveMap, so the two must stay paired.
        /// Chat room 7 is joined on entry and left on exit.
        /// </summary>
        public override void EnterMap()
        {
            base.EnterMap();
            ToggleCollider(false);
            SetThrouh(true);
            SetPosition(m_pos);
           

            GetEventDispatcher().AddEventListener(EEventID.EntityDead_Event, _OnEntityDead, this);

            GetEventDispatcher().DispatchEvent(EEventID.RoleEnterMap_Event, null);

            YoumeIMManager.GetInstance().JoinChatRoom(7, string.Empty);
        }

        public override void LeaveMap()
        {
            base.LeaveMap();
            isHang = false;
            GetEventDispatcher().RemoveEventListener(EEventID.EntityDead_Event, _OnEntityDead, this);

            GetEventDispatcher().DispatchEvent(EEventID.RoleLeaveMap_Event, null);

            YoumeIMManager.GetInstance().LeaveChatRoom(7);
        }

        /// <summary>
        /// The cast assumes a CRoleLuaInitOverParam. Equipment and fashions are written by
        /// reference before the outline refresh, so the refresh uses them.
        /// </summary>
        private void _OnLuaInitOver(IParam param)
        {
            LuaParam.CRoleLuaInitOverParam roleLuaParam = (LuaParam.CRoleLuaInitOverParam)param;
            roleLuaParam.GetEquip(ref m_showEquip);
            roleLuaParam.GetFashion(ref m_fashions);
            _RefreshOutline();
        }
        private void _OnEntityDead(IParam obj)
        {

            Global.g_eventDispatcher.DispatchEvent(EEventID.RoleDie, null);
        }

        /// <summary>
        /// The skill id is the second element; a non-string there is passed to UseSkill as null.
        /// </summary>
        private void _InputAttack(object[] obj)
        {
            if (obj != null && obj.Length >= 2)
            {
                UseSkill(obj[1] as string);
            }
        }

        /// <summary>
        /// Builds a new param each time, filled from the role's current name, good/evil state,
        /// guild and partner fields.
        /// </summary>
        public override void _CreateHangPointWnd()
        {
            m_wndIsShow = true;

            var _Tmp = new StaticParam.CCreateHangingPointEventParam();

            _Tmp.m_role = this;
            _Tmp.m_name = GetNickname();
            _Tmp.m_goodEvilState = m_goodEvilState;
            _Tmp.m_attackSign = m_attackSign;
            _Tmp.m_isShowHp = CMap.GetInstance().GetIsShowHP();
            _Tmp.m_GuildName = m_guildName;
            _Tmp.m_GuildJob = m_guildJob;
            _Tmp.m_partName = m_partName;

            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Playe, _Tmp);
        }

        public override void _RemoveHangPointWnd()
        {
            base._RemoveHangPointWnd();
            m_wndIsShow = false;
        }

        /// <summary>
        /// Plays only when play is true and the state is Move. Mounted and unmounted use different
        /// config ids (18004/18003 for sound, 10160/10159 for effect). In every other case the
        /// current sound and effect are stopped, so passing true while standing still also stops
        /// them.
        /// </summary>
        public void PlayMoveSound(bool play)
        {

            if (play && GetState() == EEntityState.Move)
            {
                int t_GlobalID = (GetMountIsOn()) ? 18004 : 18003;
                CAudioManager.GetInstance().Stop(m_moveSnd);
                Data.Beans.t_globalBean tsndBean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(t_GlobalID);
                if (tsndBean != null && !string.IsNullOrEmpty(tsndBean.t_string_param))
                {
                    m_moveSnd = CAudioManager.GetInstance().PlayMusic(tsndBean.t_string_param, null, SndTypeMusic.SndTypeEffect);
                }

                int t_GlobalEftID = GetMountIsOn() ? 10160 : 10159;
                GetEffectMgr().RemoveEffect(m_moveEft);
                var eft = StaticParam.AddEffectParam;
                eft.type = EViewEffectEType.Normal;
                eft.effectId = t_GlobalEftID;
                eft.forward = Vector3.forward;
                eft.hasPos = false;
                eft.pos = Vector3.zero;

                m_moveEft = GetEffectMgr().AddEffect(eft);
            }
            else
            {
                CAudioManager.GetInstance().Stop(m_moveSnd);
                GetEffectMgr().RemoveEffect(m_moveEft);
            }
        }

        public void SetHangPointWndState(bool isShow)
        {
            if (m_wndIsShow == isShow) return;

            m_wndIsShow = isShow;
            GetEventDispatcher().DispatchEvent(EEventID.RoleHangPointStateChange, null);
        }

        public bool GetHangPointWndState()
        {
            return m_wndIsShow;
        }

        /// <summary>
        /// The AI updates after the base entity each frame; after FakeDtr the null check skips it.
        /// </summary>
        public override void Update(float dt)
        {
            base.Update(dt);
            if (m_aiMgr != null)
            {
                m_aiMgr.Update(dt);
            }
        }

        /// <summary>
        /// New nodes are joined onto the waypoints starting from the current position, and a
        /// mismatch of the first point is only logged. Activities run even when nodes is null.
        /// </summary>
        public override void StartMove(List<Vector3> nodes, params CActivity[] datas)
        {
            if (nodes != null)
            {
                m_wayPoints.Join(nodes, this.GetPosition());//挂接路径点;
                if (m_wayPoints.GetWayPos()[0] != GetPosition())
                {
                    Debuger.Log("join后的路径点第一个不是当前位置!!");
                }
                Global.g_eventDispatcher.DispatchEvent(EEventID.FindPathList, null);
            }

            GetActivityMgr().ExcuteActivity(datas);
        }

        public CAIManager GetAIManager()
        {
            return m_aiMgr;
        }
        /// <summary>
        /// 初始化所有称号
        /// </summary>
        private void InitTitiels()
        {
            // One inactive entry per configured title, with no pastTime set; InitInstance calls
            // this right after clearing both lists.
            List<Data.Beans.t_titleBean> list = ConfigBean.getAllBean<Data.Beans.t_titleBean>();
            for (int i = 0; i < list.Count; i++)
            {
                TitleData titleData = new TitleData();
                titleData.id = list[i].t_title_id;
                m_inactiveTitles.Add(titleData);
            }
        } 
        /// <summary>
        /// 更改称号数据
        /// </summary>
        /// <param name="id">称号id</param>
        /// <param name="isAdd">添加or删除</param>
        /// <param name="time">时间戳</param>
        public bool ChangeTitisl(int id, bool isAdd, string time)
        {
            // Adding an owned id only refreshes pastTime and returns true. Adding a new id appends
            // it to the active list, removes it from the inactive list if present, and returns
            // false. Removing always appends an inactive entry, even for an id that was not
            // active, and drops the active entry if present; it returns false.
            if (isAdd)//添加称号
            {
                for(int i = 0; i < m_titles.Count; i++)
                {
                    if(m_titles[i].id == id)
                    {
                        m_titles[i].pastTime = time;
                        return true;
                    }
                }
                TitleData titleData = new TitleData();
                titleData.id = id;
                titleData.pastTime = time;
                m_titles.Add(titleData);
                for(int i = 0; i < m_inactiveTitles.Count; i++)
                {
                    if(m_inactiveTitles[i].id == id)
                    {
                        m_inactiveTitles.RemoveAt(i);
                        return false;
                    }
                }
            }
            else//删除称号
            {
                TitleData titleData = new TitleData();
                titleData.id = id;
                m_inactiveTitles.Add(titleData);

                for(int i = 0; i < m_titles.Count; i++)
                {
                    if(m_titles[i].id == id)
                    {
                        m_titles.RemoveAt(i);
                        return false;
                    }
                }
                
            }
            return false;
        }

        public List<TitleData> GetTitiels()
        {
            return m_titles;
        }
        public List<TitleData> GetInactiveTitiels()
        {
            return m_inactiveTitles;
        }
        #region 更改数据
        /// <summary>
        /// Each branch has its own meaning: GOODEVIL, EXP and FIGHTPOWER add a delta, while
        /// TRANSFERLEVEL, LEVEL, CULTIVATION and SKILLEXP set an absolute value. Except for EXP,
        /// the long is cast to int first, so values beyond int range wrap. Other types go to the
        /// base and return without this class's change event.
        /// </summary>
        public float ChangeProperty(EPropertyType propertyType, EPropertyFlag propertyFlag, long valueF)
        {
            float ret = 0;
            float changeValue = valueF;
            int value = (int)valueF;
            //property 传过来的只能是 实际值 ratio类型是另个接口
            if (propertyType == EPropertyType.GOODEVIL)
            {
                _ChangeGoodEvil(value);
                ret = m_goodEvil;
            }
            else if (propertyType == EPropertyType.TRANSFERLEVEL)
            {
                // The delta is taken before the write: transfer level 2 set to 3 reports a change
                // of 1.
                changeValue = value - m_transferLevel;
                _ChangeTransferLevel(value);
                ret = m_transferLevel;
            }
            else if (propertyType == EPropertyType.LEVEL)
            {
                // The delta is taken before SetLevel: level 10 set to 12 reports 2. RoleLevelUp is
                // called only above level 1, while the level-up effect and RoleLevelUp event
                // always fire.
                changeValue = value - m_level;
                SetLevel(value);
                ret = value;
                if (value > 1)
                {
                    calbebex.CALBEBEX.Instance.RoleLevelUp(value);
                }
                LevelUpEffect();
                Global.g_eventDispatcher.DispatchEvent(EEventID.RoleLevelUp, null);
                _OnChangePropertyTips();
            }
            else if (propertyType == EPropertyType.CULTIVATION)
            {
                ret = value;
                m_cultivation = value;
            }
            else if (propertyType == EPropertyType.EXP)
            {
                _ChangeExp(valueF);
                ret = m_currentExp;
            }
            else if (propertyType == EPropertyType.FIGHTPOWER)
            {
                _ChangePower(value);
                ret = m_fightPower;
            }
            else if (propertyType == EPropertyType.SKILLEXP)
            {
                ret = value;
                m_skillExp = value;
            }
            else
            {
                ret = (int)base.ChangeProperty(propertyType, propertyFlag, value);
                return ret;
            }
            _DispatchPropertyChangeEvent(propertyType, ret, changeValue);
            return ret;
        }
        public void _OnChangePropertyTips()
        {
        }


        /// <summary>
        /// Reads the same fields that ChangeProperty writes for these seven types; all other types
        /// come from the base.
        /// </summary>
        public override float GetPropertyWithType(EPropertyType propertyType)
        {
            switch (propertyType)
            {
                case EPropertyType.GOODEVIL:
                    return m_goodEvil;
                case EPropertyType.TRANSFERLEVEL:
                    return m_transferLevel;
                case EPropertyType.LEVEL:
                    return GetLevel();
                case EPropertyType.CULTIVATION:
                    return m_cultivation;
                case EPropertyType.EXP:
                    return m_currentExp;
                case EPropertyType.FIGHTPOWER:
                    return m_fightPower;
                case EPropertyType.SKILLEXP:
                    return m_skillExp;
                default:
                    return base.GetPropertyWithType(propertyType);
            }
        }
        #endregion

        /// <summary>
        /// Money values are cast to int. A gold rise shows a tip with the difference before storing
        /// it, e.g. 100 to 150 shows 50; a drop shows nothing. The currency event fires for every
        /// call, including unknown types.
        /// </summary>
        public void CurrencyChanged(int currencytype, long value)
        {
            if (currencytype == (int)EToken.Money)
            {
                m_money = (int)value;
            }
            else if (currencytype == (int)EToken.Bind_Money)
            {
                m_bindMoney = (int)value;
            }
            else if (currencytype == (int)EToken.Gold)
            {
                if (value - m_gold > 0)
                {
                    CExpAndGoldTips.GetInstance().showTipsNum(CExpAndGoldTips.EFontNumType.Money, value - m_gold, 0, false);
                }
                m_gold = value;
            }
            var _Tmp = CClassCacheManager.New<OneParam>();
            _Tmp.value = currencytype;
            Global.g_eventDispatcher.DispatchEvent(EEventID.PackageCurrencyChanged, _Tmp);
            CClassCacheManager.Delete(_Tmp);
        }

        public int GetMoney()
        {
            return m_money;
        }
        public int GetBindMoney()
        {
            return m_bindMoney;
        }
        public long GetGold()
        {
            return m_gold;
        }
        /// <summary>
        /// These helpers return the delta they were given, not the new total; ChangeProperty reads
        /// the field afterwards.
        /// </summary>
        private int _ChangePower(int value)
        {
            m_fightPower = m_fightPower + value;
            return value;
        }
        private long _ChangeExp(long value)
        {
            m_currentExp += value;
            return value;
        }
        private int _ChangeGoodEvil(int value)
        {
            m_goodEvil = m_goodEvil + value;
            return value;
        }

        private int _ChangeTransferLevel(int value)
        {
            m_transferLevel = value;
            return value;
        }

        public void SetLineId(int id)
        {
            m_lineId = id;
        }
        public void SetPKMode(EPKMode mode)
        {
            m_pkMode = mode;
        }


        public int GetExpToCultivationTimes()
        {
            return m_expToCultivationTimes;
        }
        /// <summary>
        /// 经验兑换修为的次数
        /// </summary>
        /// <param name="num"></param>
        public void SetExpToCultivationTimes(int num)
        {
            m_expToCultivationTimes = num;
        }
        /// <summary>
        /// Deletes and clears the static instance, whichever object this method is called on.
        /// </summary>
        public void DestoryMe()
        {
            if (m_instance != null)
            {
                CClassCacheManager.Delete(m_instance);
                m_instance = null;
            }
        }

        /// <summary>
        /// 获得vip经验
        /// </summary>
        public int GetVipExp()
        {
            return m_vipExp;
        }
        /// <summary>
        /// 设置vip经验
        /// </summary>
        public void SetVipExp(int exp)
        {
            m_vipExp = exp;
        }
        /// <summary>
        /// 获得vip领取状态
        /// </summary>
        /// <returns></returns>
        public int GetVipRewardFlag()
        {
            return m_vipRewardFlag;
        }
        /// <summary>
        /// 设置vip领取状态
        /// </summary>
        public void SetVipRewardFlag(int rewardFlag)
        {
            m_vipRewardFlag = rewardFlag;
        }
       
        /// <summary>
        /// 设置vip到期时间
        /// </summary>
        public void SetVipPastTime(long time)
        {
            m_vipPastTime = time;
        }
        /// <summary>
        /// 获取vip到期时间
        /// </summary>
        public long GetVipPastTime()
        {
            return m_vipPastTime;
        }
        /// <summary>
        /// 设置vip无法升级
        /// </summary>
        public void SetIsLoserVip(bool isLoser)
        {
            m_isLoserVip = isLoser;
        }
        /// <summary>
        /// 获取vip是否可升级
        /// </summary>
        public bool GetIsLoserVip()
        {
            return m_isLoserVip;
        }
        /// <summary>
        /// 获得黑市商品数据
        /// </summary>
        public List<BlackMarketData> GetBlackMarketDatas()
        {
            return m_blackMarketList;
        }
        /// <summary>
        /// 设置月卡领取状态
        /// </summary>
        public void SetMonthCardReceiveState(int id, bool isReceive)
        {
            // Changes only an existing card; an unknown id is ignored.
            for(int i = 0;i< m_monthCardData.Count; i++)
            {
                if(id == m_monthCardData[i].id)
                {
                    m_monthCardData[i].isReceive = isReceive;
                    return;
                }
            }
        }
        /// <summary>
        /// //app登录时处理月卡标识全为false，后面协议返回时替换原来值
        /// </summary>
        public void AddMonthCardReceiveState(int id, bool isReceive)
        {
            // Updates an existing card's flag, or creates one with timer "-1" so that activity
            // states loaded before the card data still have an entry.
            for (int i = 0; i < m_monthCardData.Count; i++)
            {
                if (id == m_monthCardData[i].id)
                {
                    m_monthCardData[i].isReceive = isReceive;
                    return;
                }
            }
            MonthCardData activityData = new MonthCardData();
            activityData.id = id;
            activityData.isReceive = isReceive;
            activityData.timer = "-1";
            m_monthCardData.Add(activityData);
        }
        /// <summary>
        /// 设置月卡
        /// </summary>
        public void SetMonthCard(int id, string time, bool isReceive, bool isAdd)
        {
            // For an existing id, isAdd false removes the card, and isAdd true updates the flag
            // and also the timer when time is non-empty. A missing id is created only when isAdd
            // is true; otherwise nothing changes.
            for (int i = 0; i < m_monthCardData.Count; i++)
            {
                if (id == m_monthCardData[i].id)
                {
                    if (!isAdd)//true添加一条，false减少一条
                    {
                        m_monthCardData.RemoveAt(i);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(time))
                        {
                            m_monthCardData[i].timer = time;
                        }

                        m_monthCardData[i].isReceive = isReceive;
                    }
                    return;
                }
            }
            if (isAdd)
            {
                MonthCardData activityData = new MonthCardData();
                activityData.id = id;
                activityData.timer = time;
                activityData.isReceive = isReceive;
                m_monthCardData.Add(activityData);
            }
        }
        /// <summary>
        /// 获得月卡
        /// </summary>
        public MonthCardData GetMonthCard(int id)
        {
            for(int i = 0; i < m_monthCardData.Count; i++)
            {
                if(id == m_monthCardData[i].id)
                {
                    return m_monthCardData[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取活动领取状态
        /// </summary>
        /// <param name="id">活动领取状态</param>
        public ActivityData GetActiveReceiveStata(int id)
        {
            // Lookups use the reduced remainKey, not the full id from the server.
            if(m_activeReceiveStataMap.ContainsKey(id))
            {
                return m_activeReceiveStataMap[id];
            }
            return null;
        }
        /// <summary>
        /// 设置活动领取状态
        /// </summary>
        /// <param name="id">活动领取状态</param>
        /// <param name="state"></param>
        public void SetActiveReceiveStata(int id, int state)
        {
            // Changes only an existing entry; an unknown id is ignored.
            if (m_activeReceiveStataMap.ContainsKey(id))
            {
                m_activeReceiveStataMap[id].state = state;
            }
        }
        /// <summary>
        /// 删除活动领取状态
        /// </summary>
        public void RemoveActiveReceive(int id)
        {
            if (m_activeReceiveStataMap.ContainsKey(id))
            {
                m_activeReceiveStataMap.Remove(id);
            }
        }
        /// <summary>
        /// Uses the same split as InitInstance: remainKey = (id % 10^11) % 10^8, which fits in int.
        /// The month-card flags are updated for the three card keys regardless of the upper digits.
        /// </summary>
        public void AddActiveReceive(long id, int state)
        {
            long lastKey = id % 100000000000L;
            long remainKey = lastKey % 100000000L;
            if (m_activeReceiveStataMap.ContainsKey((int)remainKey))
            {
                m_activeReceiveStataMap[(int)remainKey].state = state;
                m_activeReceiveStataMap[(int)remainKey].key = id.ToString();
            }
            else
            {
                ActivityData activityData = new ActivityData();
                activityData.state = state;
                activityData.key = id.ToString();
                m_activeReceiveStataMap.Add((int)remainKey, activityData);
            }
            if (remainKey == 90000201L)
            {
                AddMonthCardReceiveState(1, state == 3);
            }
            else if (remainKey == 90000202L)
            {
                AddMonthCardReceiveState(2, state == 3);
            }
            else if (remainKey == 90000203L)
            {
                AddMonthCardReceiveState(3, state == 3);
            }
        }
        /// <summary>
        /// 设置黑市商品购买状态
        /// </summary>
        public void SetBlackMarketData(int id,bool isBuy)
        {
            // Sets the first entry with the id; an id not in the list is logged as an error.
            for(int i = 0; i < m_blackMarketList.Count; i++)
            {
                if(m_blackMarketList[i].id == id)
                {
                    m_blackMarketList[i].isBuy = isBuy;
                    return;
                }
            }
            Debuger.Err("改变的黑市商品不存在", id);
        }
        /// <summary>
        /// 刷新黑市商品
        /// </summary>
        public void RefreshBlackMarketData(int[] ids)
        {
            // Replaces the whole list; every item starts unbought, gets vipLimit from config when
            // a bean exists, and the list is re-sorted.
            m_blackMarketList.Clear();
            for (int i = 0; i < ids.Length; i++)
            {
                BlackMarketData blackMarketData = new BlackMarketData();
                blackMarketData.id = ids[i];
                blackMarketData.isBuy = false;
                Data.Beans.t_black_shopBean tBlacketBean = ConfigBean.getBean<Data.Beans.t_black_shopBean, int>(blackMarketData.id);
                if(tBlacketBean != null)
                {
                    blackMarketData.vipLimit = tBlacketBean.t_vip_limit;
                }
                m_blackMarketList.Add(blackMarketData);
            }
            BlackMarketSort();
        }
        /// <summary>
        /// Ascending by vipLimit; List.Sort is not stable, so items with equal limits may change
        /// order.
        /// </summary>
        private void BlackMarketSort()
        {
            m_blackMarketList.Sort(delegate (BlackMarketData a, BlackMarketData b)
            {
                return a.vipLimit - b.vipLimit;
            });
        }
        /// <summary>
        /// Dead or non-defender entities are rejected first. Pets qualify only when owned by this
        /// entity, monsters only when they share its camp, and roles always. The CRole check is the
        /// only case above the final false, so a CPlayer that is not a CRole gets no buffs.
        /// </summary>
        public override bool BuffAble(CEntity entity)
        {
            CDefender mDefender = entity as CDefender;
            if (mDefender == null || mDefender.IsDead())
            {
                return false;
            }

            if (entity is CPet)
            {
                return (entity as CPet).GetPlayerId() == GetEntityID();
            }

            if (entity is CMonster)
            {
                return (entity as CDefender).GetCompId() == GetCompId();
            }

            if (entity is CEscort)
            {
                return false;
            }

            if (entity is CNPC)
            {
                return false;
            }

            if (entity is CRole)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks run in order. CRole is tested before CPlayer because CRole extends CPlayer;
        /// swapping them would let the PK rules apply to roles.
        /// </summary>
        public override bool DebuffAble(CEntity entity)
        {
            CDefender mDefender = entity as CDefender;
            if (mDefender == null || mDefender.IsDead())
            {
                return false;
            }

            if (entity is CPet)
            {
                return false;
            }

            if (entity is CMonster)
            {
                return mDefender.GetCompId() != GetCompId();
            }

            if (entity is CEscort)
            {
                // An escort is judged by its owner when that owner is loaded; otherwise PEACE mode
                // refuses and every other mode allows.
                int ownerId = (entity as CEscort).GetOwnerId();
                CEntity charEntity = CEntityManager.GetInstance().GetEntity(ownerId);
                if (charEntity != null)
                {
                    return DebuffAble(charEntity);
                }
                else if (m_pkMode == EPKMode.PEACE)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            if (entity is CNPC)
            {
                return false;
            }

            if (entity is CRole)
            {
                return false;
            }

            if (entity is CPlayer)
            {
                var _MapConfig = ConfigBean.getBean<Data.Beans.t_mapBean, int>(CMap.GetInstance().GetMapID());
                // Level protection: if the target's level is at most own level minus global config
                // 16526, and the map's t_level_protection is 0, the target cannot be hit. E.g. own
                // 60, param 20, target 40 is protected on such a map.
                if ((entity as CPlayer).GetLevel() <= GetLevel() - ConfigBean.getBean<Data.Beans.t_globalBean, int>(16526).t_int_param &&//等级相差
                    _MapConfig.t_level_protection == 0)//受地图保护
                {
                   
                        return false;
                   
                }
                // PEACE hits only flagged targets outside the team. TEAM hits non-members, UNION
                // hits other guilds, and CAMP hits other camps; a guild of "-1" or a camp of -1
                // matches nobody. FORCE hits flagged targets, otherwise anyone outside both guild
                // and team. GOODEVIL hits flagged targets or those with a state above CIVILIAN.
                switch (m_pkMode)
                {
                    case EPKMode.PEACE:
                        if (LuaBrigde.GetInstance().CallLua<bool>("EntityIsInTeam", (entity as CPlayer).GetRoleId()))
                        {
                            return false;
                        }

                        if ((entity as CPlayer).GetAttackSign())
                            return true;
                        else
                            return false;
                    case EPKMode.TEAM:
                        //组队用
                        if (LuaBrigde.GetInstance().CallLua<bool>("EntityIsInTeam", (entity as CPlayer).GetRoleId()))
                            return false;
                        else
                            return true;
                    case EPKMode.UNION:
                        //公会用
                        string gName = LuaBrigde.GetInstance().CallLua<string>("GetRoleGuildId");
                        if (gName != "-1" && gName == (entity as CPlayer).GetPlayerGuildId())
                            return false;
                        else
                            return true;
                    case EPKMode.CAMP:
                        long camp = GetCompId();
                        if (camp != -1 && camp == (entity as CPlayer).GetCompId())
                            return false;
                        else
                            return true;
                    case EPKMode.EVERYBODY:
                        return true;
                    case EPKMode.GOODEVIL:
                        if ((entity as CPlayer).GetAttackSign() || (entity as CPlayer).GetGoodEvilState() > CPlayer.EGoodEvilState.CIVILIAN)
                        {
                            return true;
                        }
                        else
                            return false;
                    case EPKMode.FORCE:
                        if ((entity as CPlayer).GetAttackSign())
                            return true;
                        string gn = LuaBrigde.GetInstance().CallLua<string>("GetRoleGuildId");
                        if (gn != "-1" && gn == (entity as CPlayer).GetPlayerGuildId())
                            return false;
                        if (LuaBrigde.GetInstance().CallLua<bool>("EntityIsInTeam", (entity as CPlayer).GetRoleId()))
                            return false;
                        return true;
                    default:
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Guild name and server fields come from Lua. A level of 0 or below is reported as 1.
        /// createTime overrides the stored creation time only when non-empty.
        /// </summary>
        public void SetGameRoleInfo(bool isCreateRole, int type, string createTime="")
        {
            GameRoleInfo gameRoleInfo = new GameRoleInfo();
            gameRoleInfo.partyName = LuaBrigde.GetInstance().CallLua<string>("GetRoleGuildName");
            gameRoleInfo.serverID = LuaBrigde.GetInstance().CallLua<string>("GetServerId");
            gameRoleInfo.serverName = LuaBrigde.GetInstance().CallLua<string>("GetServerName");
            gameRoleInfo.vipLevel = string.Format("{0}", m_vipLevel);
            gameRoleInfo.gameRoleLevel = string.Format("{0}", m_level <= 0 ? 1 : m_level);
            gameRoleInfo.gameRoleBalance = string.Format("{0}", m_money);
            gameRoleInfo.gameRoleID = m_roleId;
            gameRoleInfo.gameRoleName = m_name;
            if (string.IsNullOrEmpty(createTime))
            {
                gameRoleInfo.roleCreateTime = m_roleCreateTime; //秒
            }
            else
            {
                gameRoleInfo.roleCreateTime = createTime; //秒
            }
            gameRoleInfo.type = type.ToString();
            SDKManager.Singleton.UpdateRoleInfo(gameRoleInfo, isCreateRole);
        }
		/// <summary>
        /// 设置合服状态
        /// </summary>
        public void SetMergeState(int merge)
        {
            m_merge = merge;
        }
		/// <summary>
        /// 是否合服中
        /// </summary>
        public int GetMergeState()
        {
            return m_merge;
        }
        /// <summary>
        /// 是否在世界场景中
        /// </summary>
        /// <returns></returns>
        public bool isInWorld()
        {
            return m_isInWorld;
        }
        /// <summary>
        /// 进入世界场景中
        /// </summary>
        /// <param name="inWorld"></param>
        public void setInWorld(bool inWorld)
        {
            m_isInWorld = inWorld;
        }

        /// <summary>
        /// 设置战斗技能（含普攻）
        /// </summary>
        /// <param name="skills"></param>
        public void SetOrderdSkills(string[] skills, string[] normalSkills)
        {
            // Skill order is reversed on store, e.g. ["a","b","c"] becomes ["c","b","a"], and
            // SkillUpDate_Event fires. Normal skills keep their order and fire no event. A null
            // array leaves the matching list as it is.
            if (skills != null)
            {
                skillList.Clear();
                skillList.AddRange(skills);
                //skills从尾部加起，前端要从头部加起
                skillList.Reverse();
                GetEventDispatcher().DispatchEvent(EEventID.SkillUpDate_Event, null);
            }

            if (normalSkills != null)
            {
                normalSkillList.Clear();
                normalSkillList.AddRange(normalSkills);
            }
        }
        /// <summary>
        /// 获取自动战斗技能
        /// </summary>
        /// <returns></returns>
        public List<string> SkillList()
        {
            return skillList;
        }
        public List<string> NormalSkillList()
        {
            return normalSkillList;
        }
        private int m_worldId = -1;//世界服务器ID

        public void SetWorldId(int id)
        {
            m_worldId =id;
        }
        public int GetWorldId()
        {
            return m_worldId;
        }
      

        private int m_weddingChangeEntityId = -1;//婚宴中变身的实体ID
        private int m_weddingHideEntityId = -1;//婚宴中隐藏的实体ID
        public void SetIsWedding(bool value)
        {
            m_isWedding =value;
        }

        public bool GetIsWedding()
        {
            return m_isWedding;
        }
        public void SetWeddingChangeEntityId(int entityId)
        {
            m_weddingChangeEntityId =entityId;
        }
        public int GetWeddingChangeEntityId()
        {
            return m_weddingChangeEntityId;
        }

        public void SetWeddingHideEntityId(int entityId)
        {
            m_weddingHideEntityId = entityId;
        }
        public int GetWeddingHideEntityId()
        {
            return m_weddingHideEntityId;
        }

        /// <summary>
        /// Clears both wedding ids only when both are set; if just one is set, both keep their
        /// values.
        /// </summary>
        public void ResetWeedingEntityId()
        {
            if (m_weddingChangeEntityId !=-1 && m_weddingHideEntityId !=-1)
            {
                m_weddingHideEntityId = -1;
                m_weddingChangeEntityId = -1;
            }
        }
        protected override void _OnModelLoaded(CGo go)
        {
            base._OnModelLoaded(go);
        }
        public void ClearMark()
        {
            GetMarkMgr().Clear();
        }
    }
}
