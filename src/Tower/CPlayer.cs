/*
 * Client-side player entity: it extends the attacker with a player's look and social state,
 * covering equipment and fashion dress models, mount, wings, growth-system skins, nickname, guild
 * and combat flags. InitInstance fills that state from the shared binary stream. EnterMap
 * subscribes to entity and global events and builds the look through _RefreshOutline, _RideOn and
 * WingsOn; LeaveMap unsubscribes and tears the same pieces down. Setters and event handlers change
 * an id and then re-run the matching display step, often as _RideDown followed by _RideOn so the
 * body is parented onto a freshly loaded mount. Mounting plays a timed arc driven from Update, and
 * timers handle delayed re-mounting and leaving fight mode, while m_changeModeState blocks
 * outline, wing and mount display during a transformed model.
 */
using System;
using System.Collections.Generic;
using Tower;
using Data;
using Data.Beans;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Linq;

namespace Tower
{
    /// <summary>
    /// Adds appearance layers on top of the base entity's show object. Those layers are hang-point
    /// dress models, a mount that the body is parented under, wings, and one model per growth
    /// system.
    /// </summary>
    public class CPlayer : CAttacker
    {
        /// <summary>
        /// InitInstance only ever stores BEELZEBUB or CIVILIAN here, derived from the attack sign;
        /// SetGoodEvilState can store any cast integer, including ones outside this enum.
        /// </summary>
        public enum EGoodEvilState
        {
            HERO            = 0,
            PALADIN         = 1,
            CIVILIAN        = 2,
            THUG            = 3,
            BEELZEBUB       = 4,  //混混
        }
        
        /// <summary>
        /// The numeric values are used directly as dictionary keys. _InitGrowthSystemMap creates
        /// one entry per value from 4 to 7, so a new member must stay inside that range or the loop
        /// bounds must move with it.
        /// </summary>
        public enum EGrowthSytem
        {
            SORCERY_WEAPON  = 4,  //法宝
            MAGIC_WEAPON    = 5,  //圣（魔）器
            CLOAK           = 6,  //披风
            ActivitySkin    = 7,  //活动皮肤
        }

        public enum EPKMode
        {
            PEACE   = 1,    //和平模式
            TEAM    = 2,    //组队模式
            GOODEVIL= 3,    //善恶模式
            UNION   = 4,    //帮会模式
            EVERYBODY= 5,   //全体模式
            CAMP    = 6,    //阵营模式
            SERVER  = 7,    //区服模式
            FORCE   = 8,    //传奇模式
        }

        /// <summary>
        /// One model attached at a named hang point on the player's show object; ptPoint keeps the
        /// matching entry from the dress's non-fight point list.
        /// </summary>
        public class CDressInfo : IClassCache
        {
            public string ptPoint;
            public string name;
            public CEntityGo go;
            
            public CDressInfo()
            {

            }

            /// <summary>
            /// Unloads and returns the attached model, then returns this record to the class cache.
            /// It does not touch m_dressGos, so callers remove the dictionary key themselves right
            /// after calling it.
            /// </summary>
            public void Delete()
            {
                if (go != null)
                {
                    go.Unload(true);
                    CClassCacheManager.Delete(go);
                    go = null;
                }
                CClassCacheManager.Delete(this);
            }
        }

        /// <summary>
        /// showId -1 means no look is selected. is_show is kept separately so a look can stay
        /// remembered while hidden, as happens to the activity skin while mounted.
        /// </summary>
        public class PlayerShowIdData
        {
            public bool is_show         = false;
            public int showId           = -1;
            public int systemId         = -1;
        }

        /// <summary>
        /// Set to PEACE in the constructor and FakeCtr; GetPKMode returns it.
        /// </summary>
        protected EPKMode m_pkMode = EPKMode.PEACE;
        protected EGoodEvilState m_goodEvilState;
        protected CEntityGo m_mount;
        protected CEntityGo m_wings;
        protected CEntityGo m_magic;
        /// <summary>
        /// Keyed by hang-point name. _RefreshOutline rebuilds it each pass and reuses an entry only
        /// when the same model is already attached at that point.
        /// </summary>
        protected Dictionary<string, CDressInfo> m_dressGos;
        protected int m_profession;
        protected int m_mountId;
        protected bool m_mountIsOn;
        protected bool m_wingsShowing;
        protected string m_wingsId;
        protected int m_title;
        protected int m_hangPointWndID;
        protected string m_roleId;
        protected List<string> m_normalSkillList;
        protected int m_petId;//主角专用
        protected bool m_fightMode;
        protected ulong m_fightModeTimerId;
        /// <summary>
        /// Non-zero while a delayed automatic re-mount is pending; RideOn and _RideDown cancel the
        /// old timer before scheduling a new one so only one runs.
        /// </summary>
        private  ulong m_delayRideOnTimerId;
        protected int m_newPlayerLevel;
        protected bool m_HasOwnBoss;
        protected string m_guildId;
        protected string m_guildName;
        protected int m_guildJob;
        protected int m_vipLevel;
        protected int m_magicShowId;
        protected bool m_magicShowing;
        protected int m_sex;
        protected bool m_changeModeState;
        protected bool m_weddingState;
        protected int m_beautyId;
        protected string m_partName;

        //是否隐藏国家头部血条
        private bool m_isHideHangPoint;

        /// <summary>
        /// Indexed by equipment show position; InitInstance and _ChangeShowequip write into it by
        /// the position they receive.
        /// </summary>
        protected int[] m_showEquip     = new int[12];//玩家装备显示
        /// <summary>
        /// Indexed by fashion slot; _ChangeShowequip maps event positions 100–199 onto it by
        /// subtracting 100.
        /// </summary>
        protected int[] m_fashions      = new int[16];//翅膀，披风，称号等

        /// <summary>
        /// The nickname part after the first '.' segment, used by GetNickname when the merge state
        /// is not Unmerged.
        /// </summary>
        protected string m_mergeName    = string.Empty;//去服名

        //需要保持显示状态的成长系统ID
        protected Dictionary<int, PlayerShowIdData> m_systemShowIdMap = new Dictionary<int, PlayerShowIdData>();
        /// <summary>
        /// One reusable model per growth system, created once in the constructor and loaded or
        /// unloaded by MagicOn and MagicDown.
        /// </summary>
        protected Dictionary<int, CEntityGo> m_systemShowGo = new Dictionary<int, CEntityGo>();
        /// <summary>
        /// True once MagicOn has accepted a system's current look, false after MagicDown.
        /// _RefreshOutline reads the MAGIC_WEAPON flag to decide whether that skin replaces the
        /// default dress.
        /// </summary>
        protected Dictionary<int, bool> m_systemIsShowing = new Dictionary<int, bool>();

        /// <summary>
        /// Scratch list of hang points filled during one _RefreshOutline pass. Default dress skips
        /// points already in it, and dress models at points not in it are removed at the end.
        /// </summary>
        private List<string> m_hasEquipList = new List<string>();
        /// <summary>
        /// Keys collected before deletion, so m_dressGos is not modified while its keys are being
        /// enumerated.
        /// </summary>
        private List<string> m_equipRemoveList = new List<string>();

        /// <summary>
        /// Resource names registered as constant by PreloadSkillEffect, kept so the next call can
        /// release them first.
        /// </summary>
        private List<string> m_skillEftList = new List<string>();

        /// <summary>
        /// The cached models and the growth maps are created here once, not in FakeCtr, so they
        /// survive FakeCtr/FakeDtr cycles and are reused.
        /// </summary>
        public CPlayer()
        {
            m_goodEvilState = EGoodEvilState.CIVILIAN;
            m_pkMode        = EPKMode.PEACE;
            m_mount         = CClassCacheManager.New<CEntityGo>();
            m_wings         = CClassCacheManager.New<CEntityGo>();
            m_magic         = CClassCacheManager.New<CEntityGo>();
            m_normalSkillList = new List<string>();
            m_dressGos      = new Dictionary<string, CDressInfo>();
            m_HasOwnBoss    = false;
            m_guildId       = "-1";
            m_guildName     = string.Empty;
            m_guildJob      = (int)EGuildJob.EGuild_Other;
            m_magicShowId   = -1;
            _InitGrowthSystemMap();
        }
        
        /// <summary>
        /// 攻击标识
        /// 该玩家是否能被攻击     (可以攻击标记    与可是被攻击不是同一个标记)
        /// true: 可攻击可被攻击         可被攻击的不能攻击   同屏不能选中           可被攻击的选中蓝色/带可攻击的不能选中
        /// false:不可攻击且不可被攻击;  可以攻击的不可被选中 同屏能选中红色/如果是可被攻击的选中红色(不能攻击)  可以攻击的可选中红色
        /// </summary>
        public bool m_attackSign { get; protected set; } 

        //坐骑是否上身
        public bool PlayermountIsOn
        {
            get { return m_mountIsOn; }
        }

        //当前境界
        public int RealmId { get; protected set; }

        /// <summary>
        /// Static, so one ride duration in seconds is shared by every player. It stays -1 until
        /// _OnRideAnimateEnd first reads it from global config.
        /// </summary>
        private static float m_rideTotalTime = -1;

        /// <summary>
        /// Adds the keys 4 to 7 to all three growth dictionaries. Calling it twice would throw on
        /// duplicate keys, which is why only the constructor calls it.
        /// </summary>
        private void _InitGrowthSystemMap()
        {
            for (int i = (int)EGrowthSytem.SORCERY_WEAPON; i <= (int)EGrowthSytem.ActivitySkin; i++)
            {
                PlayerShowIdData psg = new PlayerShowIdData();
                m_systemShowIdMap.Add(i, psg);
                m_systemShowGo.Add(i, CClassCacheManager.New<CEntityGo>());
                m_systemIsShowing.Add(i, false);
            }
        }

        /// <summary>
        /// Resets this class's fields to their defaults after the base reset. The growth-system
        /// show ids are not reset here; InitInstance overwrites three of them.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_profession        = 0;
            m_mountId           = 0;
            m_mountIsOn         = false;
            m_wingsShowing      = false;
            m_magicShowing      = false;
            m_wingsId           = null;
            m_title             = -1;
            m_hangPointWndID    = -1;
            m_roleId            = string.Empty;
            m_normalSkillList.Clear();
            m_pkMode            = EPKMode.PEACE;
            m_petId             = -1;
            m_fightMode         = false;
            m_vipLevel          = 0;
            // Threshold read from global config; IsNewPlayer compares the current level against
            // it.
            m_newPlayerLevel    = ConfigBean.getBean<t_globalBean, int>((int)Global.EGlobal.NewPlayerLevel).t_int_param;
            m_HasOwnBoss        = false;
            m_fightModeTimerId  = 0;
            m_delayRideOnTimerId= 0;
            m_magicShowId       = -1;
            m_sex               = -1;

