/*
 * Exposes static entry points that read and change the local role held by CRole, look up other
 * entities through CEntityManager, and pass chat, friend, time, login-history and UI-sorting
 * requests on to their services. Most members forward one call. Lookups by entity id return a
 * fixed fallback when the entity is missing or of another type: -1, 0, an empty string, the zero
 * vector or null. Outline-cloning methods wrap a LuaFunction in a callback that runs once.
 * WWWDownload and _OnLoginServerListFinish share the static login fields and retry with another
 * randomly picked server when a download returns nothing. AdjustCanvasSortingOrder threads a
 * running sorting order through the children of a UI root.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Data.Beans;
using Tower;
using LuaInterface;

/// <summary>
/// Every member is static and there is no instance state; the only shared state is the id counter
/// and the login-history fields below.
/// </summary>
public class EntityToLuaTools
{
    /// <summary>
    /// Low 32 bits of the ids made by CreateItemInstanceID; it starts at 1 and grows by one on
    /// every call, so two ids made in the same second still differ.
    /// </summary>
    private static UInt32 increment = 1;
    
    //--------登录ID记录---------
    protected static string userId;
    /// <summary>
    /// userId and channelId are written by WWWDownload when it meets a new user, and read back by
    /// _OnLoginServerListFinish when it retries, so a retry always uses the ids of the last new
    /// user started.
    /// </summary>
    protected static string channelId;
    /// <summary>
    /// Pool of login-server entries not yet tried; it is refilled from config only when WWWDownload
    /// meets a user missing from loginMsg, and loses one entry each time an entry is picked.
    /// </summary>
    protected static List<SimpleJSON.JSONNode> loginMsgList = new List<SimpleJSON.JSONNode>();
    /// <summary>
    /// Maps a user id to the entry chosen for it, so later calls for the same user reuse that
    /// entry's url template without parsing the config again.
    /// </summary>
    protected static Dictionary<string,SimpleJSON.JSONNode> loginMsg = new Dictionary<string, SimpleJSON.JSONNode>();

    public static void RoleClearMark()
    {
        // Forwards to the role singleton; the marks it clears are the same ones Jump checks
        // through GetMarkMgr.
        CRole.GetInstance().ClearMark();
    }

    public static void SetServerID(int serverId)
    {
        // Stores the server id on the role singleton; nothing else here reads it back.
        CRole.GetInstance().SetServerID(serverId);
    }

    public static int GetPropertyWithType(CDefender.EPropertyType propertyType)
    {
        // The float property is truncated toward zero by the cast, e.g. 12.9 gives 12 and -0.5
        // gives 0.
        return (int)CRole.GetInstance().GetPropertyWithType(propertyType);
    }
    public static float GetFPropertyWithType(CDefender.EPropertyType propertyType)
    {
        // Returns the raw float, with no truncation, for callers that need fractions.
        return CRole.GetInstance().GetPropertyWithType(propertyType);
    }
    /// <summary>
    /// 获取合服后的名字
    /// </summary>
    /// <returns></returns>
    public static string GetMergeName(string name)
    {
        string str=System.String.Empty;
        // Only merge state 0 strips the prefix; any other state returns the name unchanged.
        if (CRole.GetInstance().GetMergeState() == 0)
        {
            // Everything after the first '.' is kept, and later segments are joined without dots:
            // "s1.Tom" gives "Tom", "s1.A.B" gives "AB".
            string[] strs = name.Split('.');
            if (strs.Length > 1)
            {
                for (int i = 1; i < strs.Length; i++)
                {
                    str += strs[i];
                }
            }
            else
            {
                // A name with no '.' is logged and returned unchanged, the same result as the
                // other merge states.
                UnityEngine.Debug.Log("合服名字错误" + name);
                return name;
            }
            
        }
        else
        {
            return name;
        }
        return str;

    }
    public static void SetMergeState(int merge)
    {
        CRole.GetInstance().SetMergeState(merge);
    }
    public static int GetMergeState()
    {
        return CRole.GetInstance().GetMergeState();
    }
    public static int GetPropertyWithType1(int type)
    {
        // Same truncating cast as GetPropertyWithType, taking the property as a raw int; the int
        // is cast to the enum without a range check.
        return (int)CRole.GetInstance().GetPropertyWithType((CDefender.EPropertyType)type);
    }
    public static float GetFPropertyWithType(int type)
    {
        // Int overload of GetFPropertyWithType; like GetPropertyWithType1 it casts the int to the
        // enum as is.
        return CRole.GetInstance().GetPropertyWithType((CDefender.EPropertyType)type);
    }
    
    public static void SetRoleName(string name)
    {
        // The nickname is stored before RoleChangeName is raised, so listeners already read the
        // new name; the event carries no parameter.
        CRole.GetInstance().SetNickname(name);
        Global.g_eventDispatcher.DispatchEvent(EEventID.RoleChangeName, null);
    }

    public static string GetRoleGuildName()
    {
        return CRole.GetInstance().GetGuildName();
    }

    public static float GetPlayerPropertyWithType(int entityId, CDefender.EPropertyType propertyType)
    {
        // The as-cast sends a missing entity and one that is not a CDefender down the same path:
        // an error log and 0.
        CDefender entity = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
        if (entity != null)
        {
            return entity.GetPropertyWithType(propertyType);
        }
        else
        {
            Debuger.Err("获取同屏玩家属性失败,玩家不存在, 实例ID：" + entityId);
            return 0;
        }
    }

    public static int GetExpToCultivationTimes()
    {
        return CRole.GetInstance().GetExpToCultivationTimes();
    }

    public static void PlayRoleGetMountSuccessAnim()
    {
        CRole.GetInstance().PlayGetMountSuccessAnim();
    }

    public static int GetPastDay()
    {
        // Both times become whole day numbers before the subtraction, so the result counts day
        // boundaries crossed, not elapsed 24-hour spans: with both in seconds, a role created at
        // 86399 gives 1 at 86401.
        int createDay = Convert.ToInt32(CRole.GetInstance().GetRoleCreateTime()) / 86400;
        return GetServcieCurTime() / 86400 - createDay;
    }

    //-------------VIP相关-----------
    public static int GetVipLevel()
    {
        // VIP getters and setters forward straight to the role; no range check is made here.
        return CRole.GetInstance().GetVipLevel();
    }
    public static void SetVipLevel(int level)
    {
        CRole.GetInstance().SetVipLevel(level);
    }
    public static int GetVipExp()
    {
        return CRole.GetInstance().GetVipExp();
    }
    public static void SetVipExp(int exp)
    {
        CRole.GetInstance().SetVipExp(exp);
    } 
    public static int GetVipRewardFlag()
    {
        return CRole.GetInstance().GetVipRewardFlag();
    }
    public static void SetVipRewardFlag(int level)
    {
        CRole.GetInstance().SetVipRewardFlag(level);
    }

    public static void SetVipPastTime(string time)
    {
        // A string that does not parse leaves ltime at 0, so 0 is stored and no error is raised.
        long ltime = 0;
        Int64.TryParse(time, out ltime);
        CRole.GetInstance().SetVipPastTime(ltime);
    }
    public static string GetVipPastTime()
    {
        // The stored long goes back as a string, the same form SetVipPastTime takes.
        return CRole.GetInstance().GetVipPastTime().ToString();
    }

    public static void SetIsLoserVip(bool isLoser)
    {
        CRole.GetInstance().SetIsLoserVip(isLoser);
    }

    public static bool GetIsLoserVip()
    {
        return CRole.GetInstance().GetIsLoserVip();
    }

    public static BlackMarketData[] GetBlackMarketDatas()
    {
        // Returns a new array built from the role's data, so resizing it on the caller's side
        // leaves the role's own collection unchanged; the elements are the same objects.
        return CRole.GetInstance().GetBlackMarketDatas().ToArray();
    }
    public static void SetBlackMarketData(int id, bool isBuy)
    {
        CRole.GetInstance().SetBlackMarketData(id, isBuy);
    }
    public static void RefreshBlackMarketData(int[] ids)
    {
        // The id array is passed through untouched; how ids replace existing entries is decided by
        // the role.
        CRole.GetInstance().RefreshBlackMarketData(ids);
    }

    //-----------月卡数据相關-----------
    public static MonthCardData GetMonthCard(int id)
    {
        return CRole.GetInstance().GetMonthCard(id);
    }

    public static void SetMonthCard(int id, string timer, bool isReceive, bool isAdd)
    {
            // timer stays a string here and is handed on unparsed together with the two flags.
            CRole.GetInstance().SetMonthCard(id, timer, isReceive, isAdd);
    }

    public static void SetMonthCardReceiveState(int id, bool isReceive)
    {
        CRole.GetInstance().SetMonthCardReceiveState(id, isReceive);
    }
    //----------活動相關--------------
    public static int GetActiveReceiveStata(int id)
    {
        // Returns -1 when the role holds no record for id; otherwise the record is fetched a
        // second time to read its state.
        if (CRole.GetInstance().GetActiveReceiveStata(id) != null)
        {
            return CRole.GetInstance().GetActiveReceiveStata(id).state;
        }
        return -1;
    }
    public static string GetRewardKeyByActivityID(int id)
    {
        if (CRole.GetInstance().GetActiveReceiveStata(id) != null)
        {
            // An empty string means no record, as -1 does in GetActiveReceiveStata.
            return CRole.GetInstance().GetActiveReceiveStata(id).key;
        }
        return string.Empty;
    }
    public static void SetActiveReceiveStata(int id, int state)
    {
        // Sets the state of an existing id; adding a record goes through AddActiveReceive, which
        // takes its key as a string.
        CRole.GetInstance().SetActiveReceiveStata(id, state);
    }
    public static void RemoveActiveReceive(int id)
    {
        CRole.GetInstance().RemoveActiveReceive(id);
    }
    public static void AddActiveReceive(string key, int state)
    {
        long parseKey = 0;
        // The key must parse as a 64-bit integer; otherwise the error is logged and nothing is
        // added.
        if (!Int64.TryParse(key, out parseKey))
        {
            Debuger.Err("添加活动领奖数据失败：" + key);
            return;
        }
        CRole.GetInstance().AddActiveReceive(parseKey, state);
    }

    public static string GetRoleWingsId()
    {
        return CRole.GetInstance().GetWingsId();
    }

    public static void SetRoleMountLevel(string id)
    {
        // The mount level arrives as a string id and is stored unparsed.
        CRole.GetInstance().SetMountLevel(id);
    }
    public static void SetRoleMountId(int id)
    {
        CRole.GetInstance().SetMountId(id);
    }
    public static void SetRoleMountState(bool isOn)
    {
        CRole.GetInstance().SetMountIsOn(isOn);
    }

    public static int ClonePlayerOutLine(int entityId, bool showWing, bool showMount, bool showMagic, LuaFunction func)
    {
        // A missing entity, or one that is not a CPlayer, logs an error and returns -1 without
        // calling GetPlayer.
        CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        // growData collects pairs of growth system id and show id used to dress the copy; it stays
        // empty when showMagic is false.
        CGrowTypeParam param = Tower.CClassCacheManager.New<CGrowTypeParam>();
        if (player != null && showMagic)
        {
            // Every entry of the player's magic map is copied in as its key paired with its
            // showId.
            Dictionary<int, CPlayer.PlayerShowIdData> lst = player.GetMagicMap();
            var send = lst.GetEnumerator();
            while(send.MoveNext())
            {
                param.growData.Add(send.Current.Key, send.Current.Value.showId);
            }
            send.Dispose();
        }
        if (player != null)
        {
            // The fourth argument is always true here; the int returned by GetPlayer is passed
            // straight back to the caller.
            return CPlayerOutLineCopyer.GetPlayer(entityId, showWing, showMount, true, delegate(CGo g)
            {
                // The Lua function gets the real GameObject and is disposed after that one call,
                // so each LuaFunction serves a single clone; a null CGo skips both the call and
                // the dispose.
                if (g != null && func != null)
                {
                    func.BeginPCall();
                    func.Push(g.GetRealObj());
                    func.PCall();
                    func.EndPCall();

                    func.Dispose();
                }
            }, param, false);
        }
        else
        {
            Debuger.Err("找不到实体或者不是player", entityId);
            return -1;
        }
    }
    public static int CloneRoleFightOutLine(bool showWing, bool showMount, bool showMagic, LuaFunction func, bool fightMode)
    {
        // Same flow as ClonePlayerOutLine but for the local role's own entity id; fightMode is
        // forwarded, and a missing entity returns -1 without a log.
        CPlayer player = CEntityManager.GetInstance().GetEntity(CRole.GetInstance().GetEntityID()) as CPlayer;
        CGrowTypeParam param = Tower.CClassCacheManager.New<CGrowTypeParam>();
        if (player != null && showMagic)
        {
            Dictionary<int, CPlayer.PlayerShowIdData> lst = player.GetMagicMap();
            var send = lst.GetEnumerator();
            while (send.MoveNext())
            {
                param.growData.Add(send.Current.Key, send.Current.Value.showId);
            }
            send.Dispose();
        }

        if (player != null)
        {
            return CPlayerOutLineCopyer.GetPlayer(CRole.GetInstance().GetEntityID(), showWing, showMount, true, delegate(CGo g)
            {
                if (g != null && func != null)
                {
                    func.BeginPCall();
                    func.Push(g.GetRealObj());
                    func.PCall();
                    func.EndPCall();

                    func.Dispose();
                }
            }, param, fightMode);
        }
        else
        {
            return -1;
        }
        
    }
    //获取玩家形象 by data 生涯成长
    /// <param name="profession">职业</param>
    /// <param name="equips">装备ID（按DATA）表传</param>
    /// <param name="fashions">时装ID（按DATA）表传</param>
    /// <param name="wing">翅膀ID</param>
    /// <param name="mount">坐骑ID</param>
    /// <param name="func">回调</param>
    /// <param name="fightMode">特效模式</param>
    /// <returns></returns>
    public static int GetPlayerShowByData(int profession, int[] equips, int[] fashions, string wing, int mount, LuaFunction func, bool fightMode)
    {
        // Builds the outline from raw profession, equipment and fashion data, so no entity lookup
        // is made and there is no -1 path here; the callback is the same one-shot Lua call as in
        // the clone methods.
        return CPlayerOutLineCopyer.CreatePlayer(profession, equips, fashions, wing, mount, true, delegate(CGo g)
        {
            if (g != null && func != null)
            {
                func.BeginPCall();
                func.Push(g.GetRealObj());
                func.PCall();
                func.EndPCall();

                func.Dispose();
            }
        }, string.Empty, fightMode);
    }
    //by id 带法宝
    public static int GetPlayerShowByDataMagic(int profession, int[] equips, int[] fashions, string wing, int mount, LuaFunction func, bool fightMode, int magicId = -1, bool magicIsHigh = true)
    {
        // Same as GetPlayerShowByData plus magicId and magicIsHigh, which default to -1 and true
        // when a caller leaves them out.
        return CPlayerOutLineCopyer.CreatePlayer(profession, equips, fashions, wing, mount, true, delegate(CGo g)
        {
            if (g != null && func != null)
            {
                func.BeginPCall();
                func.Push(g.GetRealObj());
                func.PCall();
                func.EndPCall();

                func.Dispose();
            }
        }, string.Empty, fightMode, magicId, magicIsHigh);
    }
    public static int ClonePlayerOutLineHaveSkin(int entityId, bool showWing, bool showMount, LuaFunction func,int  fabaoId, int activitySkinId, int shengBing)
    {
        // Each of the three ids is added only when it is not -1, so -1 leaves that growth system
        // out of the copy; e.g. (5, -1, 7) adds SORCERY_WEAPON 5 and MAGIC_WEAPON 7 only.
        CGrowTypeParam param=Tower.CClassCacheManager.New<CGrowTypeParam>();
        if (fabaoId != -1)
        {
            param.growData.Add((int)CPlayer.EGrowthSytem.SORCERY_WEAPON, fabaoId);
        }
        if (activitySkinId != -1)
        {
            param.growData.Add((int)CPlayer.EGrowthSytem.ActivitySkin, activitySkinId);
        }
        if (shengBing != -1)
        {
            param.growData.Add((int)CPlayer.EGrowthSytem.MAGIC_WEAPON, shengBing);
        }
        CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        if (player != null)
        {
            return CPlayerOutLineCopyer.GetPlayer(entityId, showWing, showMount, true, delegate(CGo g)
            {
                if (g != null && func != null)
                {
                    func.BeginPCall();
                    func.Push(g.GetRealObj());
                    func.PCall();
                    func.EndPCall();

                    func.Dispose();
                }
            }, param, false);
        }
        else
        {
            Debuger.Err("找不到实体或者不是player", entityId);
            return -1;
        }
    }

	public static void ReturnClone(int id)
	{
		// The second argument is always false here.
		CPlayerOutLineCopyer.ReturnPlayer(id,false);
	}

    public static void RoleAddTransforActivity()
    {
    }

    public static void RoleTransSuccess()
    {
    }

    public static void RoleStopMove()
    {

        // Only the first activity is looked at: it is ended only when it is a CRoleMoveActivity
        // still in Doing; any other first activity, or none, leaves everything as it was.
        CActivity actMove = CRole.GetInstance().GetActivityMgr().GetFirstActivity();

        if ( actMove != null && actMove is CRoleMoveActivity && actMove.GetActivityStatus() == CActivity.EActivityStatus.Doing)
        {
            actMove.SetActivityStatus(CActivity.EActivityStatus.Over);
        }
    }

    public static int CloneRoleOutLine(bool showWing, bool showMount,LuaFunction func)
    {
        // showMagic is always true here, so the role's magic map is always copied into the clone.
        return ClonePlayerOutLine(CRole.GetInstance().GetEntityID(), showWing, showMount, true, func);
    }

    /// <summary>
    /// 设置Control输入是否可用
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    public static void SetPlayerInputEnable(bool value)
    {
        // Turns the whole player input component on or off; ShowTopHead changes another field of
        // the same instance.
        CPlayerInput.GetInstance().Enabled = value;
    }

    /// <summary>
    /// 设置主控AI
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    public static void ToggleRoleAI(bool value)
    {
        // Switches the local role's AI manager; this is separate from the task and mess-move AI
        // events raised further down.
        CRole.GetInstance().GetAIManager().Enabled = value;
    }

    public static string GetRoleName()
    {
        return CRole.GetInstance().GetNickname();
    }

    public static int GetRoleProfession()
    {
        return CRole.GetInstance().GetProfession();
    }

    public static int GetRoleCurrentTitiel()
    {
        return CRole.GetInstance().GetCurrentTitiel();
    }

    public static void SetRoleCurrentTitiel(int titielID)
    {
        CRole.GetInstance().SetCurrentTitiel(titielID);
    }

    //获取玩家激活的称号
    public static TitleData[] GetTitiels()
    {
        // Both title getters return a new array copied from the role's collection.
        return CRole.GetInstance().GetTitiels().ToArray();
    }
    //获取玩家未激活的称号
    public static TitleData[] GetInactiveTitiels()
    {
        return CRole.GetInstance().GetInactiveTitiels().ToArray();
    }
	public static string GetRoleId()
	{
		return CRole.GetInstance().GetRoleId();
	}
    //获取玩家线路ID
    public static int GetRoleLineId()
    {
        return CRole.GetInstance().GetLineId();
    }

    /// <summary>
    /// 获取主控技能列表
    /// </summary>
    /// <returns>The role skill.</returns>
    public static string[] GetSkillList()
    {
        // Returns the skill ids from GetAllSkills copied into a new array.
        return CRole.GetInstance().GetSkillMgr().GetAllSkills().ToArray();
    }

    public static bool GetIsSkill(string skillId)
    {
        // True exactly when the skill manager finds a skill under this id.
        CSkill skill=CRole.GetInstance().GetSkillMgr().GetSkill(skillId);
        if (skill!=null)
        {
           return true;
        }
        return false;
    }

    public static int GetSkillMinLevel()
    {
        return  CRole.GetInstance().GetSkillMinLevel();
    }
    /// <summary>
    /// 获取主控技能路点集合
    /// </summary>
    /// <returns>The way points.</returns>
    public static Vector3[] GetWayPoints()
    {
        // The way positions come back as a new array copied from the role's way-point list.
        return CRole.GetInstance().GetWayPoints().GetWayPos().ToArray();
    }
	/// <summary>
	/// 获取主控位置
	/// </summary>
	/// <returns>The role position.</returns>
    public static Vector3 GetRolePosition()
    {
        return CRole.GetInstance().GetPosition();
    }

    /// <summary>
    /// 获得角色pk模式
    /// </summary>
    /// <returns></returns>
    public static int GetRolePKMode()
    {
        // The PK mode enum is returned as its int value.
        return (int)CRole.GetInstance().GetPKMode();
    }

    /// <summary>
    /// 获取主控的实体Id
    /// </summary>
    /// <returns>The role entity I.</returns>
    public static int GetRoleEntityID()
    {
        return CRole.GetInstance().GetEntityID();
	}
	
	/// <summary>
	/// 获取主控EventDispatcher
	/// </summary>
	/// <returns>The role event dispatcher.</returns>
	public static CEventDispatcher GetRoleEventDispatcher()
	{
        return CRole.GetInstance().GetEventDispatcher();
    }

    public static void RoleSetMagicId(int id)
    {
    }
    public static int RoleGetMagicId()
    {
        return CRole.GetInstance().GetMagicId();
    }
    public static void EntitySetMagicId(int entityId,int id)
    {
    }

    /// <summary>
    /// 获取npc与monster实体集合
    /// </summary>
    public static void GetEntityNpcOrMonster()
    {
        // Returns nothing; instead each NPC and monster is reported by raising MiniMapAddEntity on
        // the global dispatcher with a new CMiniMapParam per entity.
        CEntityManager.GetInstance().VisitEntity((CEntity entity, IParam Param) =>
        {
            if (entity.GetEntityType() == CEntity.EEntityType.Npc || entity.GetEntityType() == CEntity.EEntityType.Monster)
            {
                StaticParam.CMiniMapParam lMiniMapParam = new StaticParam.CMiniMapParam();
                lMiniMapParam.entityID = entity.GetEntityID();
                lMiniMapParam.entityType = (int)entity.GetEntityType();
                Global.g_eventDispatcher.DispatchEvent(EEventID.MiniMapAddEntity, lMiniMapParam);
            }
            // The visitor returns false for every entity here, while GetPlayerEntityId returns
            // true on a match to end its search early.
            return false;
        });
    }

    /// <summary>
    /// 获取小地图附近玩家信息集合
    /// </summary>
    /// <returns></returns>
    public static CBossMapPlayerInfo[] GetNearbyPalyerInfo()
    {
        // One CBossMapPlayerInfo is built per entity typed Player that is also a CPlayer, holding
        // its name, ids, boss flag and straight-line distance to the local role.
        List<CBossMapPlayerInfo> bossMapPlayerInfos = new List<CBossMapPlayerInfo>();
        CEntityManager.GetInstance().VisitEntity((CEntity entity, IParam Param) =>
        {
            if (entity.GetEntityType() == CEntity.EEntityType.Player)
            {
                if (entity is CPlayer)
                {
                    CBossMapPlayerInfo info = new CBossMapPlayerInfo();
                    CPlayer player = entity as CPlayer;
                    info.m_roleId = player.GetRoleId();
                    info.m_entityId = player.GetEntityID();
                    info.m_name = player.GetName();
                    info.m_dis = System.Math.Abs(Vector3.Distance(player.GetPosition(), CRole.GetInstance().GetPosition()));
                    info.m_isTrue = player.GetHasOwnBoss();
                    bossMapPlayerInfos.Add(info);
                }
            }
            return false;
        });
        // An empty visit gives a zero-length array, not null.
        return bossMapPlayerInfos.ToArray();
    }

    public static CEventDispatcher GetEntityEventDispatcher(int entityId)
    {
        // Returns null when the id is unknown, so callers must check before adding listeners.
        CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
        if (entity != null)
        {
            return entity.GetEventDispatcher();    
        }
        return null;
    }


    /// <summary>
    /// 玩家在线VIP等级
    /// </summary>
    /// <param name="entityId">Entity identifier.</param>
    public static int GetPlayeVipLevel(int entityId)
    {
        // A missing entity, or one that is not a CPlayer, gives 0.
        CPlayer player =  CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        if (player == null)
        {
            return 0;
        }
        return player.GetVipLevel();
    }
    public static void SetPlayeVipLevel(int entityId,int level)
    {
        // A missing or non-player id is ignored without a log.
        CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        if (player!=null)
        {
            player.SetVipLevel(level);
        }
    }
    /// <summary>
    /// 实体MAXHP
    /// </summary>
    /// <returns>The entity max hp.</returns>
    /// <param name="entityId">Entity identifier.</param>
	public static float GetEntityMaxHp(int entityId)
	{
		// -1 marks a missing or non-CDefender entity; GetEntityCurrentHp uses the same marker.
		CDefender entity = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
		if (entity == null)
		{
			return -1;
		}
		return entity.GetPropertyWithType(CDefender.EPropertyType.HP);
	}
	
	/// <summary>
	/// 实体CurrentHp
	/// </summary>
	/// <returns>The entity current hp.</returns>
	/// <param name="entityId">Entity identifier.</param>
	public static float GetEntityCurrentHp(int entityId)
	{
		CDefender entity = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
		if (entity == null)
		{
			return -1;
		}
		return entity.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
	}

	/// <summary>
	/// 得到实体是否存在
	/// </summary>
	/// <returns><c>true</c>, if entity is be was gotten, <c>false</c> otherwise.</returns>
	/// <param name="entityId">Entity identifier.</param>
	public static bool GetEntityIsBe(int entityId)
	{
		// True whenever the manager holds an entity for the id, of any type.
		CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
		if (entity == null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 得到实体位置
	/// </summary>
	/// <returns>The entity position.</returns>
	/// <param name="entityId">Entity identifier.</param>
    public static UnityEngine.Vector3 GetEntityPos(int entityId)
	{
		CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
		if (entity != null)
		{
			return entity.GetPosition();
		}

		// An unknown id gives the zero vector, which callers cannot tell apart from an entity
		// standing at the origin.
		return UnityEngine.Vector3.zero;
	}

	/// <summary>
	/// 实体职业
	/// </summary>
	/// <returns>The entity profession.</returns>
	/// <param name="entityId">Entity identifier.</param>
	public static int GetEntityProfession(int entityId)
	{
		// A missing or non-player entity gives profession 1.
		CPlayer entity = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
		if (entity != null)
		{
			return entity.GetProfession();	
		}

		return 1;
	}

	/// <summary>
	/// 得到实体的等级
	/// </summary>
	/// <returns>The entity level.</returns>
	/// <param name="entityId">Entity identifier.</param>
	public static int GetEntityLevel(int entityId)
	{
		// Level comes from any CDefender, not only players; -1 marks a missing entity.
		CDefender entity = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;

		if (entity != null)
		{
			return entity.GetLevel();
		}

		return -1;
	}
    /// <summary>
    /// 得到玩家正义邪恶值
    /// </summary>
    /// <param name="entityId"></param>
    /// <returns></returns>
    public static int GetEntityGoodEvilState(int entityId)
    {
        // A missing or non-player entity gives CIVILIAN, the state a label starts with.
        CPlayer entity = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        if (entity == null)
        {
            return (int)CPlayer.EGoodEvilState.CIVILIAN;
        }
        return (int)entity.GetGoodEvilState();
    }
	/// <summary>
	/// 实体昵称
	/// </summary>
	/// <returns>The entity nick name.</returns>
	/// <param name="entityId">Entity identifier.</param>
	public static string GetEntityNickName(int entityId)
	{
		// An empty string stands for a missing or non-player entity.
		CPlayer entity = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
		if (entity != null)
		{
			return entity.GetNickname();
		}
		
		return string.Empty;
	}

	public static string GetPlayerRoleId(int entityId)
	{
		// Empty string for a missing or non-player id; GetPlayerEntityId performs the reverse
		// lookup.
		CPlayer entity = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;

		if (entity == null)
		{
			return string.Empty;
		}

		return entity.GetRoleId();
	}

	public static int GetPlayerEntityId(string roleid)
	{
		CPlayer player = null;

		// Stops at the first CPlayer whose role id equals roleid by returning true from the
		// visitor; with no match the result is -1.
		CEntityManager.GetInstance().VisitEntity((CEntity entity, IParam Param) => {
			if (entity is CPlayer)
			{
				if ((entity as CPlayer).GetRoleId() == roleid)
				{
					player = entity as CPlayer;

					return true;
				}
			}

			return false;
		});

		if (player != null)
		{
			return player.GetEntityID();
		}

		return -1;
	}

	public static int[] GetVisitEntityId()
	{
		List<int> lst = new List<int>();

		// Collects the entity ids of every CPlayer the manager visits.
		CEntityManager.GetInstance().VisitEntity((CEntity entity, IParam param) => {
			if (entity is CPlayer)
			{
				lst.Add(entity.GetEntityID());
			}

			return false;
		});

		// The list is copied into an array of exactly its length; an empty visit gives a
		// zero-length array.
		int[] ids = new int[lst.Count];

		lst.CopyTo(ids);

		return ids;
	}

    /// <summary>
    /// 获取玩家等级
    /// </summary>
    /// <returns></returns>
    public static int GetRoleLevel()
    {
        return CRole.GetInstance().GetLevel();
    }
    public static float GetRoleTransferLevel()
    {
    	// Raw float from the property table, with no truncation unlike GetPropertyWithType.
    	return CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.TRANSFERLEVEL) ;
    }

	public static float GetEntityTransferLevel(int entityId)
	{
		// 0 for a missing or non-player id.
		CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;

		if (player != null)
		{
			return player.GetPropertyWithType(CDefender.EPropertyType.TRANSFERLEVEL);
		}

		return 0;
	}

	/// <summary>
	/// 玩家获取绑定金币
	/// </summary>
	/// <returns>The money.</returns>
	public static int GetMoney()
	{
		return CRole.GetInstance().GetMoney();
	}

	/// <summary>
	/// 玩家获取金币
	/// </summary>
	/// <returns>The bind money.</returns>
	public static int GetBindMoney()
	{
		return CRole.GetInstance().GetBindMoney();
	}

	/// <summary>
	/// 玩家获取钻石
	/// </summary>
	/// <returns>The gold.</returns>
	public static long GetGold()
	{
		return CRole.GetInstance().GetGold();
	}
    /// <summary>
    /// 获取所属阵营
    /// </summary>
    /// <returns></returns>
    public static long GetRoleCamp()
    {
        return CRole.GetInstance().GetCompId();
    }

    /// <summary>
    /// 获取当前地图ID
    /// </summary>
    /// <returns>The map I.</returns>
    public static int GetMapID()
    {
        // Map id of the map currently loaded; the position senders below look up its name from the
        // map table.
        return CMap.GetInstance().GetMapID();
    }

    public static void PropsShow(int propsTpye,int propsId,string propsName, string propsData,string propsColor)
    {
        int level = 0;
        // The minimum level comes from one global config entry; when that entry is missing the
        // limit stays 0 and every role may share.
        t_globalBean globalBean = ConfigBean.getBean<t_globalBean, int>(10283);
        if (globalBean != null)
        {
            level = globalBean.t_int_param;
        }
        // A role below the limit gets a tip from the language table instead of a chat message.
        if ((int)CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.LEVEL) < level)
        {
            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean, int>(121100).t_content);
        }
        else
        {
            // Sends on channel 0 a hyperlink showing propsName whose payload is "2+type+id+data",
            // e.g. type 3, id 1001 and data "x" give "2+3+1001+x".
            ChatService.GetInstance().ReqSendData(0, (int)EChatMsgType.Text_Type, ChatTools.CreateChatHyperlink(propsName, string.Format("2+{0}+{1}+{2}", propsTpye, propsId, propsData), propsColor), null);
        }
    }

    public static void RolePosSend(string showColor)
    {
        Vector3 pos=CRole.GetInstance().GetPosition();
        // The map name is read from the map table entry of the current map id; a map id with no
        // entry fails at t_mapName.
        string mapName = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID()).t_mapName;
        // The label shows coordinates truncated to int, while the link payload "1+map+x+y+z+line"
        // carries the full floats. For example, (12.7, 0, 30.2) shows [12,0,30].
        ChatService.GetInstance().ReqSendData((int)EChannelType.TEAM,(int)EChatMsgType.Text_Type,ChatTools.CreateChatHyperlink(string.Format("{0}{1}[{2},{3},{4}]",ConfigBean.getBean<t_languageBean,int>(116020).t_content, mapName, (int)pos.x, (int)pos.y, (int)pos.z),string.Format("1+{0}+{1}+{2}+{3}+{4}", CMap.GetInstance().GetMapID(), pos.x, pos.y, pos.z, CRole.GetInstance().GetLineId()), showColor));

    }

    public static void RolePosChatSend(string showColor, int type)
    {
        // Builds the same message as RolePosSend but sends it on the channel given by type instead
        // of always TEAM.
        Vector3 pos = CRole.GetInstance().GetPosition();
        string mapName = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID()).t_mapName;
        ChatService.GetInstance().ReqSendData(type, (int)EChatMsgType.Text_Type, ChatTools.CreateChatHyperlink(string.Format("{0}{1}[{2},{3},{4}]", ConfigBean.getBean<t_languageBean, int>(116020).t_content, mapName, (int)pos.x, (int)pos.y, (int)pos.z), string.Format("1+{0}+{1}+{2}+{3}+{4}", CMap.GetInstance().GetMapID(), pos.x, pos.y, pos.z, CRole.GetInstance().GetLineId()), showColor));

    }
    
    /// <summary>
    /// 世界聊天
    /// </summary>
    /// <param name="str"></param>
    public static void SendWorldChat(string str)
    {
        // Sends str as plain text on the world channel, with no hyperlink wrapping.
        ChatService.GetInstance().ReqSendData((int)EChannelType.WORLD, (int)EChatMsgType.Text_Type, str, null);
    }

    /// <summary>
    /// 队伍喊话
    /// </summary>
    /// <param name="type"></param>
    /// 
    public static void TeamSay(int type, string str="")
    {
        // The int is cast to EChannelType and straight back, so any value reaches ReqSay
        // unchanged.
        EChannelType channelType = (EChannelType)type;
        ChatService.GetInstance().ReqSay((int)channelType, str);
    }

    /// <summary>
    /// 判断聊天字符合法性
    /// </summary>
    /// <param name="str"></param>
    public static bool HasBlockWords(string str)
    {
        return ChatTools.HasBlockWords(str);
    }

    /// <summary>
    /// 创建ItemInstanceID
    /// </summary>
    /// <returns></returns>
    public static string CreateItemInstanceID()
    {
        TimeSpan timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        // Whole UTC seconds since 1970, rounded by Convert.ToUInt64, go into the high 32 bits.
        UInt64 seconds = Convert.ToUInt64(timeSpan.TotalSeconds);

        // Shifting and OR-ing puts the counter in the low 32 bits: 1000 seconds with counter 5
        // give 1000 << 32 | 5 = 4294967296005.
        seconds <<= 32;
        seconds |= increment;
        increment++;
        
        return seconds.ToString();
    }
    //添加GameManagerInCS初始化（用于解决LUA在后续之前加载的问题）
    public static void InitGameManagerInCS()
    {
        Global.g_gameManagerInCS.Initialize();
    }
    /// <summary>
    /// 移除Lua扩展计时器的更新
    /// </summary>
    public static void UninitGameManagerInCS()
    {
        Global.g_gameManagerInCS.Uninitialize();
    }

    public static void ShowJoystick(bool isShow)
    {
        CJoystick.GetInstance().ShowJoystick(isShow);
    }


    public static int[] GetBuffList(int entityId)
    {
        // Returns null, not an empty array, for a missing or non-CDefender id.
        CDefender player = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
        if (player != null)
        {
            return player.GetBuffMgr().GetBuffList();
        }

        return null;
    }

    /// <summary>
    /// 根据Buff id和实体Id获取buff显示时间
    /// </summary>
    /// <param name="buffId"></param>
    /// <param name="entityId"></param>
    /// <returns></returns>
    public static int GetBuffTime(int buffId, int entityId)
    {
        CDefender player = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
        if (player != null)
        {
            // The buff time comes from the entity's buff manager; -1 marks a missing entity.
            return player.GetBuffMgr().GetBuffTime(buffId);
        }

        return -1;
    }

    public static string GetFutureTime(string time)
    {
        // time is a millisecond offset added to TimeUtils' current milliseconds, e.g. "60000"
        // gives one minute from now; long.Parse throws on text that is not an integer.
        long _time = long.Parse(time);
        _time += TimeUtils.currentMilliseconds();
        return _time.ToString();
    }
    /// <summary>
    /// 通用时间，将long数据解析成时间格式
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string CalculateDelta(string time)
    {
        // The delta from TimeUtils is divided by 1000 before SecondsToMin, so it is treated as
        // milliseconds; the size of the result then picks the unit shown.
        long parseTime = TimeUtils.CalculateDelta(long.Parse(time));
        parseTime = TimeUtils.SecondsToMin(parseTime / 1000);

        string result = string.Empty;

        // A value of 60 or less stays in the minute branch and is clamped to 0..60, so a negative
        // delta shows as 0 minutes.
        if (parseTime > 60)
        {
            parseTime = TimeUtils.MinToHour(parseTime);
            // Above 24 after MinToHour, the value goes through HourToDay and is clamped to 1..30,
            // so anything older shows 30 days at most.
            if (parseTime > 24)
            {
                parseTime = TimeUtils.HourToDay(parseTime);
                result = string.Format("{0}{1}", Mathf.Clamp(parseTime, 1, 30), "天前");
            }
            else
            {
                result = string.Format("{0}{1}", parseTime, "小时前");
            }
        }
        else
        {
            result = string.Format("{0}{1}", Mathf.Clamp(parseTime,0,60), "分前");
        }

        return result;

    }

    public static string CalculateTimeFeature(string time, string format)
    {
        long parseTime = long.Parse(time);

        // An empty or null format falls back to one that fixes the clock at 00:00:00.
        if (string.IsNullOrEmpty(format))
        {
            format = "yyyy-MM-dd 00:00:00";
        }

        // The current local time is written with format and parsed back, so whatever the format
        // drops or fixes is lost; with the default that is midnight today, and "3600000" then
        // gives 01:00:00 today.
        DateTime currentTime = DateTime.Parse(DateTime.Now.ToString(format)).AddMilliseconds(parseTime);

        // The result uses the current culture's default date-time pattern.
        return currentTime.ToString();
    }
    /// <summary>
    /// 通用倒计时,检查给予的时间是否已经过期
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static bool CalculateTimeOut(string time)
    {
        long tm = -1;
        // A string that does not parse counts as timed out, as does -1.
        if (Int64.TryParse(time, out tm))
        {
            if (tm == -1)
            {
                return true;
            }
            // Current UTC milliseconds since 1970 are compared with tm, so the time counts as
            // passed once now reaches tm; equal already gives true.
            DateTime currentTime = DateTime.Now;
            DateTime dt1970 = new DateTime(1970, 1, 1);
            DateTime currentTimeNow = currentTime.ToUniversalTime();
            TimeSpan toNow = new TimeSpan(currentTimeNow.Ticks - dt1970.Ticks);
            long ttt = (long)toNow.TotalMilliseconds;
            return ttt >= tm;
        }
        return true;
    }

    public static string CalculateResidueTiem(string time)
    {
        // Same delta-to-minutes steps as CalculateDelta, clamped to 0..100000 and returned as
        // text.
        long parseTime = TimeUtils.CalculateDelta(long.Parse(time));

        parseTime = TimeUtils.SecondsToMin(parseTime / 1000);

        string result = Mathf.Clamp(parseTime, 0, 100000).ToString();

        return result;
    }

    public static int GetServcieCurTime()
    {
        // TimeUtils' millisecond clock with the three flags shown, cut to whole seconds and
        // narrowed to int; GetPastDay relies on these seconds.
        long time = TimeUtils.currentMilliseconds(false, false, true);

        return (int)(time / 1000);
    }

    /// <summary>
    /// 计算从指定时间流逝的时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetPassTimeFromTime(string time)
    {
        // Scaled from milliseconds to seconds and truncated, then the sign is dropped, so 1500 and
        // -1500 both give "1".
        long parseTime = TimeUtils.CalculateDelta(long.Parse(time));

        parseTime = (long)(parseTime * 0.001f);

        string result = Mathf.Abs(parseTime).ToString();

        return result;
    }

    public static string TimeToString(string time, string str)
    {
        return TimeUtils.TimeToString(long.Parse(time), str);
    }

    /// <summary>
    /// 计算剩余时间
    /// </summary>
    /// <param name="time"></param>
    public static void CalculateRemainingTime(string time,out int day,out int hours, out int minutes)
    {
        // All three outputs start at 0, so every path leaves them set.
        day = 0;
        hours = 0;
        minutes = 0;

        // The delta is negated, the opposite sign to CalculateDelta's own use above, then treated
        // as milliseconds and turned into minutes.
        long parseTime = -TimeUtils.CalculateDelta(long.Parse(time));

        parseTime = TimeUtils.SecondsToMin(parseTime / 1000);

        string result = string.Empty;

        if (parseTime > 60)
        {
            // The leftover minutes are taken before the conversion to hours, e.g. 125 leaves 5;
            // _hour is the converted value modulo 24.
            int _minute = (int)(parseTime % 60);
            parseTime = TimeUtils.MinToHour(parseTime);
            int _hour = (int)parseTime % 24;
            // Past 24 the day count is clamped to 1..36500 and the leftover hours and minutes fill
            // the other outputs; otherwise only hours and minutes are set.
            if (parseTime > 24)
            {
                day = (int)Mathf.Clamp(TimeUtils.HourToDay(parseTime), 1, 36500);
                hours = _hour;
                minutes = _minute;
            }
            else
            {
                hours = (int)parseTime;
                minutes = _minute;
            }
        }
        else
        {
            // A value of 60 or less, negative included, goes straight into minutes.
            minutes = (int)parseTime;
        }

    }

    public static int CalculateRemainingTimeSecond(string time)
    {
        // Integer division truncates toward zero: 1999 ms gives 1 and -1999 gives -1.
        long parseTime = -TimeUtils.CalculateDelta(long.Parse(time));

        return (int)(parseTime / 1000);
    }

    public static string GetCurTime()
    {
        // TimeUtils' millisecond clock, returned as a string.
        return TimeUtils.currentMilliseconds().ToString();
    }

    public static int GetCurrentSeconds()
    {
        // Seconds from the same clock, truncated and narrowed to int.
        return (int)(TimeUtils.currentMilliseconds() / 1000);
    }

    public static float FCalculateDelta(string time)
    {
        // The long delta is converted implicitly to float for the return.
        return TimeUtils.CalculateDelta(long.Parse(time));
    }

    public static string GetPhoneTime()
    {
        DateTime dt = DateTime.Now;
        string m;
        // The minute is padded but the hour is not: 9:05 and 14:30.
        if (dt.Minute < 10)
        {
            m = string.Format("0{0}", dt.Minute);
        }
        else
        {
            m = dt.Minute.ToString();
        }
        string time = string.Format("{0}:{1}", dt.Hour, m);

        return time;
    }

    public static bool GetIsOverdue(string time)
    {
        DateTime timeNow = TimeUtils.currentDateTime();
        string a = timeNow.ToShortDateString();
        // time is a clock time such as "18:30" joined to today's short date string; both the date
        // string and the parse follow the current culture.
        DateTime timeEnd = DateTime.Parse(a + " " + time);
        // True only when now is strictly later; the exact same instant is not overdue.
        if (timeNow > timeEnd)
        {
            return true;
        }
        return false;
    }

    public static string GetDateFormat(string time)
    {
        string t = string.Empty;

        long _time = long.Parse(time);

        // The Java-style long is converted by TimeUtils, then written with the invariant format
        // info in the year, month, day pattern shown.
        t = TimeUtils.javaTimeToCSharpTime(_time).ToString("yyyy年MM月dd日", System.Globalization.DateTimeFormatInfo.InvariantInfo);

        return t;
    }
    /// <summary>
    /// 请求部门
    /// </summary>
    /// <returns></returns>
    public static int GetApplyListNum()
    {
        // Counts the pending entries in the friend apply list.
        return FriendsService.GetInstance().GetApplyList().Count;
    }
    /// <summary>
    /// 获取在线玩家列表
    /// </summary>
    /// <returns></returns>
    public static FriendBaseData[] GetOnLineList()
    {

        return FriendsService.GetInstance().GetOnLineListToLua();
    }

	public static bool IsFriend(string roleId)
	{
		// -1 from GetFriendIndex means roleId has no friend entry.
		if (FriendsService.GetInstance().GetFriendIndex(roleId) == -1)
		{
			return false;
		}

		return true;
	}

    public static FriendBaseData[] GetFriendListToLua()
    {
        FriendBaseData[] data=FriendsService.GetInstance().GetFriendListToLua();
        return data;
    }
    public static FriendBaseData GetFriendData(string roleId)
    {
        return FriendsService.GetInstance().GetFriendData(roleId);
    }
    /// <summary>
    /// 获取亲密度
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    public static int GetIntimacyByRoleId(string roleId)
    {
        return FriendsService.GetInstance().GetIntimacyByRoleId(roleId);
    }
    /// <summary>
    /// 获取鲜花数
    /// </summary>
    /// <returns></returns>
    public static int GetFlowerCount()
    {
        return FriendsService.GetInstance().GetFlowerCount();
    }
    /// <summary>
    /// 请求好友相关
    /// </summary>
    /// <param name="type"></param>
    /// <param name="roleId"></param>
    public static void ReqFriendService(FriendReqType type, string roleId,bool isTips = true)
    {
        // Each request type maps to one FriendsService call; PrivateChat adds roleId as a stranger
        // with true, and only AddBlacklist and RemoveFriend pass isTips. Unknown types are logged
        // and ignored.
        switch (type)
        {
            case FriendReqType.RomveBlacklist:
                FriendsService.GetInstance().ReqRemoveBlacklist(roleId);
                break;
            case FriendReqType.AddBlacklist:
                FriendsService.GetInstance().ReqAddBlacklist(roleId, isTips);
                break;
            case FriendReqType.AddFriend:
                FriendsService.GetInstance().ReqApplyAddFriend(roleId);
                break;
            case FriendReqType.RemoveFriend:
                FriendsService.GetInstance().ReqRemoveFriend(roleId, isTips);
                break;
			case FriendReqType.RemoveStranger:
				FriendsService.GetInstance().ReqRemoveStranger(roleId);
				break;
			case FriendReqType.PrivateChat:
				FriendsService.GetInstance().ReqAddStranger(roleId,true);
			break;
            default:
                Debuger.Err("不支持类型", type);
                break;
        }
    }

    /// <summary>
    /// 赠送玩家礼物
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="itemId"></param>
    /// <param name="itemNum"></param>
    public static void GiveFriendGift(string roleId, int itemId, int itemNum)
    {
        // Sends the gift request as given; item id and count are not checked here.
        FriendsService.GetInstance().ReqGiveGift(roleId, itemId, itemNum);
    }
    
    /// <summary>
    /// 检查是否有好友红点提示
    /// </summary>
    /// <returns></returns>
    public static bool IsPrompt()
    {
        return FriendsService.GetInstance().IsPrompt();
    }

    /// <summary>
    /// 同屏玩家氏族名字改变
    /// </summary>
    /// <param name="entid"></param>
    /// <param name="name"></param>
    public static void OnGuildNameChange(int entid, string name)
    {
        // The name is set on the entity first, then GuildName is raised on that entity's own
        // dispatcher with a fresh param; a missing or non-player id does nothing.
        CPlayer tempPlayer = CEntityManager.GetInstance().GetEntity(entid) as CPlayer;
        if (tempPlayer != null)
        {
            tempPlayer.SetGuildName(name);
            StaticParam.GuildNameParam param = new StaticParam.GuildNameParam();
            param.name = name;
            tempPlayer.GetEventDispatcher().DispatchEvent(EEventID.GuildName, param);
        }
        
    }

    /// <summary>
    /// 玩家职责变化
    /// </summary>
    /// <param name="entid"></param>
    /// <param name="job"> 表GuildJob</param>
    public static void OnGuildJobChange(int entid, int job)
    {
        CPlayer tempPlayer = CEntityManager.GetInstance().GetEntity(entid) as CPlayer;
        if (tempPlayer != null)
        {
            tempPlayer.SetGuildJob(job);
            // The job travels in the shared StaticParam.sGuildJobParam, so the next job change
            // overwrites it and listeners must read it during dispatch.
            StaticParam.sGuildJobParam.job = job;
            tempPlayer.GetEventDispatcher().DispatchEvent(EEventID.GuildJob, StaticParam.sGuildJobParam);
        }
    }
    //自身职责
    public static void OnRoleGuildJob(int job)
    {
        // Local-role version of OnGuildJobChange, raised on the role's own dispatcher through the
        // same shared param.
        CRole role = CRole.GetInstance();
        role.SetGuildJob(job);
        StaticParam.GuildNameParam param = new StaticParam.GuildNameParam();
        StaticParam.sGuildJobParam.job = job;
        role.GetEventDispatcher().DispatchEvent(EEventID.GuildJob, StaticParam.sGuildJobParam);
    }
    //自身氏族名字
    public static void OnRoleGuildName(string name)
    {
        // Local-role version of OnGuildNameChange, raised with a fresh GuildNameParam.
        CRole role = CRole.GetInstance();
        role.SetGuildName(name);
        StaticParam.GuildNameParam param = new StaticParam.GuildNameParam();
        param.name = name;
        role.GetEventDispatcher().DispatchEvent(EEventID.GuildName, param);
    }

    /// <summary>
    /// 玩家氏族ID
    /// </summary>
    /// <param name="guildId"></param>
    public static void SetPlayerGuildId(string guildId,int entityId)
    {
        // Ignored for a missing or non-player id.
        CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        if (player != null)
        {
            player.SetPlayerGuildId(guildId);
        }
    }

    /// <summary>
    /// 获取自己的氏族ID
    /// </summary>
    /// <returns></returns>
    public static string GetRoleGuildId()
    {
        return CRole.GetInstance().GetPlayerGuildId();
    }
    /// <summary>
    /// 角色职业
    /// </summary>
    /// <returns></returns>
    public static int GetRoleGuildJob()
    {
        return CRole.GetInstance().GetGuildJob();
    }

    /// <summary>
    /// 随机圆周边一点 指定地图
    /// </summary>
    /// <param name="targetPos"></param>
    /// <returns></returns>
    public static Vector3 RandomTargePos(int mapId, Vector3 targetPos)
    {
        Vector3 outv = Vector3.zero;
        int index = 0;
        // Tries random points exactly one unit from targetPos on the XZ plane, up to 200 times,
        // and returns the first the tile map reports passable for collision; after 200 failures
        // targetPos itself comes back.
        while (true)
        {
            Vector2 vec = UnityEngine.Random.insideUnitCircle.normalized;
            outv = targetPos + new Vector3(vec.x, 0, vec.y);
            // Only the tile lookup uses z scaled by EntityPosReviseZ; the returned point keeps the
            // unscaled z.
            if (CMapTileManager.GetInstance().IsPassByMapPosition(mapId, outv.x, outv.z * CMapSetting.EntityPosReviseZ, (int)CMapTileController.EMapInfo.CollisionInfo))
            {
                return outv;
            }

            index++;
            if (index == 200)
            {
                return targetPos;
            }
        }
    }

    //----------同屏显示设置相关--------------
    public static void DisplayAddPlayer(int entityId)
    {
        // Both display calls forward the entity id to the display setting's locked-player set.
        CEntityDisplaySetting.GetInstance().AddLockPlayer(entityId);
    }
    public static void DisplayRemovePlayer(int entityId)
    {
        CEntityDisplaySetting.GetInstance().RemoveLockPlayer(entityId);
    }

    /// <summary>
    /// 获取实体状态
    /// </summary>
    /// <param name="entityId"></param>
    /// <returns></returns>
    public static int GetEntityState(int entityId)
    {
        CEntity entity=CEntityManager.GetInstance().GetEntity(entityId);
        if (entity == null)
        {
            //被删除
            return 4;
        }
        return (int)entity.GetState();
    }

    public static string GetServiceJson()
    {
        return ServerList.Singleton.GetServerListContent();
    }
    public static string GetNoticeJson()
    {
        return Notice.Singleton.GetNoticeContent();
    }
    public static string GetNameJson()
    {
        // Loads the NamePool TextAsset from Resources and returns its text through ToString.
        TextAsset o = (TextAsset)Resources.Load("NamePool", typeof(TextAsset));

        return o.ToString();
    }
    /// <summary>
    /// 运输是否完成变化
    /// </summary>
    /// <returns></returns>
    public static bool GetEscortState()
    {
        return CEscortService.GetInstance().GetEscortState();
    }

	public static void WWWDownload(string arg1, string arg2)
	{
		string tempStr;
        // A user id seen before skips config parsing and reuses the entry already chosen for it.
        if (!loginMsg.ContainsKey(arg2))
        {
            // A new user overwrites the shared ids and empties the pool before it is refilled.
            channelId = arg1;
            userId = arg2;
            loginMsgList.Clear();
            string json=null;
            // The JSON array of candidate servers comes from one of two config values depending on
            // UseLoginServer; an empty value stops here with no download.
            if (VersionConfig.Singleton.UseLoginServer)
            {
                json = VersionConfig.Singleton.LoginMsgJsonValue;
               
            }
            else
            {
                json = VersionConfig.Singleton.ServerListUrl;
            }
            
             if (string.IsNullOrEmpty(json))
             {
                 return;
             }
             // Anything but a non-empty JSON array is logged and ends the call, leaving loginMsg
             // without an entry for this user.
             SimpleJSON.JSONArray list = SimpleJSON.JSON.Parse(json) as SimpleJSON.JSONArray;
             if (list != null && list.Count > 0)
             {
                 for (int i = 0; i < list.Count; i++)
                 {
                     loginMsgList.Add(list[i]);
                 }
             }
             else
             {
                 Debug.Log("无法从服务器获得loginUrl");
                 return;
             }
           
            // One entry is picked at random, recorded for this user and taken out of the pool so a
            // retry cannot pick it again; with 3 entries the pool keeps 2.
            System.Random tempRandom = new System.Random();
            int mun = tempRandom.Next(0, loginMsgList.Count);
            loginMsg.Add(arg2, loginMsgList[mun]);
            loginMsgList.RemoveAt(mun);

            // Each entry's "url" is a format template in which {0} becomes the channel id and {1}
            // the user id.
            string str1 = loginMsg[arg2]["url"].Value;
            tempStr = string.Format(str1,arg1, arg2);

        }
        else
        {
            string str1 = loginMsg[arg2]["url"].Value;
            tempStr = string.Format(str1, arg1, arg2);
           
        }

		// A template that formats to an empty string is logged and no download starts.
		if (string.IsNullOrEmpty(tempStr))
		{
			Debug.Log("无法从服务器获得登录历史记录，登录历史服务器地址是无效的!");
			return;
		}
       
		Debug.Log("获取登录历史记录: " + tempStr);
		// _OnLoginServerListFinish handles the reply and retries from the pool when the reply is
		// empty.
		WWWLoader.Singleton.Download(tempStr, _OnLoginServerListFinish,null,null,false,0);
	}

	private static void _OnLoginServerListFinish(string path, byte[] data)
	{
		// A null or empty reply counts as failure: another random entry replaces this user's
		// recorded one and is downloaded with the same callback, so retries continue until one
		// answers or the pool is empty.
		if (data == null || data.Length == 0)
		{
            if (loginMsgList.Count == 0)
            {
                Debug.Log("历史记录获取失败");
                return;
            }

            System.Random tempRandom = new System.Random();
            int mun = tempRandom.Next(0, loginMsgList.Count);
            loginMsg[userId] = loginMsgList[mun];
            loginMsgList.RemoveAt(mun);

            string str1 = loginMsg[userId]["url"].Value;
            string tempStr = string.Format(str1, channelId, userId);
            WWWLoader.Singleton.Download(tempStr, _OnLoginServerListFinish, null, null, false, 0); 
			return;
		}

        // The reply is decoded as UTF-8 into the shared login-history param, along with the
        // request path, and raised as LoginHistory on the global dispatcher.
        StaticParam.sLoginHisotryParam.m_reqPath = path;
        StaticParam.sLoginHisotryParam.m_history = Encoding.UTF8.GetString(data);
        Debug.Log("获得登录历史记录： " + StaticParam.sLoginHisotryParam.m_history);
        Global.g_eventDispatcher.DispatchEvent(EEventID.LoginHistory, StaticParam.sLoginHisotryParam);
	}

	public static int GetSDKType()
	{
		return SDKManager.Singleton.GetSDKType();
	}
	/// <summary>
	/// 获取第三方平台类型
	/// </summary>
	/// <returns></returns>
	public static string GetChannelType()
	{
		return SDKManager.Singleton.GetChannelType();
	}

	public static string GetAppId()
	{
		return SDKManager.Singleton.GetAppId();
	}

	public static string GetGuildId(int entityId)
	{
		// Empty string for a missing or non-player id.
		CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;		

		if (player == null)
		{
			return string.Empty;
		}

		return player.GetPlayerGuildId();
	}

	public static int GetStringLength(string str)
	{
		// Length counts UTF-16 code units, so a character outside the Basic Multilingual Plane
		// counts as 2; a null string throws.
		return str.Length;
	}
	/// <summary>
	/// 字符串转十六进制颜色
	/// </summary>
	/// <returns>The color from hex string.</returns>
	/// <param name="str">String.</param>
	public static Color ParseColorFromHexString(string str)
	{
		string data = str;
		// Reads three hex pairs from index 1 on, skipping a leading character such as '#', and
		// scales each to 0..1: "#FF8000" gives (1, 0.502, 0) with alpha 1. A shorter string makes
		// Substring throw, and characters after index 6 are ignored.
		Color mc = new Color(int.Parse(data.Substring(1, 2), System.Globalization.NumberStyles.AllowHexSpecifier) / 255f,int.Parse(data.Substring(3, 2), System.Globalization.NumberStyles.AllowHexSpecifier) / 255f,int.Parse(data.Substring(5, 2), System.Globalization.NumberStyles.AllowHexSpecifier) / 255f);
		
		return mc;
	}

	private static string dealTime10(int number)
	{
		// Pads to two digits: 7 gives "07", any negative gives "00", and 100 or more is not cut.
		if (number < 0)
		{
			return "00";
		}
		
		if (number < 10)
		{
			return "0"+number.ToString();
		}
		
		return number.ToString();
	}

	public static string ParseTimeSeconds(int _second, bool bShowSecond)
	{
		string strTime = string.Empty;
		// The largest unit present decides the form: from one day up, days are unpadded and the
		// rest padded, e.g. 90061 gives 1天01时01分01秒, or 1天01时01分 without seconds.
		if (_second >= 24 * 3600)
		{
			Int16 day = Convert.ToInt16(_second / (24 * 3600));
			Int16 hour = Convert.ToInt16(_second % (24 * 3600) / 3600);
			Int16 minute = Convert.ToInt16(_second % (24 * 3600) % 3600 / 60);
			Int16 second = Convert.ToInt16(_second % (24 * 3600) % 3600 % 60);
			if (bShowSecond)
			{
				strTime =  day + "天" + dealTime10(hour) + "时" + dealTime10(minute) + "分" + dealTime10(second) + "秒";
			}
			else
			{
				strTime = day + "天" + dealTime10(hour) + "时" + dealTime10(minute) + "分";
			}
		}
		else if (_second >= 3600)
		{
			// Between an hour and a day, e.g. 3725 gives 01时02分05秒, or 01时02分 without seconds.
			Int16 hour = Convert.ToInt16(_second / 3600);
			Int16 minute = Convert.ToInt16(_second % 3600 / 60);
			Int16 second = Convert.ToInt16(_second % 3600 % 60);
			if (bShowSecond)
			{
				strTime = dealTime10(hour) + "时" + dealTime10(minute) + "分" + dealTime10(second) + "秒";
			}
			else
			{
				strTime = dealTime10(hour) + "时" + dealTime10(minute) + "分";
			}
		}
		else if (_second >= 60)
		{
			// Under an hour, seconds are always shown whatever bShowSecond says: 125 gives 02分05秒.
			Int16 minute = Convert.ToInt16(_second / 60);
			Int16 second = Convert.ToInt16(_second % 60);
			strTime = dealTime10(minute) + "分" + dealTime10(second) + "秒";
		}
		else
		{
			// Under a minute, negatives included; dealTime10 turns any negative into 00秒.
			Int16 second = Convert.ToInt16(_second);
			strTime = dealTime10(second) + "秒";
		}
		return strTime;
	}
	
	/// <summary>
	/// 显示头顶
	/// </summary>
	/// <param name="bShow">If set to <c>true</c> b show.</param>
	public static void ShowTopHead(bool bShow)
	{
        CPlayerInput.GetInstance().m_ShowTopHead = bShow;
	}

	public static void SetAnimationEnabled(GameObject go, bool IsTrue)
	{
		// Only a GameObject carrying an Animator is touched; its local scale is reset to one
		// whether the animator is switched on or off.
		Animator ani = go.GetComponent<Animator>();
		
		if (ani != null)
		{
			ani.enabled = IsTrue;
			go.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// 得到设备UDID
	/// </summary>
	/// <returns>The unique device identifier.</returns>
	public static string GetUniqueDeviceId()
	{
		return SystemUtil.Singleton.getUniqueDeviceId();
	}

	/// <summary>
	/// 取IOSIDFA
	/// </summary>
	/// <returns>The ios ID F.</returns>
	public static string GetIosIDFA()
	{
		return IOSExtend.GetIosIDFA();
	}

	/// <summary>
	/// 打开Google广告
	/// </summary>
	public static void OpenGoogleAds()
	{
		IOSExtend.LoadGoogleAds();
	}

	/// <summary>
	/// 根据entityId修改翅膀或者成长模型显示再展示出来
	/// </summary>
	/// <param name="systemId"></param>
	/// <param name="showId"></param>
	public static void ChangeRoleWingsAndGrowthModShow(int systemId,string showId)
	{
		// Applies the change to the local role's own entity id.
		CRole.GetInstance().SetWingsAndGrowthMode(CRole.GetInstance().GetEntityID(), systemId, showId);
	}

	public static void GotoZUIListItem(ZUIList list, LuaFunction selectFunc)
	{
		// Wraps the Lua function as a predicate over each item's parameters; its bool result is
		// what GotoItem receives.
		list.GotoItem((object[] param) => {
			return uLuaTools.NoGCLuaFuncCall<bool>(selectFunc, param);
		});
	}

    public static void SetRoleSkills(string[] skills,string[] normalSkills)
    {
        CRole.GetInstance().SetOrderdSkills(skills, normalSkills);
    }

	/// <summary>
	/// 超链接点击
	/// </summary>
	/// <param name="data"></param>
	public static void HyperlinkClick(string data)
	{
		ChatExtend.GetInstance().OnClikeText(data);
	}

	/// <summary>
	/// 初始化Swipe脚本参数
	/// </summary>
	public static void InitSwipeScript()
	{
		SwipeManager.GetInstance();
	}
	/// <summary>
	/// 跟随时间轨迹的镖车到达NPC
	/// </summary>
	/// <param name="entity"></param>
	/// <param name="wayList"></param>
	public static void HitFly(CPlayer entity,List<Vector3> wayList)
	{
		// The shared StaticParam.FlyCmdParam is filled before the activity is taken from the class
		// cache with it; the entity's old fly way points are cleared before StartFly so only
		// wayList is flown.
		StaticParam.FlyCmdParam.time = 0;
		StaticParam.FlyCmdParam.entity = entity;
		StaticParam.FlyCmdParam.templeteID = -1;
		HitFlyActivity m_Activity = Tower.CClassCacheManager.New<HitFlyActivity>(StaticParam.FlyCmdParam);
		m_Activity.SetWayPoints(wayList);
		entity.GetFlyWayPoints().Clear();
		entity.StartFly(wayList, m_Activity);
	}
	/// <summary>
	/// 角色跳劈塔
	/// </summary>
	public static void Jump()
	{
		// A new jump starts only when the role has neither the Move nor the Fly mark; otherwise a
		// jump already under way may be doubled.
		if (CRole.GetInstance().GetMarkMgr().IsNoMark(EMark.Move) && CRole.GetInstance().GetMarkMgr().IsNoMark(EMark.Fly))
		{
			List<Vector3> wayList =  RoleJumpActivity.GetJumpWayPoints();
			StaticParam.FlyCmdParam.time = 0;
			StaticParam.FlyCmdParam.entity = CRole.GetInstance();
			StaticParam.FlyCmdParam.templeteID = -1;
			RoleJumpActivity m_activity =  Tower.CClassCacheManager.New<RoleJumpActivity>(StaticParam.FlyCmdParam);
			m_activity.SetWayPoints(wayList);
			CRole.GetInstance().GetFlyWayPoints().Clear();
			CRole.GetInstance().StartFly(wayList, m_activity);
		}
		else //在飞行中二段跳
		{
			// Only a RoleJumpActivity at the head of the queue that has not yet doubled gets a
			// second jump on freshly computed way points; further presses then do nothing.
			RoleJumpActivity actMove = CRole.GetInstance().GetActivityMgr().GetFirstActivity() as RoleJumpActivity ;
			if (actMove != null && actMove.Doubled == false)
			{
				List<Vector3> wayList =  RoleJumpActivity.GetJumpWayPoints();

				actMove.DoubleJump(wayList);
			}
			
		}
	}

	public static void ShowActivenessTips(string str)
	{
		CExpAndGoldTips.GetInstance().showTipsStr(str);
	}

	public static void ShowExpAndGoldTips(int type, int num)
	{
		// Passes extra 0 and force false; ShowExpAndGoldTips2 lets the caller set both.
		CExpAndGoldTips.GetInstance().showTipsNum((CExpAndGoldTips.EFontNumType)type, num ,0,false);
	}
    public static void ShowExpAndGoldTips2(int type, int num, int extra,bool force)
    {
        CExpAndGoldTips.GetInstance().showTipsNum((CExpAndGoldTips.EFontNumType)type, num, extra, force);
    }

    public static int GetRoleBeautyEntityID()
    {
    	return CRole.GetInstance().GetBeautyID();
    }
    public static int GetRoleRealmId()
    {
        return CRole.GetInstance().RealmId;
    }

    public static bool RoleHasBuff(int id)
    {
        // True when the role's buff manager finds a buff with this id.
        return !(CRole.GetInstance().GetBuffMgr().GetBuff(id) == null);
    }

    public static void StopTaskAI()
    {
        // Raises StopTaskAI globally with no parameter.
        Global.g_eventDispatcher.DispatchEvent(EEventID.StopTaskAI, null);
    }

    public static void StartMessMoveAI()
    {
        // The param is returned to the class cache right after the dispatch, so listeners must not
        // keep it past the call.
        CNewAIParam param = new CNewAIParam();
        param.evtId = EEventID.InputMessMove;
        Global.g_eventDispatcher.DispatchEvent(EEventID.InputMessMove, param);
        Tower.CClassCacheManager.Delete<CNewAIParam>(ref param);
    }
    public static void StopMessMoveAI()
    {
        Global.g_eventDispatcher.DispatchEvent(EEventID.InputStopMessMove, null);
    }

    /// <summary>
    /// 请求加入对方队伍
    /// </summary>
    /// <param name="roleId">对方roleId</param>
    public static void ReqJoinTeam(string roleId)
    {
        ChatService.GetInstance().ReqJoinTeam(roleId);
    }

    public static int GetResourceLoaderLayer(UnityEngine.GameObject root, int max = -1)
    {
        // A null root returns max unchanged, -1 by default.
        if(root == null)
        {
            return max;
        }

        // The highest sortingOrder among ResourceLoaders and override-sorting Canvases under root,
        // inactive ones included, wins; if none is above max, max comes back.
        ResourceLoader[] loader = root.GetComponentsInChildren<ResourceLoader>(true);

        for(int i = 0; i < loader.Length; i ++)
        {
            if(loader[i].sortingOrder > max)
            {
                max = loader[i].sortingOrder;
            }
        }

        foreach (var item in root.GetComponentsInChildren<Canvas>(true))
        {
            if (item.overrideSorting && item.sortingOrder > max)
            {
                max = item.sortingOrder;
            }
        }
        
        return max;
    }

    /// <summary>
    /// Walks only the direct active children of root, passing the running order from one child to
    /// the next.
    /// </summary>
    public static void AdjustCanvasSortingOrder(UnityEngine.GameObject root, int start)
    {
        int cur = start;
        for(int i = 0; i < root.transform.childCount; i ++)
        {
            Transform item = root.transform.GetChild(i);
            if(!item.gameObject.activeSelf)
            {
                continue;
            }

            // The first child gets start == cur and so loses its Canvas; each later child gets a
            // Canvas one above the running order.
            cur = _AdjustCanvasSortingOrder(item.gameObject, start, cur);
        }
    }

    static int _AdjustCanvasSortingOrder(UnityEngine.GameObject root, int start, int cur)
    {
        // After the first child, a Canvas is added if absent, switched to override sorting and
        // given the next order, e.g. start 10 and cur 11 give 12.
        if(start != cur)
        {
            Canvas canvas = root.GetComponent<Canvas>();
            if(canvas != null)
            {
                canvas.overrideSorting = true;
                canvas.sortingOrder = ++cur;
            }
            else
            {
                canvas = root.AddComponent<Canvas>();
                canvas.overrideSorting = true;
                canvas.sortingOrder = ++cur;
            }

            // A GraphicRaycaster is added beside that Canvas when missing, so the child still
            // takes UI raycasts.
            UnityEngine.UI.GraphicRaycaster gr = root.GetComponent<UnityEngine.UI.GraphicRaycaster>();
            if(gr == null)
            {
                root.AddComponent<UnityEngine.UI.GraphicRaycaster>();
            }
        }
        else
        {
            // The first child keeps its parent's sorting: any GraphicRaycaster and Canvas on it
            // are destroyed after 0.1 seconds, so they still exist for the rest of this pass.
            UnityEngine.UI.GraphicRaycaster gr = root.GetComponent<UnityEngine.UI.GraphicRaycaster>();
            if (gr != null)
            {
                UnityEngine.Object.Destroy(gr, 0.1f);
            }

            Canvas e = root.GetComponent<Canvas>();
            if (e != null)
            {
                UnityEngine.Object.Destroy(e, 0.1f);
            }
        }

        ResourceLoader[] loader = root.GetComponentsInChildren<ResourceLoader>(true);
        int childOrder = 0;

        // Loaders anywhere below the child are sorted by their current order and renumbered from
        // cur + 1 in steps of 2, keeping their order: cur 12 and loaders at 3 and 5 give 13 and
        // 15, leaving childOrder 17 and cur 13.
        if (loader.Length > 0)
        {
            ++cur;
            childOrder = cur;
            Array.Sort<ResourceLoader>(loader, _LoaderSortFunc);
            for (int i = 0; i < loader.Length; i++)
            {
                ResourceLoader item = loader[i];
                item.sortingOrder = childOrder;

                childOrder += 2;
            }
        }

        //canvas单独设置
        foreach (var item in root.GetComponentsInChildren<Canvas>(true))
        {
            // Override-sorting canvases under the child, its own included, are handled here: one
            // with a ResourceLoaderOrderAdapter lifts cur to childOrder when cur is not above it;
            // any other is set to cur and bumps cur, unless it already sits below cur.
            if (item.overrideSorting)
            {
                ResourceLoaderOrderAdapter rla = item.GetComponent<ResourceLoaderOrderAdapter>();
                if(rla != null && cur <= childOrder)
                {
                    cur = childOrder;
                }
                else if(rla == null)
                {
                    if (item.sortingOrder < cur)
                    {
                        continue;
                    }
                    item.sortingOrder = cur;
                    ++cur;
                }
            }
        }

        // The returned cur becomes the running order for the next sibling.
        return cur;
    }

    //关键点 对ResourceLoader排序 从低到高
    static int _LoaderSortFunc(ResourceLoader loader1, ResourceLoader loader2)
    {
        // Ascending order by sortingOrder for the Array.Sort above; Array.Sort is not stable, so
        // loaders with equal orders may change places.
        if (loader1.sortingOrder > loader2.sortingOrder)
        {
            return 1;
        }
        else if (loader1.sortingOrder < loader2.sortingOrder)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 设置ResourceLoader节点排序
    /// </summary>
    /// <param name="root"></param>
    /// <param name="order"></param>
    public static void SetResouceLoaderSortOrder(UnityEngine.GameObject root, int order)
    {
        if(root == null)
        {
            return;
        }

        // Every ResourceLoader under root, inactive ones included, gets the same order; a null
        // root does nothing.
        ResourceLoader[] loader = root.GetComponentsInChildren<ResourceLoader>(true);
        for(int i = 0; i < loader.Length; i ++)
        {
            loader[i].sortingOrder = order;
        }
    }

    /// <summary>
    /// 根据其父节点 canvas 设置自身 ResourceLoader节点排序
    /// </summary>
    /// <param name="resLoaderObj"></param>
    public static void SetResourceLoaderSortOrderByParentCanvas(UnityEngine.GameObject resLoaderObj)
    {
        ResourceLoader[] loader = resLoaderObj.GetComponentsInChildren<ResourceLoader>(true);
        Canvas parentCanvas = null;
        Transform modTransform=resLoaderObj.transform;
        // Walks up from the object itself, reading each node's Canvas, and stops at the first with
        // override sorting or after reading the topmost node; if none overrides, parentCanvas ends
        // as the topmost node's Canvas, which may be null.
        while (parentCanvas == null || !parentCanvas.overrideSorting)
        {
            parentCanvas = modTransform.GetComponent<Canvas>();
            modTransform = modTransform.parent;
            if (modTransform == null)
            {
                break;
            }
        }
        if (parentCanvas != null)
        {
            // Every loader below the object gets that canvas's order plus one.
            for (int i = 0; i < loader.Length; i++)
            {
                loader[i].sortingOrder = parentCanvas.sortingOrder+1;
            }
        }
    }

    public static void SetAudioVolume(int sndType, float volume)
    {
        // sndType is cast to SndTypeMusic without a range check.
        CAudioManager.GetInstance().SetVolume((SndTypeMusic)sndType, volume);
    }

    public static void SetRoletIsWedding(bool value)
    {
        CRole.GetInstance().SetIsWedding(value);
    }

    public static void ChangeTarget(int entityId)
    {

        // The IntParam is returned to the class cache right after the dispatch, so listeners must
        // read the id during the call.
        IntParam p = CClassCacheManager.New<IntParam>();
        p.value = entityId;
        Global.g_eventDispatcher.DispatchEvent(EEventID.PlayerInputSelectEntity, p);
        Tower.CClassCacheManager.Delete<IntParam>(ref p);
    }
    /// <summary>
    /// 点选目标并攻击
    /// </summary>
    /// <param name="entityId"></param>
    public static void ChangeTargerAndAttack(int entityId)
    {
        // The target is set even for an unknown id; an attack is raised only when the entity
        // exists, DebuffAble approves it and the role has a normal skill, using the first one and
        // the shared LuaParam.RoleUseSkillParam.
        CPlayerInput.GetInstance().SetTarget(entityId);

        CEntity p = CEntityManager.GetInstance().GetEntity(entityId);
        if (p != null && CRole.GetInstance().DebuffAble(p))
        {
            List<string> norSkills = CRole.GetInstance().GetNormalSkillList();
            if (norSkills.Count > 0)
            {
                CAIAttackMoveParam param = LuaParam.RoleUseSkillParam;
                param.evtId = EEventID.InputAttackEvent;
                param.skillId = norSkills[0];
                Global.g_eventDispatcher.DispatchEvent(EEventID.InputAttackEvent, param);
            }
        }

    }
    /// <summary>
    /// 是否敌人
    /// </summary>
    /// <returns></returns>
    public static bool IsEnemy(int entityId)
    {
        CEntity p = CEntityManager.GetInstance().GetEntity(entityId);
        if (p != null)
        {
            // An entity counts as an enemy when DebuffAble approves it; an unknown id is never an
            // enemy.
            return CRole.GetInstance().DebuffAble(p);
        }
        return false;
    }

    public static void ChangeCameraState(int state)
    {
        // The camera state travels in a OneParam<int> taken from the class cache.
        OneParam<int> p = CClassCacheManager.New<OneParam<int>>();
        p.value = state;
        Global.g_eventDispatcher.DispatchEvent(EEventID.CameraViewChange, p);
    }

}