            m_isHideHangPoint = false;
        }

        /// <summary>
        /// Zeroes every equipment and fashion slot, so a stale look cannot reappear. It also
        /// removes all listeners this object registered on the entity dispatcher.
        /// </summary>
        public override void FakeDtr()
        {
            base.FakeDtr();
            m_dressGos.Clear();
            for (int i = 0; i < m_showEquip.Length; i++)
                m_showEquip[i] = 0;
            for (int i = 0; i < m_fashions.Length; i++)
                m_fashions[i] = 0;
            // Listeners registered on Global.g_eventDispatcher are removed in LeaveMap instead.
            GetEventDispatcher().RemoveEventListenerOfObj(this);
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);
        }

        //在isShowMode改变前先初始化entity装备 wings等属性
        public override bool InitInstance(object data)
        {
            // The reads below consume the shared BinaryStreamReader in a fixed order that must
            // match the sender's layout exactly. Adding, removing or reordering a single read
            // shifts every field that follows.
            base.InitInstance(data);
            m_weddingState  = false;
            m_changeModeState = false;

            // Profession, mount id, a mounted flag byte (1 means mounted), the wings id string and
            // the name come first.
            m_profession            = BinaryStreamReader.Singleton.ReadInt32();
            m_mountId               = BinaryStreamReader.Singleton.ReadInt32();
            m_mountIsOn             = (BinaryStreamReader.Singleton.ReadByte() == 1);
            m_wingsId               = BinaryStreamReader.Singleton.ReadString();
            m_name                  = BinaryStreamReader.Singleton.ReadString();
            SetNickname(m_name);
            // This value is still read to keep the stream aligned, but the attack sign read next
            // replaces it.
            m_goodEvilState         = (EGoodEvilState)BinaryStreamReader.Singleton.ReadInt32();
            m_roleId                = BinaryStreamReader.Singleton.ReadString();

            //修改成服务端以及协议相同的字段
            m_attackSign = BinaryStreamReader.Singleton.ReadInt32() == 1;
            // For example, an attack sign of 1 gives BEELZEBUB and any other value gives CIVILIAN.
            m_goodEvilState = m_attackSign ? EGoodEvilState.BEELZEBUB : EGoodEvilState.CIVILIAN;

            m_transferLevel = (int)BinaryStreamReader.Singleton.ReadInt16();
            m_HasOwnBoss            = (BinaryStreamReader.Singleton.ReadInt16() == 1);
            // The guild id is sent as a 64-bit integer and kept as its decimal string, so a guild
            // id of 0 becomes "0".
            m_guildId               = BinaryStreamReader.Singleton.ReadInt64().ToString();
            m_guildName             = BinaryStreamReader.Singleton.ReadString();
            m_title                 = BinaryStreamReader.Singleton.ReadInt32();
            m_petId                 = BinaryStreamReader.Singleton.ReadInt32();
            m_vipLevel              = BinaryStreamReader.Singleton.ReadInt32();
            m_guildJob              = BinaryStreamReader.Singleton.ReadInt32();
            m_fightPower            = BinaryStreamReader.Singleton.ReadInt32();
            // Only three growth ids are in the stream, in the order sorcery weapon, magic weapon,
            // then activity skin; the CLOAK entry keeps its current values.
            m_systemShowIdMap[(int)EGrowthSytem.SORCERY_WEAPON].showId  = BinaryStreamReader.Singleton.ReadInt32();//法宝id
            m_systemShowIdMap[(int)EGrowthSytem.MAGIC_WEAPON].showId    = BinaryStreamReader.Singleton.ReadInt32();       //圣器id
            m_systemShowIdMap[(int)EGrowthSytem.ActivitySkin].showId    = BinaryStreamReader.Singleton.ReadInt32();   //活动皮肤id
            m_beautyId = BinaryStreamReader.Singleton.ReadInt32();//女武神id
            RealmId = BinaryStreamReader.Singleton.ReadInt32();//当前境界
            m_partName              = BinaryStreamReader.Singleton.ReadString();
            // Links an already-spawned beauty entity back to this player. If the beauty arrives
            // later, this link is skipped here.
            ValkyrieBeauty valk = (CEntityManager.GetInstance().GetEntity(m_beautyId) as ValkyrieBeauty);
            if (valk != null)
            {
                valk.SetMasterID(GetEntityID());
            }            

            // Sets is_show from each showId before the mounted rule below overrides it, so the
            // order of these two steps matters.
            SavePlaySystemShowId();//如果showId == -1 is_Show = false。
            // A mounted player starts with the activity skin hidden. _RideDown shows it again only
            // when its id lies in 1200–1299.
            if (m_mountIsOn)
            {
                m_systemShowIdMap[(int)EGrowthSytem.ActivitySkin].is_show = false;
            }

            //位置 + 装备类型
            int n = (int)BinaryStreamReader.Singleton.ReadInt16();
            // Equipment arrives as a 16-bit count followed by that many (show position, equipment
            // id) pairs. A count of 0 leaves every slot as FakeDtr cleared it.
            for (int i = 0; i < n; i++)
            {
                int showpos = BinaryStreamReader.Singleton.ReadInt32();
                int equipId = BinaryStreamReader.Singleton.ReadInt32();
                m_showEquip[showpos] = equipId;
            }

            // Fashions use the same shape: a 16-bit count followed by pairs of slot index and id.
            int m = (int)BinaryStreamReader.Singleton.ReadInt16();
            for (int i = 0; i < m; i++)
            {
                int outId = BinaryStreamReader.Singleton.ReadInt32();
                int posId = BinaryStreamReader.Singleton.ReadInt32();
                m_fashions[outId] = posId;//主动带值
            }

            // Model, placeholder model, effect and sex all come from the job config row for the
            // profession just read. If that row is missing, these keep their previous values.
            t_jobBean bean = ConfigBean.getBean<t_jobBean, int>(GetProfession());
            if (bean != null)
            {
                SetEffectID(bean.t_effect);
                SetResName(bean.t_model);
                SetTempResName(bean.t_model_temp);
                m_sex = bean.t_sex;
            }

            return true;
        }


        /// <summary>
        /// Marks every growth system visible exactly when it has an id. An id of 0 or -2 still
        /// counts as visible here, although MagicOn refuses to show it.
        /// </summary>
        public void SavePlaySystemShowId()
        {
            foreach (KeyValuePair<int, PlayerShowIdData> item in m_systemShowIdMap)
            {
                item.Value.is_show = !(item.Value.showId == -1);
            }
        }

        /// <summary>
        /// ista收到协议的时候调用
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="systemId"></param>
        /// <param name="showId"></param>
        public void SetWingsAndGrowthMode(int entityId, int systemId, string showId)
        {
            // A showId string that does not parse leaves systemShowId at 0, which SetMagicId
            // treats as hide.
            Debug.Log("===============> 成长系统外形改变" + entityId + " * " +systemId+" * "+showId);
            int systemShowId = -1;
            // For example, "1250" parses to 1250; "abc" fails and gives 0.
            int.TryParse(showId, out systemShowId);
            // A mounted player shows no activity skin in 1200-1299. The new id is stored, and
            // passing -1 to SetMagicId only clears is_show, so _RideDown shows it later.
            if(m_mountIsOn && systemId == (int)EGrowthSytem.ActivitySkin && systemShowId>1200 && systemShowId<1300)  // 活动形象数据列表1200-1299
            {
                m_systemShowIdMap[systemId].is_show = false;
                m_systemShowIdMap[systemId].showId = systemShowId;
                systemShowId = -1;

            }
            // Only the entity this handler is attached to applies the change. The mounted
            // activity-skin bookkeeping above runs before this check.
            if (entityId == GetEntityID())
            {
                // System 3 carries the wings id as a raw string and goes to SetWingsId, bypassing
                // the growth-system dictionaries.
                if (systemId == 3) //披风
                {
                    SetWingsId(showId);
                    return;
                }

                // For example, system 5 with id 2001 sets MAGIC_WEAPON to show 2001, reloads its
                // model and then refreshes the dress outline.
                SetMagicId(systemId, systemShowId);    //法宝,圣器,活动皮肤,
            }
        }

        /// <summary>
        /// 翅膀升级
        /// </summary>
        /// <param name="Param"></param>
        private void _WingsAndGrowthModelUpDown(IParam Param)
        {
            // The cast fails with an exception if the event carries another parameter type.
            StaticParam.CMountWingsUpDownEventParam eventParam = (StaticParam.CMountWingsUpDownEventParam)Param;
            int entityId = eventParam.m_entityId;
            // An entity id of -1 stands for the local role, so the change applies only if this
            // object is the role.
            if (entityId == -1)
                entityId = CRole.GetInstance().GetEntityID();
            int system = eventParam.m_system;
            string showId = eventParam.m_showId;
            SetWingsAndGrowthMode(entityId, system, showId);
        }

        public string GetRoleId()
        {
            return m_roleId;
        }

        public int GetSex()
        {
            return m_sex;
        }

        /// <summary>
        /// 换装
        /// </summary>
        /// <param name="par"></param>
        private void _ChangeShowequip(IParam par)
        {
            // Event positions 0–99 address equipment slots and 100–199 address fashion slots; for
            // example, 103 writes m_fashions[3]. Any other position only logs an error.
            LuaParam.CPlayerChangeEquipParam para = (LuaParam.CPlayerChangeEquipParam)par;
            int pos = para.pos;
            int modId = para.modId;
            if (pos >= 0 && pos < 100)
            {
                m_showEquip[pos] = modId;
                _RefreshOutline(null);
            }
            else if (pos >= 100 && pos < 200)
            {
                m_fashions[pos - 100] = modId;
                _RefreshOutline(null);
            }
            else
            {
                Debuger.Err("CPlayer.log 同屏场景装备修改异常:", pos, modId);
            }
        }

        /// <summary>
        /// Returns -1 for positions outside 0–199. For positions 100–199 it reads m_fashions at pos
        /// minus 100.
        /// </summary>
        public int GetFashionId(int pos)
        { 
            int result = -1;
            if (pos >= 0 && pos < 100)
            {
                result = m_fashions[pos];
                return result;
            }
            if (pos >= 100 && pos < 200)
            {
                result = m_fashions[pos - 100];
                return result;
            }

            return result;
        }

        /// <summary>
        /// 设置boss归属状态
        /// </summary>
        public void SetHasBoss(bool has)
        {
            // Dispatches AddBossOwner or RemoveBossOwner on every call, even when the flag did not
            // change.
            m_HasOwnBoss = has;
            if (m_HasOwnBoss) GetEventDispatcher().DispatchEvent(EEventID.AddBossOwner, null);
            else GetEventDispatcher().DispatchEvent(EEventID.RemoveBossOwner, null);
        }

        /// <summary>
        /// 获取boss归属状态
        /// </summary>
        public bool GetHasOwnBoss()
        {
            return m_HasOwnBoss;
        }

        /// <summary>
        /// When the merge state is not Unmerged, this returns the name that SetNickname stripped of
        /// its leading segment.
        /// </summary>
        public string GetNickname()
        {
            if (CRole.GetInstance().GetMergeState() == (int)Global.EMergeState.Unmerged)
            {
                return m_name;
            }
            else
            {
                return m_mergeName;
            }
        }

        /// <summary>
        /// Only recomputes m_mergeName while the merge state is Merged. Set the merge state before
        /// the name, or the stored merge name stays stale.
        /// </summary>
        public void SetNickname(string nickname)
        {
            m_name = nickname;

            if (CRole.GetInstance().GetMergeState() == (int)Global.EMergeState.Merged)
            {
                // Every segment after the first is concatenated without the dots. "s1.Hero" gives
                // "Hero", "a.b.c" gives "bc", and a name with no dot is used unchanged.
                string[] nickspl = m_name.Split('.');
                if (nickspl.Length > 1)
                {
                    m_mergeName = string.Empty;
                    for (int i = 1; i < nickspl.Length; i++)
                    {
                        m_mergeName += nickspl[i];
                    }                    
                }
                else
                {
                    m_mergeName = m_name;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole dress look from equipment slots, fashion slots and the job's default
        /// dress, in that order. It swaps the body model when a dress has no hang points, attaches
        /// hang-point models otherwise, drops models no longer used, falls back to the job model,
        /// then re-applies growth-system models. Later sources override earlier ones at the same
        /// body or point, except default dress, which never replaces them.
        /// </summary>
        protected virtual void _RefreshOutline(IParam param = null)
        {
            // Transformed models keep their look until ChangeModel reverts and calls this again.
            if(m_changeModeState)
                return;
            // An entity not registered in the manager has nothing to attach to, so the look is
            // left untouched.
            if(CEntityManager.GetInstance().GetEntity(GetEntityID())==null)
                return;

            //刷新模型，挂点
            if (!IsShowMode)
            {
                // Hidden players carry no dress models; SetShowMode calls this again after
                // reloading the body.
                foreach (var i in m_dressGos)
                    i.Value.Delete();
                m_dressGos.Clear();
                return;
            }

            //默认装备
            int[] ps        = new int[0];
            // The job's default dress ids are '+'-separated, and each occupies one extra loop
            // index after the equipment and fashion slots. For example, "301+302" gives two
            // indices, and an entry that fails to parse becomes 0 and is skipped.
            t_jobBean bean  = ConfigBean.getBean<t_jobBean,int>(m_profession);
            if (bean!=null && !string.IsNullOrEmpty(bean.t_default_dress))
            {
                // string.Split never returns null, so the check below always passes.
                string[] dress = bean.t_default_dress.Split('+');
                if (dress != null)
                {
                    ps = new int[dress.Length];
                    for (int i = 0; i < dress.Length; i++)
                        int.TryParse(dress[i], out ps[i]);
                }
            }

            // Name of the body model chosen in this pass. It stays null when no dress sets a full
            // body, which triggers the job-model fallback.
            string resName = null;
            m_hasEquipList.Clear();
            int dressId = 0;
            int facadeId = 0;
            bool isDefault = false;
            // With 12 equipment and 16 fashion slots plus two default ids, indices 0–11 are
            // equipment, 12–27 are fashions and 28–29 are defaults.
            for (int i = 0, n = m_showEquip.Length+m_fashions.Length+ps.Length; i < n; i++)
            {
                facadeId = 0;
                dressId = 0;
                isDefault = false;
                //装备
                if (i < m_showEquip.Length)
                {
                    // An empty slot (0 or less) or an unknown equipment id is skipped.
                    facadeId = m_showEquip[i];
                    if (facadeId <= 0)
                        continue;
                    var equip = ConfigBean.getBean<t_equipBean,int>(facadeId);
                    if (equip == null)
                        continue;
                    int equipStage  = equip.t_equip_stage;
                    // The first clothes row whose level range contains the equipment stage and
                    // whose part matches the equipment's part supplies the dress. For example,
                    // stage 5 on part 2 matches a row with min 3, max 6 and part 2.
                    var list = ConfigBean.getAllBean<t_equip_clothesBean>();
                    for (int j = 0; j < list.Count; j++)
                    {
                        var clothes = list[j];
                        // If no row matches, dressId stays 0 and the slot is skipped below.
                        if (clothes.t_minlevel <= equipStage && clothes.t_maxlevel >= equipStage && clothes.t_equip == equip.t_equip_part)
                        {
                            dressId = clothes.t_clothesid;
                            break;
                        }
                    }
                }
                //时装
                else if (i < m_showEquip.Length + m_fashions.Length)
                {
                    // A fashion maps straight to its configured dress id.
                    facadeId = m_fashions[i - m_showEquip.Length];
                    if (facadeId <= 0)
                        continue;
                    var fic = ConfigBean.getBean<t_facadeBean,int>(facadeId);
                    if (fic == null)
                        continue;
                    dressId = fic.t_facade_dress;
                }
                //皮肤
                else if (m_systemShowIdMap[(int)EGrowthSytem.MAGIC_WEAPON].showId != -1 &&
                         m_systemShowIdMap[(int)EGrowthSytem.MAGIC_WEAPON].is_show &&
                         m_systemIsShowing[(int)EGrowthSytem.MAGIC_WEAPON])
                {
                    // While the magic-weapon skin is shown, each default index uses the skin's
                    // dress instead of the job default. The default-dress skip rules do not apply
                    // to it.
                    var item = ConfigBean.getBean<t_skinBean, int>(m_systemShowIdMap[(int)EGrowthSytem.MAGIC_WEAPON].showId);
                    if (item == null)
                    {
                        continue;
                    }
                    dressId = item.t_dressId;
                }
                else
                {
                    // Defaults are flagged so they yield to any body or hang point already taken
                    // by equipment or fashion in this pass.
                    isDefault = true;
                    dressId = ps[i - m_showEquip.Length - m_fashions.Length];
                }
                // A dress id of 0 or less, or one missing from config, contributes nothing.
                if (dressId <= 0)
                    continue;
                var dress = ConfigBean.getBean<t_dressBean,int>(dressId);
                if (dress == null)
                    continue;
                //全身模型
                if (!string.IsNullOrEmpty(dress.t_dress_model))
                {
                    // Every model or material field is a per-profession string resolved through
                    // GetProfessionStr. A dress with no entry for this profession resolves to an
                    // empty name.
                    string dressModelRes = GetProfessionStr(dress.t_dress_model, GetProfession());

                    //挂点刷新
                    if (string.IsNullOrEmpty(dress.t_dress_point) || string.IsNullOrEmpty(dress.t_dress_point_fight))
                    {
                        // A default dress does not replace a body already chosen by equipment or a
                        // fashion.
                        if (isDefault && !string.IsNullOrEmpty(resName))
                            continue;
                        resName = dressModelRes;
                        // The body reloads only when the name actually changes. Reloading detaches
                        // the show object, so direction, position and any mount parenting are
                        // restored right after.
                        if (GetResName() != dressModelRes)
                        {
                            SetResName(dressModelRes);
                            IntParam p      = CClassCacheManager.New<IntParam>();
                            p.value         = this.m_entityID;
                            m_showObject.Load(this.m_resName, this.m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
                            SetDirection(GetDirection(), 0);
                            SetPosition(GetPosition());

                            // Riding down and up again re-parents the newly loaded body onto the
                            // mount's seat point.
                            if (GetMountIsOn())
                            {
                                _RideDown();
                                _RideOn();
                            }
                        }

                        // The material applies on every pass, even when the model was not
                        // reloaded.
                        if (!string.IsNullOrEmpty(dress.t_dress_material))
                        {
                            m_showObject.SetMaterial(GetProfessionStr(dress.t_dress_material, GetProfession()), GetProfessionStr(dress.t_dress_mat_name, GetProfession()));
                        }    
                    }
                    else
                    {
                        // pt and tp are parallel lists of point names. tp switches to the fight
                        // points while m_fightMode is set, so entering or leaving fight mode moves
                        // attached models.
                        string[] pt = GetProfessionList(dress.t_dress_point, GetProfession());
                        // For example, with profession 1 and point string
                        // "1+hand_r+back;2+hand_l", tp becomes ["hand_r", "back"].
                        string[] tp = GetProfessionList(m_fightMode?dress.t_dress_point_fight:dress.t_dress_point, GetProfession());
                        if (pt == null || tp == null)
                        {
                            Debuger.Err("挂点配置错误, 换装表",dress.t_dress_id);
                            continue;
                        }
                        int n1  = tp.Length;
                        string name = null;
                        for (int j = 0; j < n1; j++)//多挂点
                        {
                            name = tp[j];
                            // Default dress leaves any point already filled during this pass
                            // untouched.
                            if (isDefault && m_hasEquipList.Contains(name))
                                continue;

                            bool reset  = true;

                            CEntityGo go = null;
                            // Recording the point now keeps it from being removed by the cleanup
                            // after the loop.
                            m_hasEquipList.Add(name);
                            if (m_dressGos.ContainsKey(name))
                            {
                                CDressInfo info = m_dressGos[name];
                                // An existing attachment at this point is kept when it holds the
                                // same model, so repeated refreshes do not reload it.
                                reset           = info.name != dressModelRes;
                                go              = info.go;
                            }

                            // A different model at the point is deleted first, so each point holds
                            // at most one model.
                            if (reset)
                            {
                                if (m_dressGos.ContainsKey(name))
                                {
                                    m_dressGos[name].Delete();
                                    m_dressGos.Remove(name);
                                }
                                go          = CClassCacheManager.New<CEntityGo>();

                                IntParam p  = CClassCacheManager.New<IntParam>();
                                p.value     = this.m_entityID;
                                go.Load(dressModelRes, null, CEntityManager.GetInstance().HasEntityChecker, p);
                                go.SetParent(m_showObject, name);
                                CDressInfo outInfo  = CClassCacheManager.New<CDressInfo>();
                                outInfo.name        = dressModelRes;
                                outInfo.go          = go;
                                // ptPoint stays unset when the non-fight list is shorter than the
                                // active one.
                                if (pt.Length > j)
                                    outInfo.ptPoint = pt[j];
                                m_dressGos.Add(name,outInfo);
                            }

                            if (!string.IsNullOrEmpty(dress.t_dress_material))
                            {
                                go.SetMaterial(GetProfessionStr(dress.t_dress_material, GetProfession()), GetProfessionStr(dress.t_dress_mat_name, GetProfession()));
                            }                            
                        }
                    }
                }
            }

            //清除多余装备
            m_equipRemoveList.Clear();
            // Any point not touched in this pass belonged to gear that is now removed or empty.
            foreach (var name in m_dressGos.Keys)
            {
                if (!m_hasEquipList.Contains(name))
                {
                    m_equipRemoveList.Add(name);
                }
            }
            // Deleting happens in a second loop because removing keys while enumerating Keys would
            // throw.
            for (int i = 0; i < m_equipRemoveList.Count; i++)
            {
                var key = m_equipRemoveList[i];
                m_dressGos[key].Delete();
                m_dressGos.Remove(key);
            }

            //默认模型
            if (string.IsNullOrEmpty(resName))
            {
                // No dress set a body in this pass, so the job's base model is restored if
                // something else is currently loaded.
                var job = ConfigBean.getBean<t_jobBean,int>(this.m_profession);
                if (job != null && GetResName() != job.t_model)
                {
                    IntParam p = CClassCacheManager.New<IntParam>();
                    p.value = m_entityID;

                    SetResName(job.t_model);
                    m_showObject.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
                    SetDirection(GetDirection(), 0);
                    SetPosition(GetPosition());
                    if(GetMountIsOn())
                    {
                        _RideDown();
                        _RideOn();
                    }
                }
            }
            //化型 - 活动皮肤、法宝、圣器
            foreach (int i in m_systemShowIdMap.Keys)
            {
                // Every growth model is taken down and put back up, because the body or fight-mode
                // points may have changed. MagicOn skips any system that is hidden or has no id.
                MagicDown(i);
                MagicOn(i);
            }

            // Rim light and active state are re-applied after model loads. The current action is
            // translated again, since fight or mount state may differ.
            m_showObject.SetRimLight(true, 0.3f);
            SetActive(this.m_active);
            SetState( GetState(), TranslateAction(m_actionId), true, 0);
        }

        /// <summary>
        /// The format is "profession+value" pairs joined by ';'. For "1+a;2+b" with profession 2
        /// the result is "b". Empty input, no match, or a pair without exactly two parts gives an
        /// empty string.
        /// </summary>
        public static string GetProfessionStr(string str, int profession)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            string[] o1 = str.Split(';');
            for (int j = 0; j < o1.Length; j++)
            {
                string[] o2 = o1[j].Split('+');
                // A pair with a third part is ignored.
                if (o2 != null && o2.Length == 2 && o2[0] == profession.ToString())
                {
                    return o2[1];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the parts after the profession prefix of the first entry whose prefix matches.
        /// For "1+p1+p2;2+p3" with profession 1 the result is ["p1", "p2"]; empty input gives an
        /// empty array.
        /// </summary>
        public static string[] GetProfessionList(string str, int profession)
        {
            if (string.IsNullOrEmpty(str)) return new string[0];
            string[] o1 = str.Split(';');
            for (int j = 0; j < o1.Length; j++)
            {
                string[] o2 = o1[j].Split('+');
                // Entries are compared by their first '+' part only, so an entry without '+' is
                // compared as a whole.
                if (o2[0] == profession.ToString())
                {
                    List<string> l = new List<string>(o2);
                    l.RemoveAt(0);
                    return l.ToArray();
                }
            }
            // When no entry matches, the whole ';' split is returned, prefixes included.
            return o1;
        }

        /// <summary>
        /// Same teardown as the hidden branch of _RefreshOutline, used by ChangeModel and LeaveMap.
        /// </summary>
        protected void _ClearOutLine()
        {
            foreach (var i in m_dressGos)
                i.Value.Delete();
            m_dressGos.Clear();
        }

        /// <summary>
        /// Returns the live arrays, not copies; writing into them changes this player's slots
        /// without triggering a refresh.
        /// </summary>
        public int[] GetOutLineEquips()
        {
            return m_showEquip;
        }

        public int[] GetOutLineFashions()
        {
            return m_fashions;
        }

        public int GetMountId()
        {
            return m_mountId;
        }

        /// <summary>
        /// The id argument is not read. A mounted player with a mount simply re-rides so the mount
        /// model reloads.
        /// </summary>
        public void SetMountLevel(string id)
        {
            if (m_mountId != 0 && GetMountIsOn())
            {
                _RideDown();
                _RideOn();
            }
        }

        /// <summary>
        /// An unchanged id does nothing. A new id is always stored, but the mount reloads only for
        /// a registered entity that is currently mounted.
        /// </summary>
        public void SetMountId(int id)
        {
            if (id == m_mountId)
            {
                return;
            }
            m_mountId = id;
            // An unregistered player only stores the id; _RideOn loads the model later.
            if (CEntityManager.GetInstance().GetEntity(this.m_entityID) == null)
            {
                return;
            }
            if (GetMountIsOn())
            {
                _RideDown();
                _RideOn();
            }
        }

        /// <summary>
        /// 坐在坐骑上吗
        /// </summary>
        /// <returns></returns>
        public bool GetMountIsOn()
        {
            return m_mountIsOn;
        }

        /// <summary>
        /// Sets the flag before calling _RideOn. _RideOn returns early when the flag is already
        /// true, so passing true stores the flag without loading the mount model.
        /// </summary>
        public void SetMountIsOn(bool isOn)
        {
            m_mountIsOn = isOn;
            if (isOn)
            {
                _RideOn();
            }
            else
            {
                _RideDown();
            }
        }

        public bool WingShowing()
        {
            return m_wingsShowing;
        }

        public bool MagicShowing()
        {
            return m_magicShowing;
        }

        /// <summary>
        /// The key always exists because the constructor adds it; the null return is only reached
        /// if the map changes.
        /// </summary>
        public CEntityGo GetFaBaoGo()
        {
            if (this.m_systemShowGo.ContainsKey((int)EGrowthSytem.SORCERY_WEAPON))
                return m_systemShowGo[(int)EGrowthSytem.SORCERY_WEAPON];
            return null;
        }

        public string GetWingsId()
        {
            return m_wingsId;
        }

        /// <summary>
        /// "-1" hides the wings and stores "-1". The same id while already showing does nothing.
        /// Any other id replaces the current wings, and null or empty ends with the wings down.
        /// </summary>
        public void SetWingsId(string id)
        {
            // A call with the current id while not showing falls through and calls WingsOn again.
            if (m_wingsShowing && m_wingsId == id)
            {
                return;
            }
            // WingsOn would also refuse "-1", but this branch avoids it and leaves m_wingsShowing
            // false.
            if (id == "-1")
            {
                m_wingsId = id;
                WingsDown();
                return;
            }
            m_wingsId = id;
            // The old wing model is unloaded before the new id loads.
            if (m_wingsShowing)
            {
                WingsDown();
            }
            //为了展示时效宠物紫色光，使用-1设置不显示武器装备,减少消息次数
            if (id != null && id.Length > 0 && id != "-1")
            {
                // WingsOn marks the wings showing even when display settings keep them hidden.
                WingsOn();
            }
        }


        /// <summary>
        /// 坐标
        /// </summary>
        /// <returns></returns>
        public override void SetPosition(Vector3 pos)
        {
            // The logical position is stored first and the converted view position is pushed
            // second. When mounted, SetViewPosition moves the mount rather than the body.
            m_pos.Set(pos.x, pos.y, pos.z);
            SetViewPosition(CMapSetting.GetRealViewPos(pos));

            // Map x maps to tile x and map z to tile y. For example, with a tile size of 2,
            // position x 5.3 gives tile floor(2.65) = 2.
            m_tilePos.x = (float)Math.Floor(m_pos.x / CMapSetting.MapTileSize.x);
            m_tilePos.y = (float)Math.Floor(m_pos.z / CMapSetting.MapTileSize.y);

            // The event parameter is a shared static object that the next move overwrites, so
            // listeners must copy the position rather than keep it.
            StaticParam._EntityChangePos_EventParam.pos.Set(m_pos.x, m_pos.y, m_pos.z);
            m_eventDis.DispatchEvent(EEventID.EntityChangePos_Event, StaticParam._EntityChangePos_EventParam);
        }

        /// <summary>
        /// 设置透明度
        /// </summary>
        public override void SetTransparent(bool value)
        {
            // The mount becomes half transparent along with the player, and only while ridden.
            base.SetTransparent(value);
            if (GetMountIsOn())
            {
                if (value)
                {
                    m_mount.SetTransparent(0.5f);
                }
                else
                {
                    m_mount.SetTransparent(1.0f);
                }
            }
        }

        /// <summary>
        /// The mount's collider follows the player's only while ridden.
        /// </summary>
        public override void ToggleCollider(bool value)
        {
            base.ToggleCollider(value);
            if (GetMountIsOn())
            {
                m_mount.ToggleCollider(value);
            }
        }

        /// <summary>
        /// Stores the flag so later loads can re-apply it through SetActive(m_active).
        /// </summary>
        public override void SetActive(bool value)
        {
            m_active = value;
            if (GetMountIsOn())
            {
                m_mount.SetActive(value);
            }
            m_showObject.SetActive(value);
        }
        
        /// <summary>
        /// Set first, so _RideOn, WingsOn and _RefreshOutline return early while transformed.
        /// </summary>
        public override void ChangeModel(bool changeOrRever, string resName = null)
        {
            m_changeModeState = changeOrRever;
            if (changeOrRever)
            {
                // The mount, wings, dress and growth models are removed, but the ids and is_show
                // flags stay. The revert branch rebuilds the look from them.
                _RideDown();
                WingsDown();
                _ClearOutLine();
                //变身时下法宝、圣器并保留带上去的状态。
                foreach (int i in m_systemShowIdMap.Keys)
                {
                    MagicDown(i);
                }
                base.ChangeModel(changeOrRever, resName);
            }
            else
            {
                // On revert the flag is already false, so WingsOn and _RefreshOutline run, and
                // _RefreshOutline re-applies growth models. The mount is not re-ridden here;
                // _RideDown above cleared m_mountIsOn.
                base.ChangeModel(changeOrRever, resName);
                WingsOn();
                _RefreshOutline(null);
            }
        }

        /// <summary>
        /// The wedding flag also slows turning, as SetDirection forces a 0.5 s tween.
        /// </summary>
        public void SetWeddingState(bool value, string resName = null)
        {
            m_weddingState = value;
            ChangeModel(value, resName);
        }

        /// <summary>
        /// 朝向
        /// </summary>
        public override void SetDirection(Vector3 direction, float tween = 0.1f)
        {
            // Wedding state overrides any tween passed in.
            if (m_weddingState)
            {
                tween = 0.5f;
            }
            // While mounted, the mount turns and the body follows because it is parented to the
            // mount's seat point.
            if(GetMountIsOn())
            {
                m_direction = direction;
                m_mount.SetDirection(direction,tween);
            }
            else
            {
                base.SetDirection(direction, tween);
            }
        }

        /// <summary>
        /// Whichever object is the root (mount or body) is moved. The other follows as its child or
        /// stays detached during the ride animation.
        /// </summary>
        public override void SetViewPosition(Vector3 pos)
        {
            m_viewPos = pos;
            if(GetMountIsOn())
            {
                m_mount.SetPosition(m_viewPos, false);
            }
            else
            {
                GetShowObj().SetPosition(m_viewPos, false);
            }
        }
        
        //事件部分
        private void _OnActionChange(IParam param)
        {
            // Mirrors each new action onto the mount's animation while ridden. The param is
            // assumed to be ChangeAction_EventParam.
            if(GetMountIsOn())
            {
                StaticParam.ChangeAction_EventParam par = param as StaticParam.ChangeAction_EventParam;
                string action = par.actionId;
                m_mount.PlayAnimation(action,0, 0.15f);
            }
        }

        /// <summary>
        /// Mount seat height relative to the player, in world units. Reset to 0 at each ride start,
        /// so the height is read from the mount's seat point each frame.
        /// </summary>
        private float m_rideHei = 0;
        // Past any ride time until the first mount-up animation starts, so a player that has not
        // mounted runs no arc once another player's mount sets the shared total.
        private float m_rideTime = float.MaxValue;
        /// <summary>
        /// Timer for the end of the mount-up animation; _RideDown cancels it and finishes the
        /// animation at once.
        /// </summary>
        private ulong m_rideOnAniTimer = 0;

        /// <summary>
        /// Starts the mount-up sequence. The body is detached, placed at the view position and
        /// plays "ShangMa". The mount starts fully transparent, and _UpdateRideAnimate moves the
        /// body along an arc until the timer fires _OnRideAnimateEnd.
        /// </summary>
        protected void RideOnAnimate()
        {
            // Locked so state changes do not replace "ShangMa" until _OnRideAnimateEnd unlocks it.
            LockAnimation(true);
            m_rideHei = 0;
            m_rideTime = 0;
            m_showObject.SetParent(null);
            m_showObject.SetDirection(-GetDirection(), 0.1f);
            m_showObject.SetDirection(GetDirection(), 0.1f);
            m_showObject.SetPosition(GetViewPosition(), false);
            // Setting m_rideTime to 0 above lets _UpdateRideAnimate run the arc on the next
            // Update.
            m_showObject.PlayAnimation("ShangMa", 0, 0.15f);

            // Opacity rises with the square of elapsed time in _UpdateRideAnimate, back to 1 at
            // the end.
            m_mount.SetTransparent(0);

            // Any earlier pending end is cancelled, so only the latest ride's timer fires.
            CTimerManager.GetInstance().RemoveId(m_rideOnAniTimer);
            m_rideOnAniTimer = CTimerManager.GetInstance().AddDelay(m_rideTotalTime, this, _OnRideAnimateEnd);
        }

        /// <summary>
        /// Finishes the ride animation in either direction and can also be called directly by
        /// _RideDown. It attaches the body to the mount seat if still mounted, or restores the
        /// standalone body otherwise.
        /// </summary>
        protected virtual void _OnRideAnimateEnd(IParam p)
        {
            // Config holds milliseconds; for example, 800 becomes 0.8 s. Without the config row it
            // falls back to 0.5 s, and it is read only once for all players.
            if (m_rideTotalTime < 0)
            {
                t_globalBean bean = ConfigBean.getBean<t_globalBean, int>((int)Global.EGlobal.RideShowOtherPlayerTime);
                if (bean != null)
                {
                    m_rideTotalTime = (float)bean.t_int_param / 1000f;
                }
                else 
                {
                    m_rideTotalTime = 0.5f;
                }
                
            }

            // Clearing the id tells _RideDown that no animation is pending any more.
            m_rideOnAniTimer = 0;
            // Pushing m_rideTime past the total stops _UpdateRideAnimate.
            m_rideTime = m_rideTotalTime + 1;
            // The mounted state may have changed during the animation, for example when the player
            // dismounted mid-jump.
            if (GetMountIsOn())
            {
                t_skinBean bean = ConfigBean.getBean<t_skinBean, int>(m_mountId);
                if (bean != null)
                {
                    m_showObject.SetParent(m_mount, bean.t_point);
                }
                // Local zero places the body exactly on the seat point.
                m_showObject.SetRotation(Vector3.zero);
                m_showObject.SetPosition(Vector3.zero);
            }
            else
            {
                // The standalone path repeats _RideDown's restore steps so the body lands where
                // the state machine expects it.
                GetEffectMgr().Refresh();
                GetShowObj().SetParent(null);
                // 属性改变传递给状态机中，让状态机即时变动位置
                SetPosition(GetPosition());
                GetShowObj().SetDirection(-GetDirection(), 0.0f);
                GetShowObj().SetDirection(GetDirection(), 0.0f);
                SetState(GetState(), TranslateAction(m_actionId), true, 0);
            }
            // The mount is made fully opaque and the rim light restored before listeners hear of
            // the model change.
            m_mount.SetTransparent(1);
            m_showObject.SetRimLight(true, 0.3f);

            // Dispatched before unlocking animation, so listeners see the final model.
            GetEventDispatcher().DispatchEvent(EEventID.EntityModelChange);
            LockAnimation(false);
        }

        /// <summary>
        /// Moves the body along a vertical arc from the ground to the mount seat over
        /// m_rideTotalTime seconds. It returns immediately when not animating.
        /// </summary>
        private void _UpdateRideAnimate(float dt)
        {
            // m_rideTime above the total means idle. Its initial float.MaxValue keeps a
            // never-mounted player idle.
            if (m_rideTime > m_rideTotalTime) return;
            m_rideTime += dt;
            m_showObject.SetDirection(GetDirection(), 0.1f);
            Vector3 pos = GetViewPosition();
            float hei = 1.5f;
            // The height defaults to 1.5 until the mount model is loaded. After that it is the
            // seat point's height above the view position.
            if (m_rideHei > 0.1f)
            {
                hei = m_rideHei;
            }
            else
            {
                // A mount id missing from the skin config keeps the 1.5 default.
                t_skinBean bean = ConfigBean.getBean<t_skinBean, int>(m_mountId);
                if (bean != null && m_mount.IsLoaded())
                    hei = m_mount.GetPosition(bean.t_point).y - pos.y;
            }
            // With hei1 equal to hei, the curve reduces to y = h·(3u − 2u²) with u = t/T. It gives
            // 0 at the start, h at the end, and peaks at 1.125·h when u is 0.75.
            float hei1 = hei;
            // For example, with h 1.5 and u 0.5, y = 1.5·(1.5 − 0.5) = 1.5, so the body reaches
            // seat height at mid-jump and goes above it before settling.
            float y = (2f * hei - 4f * hei1) * m_rideTime * m_rideTime / (m_rideTotalTime * m_rideTotalTime) + (4f * hei1 - hei) * m_rideTime / m_rideTotalTime;
            pos.y += y;
            m_showObject.SetPosition(pos, false);
            // At u 0.5 the mount is 25% opaque.
            m_mount.SetTransparent(m_rideTime * m_rideTime / (m_rideTotalTime * m_rideTotalTime));
        }

        /// <summary>
        /// The ride arc runs after the base update, so it overrides any position the base applied
        /// to the show object this frame.
        /// </summary>
        public override void Update(float dt)
        {
            base.Update(dt);
            _UpdateRideAnimate(dt);
        }

        /// <summary>
        /// Timer callback: it mounts again only if the player is still on foot and still owns a
        /// mount.
        /// </summary>
        private void _DelayRideOn(IParam param)
        {
            m_delayRideOnTimerId = 0;
            if (!GetMountIsOn() && m_mountId != 0)
            {
                RideOn();
            }
        }

        /// <summary>
        /// 上马
        /// </summary>
        public virtual void RideOn()
        {
            // Mounting waits while flying, casting or dashing: a timer retries after the
            // MountReducaTime config value and replaces any pending retry. A config row missing
            // here would throw.
            if (GetActivityMgr().GetFirstActivity() is CFlyActivity ||
                GetActivityMgr().GetFirstActivity() is CUseSkillActivity ||
                GetActivityMgr().GetFirstActivity() is CDashActivity)
            {
                if (m_delayRideOnTimerId > 0)
                {
                    CTimerManager.GetInstance().RemoveId(m_delayRideOnTimerId);
                }
                m_delayRideOnTimerId = CTimerManager.GetInstance().AddDelay(ConfigBean.getBean<t_globalBean, int>((int)Global.EGlobal.MountReducaTime).t_int_param, this, _DelayRideOn);
                return;
            }

            // A dead player never mounts.
            if (GetActivityMgr().GetFirstActivity() is CDeadActivity)
            {
                return;
            }

            // The local role goes through the Lua MountUpDown handler when mounting from foot;
            // other players, or an already mounted role, go straight to _RideOn.
            if (this is CRole && !GetMountIsOn()) {
                LuaBrigde.GetInstance().CallLua("MountUpDown", true);
            } else {
                _RideOn();
            }
        }

        /// <summary>
        /// 上马
        /// </summary>
        protected virtual void _RideOn()
        {
            // Each guard returns before the flag changes. A transformed, unregistered, mountless,
            // already-mounted or dead player stays as it is.
            if (m_changeModeState)
                return;
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
                return;

            if (m_mountId == 0)
            {
               Debuger.Wrn("CPlayer.RideOn >> 玩家没有坐骑", m_entityID);
               return;
            }
            if (m_mountIsOn)
            {
                Debuger.Wrn("玩家在坐骑上，请先调用RideDown", m_entityID);
                return;
            }
            if (GetActivityMgr().GetFirstActivity() is CDeadActivity)
            {
                return;
            }
            // The flag is set before the show-mode check, so a hidden player counts as mounted,
            // and SetShowMode's re-ride loads the model later.
            m_mountIsOn = true;
            if (!IsShowMode)
            {
                return;
            }
            // From here on GetMountIsOn is true, so SetPosition and SetDirection move and turn the
            // mount, and the body follows as its child.
            GetEffectMgr().Refresh();
            //摆正坐标
            SetPosition(GetPosition());
            SetDirection(GetDirection(), 0.0f);

            // The body's local transform is zeroed before parenting so it sits exactly on the
            // seat.
            GetShowObj().SetPosition(Vector3.zero);
            GetShowObj().SetRotation(Vector3.zero);
            SetState(GetState(), TranslateAction(m_actionId), false, 0);
            // Removing before adding keeps one load callback, however many times the player
            // re-rides.
            m_mount.RemoveLoadedCallBack(_OnModelLoaded);
            m_mount.AddLoadedCallBack(_OnModelLoaded);
            // A mount id missing from the skin config leaves the body unparented and no mount
            // model loaded.
            t_skinBean bean = ConfigBean.getBean<t_skinBean, int>(m_mountId);
            if (bean != null)
            {
                // The body is parented before the mount finishes loading, and _OnRideAnimateEnd
                // re-parents it to the same point later.
                GetShowObj().SetParent(m_mount, bean.t_point);
                IntParam p = CClassCacheManager.New<IntParam>();
                p.value = m_entityID;
                m_mount.Load(bean.t_model, null, CEntityManager.GetInstance().HasEntityChecker, p);
                Debuger.Log("上马", GetEntityType(), m_entityID, bean.t_model);
            }
            // The mount is forced active, then SetActive(m_active) sets the mount and body to the
            // player's real visibility.
            m_mount.SetActive(true);
            SetActive(m_active);//这里应该是被隐藏了挂点对象，所以不能设置坐骑active状态
            // Mount-up animation starts after the load request, detaching the body again until it
            // ends.
            RideOnAnimate();
            //如果还带着活动外形，需要下
            int skinShowId = m_systemShowIdMap[(int)EGrowthSytem.ActivitySkin].showId;
            // An activity skin in this range is hidden while mounted. Its id is kept so _RideDown
            // can restore it.
            if (skinShowId > 1200 && skinShowId < 1300)  // 活动形象数据列表1200-1299
            {
                m_systemShowIdMap[(int)EGrowthSytem.ActivitySkin].is_show = false;
                SetMagicOn((int)EGrowthSytem.ActivitySkin);
            }
        }

        /// <summary>
        /// Any skill use enters fight mode. A false value starts a timer to leave it, and a true
        /// value keeps fight mode until a later false arrives.
        /// </summary>
        protected void _ChangeFightMode(IParam ip)
        {
            BoolParam btmp = (BoolParam)ip;

            // The outline is refreshed only on entering, because fight mode switches dress and
            // growth models to their fight hang points.
            bool beforeFightMode = m_fightMode;
            //开启战斗状态
            m_fightMode = true;
            if (!beforeFightMode)
            {
                _RefreshOutline();
            }
            // Each skill use cancels the pending exit, so the timer counts from the last use.
            if (m_fightModeTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_fightModeTimerId);
                m_fightModeTimerId = 0;
            }
            if (!btmp.value)
            {
                // Falls back to 5 s; config holds milliseconds, so 3000 means 3 s.
                float time = 5f;
                t_globalBean gb = ConfigBean.getBean<t_globalBean, int>((int)Global.EGlobal.HideWeaponTime);
                if (gb != null)
                {
                    time = (float)gb.t_int_param / 1000f;
                }
                m_fightModeTimerId = CTimerManager.GetInstance().AddDelay(time, this,  _OnFightModeDelay);
            }
        }

        /// <summary>
        /// Timer callback leaving fight mode; the refresh moves dress models back to their
        /// non-fight hang points.
        /// </summary>
        private void _OnFightModeDelay(IParam param)
        {
            m_fightModeTimerId = 0;
            m_fightMode = false;
            _RefreshOutline();

        }

        /// <summary>
        /// 综合各种因素，返回实际播放的动画名称
        /// 当玩家上坐骑时，所有动画名称需重定向
        /// 当玩家处于战斗模式下，不变的动画需重定向
        /// </summary>
        public override string TranslateAction(string action)
        {
            // For example, mounted "PaoBu2" becomes "QiChengRun"; on foot outside fight mode
            // "QiChengRun" becomes "PaoBu1", and in fight mode "DaiJi1" becomes "DaiJi2". Names
            // not listed pass through unchanged.
            if (GetMountIsOn())
            {
                if (action == "DaiJi1" || action == "DaiJi2")
                {
                    return "QiChengDaiJi";
                }
                if (action == "PaoBu1" || action == "PaoBu2")
                {
                    return "QiChengRun";
                }
                if (action == "HunMi")
                {
                    return "QiChengDaiJi";
                }
            }
            else
            {
                // The on-foot mappings also convert riding names back, so an action stored while
                // mounted plays correctly after dismounting.
                if (m_fightMode)
                {
                    if (action == "DaiJi1" || action == "QiChengDaiJi")
                    {
                        return "DaiJi2";
                    }
                    if (action == "PaoBu1" || action == "QiChengRun")
                    {
                        return "PaoBu2";
                    }
                }
                else
                {
                    if (action == "DaiJi2" || action == "QiChengDaiJi")
                    {
                        return "DaiJi1";
                    }
                    if (action == "PaoBu2" || action == "QiChengRun")
                    {
                        return "PaoBu1";
                    }
                }
            }
            return action;
        }

        /// <summary>
        /// 化形上
        /// </summary>
        public virtual void MagicOn(int systemId)
        {
            // Shows the model for one growth system. It requires a registered entity, show mode,
            // is_show set and a real id (not -1, 0 or -2) found in the skin config.
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
            {
                return;
            }

            if (!m_systemShowIdMap.ContainsKey(systemId) || !m_systemShowGo.ContainsKey(systemId) || !m_systemIsShowing.ContainsKey(systemId))
            {
                return;
            }

            // A hidden system keeps its stored id, so a later is_show change can bring it back.
            if (!this.IsShowMode || !m_systemShowIdMap[systemId].is_show || m_systemShowIdMap[systemId].showId == -1 || m_systemShowIdMap[systemId].showId == 0 || m_systemShowIdMap[systemId].showId == -2)
            {
                return;
            }

            // An id missing from the skin config logs an error and leaves the flag unchanged.
            t_skinBean bean = ConfigBean.getBean<t_skinBean, int>(m_systemShowIdMap[systemId].showId);
            if (bean == null)
            {
                Debug.LogError("化形ID不存在" + m_systemShowIdMap[systemId]);
                return;
            }
            // Set before the two early returns below, so those systems count as showing even
            // without a loaded model. SetMagicOn relies on this flag to take the model down first.
            m_systemIsShowing[systemId] = true;
            // The magic weapon has no separate model here; _RefreshOutline applies its look as
            // dress when this flag is true.
            if (systemId == (int)EGrowthSytem.MAGIC_WEAPON)
                return;
            // Other players' activity skins stay unloaded while the OtherPlayerEffect setting is
            // off; _OnShowOrActivitySkin reloads them when it turns on.
            if (systemId == (int)EGrowthSytem.ActivitySkin && (!(this is CRole)) && (!CGameSetting.GetInstance().OtherPlayerEffect.GetValue<bool>()))
            {
                return;
            }
            IntParam p      = CClassCacheManager.New<IntParam>();
            p.value         = m_entityID;
            string point    = bean.t_point;
            // A fight-mode point is used only when configured as non-empty.
            if (m_fightMode&&bean.t_point_fight!=string.Empty)
            {
                point = bean.t_point_fight;
            }
            
            // Parented with a local zero position at the chosen point on the current body. A body
            // reload therefore requires MagicDown and MagicOn again, as _RefreshOutline does.
            m_systemShowGo[systemId].Load(bean.t_model, bean.t_model_skintemp, CEntityManager.GetInstance().HasEntityChecker, p);
            m_systemShowGo[systemId].SetParent(GetShowObj(), point);
            m_systemShowGo[systemId].SetPosition(Vector3.zero);
        }

        /// <summary>
        /// 化形下
        /// </summary>
        public virtual void MagicDown(int systemId)
        {
            // Unloads one growth model and clears its showing flag while keeping its id and
            // is_show. Unknown system ids are ignored.
            if (!m_systemShowIdMap.ContainsKey(systemId) || !m_systemShowGo.ContainsKey(systemId) || !m_systemIsShowing.ContainsKey(systemId))
            {
                return;
            }

            m_systemIsShowing[systemId] = false;
            m_systemShowGo[systemId].Unload();
        }

        /// <summary>
        /// 翅膀
        /// </summary>
        public virtual void WingsOn()
        {
            // Transformed or unregistered players get no wings. Nothing is marked showing in
            // either case.
            if (m_changeModeState)
                return;
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
            {
                return;
            }

            // Marked showing before the display checks, so SetShowMode's WingsDown/WingsOn retry
            // can load the wings once they are allowed.
            m_wingsShowing = true;
            // The display setting can hide wings per player without clearing the wing id.
            if (!IsShowMode || !CEntityDisplaySetting.GetInstance().ShowPlayerWing(this))
            {
                return;
            }
            int wingid = 0;
            // A non-numeric id, or 0, loads nothing; for example, "-1" parses to -1 and then finds
            // no skin row.
            if (!int.TryParse(m_wingsId, out wingid) || wingid == 0)
                return;
            t_skinBean bean  = ConfigBean.getBean<t_skinBean,int>(wingid);
            if (bean == null)
                return;
            IntParam p = CClassCacheManager.New<IntParam>();
            p.value = m_entityID;
            m_wings.Load(bean.t_model, bean.t_model_skintemp, CEntityManager.GetInstance().HasEntityChecker, p);
            m_wings.SetParent(GetShowObj(), bean.t_point);
            m_wings.SetPosition(Vector3.zero);
            // Re-applies the player's active state so the new wings match its visibility.
            SetActive(m_active);
            m_showObject.SetRimLight(true, 0.3f);
        }

        /// <summary>
        /// 下马
        /// </summary>
        public virtual void RideDown()
        {
            // The local role dismounts through Lua; other players dismount directly.
            if (this is CRole)
                LuaBrigde.GetInstance().CallLua("MountUpDown", false);
            else
                _RideDown();
        }

        /// <summary>
        /// Dismounts and restores the standalone body. Unless Lua reports a manual dismount, it
        /// also schedules an automatic re-mount after the IsCanUseSkill config time. A pending ride
        /// animation is finished at once, and a hidden activity skin comes back.
        /// </summary>
        protected virtual void _RideDown()
        {
            if (!m_mountIsOn)
                return;

            // The re-mount timer replaces any pending one, and _DelayRideOn mounts only if the
            // player is still on foot.
            if (!LuaBrigde.GetInstance().IsManualMountDown())
            {
                if (m_delayRideOnTimerId > 0)
                {
                    CTimerManager.GetInstance().RemoveId(m_delayRideOnTimerId);
                }
                // Config holds milliseconds and the division is integer.
                t_globalBean bean = ConfigBean.getBean<t_globalBean, int>((int)Global.EGlobal.IsCanUseSkill);
                if (bean != null)
                {
                    int delayTime = bean.t_int_param / 1000;
                    m_delayRideOnTimerId = CTimerManager.GetInstance().AddDelay(delayTime, this, _DelayRideOn);
                }
                else
                {
                    Debuger.Err("10083 global bean nil");
                }
            }
            // Cleared before moving the body, so SetPosition and SetDirection now target the body
            // instead of the mount.
            m_mountIsOn = false;
            GetEffectMgr().Refresh();
            // The body is detached and then set to its own view position, since it no longer
            // follows the mount.
            GetShowObj().SetParent(null);
            //属性改变传递给状态机中，让状态机即时变动位置
            SetPosition(GetPosition());
            GetShowObj().SetDirection(-GetDirection(), 0);
            GetShowObj().SetDirection(GetDirection(), 0);
            SetState(GetState(), TranslateAction(m_actionId), true, 0);
            // The mount model is unloaded only after the body is detached from it.
            m_mount.Unload();
            GetEventDispatcher().DispatchEvent(EEventID.EntityModelChange);
            // Finishing the animation now runs the standalone branch of _OnRideAnimateEnd, because
            // the flag is already false.
            if (m_rideOnAniTimer > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_rideOnAniTimer);
                _OnRideAnimateEnd(null);
            }
            //如果活动外形被隐藏了之前，需要上
            int skinShowId = m_systemShowIdMap[(int)EGrowthSytem.ActivitySkin].showId;
            // Undoes _RideOn's hiding for activity skins in this range; any other id keeps its
            // current is_show.
            if (skinShowId > 1200 && skinShowId < 1300)  // 活动形象数据列表1200-1299
            {
                m_systemShowIdMap[(int)EGrowthSytem.ActivitySkin].is_show = true;
                SetMagicOn((int)EGrowthSytem.ActivitySkin);
            }
        }

        /// <summary>
        /// Mount-type effects attach to the mount while it is ridden and visible; every other
        /// effect uses the body.
        /// </summary>
        public override CGo GetEffectObj(int eType)
        {
            // 坐骑上绑定
            if (eType == (int)EEffectType.Mount && GetMountIsOn() && IsShowMode)
            {
                return m_mount;
            }
            return m_showObject;
        }

        /// <summary>
        /// Clears the showing flag, so a later SetWingsId or SetShowMode will not re-show these
        /// wings on its own.
        /// </summary>
        public void WingsDown()
        {
            m_wingsShowing = false;
            m_wings.Unload();
        }

        //Property Get/Set
        public int GetProfession()
        {
            return m_profession;
        }

        public void SetProfession(int profession)
        {
            m_profession = profession;
        }

        public override CEntity.EEntityType GetEntityType()
        {
            return CEntity.EEntityType.Player;
        }

        public EGoodEvilState GetGoodEvilState()
        {
            return m_goodEvilState;
        }

        /// <summary>
        /// Any integer is cast without checking that it names an enum member.
        /// </summary>
        public void SetGoodEvilState(int goodEvilState)
        {
            m_goodEvilState = (EGoodEvilState)goodEvilState;
        }

        /// <summary>
        /// Collects name, state, guild and party data for the overhead display. Uses GetNickname,
        /// so the shown name follows the merge state.
        /// </summary>
        public virtual void _CreateHangPointWnd()
        {
            StaticParam.CCreateHangingPointEventParam param = new StaticParam.CCreateHangingPointEventParam();
            param.m_role = this;
            param.m_name = GetNickname();
            param.m_goodEvilState = this.m_goodEvilState;
            param.m_attackSign = this.m_attackSign;
            param.m_isShowHp = CMap.GetInstance().GetIsShowHP();
            param.m_HasOwnBoss = this.m_HasOwnBoss;
            param.m_GuildName = this.m_guildName;
            param.m_GuildJob = this.m_guildJob;
            param.m_partName = this.m_partName;
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Playe, param);
        }
        
        /// <summary>
        /// Removal is signalled through the entity's RemoveEntity event rather than by calling the
        /// hang-point manager directly.
        /// </summary>
        public virtual void _RemoveHangPointWnd()
        {
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
        }

        /// <summary>
        /// Reacts only to the "OtherPlayerEffect" setting, and only for players other than the
        /// local role. It shows or hides their activity skin to match.
        /// </summary>
        public void _OnShowOrActivitySkin(IParam param)
        {
            // The setting name is taken from the parameter's ToString.
            string type = param.ToString();
            if (type.Equals("OtherPlayerEffect"))
            {
                if (!(this is CRole))
                {
                    if (CGameSetting.GetInstance().OtherPlayerEffect.GetValue<bool>())
                    {
                        MagicOn((int)EGrowthSytem.ActivitySkin);
                    }
                    else
                    {
                        MagicDown((int)EGrowthSytem.ActivitySkin);
                    }                   
                }
            }
        }

        /// <summary>
        /// Every listener added here is removed in LeaveMap; new listeners need a matching removal
        /// there.
        /// </summary>
        public override void EnterMap()
        {
            base.EnterMap();
            GetEventDispatcher().AddEventListener(EEventID.WingsAndGrowthModelUpDown, _WingsAndGrowthModelUpDown, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.MountShapeChange, _OnMountShapeChangeEvent, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.MountStateChange, _OnMountStateChangeEvent, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PlayerRealmChange, _OnRealmChangeEvent, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SettingChange, _OnShowOrActivitySkin, this);
            GetEventDispatcher().AddEventListener(EEventID.ChangeAction_Event, _OnActionChange, this);
            GetEventDispatcher().AddEventListener(EEventID.PlayerEquipChangeEvent, _ChangeShowequip, this);
            GetEventDispatcher().AddEventListener(EEventID.PlayerUseSkill, _ChangeFightMode, this);

            // The overhead display is created only on maps that show HP.
            if (CMap.GetInstance().GetIsShowHP())
            {
                _CreateHangPointWnd();
            }
            // The outline is built before mounting so the body model is final when the mount
            // parents it.
            _RefreshOutline();

            // Ride down then up to load the mount for a player that arrives mounted. _RideOn
            // returns early if the flag is already set.
            if (m_mountId != 0 && m_mountIsOn)
            {
                _RideDown();
                _RideOn();
            }
            // Wings load after the body so they attach to the final show object.
            if (!string.IsNullOrEmpty(m_wingsId))
                WingsOn();

            // Makes the body, and the mount if ridden, pass-through.
            SetThrouh(true);
        }

        /// <summary>
        /// Switches between the full look and a hidden look. Showing loads the real body; hiding
        /// loads the placeholder model if one exists. Dress, mount and wings are then rebuilt for
        /// the new mode.
        /// </summary>
        public override void SetShowMode(bool value)
        {
            // Dispatched before the registration check, so listeners hear of every change even for
            // unregistered entities.
            IsShowMode = value;
            GetEventDispatcher().DispatchEvent(EEventID.OnEntityShowModeChanged,null);

            if(CEntityManager.GetInstance().GetEntity(GetEntityID())==null)
                return;

            // Wings are re-applied only if they were marked showing; WingsOn itself decides
            // whether they are displayed in the new mode.
            if (WingShowing())
            {
                WingsDown();
                WingsOn();
            }

            // The IntParam carries the entity id into the loader's existence check.
            IntParam p = CClassCacheManager.New<IntParam>();
            p.value = m_entityID;
            if (IsShowMode)
            {
                m_showObject.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
            }
            else if (!string.IsNullOrEmpty(m_tempRes))//隐身
            {
                // With no placeholder model, a hidden player keeps its current body.
                m_showObject.Load(m_tempRes, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
            }
            // In hidden mode this clears all dress models; in shown mode it rebuilds them.
            _RefreshOutline();

            // Re-riding loads the mount in shown mode. In hidden mode _RideOn keeps the flag but
            // loads nothing.
            if (GetMountIsOn())
            {
                _RideDown();
                _RideOn();
            }

            SetDirection(GetDirection(), 0.0f);
            SetPosition(GetPosition());
            SetState(GetState(), TranslateAction(this.m_actionId), false, 0);
            //女武神和宠物状态调整
            if (GetPetId() > 0)
            {
                // Only other players' pets and beauties follow this player's visibility; the local
                // role's companions stay as they are.
                CEntity entity = CEntityManager.GetInstance().GetEntity(GetPetId());
                if (entity != null)
                {
                    if (!(this is CRole))
                        entity.SetActive(value);
                }
            }
            if (GetBeautyID() > 0)
            {
                CEntity entity = CEntityManager.GetInstance().GetEntity(GetBeautyID());
                if (entity != null)
                {
                    if (!(this is CRole))
                        entity.SetActive(value);
                }
            }

            // Buff effects are refreshed only when becoming visible.
            if (value)
            {
                GetBuffMgr().RefreshEffect();
            }
        }

        //---------Event-----------
        protected void _OnMountShapeChangeEvent(IParam param)
        {
            // Global event filtered to this entity; the cast is unchecked, so a different
            // parameter type fails on the next access.
            StaticParam.CMountParam iParam = param as StaticParam.CMountParam;
            if (iParam.entityId == this.GetEntityID())
            {
                SetMountId(iParam.shapeId);
                // Only the local role forwards the new shape to Lua; the parameter is returned to
                // the cache right after dispatch.
                if (iParam.entityId == CRole.GetInstance().GetEntityID())
                {
                    IntParam shape = CClassCacheManager.New<IntParam>();
                    shape.value = iParam.shapeId;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.MountShapeChangeForLua, shape);
                    CClassCacheManager.Delete(shape);
                }
            }
        }

        protected void _OnMountStateChangeEvent(IParam param)
        {
            // Global mount-state event, applied only to the entity it names.
            StaticParam.CMountParam iParam = param as StaticParam.CMountParam;
            if (iParam.entityId == this.GetEntityID())
            {
                // The local role's Lua side is told of the state before this object acts on it.
                if (iParam.entityId == CRole.GetInstance().GetEntityID())
                {
                    BoolParam st = CClassCacheManager.New<BoolParam>();
                    st.value = iParam.isOn;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.MountStateChangeForLua, st);
                    CClassCacheManager.Delete(st);
                }

                if (iParam.isOn)
                {
                    // Mounting during flight, casting or dashing is refused. The local role also
                    // tells Lua to dismount so both sides agree, and other players simply stay on
                    // foot.
                    if (GetActivityMgr().GetFirstActivity() is CFlyActivity ||
                        GetActivityMgr().GetFirstActivity() is CUseSkillActivity ||
                        GetActivityMgr().GetFirstActivity() is CDashActivity)
                    {
                        if (this is CRole) {
                            LuaBrigde.GetInstance().CallLua("MountUpDown", false);
                        } 
                        return;
                    }
                    _RideOn();
                }
                else
                {
                    // Dismounting here can schedule the automatic re-mount in _RideDown unless Lua
                    // reports a manual dismount.
                    _RideDown();
                }

            }
        }

        protected void _OnRealmChangeEvent(IParam param)
        {
            // value2 carries the entity id and value1 the new realm.
            TwoParam<int, int> iparam = param as TwoParam<int, int>;
            if (iparam.value2 != m_entityID) return;
            RealmId = iparam.value1;
        }
        
        /// <summary>
        /// Listeners are removed first, so no event can re-mount or re-dress the player during
        /// teardown.
        /// </summary>
        public override void LeaveMap()
        {
            GetEventDispatcher().RemoveEventListener(EEventID.WingsAndGrowthModelUpDown, _WingsAndGrowthModelUpDown, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.MountShapeChange, _OnMountShapeChangeEvent, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.MountStateChange, _OnMountStateChangeEvent, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.PlayerRealmChange, _OnRealmChangeEvent, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.SettingChange, _OnShowOrActivitySkin, this);
            GetEventDispatcher().RemoveEventListener(EEventID.ChangeAction_Event, _OnActionChange, this);
            GetEventDispatcher().RemoveEventListener(EEventID.PlayerEquipChangeEvent, _ChangeShowequip, this);
            GetEventDispatcher().RemoveEventListener(EEventID.PlayerUseSkill, _ChangeFightMode, this);

            // Mount, wings and growth models come down before the dress models and the base
            // cleanup.
            _RideDown();
            WingsDown();
            //下法宝、圣器
            foreach (int i in m_systemShowIdMap.Keys)
            {
                MagicDown(i);
            }
            // The overhead display is told to go before the dress models are deleted.
            _RemoveHangPointWnd();
            _ClearOutLine();
            base.LeaveMap();
        }

        public EPKMode GetPKMode()
        {
            return m_pkMode;
        }

        public bool GetAttackSign()
        {
            return m_attackSign;
        }

        /// <summary>
        /// Setting the sign does not update m_goodEvilState, unlike InitInstance.
        /// </summary>
        public void SetAttackSign(bool value)
        {
            m_attackSign = value;
        }

        public int GetPetId()
        {
            return m_petId;
        }

        public void SetPetId(int id)
        {
            m_petId = id;
        }

        public int GetBeautyID()
        {
            return m_beautyId;
        }

        /// <summary>
        /// The change event fires only when the beauty entity already exists.
        /// </summary>
        public void SetBeautyID(int id)
        {
            m_beautyId = id;
            if (CEntityManager.GetInstance().GetEntity(id) != null)
            {
                GetEventDispatcher().DispatchEvent(EEventID.PlayerValkyrieBeautyChange, null);
            }
        }

        public int GetCurrentTitiel()
        {
            return m_title;
        }

        public void SetCurrentTitiel(int value)
        {
            m_title = value;
        }

        /// <summary>
        /// Releases the previous profession's preloaded skill effects, then requests each effect
        /// listed in the job's '+'-separated list and pins it as a constant resource.
        /// </summary>
        public void PreloadSkillEffect()
        {
            for (int i=0;i<m_skillEftList.Count;i++)
            {
                ResManager.Singleton.RemoveConstRes(m_skillEftList[i]);
            }
            m_skillEftList.Clear();
            t_jobBean bean = ConfigBean.getBean<t_jobBean, int>(m_profession);
            if (bean != null)
            {
                // int.Parse throws on an entry that is not an integer, stopping the remaining
                // preloads.
                string[] strlist = bean.t_job_skilleff.Split('+');
                int preloadEftId = 0;
                t_effectBean effect = null;
                for (int i = 0; i < strlist.Length; i++)
                {
                    // 特效ID
                    preloadEftId = int.Parse(strlist[i]);
                    effect = ConfigBean.getBean<t_effectBean, int>(preloadEftId);
                    if (effect != null)
                    {
                        m_skillEftList.Add(effect.t_resource);
                        // The loaded object is taken once, the resource is pinned as constant, and
                        // the object goes straight back to the pool.
                        ResManager.Singleton.Request(effect.t_resource, (res) =>
                        {
                            UnityEngine.Object obj = SingletonTemplate<Resource>.Singleton.GetLoadedObj(res, res);
                            ResManager.Singleton.AddConstRes(res);
                            ResManager.Singleton.ReturnObj(res);
                            ResManager.Singleton.RecycleObj(obj);
                        }, true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the profession's normal-attack skills once and caches them. An empty result is
        /// rebuilt on every call.
        /// </summary>
        public List<string> GetNormalSkillList()
        {
            if (m_normalSkillList.Count > 0)
            {
                return m_normalSkillList;
            }

            m_normalSkillList = new List<string>();
            t_jobBean jobBean = ConfigBean.getBean<t_jobBean, int>(this.GetProfession());
            if (jobBean != null)
            {
                // The job config orders normal attacks, for example "101+102". Each learned skill
                // "id+…" is placed at the index of its id, so skills ["102+3", "101+1"] give
                // ["101+1", "102+3"].
                string[] normalAtts = jobBean.t_normal_attack_list.Split('+');
                List<string> skillList = GetSkillMgr().GetAllSkills();
                if ((normalAtts != null) && (skillList != null))
                {
                    int attLen = normalAtts.Length;
                    int skillLen = skillList.Count;
                    for (int j = 0; j < skillLen; j++)
                    {
                        // Only the part before the first '+' is compared with the configured ids.
                        string skillId = skillList[j].Split('+')[0];
                        for (int k = 0; k < attLen; k++)
                        {
                            if (skillId == normalAtts[k])
                            {
                                // Null padding keeps the configured order when a later attack is
                                // matched first; an unlearned attack stays null.
                                while (m_normalSkillList.Count <= k)
                                {
                                    m_normalSkillList.Add(null);
                                }
                                m_normalSkillList[k] = skillList[j];
                            }
                        }
                    }
                }
            }

            return m_normalSkillList;
        }

        //特效
        public void LevelUpEffect()
        {
            // Uses the shared static effect parameter, so the values must be set right before
            // AddEffect.
            CAddViewEffectParam param = StaticParam.AddEffectParam;
            param.type = EViewEffectEType.Normal;
            param.effectId = 10056;
            param.forward = new Vector3(0, 0, 0);
            param.hasPos = false;
            param.pos = GetPosition();
            GetEffectMgr().AddEffect(param);
        }

        public string GetPlayerGuildId()
        {
            return m_guildId;
        }

        public void SetPlayerGuildId(string guildId)
        {
            m_guildId = guildId;
        }

        public string GetGuildName()
        {
            return m_guildName;
        }

        public void SetGuildName(string name)
        {
            m_guildName = name;
        }

        //坐骑显隐
        public void MountTransfor(bool show)
        {
            // Only hides or shows an existing mount; it does nothing on foot.
            if (this.m_mountIsOn)
            {
                this.m_mount.SetActive(show);
            }
        }

        public int GetVipLevel()
        {
            return m_vipLevel;
        }

        /// <summary>
        /// VipChange_Event fires on every call, even when the level is unchanged.
        /// </summary>
        public void SetVipLevel(int level)
        {
            m_vipLevel = level;
            GetEventDispatcher().DispatchEvent(EEventID.VipChange_Event);
        }

        /// <summary>
        /// A level equal to the threshold still counts as new.
        /// </summary>
        public bool IsNewPlayer()
        {
            return m_newPlayerLevel >= m_level;
        }

        public int GetNewPlayerLevel()
        {
            return m_newPlayerLevel;
        }

        public void PlayWings(bool play)
        {
            if (m_wings != null)
            {
                m_wings.PauseAnimation(play);
            }
        }
        public void SetGuildJob(int job)
        {
            m_guildJob = job;
        }

        public int GetGuildJob()
        {
            return m_guildJob;
        }

        public int GetMagicId()
        {
            return m_magicShowId;
        }

        /// <summary>
        /// Ids -1, -2 and 0 hide the system but keep its previous id, so a later real id or is_show
        /// change can show it. Any other id is stored and marked shown.
        /// </summary>
        public void SetMagicId(int systemId, int showId)
        {
            if (!m_systemShowIdMap.ContainsKey(systemId))
            {
                return;
            }

            if (showId == -1 || showId == -2 || showId == 0)
            {
                m_systemShowIdMap[systemId].is_show = false;
            }
            else//正常的数据
            {
                m_systemShowIdMap[systemId].is_show = true;
                m_systemShowIdMap[systemId].showId = showId;
            }
            // The model is refreshed first, which also sets m_systemIsShowing, so the magic-weapon
            // refresh below sees the new state.
            SetMagicOn(systemId);

            // The magic weapon has no separate model in MagicOn, so its look is applied through
            // the dress outline.
            if (systemId == (int)EGrowthSytem.MAGIC_WEAPON)
            {
                _RefreshOutline();
            }
        }

        /// <summary>
        /// The current model is taken down only when it is marked showing, then shown again. The
        /// key must exist in m_systemIsShowing or the lookup throws.
        /// </summary>
        public void SetMagicOn(int systemId)
        {
            if (m_systemIsShowing[systemId])
            {
                MagicDown(systemId);
            }
            MagicOn(systemId);
        }

        /// <summary>
        /// Returns the live map; changes made through it take effect only on the next MagicOn or
        /// _RefreshOutline.
        /// </summary>
        public Dictionary<int, PlayerShowIdData> GetMagicMap()
        {
            return m_systemShowIdMap;
        }

        public void SetIsHideHangPoint(bool isHide)
        {
            m_isHideHangPoint = isHide;
        }


        public bool GetIsHideHangPoint()
        {
            return m_isHideHangPoint;
        }

        /// <summary>
        /// Each parameter is returned to the cache right after dispatch, so listeners must read it
        /// during the call and not keep it.
        /// </summary>
        public void SetShowPetAndBeauty(bool isActive)
        {
            ValkyrieBeauty.CBeautyStateChangeParam beautyParam = CClassCacheManager.New<ValkyrieBeauty.CBeautyStateChangeParam>();
            beautyParam.isActive = isActive;
            beautyParam.entityId = m_beautyId;
            Global.g_eventDispatcher.DispatchEvent(EEventID.BeautyActive, beautyParam);
            CClassCacheManager.Delete(beautyParam);

            CPet.CPetStateChangeParam petParam = CClassCacheManager.New<CPet.CPetStateChangeParam>();
            petParam.isActive = isActive;
            petParam.entityId = m_petId;
            Global.g_eventDispatcher.DispatchEvent(EEventID.PetActive, petParam);
            CClassCacheManager.Delete(petParam);
        }

        /// <summary>
        /// The mount is set pass-through only while ridden, so a mount loaded later does not get
        /// the setting from here.
        /// </summary>
        public void SetThrouh(bool value)
        {
            m_showObject.SetThrough(value);
            if (GetMountIsOn())
            {
                m_mount.SetThrough(value);
            }
        }

        public string GetPartName()
        {
            return m_partName;
        }

        /// <summary>
        /// The overhead display learns of the new name through the ChangePartName event.
        /// </summary>
        public void ChangePartName(string partName)
        {
            m_partName = partName;
            OneParam<string> parama = CClassCacheManager.New<OneParam<string>>();
            parama.value = m_partName;
            m_eventDis.DispatchEvent(EEventID.ChangePartName, parama);
            // The parameter object is reused by the cache after this, so listeners must copy the
            // value.
            CClassCacheManager.Delete(parama);
        }
    }
}
