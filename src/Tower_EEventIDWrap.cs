/*
 * Exposes Tower.EEventID to a tolua LuaState as a read-only enum table. Register opens the enum
 * with BeginEnum, binds each member name to a static getter through RegVar with a null setter,
 * adds IntToEnum, and closes with EndEnum. Each getter is a LuaCSFunction callback that pushes one
 * fixed member onto the Lua stack of the state it receives and returns 1, the count of values
 * pushed. IntToEnum turns a Lua number into the enum without checking that any named member has
 * that value. The class keeps no state, so after Register the callbacks depend only on the state
 * pointer passed to them.
 */
using System;
using LuaInterface;

/// <summary>
/// Has only static members and no fields, so nothing is shared between calls and the same callbacks
/// serve whatever Lua state calls them.
/// </summary>
public class Tower_EEventIDWrap
{
    /// <summary>
    /// Has to run on the LuaState that scripts use before they read any EEventID name. After it
    /// returns, reading a registered name calls the matching getter below, and assigning to the
    /// name has no setter to reach.
    /// </summary>
    public static void Register(LuaState L)
    {
        // tolua builds the enum table between BeginEnum and EndEnum, so every registration for
        // this enum has to come after this call and before EndEnum.
        L.BeginEnum(typeof(Tower.EEventID));
        // The string is the key Lua reads, and it has to match the member its getter pushes for
        // the name to mean what it says. The null setter makes the entry read-only. Keys follow
        // the enum's declaration order, which makes it easy to compare this list with EEventID.
        L.RegVar("ApplicationPause_Event", get_ApplicationPause_Event, null);
        L.RegVar("LevelLoaded_Event", get_LevelLoaded_Event, null);
        L.RegVar("SwitchState_Event", get_SwitchState_Event, null);
        L.RegVar("ShowMapCamera_Event", get_ShowMapCamera_Event, null);
        L.RegVar("HideMapCamera_Event", get_HideMapCamera_Event, null);
        L.RegVar("RolePosChange_Event", get_RolePosChange_Event, null);
        L.RegVar("RoleEnterMap_Event", get_RoleEnterMap_Event, null);
        // The key RoleLeaveMap_Event pushes 7, while the RoleLeaveMap key registered further down
        // pushes 177.
        L.RegVar("RoleLeaveMap_Event", get_RoleLeaveMap_Event, null);
        L.RegVar("RoleTransferStart", get_RoleTransferStart, null);
        L.RegVar("RoleTransferOver", get_RoleTransferOver, null);
        L.RegVar("ChangeMap_Event", get_ChangeMap_Event, null);
        // InputMove_Event (11) and, further down, InputMoveEvent (39) are registered as two
        // separate keys with different values.
        L.RegVar("InputMove_Event", get_InputMove_Event, null);
        L.RegVar("ChangeAction_Event", get_ChangeAction_Event, null);
        L.RegVar("LoadingEnd", get_LoadingEnd, null);
        L.RegVar("SplashEnd", get_SplashEnd, null);
        L.RegVar("MapLoaded_Event", get_MapLoaded_Event, null);
        L.RegVar("RolePosForCameraChange_Event", get_RolePosForCameraChange_Event, null);
        L.RegVar("OnServerListDownloaded", get_OnServerListDownloaded, null);
        L.RegVar("OnNoticeDownloaded", get_OnNoticeDownloaded, null);
        L.RegVar("RoleLevelUp", get_RoleLevelUp, null);
        L.RegVar("ChangeProperty_Event", get_ChangeProperty_Event, null);
        L.RegVar("ChangeHp_Event", get_ChangeHp_Event, null);
        L.RegVar("VipChange_Event", get_VipChange_Event, null);
        L.RegVar("TimeOut", get_TimeOut, null);
        L.RegVar("EntityHangPointShow", get_EntityHangPointShow, null);
        L.RegVar("AddMark_Event", get_AddMark_Event, null);
        L.RegVar("RemoveMark_Event", get_RemoveMark_Event, null);
        L.RegVar("OnEntityShowModeChanged", get_OnEntityShowModeChanged, null);
        L.RegVar("EntityChangePos_Event", get_EntityChangePos_Event, null);
        L.RegVar("CameraChangePos_Event", get_CameraChangePos_Event, null);
        L.RegVar("ClickMove_Event", get_ClickMove_Event, null);
        L.RegVar("CameraShake_Event", get_CameraShake_Event, null);
        L.RegVar("WinOpened_Event", get_WinOpened_Event, null);
        L.RegVar("WinClosed_Event", get_WinClosed_Event, null);
        L.RegVar("EntityRemove_Event", get_EntityRemove_Event, null);
        L.RegVar("TogglePauseAllAI", get_TogglePauseAllAI, null);
        L.RegVar("InputSwipeUp", get_InputSwipeUp, null);
        L.RegVar("InputSwipeDown", get_InputSwipeDown, null);
        L.RegVar("InputSerialBegin", get_InputSerialBegin, null);
        L.RegVar("InputMoveEvent", get_InputMoveEvent, null);
        L.RegVar("InputAttackEvent", get_InputAttackEvent, null);
        L.RegVar("InputChangeDenfenderEvent", get_InputChangeDenfenderEvent, null);
        L.RegVar("InputMissionEvent", get_InputMissionEvent, null);
        L.RegVar("InputVisitNPCEvent", get_InputVisitNPCEvent, null);
        L.RegVar("InputTaskEvent", get_InputTaskEvent, null);
        L.RegVar("InputDungeonEvent", get_InputDungeonEvent, null);
        L.RegVar("DungeonProgressFinish", get_DungeonProgressFinish, null);
        L.RegVar("StopDungeonAI", get_StopDungeonAI, null);
        L.RegVar("InputHangUpEvent", get_InputHangUpEvent, null);
        L.RegVar("InputTransforMap", get_InputTransforMap, null);
        L.RegVar("GangWarHangUpEvent", get_GangWarHangUpEvent, null);
        L.RegVar("FindTarget", get_FindTarget, null);
        L.RegVar("InputCrossMapMoveEvent", get_InputCrossMapMoveEvent, null);
        L.RegVar("InputCrossMapMoveChangeEvent", get_InputCrossMapMoveChangeEvent, null);
        L.RegVar("InputGatherEvent", get_InputGatherEvent, null);
        L.RegVar("InputMiniMapTransfor", get_InputMiniMapTransfor, null);
        L.RegVar("TransforResult", get_TransforResult, null);
        L.RegVar("InputBeginGuide", get_InputBeginGuide, null);
        L.RegVar("EscortStop", get_EscortStop, null);
        L.RegVar("EscortLeaveMap", get_EscortLeaveMap, null);
        L.RegVar("EscortStateChange", get_EscortStateChange, null);
        L.RegVar("ContinueEscort", get_ContinueEscort, null);
        L.RegVar("EscortingSpeedChange", get_EscortingSpeedChange, null);
        L.RegVar("EntityModelChange", get_EntityModelChange, null);
        L.RegVar("StopHangUp", get_StopHangUp, null);
        L.RegVar("AIList", get_AIList, null);
        L.RegVar("PlaySerial", get_PlaySerial, null);
        L.RegVar("SerialEnd", get_SerialEnd, null);
        L.RegVar("PhasesChange", get_PhasesChange, null);
        L.RegVar("AIListEnd", get_AIListEnd, null);
        L.RegVar("GoToMapUseItem", get_GoToMapUseItem, null);
        L.RegVar("ClearAI", get_ClearAI, null);
        L.RegVar("MoveHangUp", get_MoveHangUp, null);
        L.RegVar("GoToMapHangUp", get_GoToMapHangUp, null);
        L.RegVar("BeAttackedEvent", get_BeAttackedEvent, null);
        L.RegVar("FollowEscort", get_FollowEscort, null);
        L.RegVar("InputInterruptSkill", get_InputInterruptSkill, null);
        L.RegVar("UseSkillSuccess_Event", get_UseSkillSuccess_Event, null);
        L.RegVar("SkillChange_Event", get_SkillChange_Event, null);
        L.RegVar("SkillUpDate_Event", get_SkillUpDate_Event, null);
        L.RegVar("SingleViewUpdate_Event", get_SingleViewUpdate_Event, null);
        L.RegVar("WingsAndGrowthModelUpDown", get_WingsAndGrowthModelUpDown, null);
        L.RegVar("WingsUpDownRole", get_WingsUpDownRole, null);
        L.RegVar("MountUpDown", get_MountUpDown, null);
        L.RegVar("ChangeGoodEvilState_Event", get_ChangeGoodEvilState_Event, null);
        L.RegVar("ChangeAttackPunishment_Event", get_ChangeAttackPunishment_Event, null);
        L.RegVar("ChangeRelationships_Event", get_ChangeRelationships_Event, null);
        L.RegVar("CloseLoginWnd_Event", get_CloseLoginWnd_Event, null);
        L.RegVar("CloseCharacterEvent", get_CloseCharacterEvent, null);
        L.RegVar("OpenCharacterWnd_Event", get_OpenCharacterWnd_Event, null);
        L.RegVar("OnClickRevival_Event", get_OnClickRevival_Event, null);
        L.RegVar("PackageItemChange_Event", get_PackageItemChange_Event, null);
        L.RegVar("PackageItemClick_Event", get_PackageItemClick_Event, null);
        L.RegVar("PackageCurrencyChanged", get_PackageCurrencyChanged, null);
        L.RegVar("PackageUseItemCD", get_PackageUseItemCD, null);
        L.RegVar("PackageOpenTime", get_PackageOpenTime, null);
        L.RegVar("SmeltReqResult", get_SmeltReqResult, null);
        L.RegVar("ResStrengthen", get_ResStrengthen, null);
        L.RegVar("ResRefine", get_ResRefine, null);
        L.RegVar("EntitySelect_Event", get_EntitySelect_Event, null);
        L.RegVar("EntityTopHead_Event", get_EntityTopHead_Event, null);
        L.RegVar("EntityDead_Event", get_EntityDead_Event, null);
        L.RegVar("EntityEnterMap_Event", get_EntityEnterMap_Event, null);
        L.RegVar("ChangeBoxText", get_ChangeBoxText, null);
        L.RegVar("AddBuff_Event", get_AddBuff_Event, null);
        L.RegVar("RemoveBuff_Event", get_RemoveBuff_Event, null);
        L.RegVar("BuffEventChange_Event", get_BuffEventChange_Event, null);
        L.RegVar("RoleUseSkill", get_RoleUseSkill, null);
        L.RegVar("RoleAutoMount", get_RoleAutoMount, null);
        L.RegVar("RoleDie", get_RoleDie, null);
        L.RegVar("MountPackage", get_MountPackage, null);
        L.RegVar("ChangeTeamInfo", get_ChangeTeamInfo, null);
        L.RegVar("InputUp", get_InputUp, null);
        L.RegVar("RoleQuitTeam", get_RoleQuitTeam, null);
        L.RegVar("ApplyTeamList", get_ApplyTeamList, null);
        L.RegVar("UpdateMapTeam", get_UpdateMapTeam, null);
        L.RegVar("BeInvite", get_BeInvite, null);
        L.RegVar("ShowInviteTeamTiny", get_ShowInviteTeamTiny, null);
        L.RegVar("UpdateTeamHp", get_UpdateTeamHp, null);
        L.RegVar("ShowRedPoint", get_ShowRedPoint, null);
        L.RegVar("ResolveResult", get_ResolveResult, null);
        L.RegVar("CompoundResult", get_CompoundResult, null);
        L.RegVar("PetActive", get_PetActive, null);
        L.RegVar("PetShapeChange", get_PetShapeChange, null);
        L.RegVar("MountShapeChange", get_MountShapeChange, null);
        L.RegVar("MountStateChange", get_MountStateChange, null);
        // The ...ForLua keys push their own values (126 to 129), not the values behind PetActive
        // to MountStateChange (122 to 125).
        L.RegVar("PetActiveForLua", get_PetActiveForLua, null);
        L.RegVar("PetShapeChangeForLua", get_PetShapeChangeForLua, null);
        L.RegVar("MountShapeChangeForLua", get_MountShapeChangeForLua, null);
        L.RegVar("MountStateChangeForLua", get_MountStateChangeForLua, null);
        L.RegVar("PetMountShapeChange", get_PetMountShapeChange, null);
        L.RegVar("PetMountShapeChangeForLua", get_PetMountShapeChangeForLua, null);
        L.RegVar("HangUpToggleEvent", get_HangUpToggleEvent, null);
        L.RegVar("FindPathList", get_FindPathList, null);
        L.RegVar("NewTaskAccept", get_NewTaskAccept, null);
        L.RegVar("TaskInfoChange", get_TaskInfoChange, null);
        L.RegVar("TaskComplete", get_TaskComplete, null);
        L.RegVar("NpcTaskStateChange", get_NpcTaskStateChange, null);
        L.RegVar("NpcInteractionFlageChange", get_NpcInteractionFlageChange, null);
        L.RegVar("StopTaskAI", get_StopTaskAI, null);
        L.RegVar("RemoveEntity", get_RemoveEntity, null);
        L.RegVar("RemoveMonsterHangPoint", get_RemoveMonsterHangPoint, null);
        L.RegVar("CreateHangingPoint", get_CreateHangingPoint, null);
        L.RegVar("RoleHangPointStateChange", get_RoleHangPointStateChange, null);
        L.RegVar("CreatePetHangingPoint", get_CreatePetHangingPoint, null);
        L.RegVar("CloseWnd", get_CloseWnd, null);
        L.RegVar("OpenWnd", get_OpenWnd, null);
        L.RegVar("OpenNpcDialogue", get_OpenNpcDialogue, null);
        L.RegVar("NpcEnterMap", get_NpcEnterMap, null);
        L.RegVar("NpcLeaveMap", get_NpcLeaveMap, null);
        L.RegVar("BossOwnerChange", get_BossOwnerChange, null);
        L.RegVar("AddBossOwner", get_AddBossOwner, null);
        L.RegVar("RemoveBossOwner", get_RemoveBossOwner, null);
        L.RegVar("RoleRevival", get_RoleRevival, null);
        L.RegVar("ChatMsgReceive", get_ChatMsgReceive, null);
        L.RegVar("ChatMsgEvent", get_ChatMsgEvent, null);
        L.RegVar("OpenProps", get_OpenProps, null);
        L.RegVar("OpenMarquee", get_OpenMarquee, null);
        L.RegVar("RemoveMsgEvent", get_RemoveMsgEvent, null);
        L.RegVar("PrivateChatMsgReceive", get_PrivateChatMsgReceive, null);
        L.RegVar("PlayVoice", get_PlayVoice, null);
        L.RegVar("GuildMsg", get_GuildMsg, null);
        L.RegVar("RemoveCollection", get_RemoveCollection, null);
        L.RegVar("StartCollection", get_StartCollection, null);
        L.RegVar("RoleStartCollection", get_RoleStartCollection, null);
        L.RegVar("CollectionLeave", get_CollectionLeave, null);
        L.RegVar("CollectionNear", get_CollectionNear, null);
        L.RegVar("StopCollection", get_StopCollection, null);
        L.RegVar("PlayerEquipChangeEvent", get_PlayerEquipChangeEvent, null);
        L.RegVar("RoleLuaInitInstanceOver", get_RoleLuaInitInstanceOver, null);
        L.RegVar("PlayerUseSkill", get_PlayerUseSkill, null);
        L.RegVar("HasBreakSkill", get_HasBreakSkill, null);
        L.RegVar("PlayerInputSelect", get_PlayerInputSelect, null);
        L.RegVar("MonsterSelect", get_MonsterSelect, null);
        L.RegVar("MonsterExclusive", get_MonsterExclusive, null);
        L.RegVar("AddPlayer", get_AddPlayer, null);
        L.RegVar("RemovePlayer", get_RemovePlayer, null);
        L.RegVar("RoleLeaveMap", get_RoleLeaveMap, null);
        L.RegVar("PlayerInputSelectEntity", get_PlayerInputSelectEntity, null);
        L.RegVar("EntityLeaveMapEvent", get_EntityLeaveMapEvent, null);
        L.RegVar("IKillPlayer", get_IKillPlayer, null);
        L.RegVar("UpdateFriendRecommended", get_UpdateFriendRecommended, null);
        L.RegVar("UpdateFriendData", get_UpdateFriendData, null);
        L.RegVar("UpdateChat", get_UpdateChat, null);
        L.RegVar("AddFriend", get_AddFriend, null);
        L.RegVar("RemoveFriend", get_RemoveFriend, null);
        L.RegVar("RemoveStranger", get_RemoveStranger, null);
        L.RegVar("FriendTips", get_FriendTips, null);
        L.RegVar("FriendPrompt", get_FriendPrompt, null);
        L.RegVar("UpdateGiveGiftTime", get_UpdateGiveGiftTime, null);
        L.RegVar("UpdateEnemyRelationship", get_UpdateEnemyRelationship, null);
        L.RegVar("GuildName", get_GuildName, null);
        L.RegVar("GuildJob", get_GuildJob, null);
        L.RegVar("UpdateTitle", get_UpdateTitle, null);
        L.RegVar("ObtainTitle", get_ObtainTitle, null);
        L.RegVar("ShowHangPointTitle", get_ShowHangPointTitle, null);
        L.RegVar("GangWarFlagChange", get_GangWarFlagChange, null);
        L.RegVar("GangWarToggleEvent", get_GangWarToggleEvent, null);
        L.RegVar("StopGangWarAI", get_StopGangWarAI, null);
        L.RegVar("ExpToCultivation", get_ExpToCultivation, null);
        L.RegVar("OnXingNengClose", get_OnXingNengClose, null);
        L.RegVar("UpdateBubblePointWnd", get_UpdateBubblePointWnd, null);
        L.RegVar("Logout", get_Logout, null);
        L.RegVar("LoginWndOpen_Event", get_LoginWndOpen_Event, null);
        L.RegVar("InitSuccess", get_InitSuccess, null);
        L.RegVar("InitFailed", get_InitFailed, null);
        L.RegVar("LoginSuccess", get_LoginSuccess, null);
        L.RegVar("LoginFailed", get_LoginFailed, null);
        L.RegVar("LogoutFailed", get_LogoutFailed, null);
        L.RegVar("LogoutSuccess", get_LogoutSuccess, null);
        L.RegVar("LoginHistory", get_LoginHistory, null);
        L.RegVar("PaySuccess", get_PaySuccess, null);
        L.RegVar("PayFailed", get_PayFailed, null);
        L.RegVar("PayCancel", get_PayCancel, null);
        L.RegVar("ExitSuccess", get_ExitSuccess, null);
        L.RegVar("ExitFailed", get_ExitFailed, null);
        L.RegVar("SDKLogin", get_SDKLogin, null);
        L.RegVar("SDKLogout", get_SDKLogout, null);
        L.RegVar("SDKPay", get_SDKPay, null);
        L.RegVar("SDKExit", get_SDKExit, null);
        // ASYNC_ASTAR_RESULT (220) and AStarResult (222) are distinct keys with distinct values.
        L.RegVar("ASYNC_ASTAR_RESULT", get_ASYNC_ASTAR_RESULT, null);
        L.RegVar("ASYNC_CHANGE_OBSTRACLE", get_ASYNC_CHANGE_OBSTRACLE, null);
        L.RegVar("AStarResult", get_AStarResult, null);
        L.RegVar("MiniMapAddEntity", get_MiniMapAddEntity, null);
        L.RegVar("MiniMapRemoveEntity", get_MiniMapRemoveEntity, null);
        L.RegVar("SceneChatMsg", get_SceneChatMsg, null);
        L.RegVar("YoumeDownLoadComplete", get_YoumeDownLoadComplete, null);
        L.RegVar("YoumeOnEvent", get_YoumeOnEvent, null);
        L.RegVar("YoumeOnRequestRestApi", get_YoumeOnRequestRestApi, null);
        L.RegVar("YoumeOnMemberChange", get_YoumeOnMemberChange, null);
        L.RegVar("SpriteLoadComplete", get_SpriteLoadComplete, null);
        L.RegVar("ConversionMsg", get_ConversionMsg, null);
        L.RegVar("RefreshChannelActiveState", get_RefreshChannelActiveState, null);
        L.RegVar("SendChatTxt", get_SendChatTxt, null);
        L.RegVar("ChatChannelChange", get_ChatChannelChange, null);
        L.RegVar("PlayerValkyrieBeautyChange", get_PlayerValkyrieBeautyChange, null);
        L.RegVar("PlayerRealmChange", get_PlayerRealmChange, null);
        L.RegVar("SettingChange", get_SettingChange, null);
        L.RegVar("BeautyActive", get_BeautyActive, null);
        L.RegVar("BeautyShapeChange", get_BeautyShapeChange, null);
        L.RegVar("CollectionHangPointActice", get_CollectionHangPointActice, null);
        L.RegVar("ChangePartName", get_ChangePartName, null);
        L.RegVar("RoleChangeName", get_RoleChangeName, null);
        // Registers IntToEnum on the same enum table. The explicitly numbered message ids in
        // EEventID have no key in this list, so Lua gets them by number through this function; for
        // example, IntToEnum(1011106) yields START_MOVE_NOTICE.
        L.RegFunction("IntToEnum", IntToEnum);
        // Closes the table opened by BeginEnum, so no registration for this enum can follow it.
        L.EndEnum();
    }

    /// <summary>
    /// Marks the static method as a LuaCSFunction callback, which ahead-of-time builds such as
    /// IL2CPP need before native Lua code can call a managed static method. The getter pushes
    /// ApplicationPause_Event (0).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ApplicationPause_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ApplicationPause_Event);
        // Returning 1 tells Lua to take exactly the one pushed value as the result. A larger count
        // would also hand back stack slots this method did not fill.
        return 1;
    }

    /// <summary>
    /// Pushes LevelLoaded_Event, value 1. The number comes from its position in EEventID, so an
    /// insertion above it changes what this getter pushes without any edit here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LevelLoaded_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.LevelLoaded_Event);
        return 1;
    }

    /// <summary>
    /// Pushes SwitchState_Event (2) when Lua reads the SwitchState_Event key.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SwitchState_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SwitchState_Event);
        return 1;
    }

    /// <summary>
    /// Pushes ShowMapCamera_Event (3). Its partner HideMapCamera_Event below is 4.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ShowMapCamera_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ShowMapCamera_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HideMapCamera_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.HideMapCamera_Event);
        return 1;
    }

    /// <summary>
    /// Pushes RolePosChange_Event (5), which is also the value IntToEnum(5) returns.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RolePosChange_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RolePosChange_Event);
        return 1;
    }

    /// <summary>
    /// Pushes RoleEnterMap_Event (6). It is paired with RoleLeaveMap_Event at 7, not with
    /// RoleLeaveMap at 177.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleEnterMap_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleEnterMap_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleLeaveMap_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleLeaveMap_Event);
        return 1;
    }

    /// <summary>
    /// Pushes RoleTransferStart (8). RoleTransferOver follows at 9.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleTransferStart(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleTransferStart);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleTransferOver(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleTransferOver);
        return 1;
    }

    /// <summary>
    /// Pushes ChangeMap_Event (10).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeMap_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangeMap_Event);
        return 1;
    }

    /// <summary>
    /// Pushes InputMove_Event (11), the underscore spelling that differs from InputMoveEvent (39).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputMove_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputMove_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeAction_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangeAction_Event);
        return 1;
    }

    /// <summary>
    /// Pushes LoadingEnd (13), which sits next to SplashEnd (14) in the enum.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LoadingEnd(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.LoadingEnd);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SplashEnd(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SplashEnd);
        return 1;
    }

    /// <summary>
    /// Pushes MapLoaded_Event (15). It is a separate value from LevelLoaded_Event (1).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapLoaded_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MapLoaded_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RolePosForCameraChange_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RolePosForCameraChange_Event);
        return 1;
    }

    /// <summary>
    /// Pushes OnServerListDownloaded (17). OnNoticeDownloaded follows at 18.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnServerListDownloaded(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OnServerListDownloaded);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnNoticeDownloaded(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OnNoticeDownloaded);
        return 1;
    }

    /// <summary>
    /// Pushes RoleLevelUp (19). It is unrelated to the explicitly numbered LEVEL_UP message id,
    /// which Lua can reach only through IntToEnum.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleLevelUp(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleLevelUp);
        return 1;
    }

    /// <summary>
    /// Pushes ChangeProperty_Event (20). The message id CHANGE_PROPERTY (1011107) is a separate
    /// member with no key here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeProperty_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangeProperty_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeHp_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangeHp_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_VipChange_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.VipChange_Event);
        return 1;
    }

    /// <summary>
    /// Pushes TimeOut (23).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TimeOut(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.TimeOut);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EntityHangPointShow(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EntityHangPointShow);
        return 1;
    }

    /// <summary>
    /// Pushes AddMark_Event (25). RemoveMark_Event is 26.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AddMark_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.AddMark_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemoveMark_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemoveMark_Event);
        return 1;
    }

    /// <summary>
    /// Pushes OnEntityShowModeChanged (27).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnEntityShowModeChanged(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OnEntityShowModeChanged);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EntityChangePos_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EntityChangePos_Event);
        return 1;
    }

    /// <summary>
    /// Pushes CameraChangePos_Event (29), one above EntityChangePos_Event (28).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CameraChangePos_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CameraChangePos_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ClickMove_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ClickMove_Event);
        return 1;
    }

    /// <summary>
    /// Pushes CameraShake_Event (31).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CameraShake_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CameraShake_Event);
        return 1;
    }

    /// <summary>
    /// Pushes WinOpened_Event (32). WinClosed_Event is 33; the later OpenWnd and CloseWnd keys push
    /// 146 and 145.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WinOpened_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.WinOpened_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WinClosed_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.WinClosed_Event);
        return 1;
    }

    /// <summary>
    /// Pushes EntityRemove_Event (34). It differs from RemoveEntity (140) further down.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EntityRemove_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EntityRemove_Event);
        return 1;
    }

    /// <summary>
    /// Pushes TogglePauseAllAI (35).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TogglePauseAllAI(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.TogglePauseAllAI);
        return 1;
    }

    /// <summary>
    /// Pushes InputSwipeUp (36). InputSwipeDown is 37.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputSwipeUp(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputSwipeUp);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputSwipeDown(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputSwipeDown);
        return 1;
    }

    /// <summary>
    /// Pushes InputSerialBegin (38), the first of the Input… block that runs up to
    /// InputDungeonEvent (45).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputSerialBegin(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputSerialBegin);
        return 1;
    }

    /// <summary>
    /// Pushes InputMoveEvent (39).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputMoveEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputMoveEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputAttackEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputAttackEvent);
        return 1;
    }

    /// <summary>
    /// Pushes InputChangeDenfenderEvent (41). The key keeps the enum's own spelling, and Lua has to
    /// use the same spelling.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputChangeDenfenderEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputChangeDenfenderEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputMissionEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputMissionEvent);
        return 1;
    }

    /// <summary>
    /// Pushes InputVisitNPCEvent (43).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputVisitNPCEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputVisitNPCEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputTaskEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputTaskEvent);
        return 1;
    }

    /// <summary>
    /// Pushes InputDungeonEvent (45). DungeonProgressFinish (46) and StopDungeonAI (47) follow.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputDungeonEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputDungeonEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DungeonProgressFinish(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.DungeonProgressFinish);
        return 1;
    }

    /// <summary>
    /// Pushes StopDungeonAI (47).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StopDungeonAI(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.StopDungeonAI);
        return 1;
    }

    /// <summary>
    /// Pushes InputHangUpEvent (48). HangUpToggleEvent (132) and StopHangUp (64) are separate
    /// values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputHangUpEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputHangUpEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputTransforMap(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputTransforMap);
        return 1;
    }

    /// <summary>
    /// Pushes GangWarHangUpEvent (50). GangWarToggleEvent (197) and StopGangWarAI (198) come much
    /// later.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GangWarHangUpEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.GangWarHangUpEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FindTarget(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.FindTarget);
        return 1;
    }

    /// <summary>
    /// Pushes InputCrossMapMoveEvent (52). InputCrossMapMoveChangeEvent is 53.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputCrossMapMoveEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputCrossMapMoveEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputCrossMapMoveChangeEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputCrossMapMoveChangeEvent);
        return 1;
    }

    /// <summary>
    /// Pushes InputGatherEvent (54).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputGatherEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputGatherEvent);
        return 1;
    }

    /// <summary>
    /// Pushes InputMiniMapTransfor (55). TransforResult is 56; the message id TRANSFOR_RESULT
    /// (1011113) has no key here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputMiniMapTransfor(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputMiniMapTransfor);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TransforResult(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.TransforResult);
        return 1;
    }

    /// <summary>
    /// Pushes InputBeginGuide (57).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputBeginGuide(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputBeginGuide);
        return 1;
    }

    /// <summary>
    /// Pushes EscortStop (58), the start of the escort run 58 to 62.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EscortStop(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EscortStop);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EscortLeaveMap(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EscortLeaveMap);
        return 1;
    }

    /// <summary>
    /// Pushes EscortStateChange (60).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EscortStateChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EscortStateChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ContinueEscort(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ContinueEscort);
        return 1;
    }

    /// <summary>
    /// Pushes EscortingSpeedChange (62). FollowEscort is at 75, outside this run.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EscortingSpeedChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EscortingSpeedChange);
        return 1;
    }

    /// <summary>
    /// Pushes EntityModelChange (63).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EntityModelChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EntityModelChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StopHangUp(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.StopHangUp);
        return 1;
    }

    /// <summary>
    /// Pushes AIList (65). AIListEnd is 69.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AIList(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.AIList);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlaySerial(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PlaySerial);
        return 1;
    }

    /// <summary>
    /// Pushes SerialEnd (67), one after PlaySerial (66).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SerialEnd(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SerialEnd);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PhasesChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PhasesChange);
        return 1;
    }

    /// <summary>
    /// Pushes AIListEnd (69).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AIListEnd(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.AIListEnd);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GoToMapUseItem(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.GoToMapUseItem);
        return 1;
    }

    /// <summary>
    /// Pushes ClearAI (71).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ClearAI(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ClearAI);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MoveHangUp(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MoveHangUp);
        return 1;
    }

    /// <summary>
    /// Pushes GoToMapHangUp (73). MoveHangUp is 72 and GoToMapUseItem 70.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GoToMapHangUp(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.GoToMapHangUp);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BeAttackedEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.BeAttackedEvent);
        return 1;
    }

    /// <summary>
    /// Pushes FollowEscort (75).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FollowEscort(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.FollowEscort);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputInterruptSkill(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputInterruptSkill);
        return 1;
    }

    /// <summary>
    /// Pushes UseSkillSuccess_Event (77). RoleUseSkill (107) and PlayerUseSkill (170) are other
    /// values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UseSkillSuccess_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UseSkillSuccess_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SkillChange_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SkillChange_Event);
        return 1;
    }

    /// <summary>
    /// Pushes SkillUpDate_Event (79), one above SkillChange_Event (78).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SkillUpDate_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SkillUpDate_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SingleViewUpdate_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SingleViewUpdate_Event);
        return 1;
    }

    /// <summary>
    /// Pushes WingsAndGrowthModelUpDown (81).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WingsAndGrowthModelUpDown(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.WingsAndGrowthModelUpDown);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WingsUpDownRole(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.WingsUpDownRole);
        return 1;
    }

    /// <summary>
    /// Pushes MountUpDown (83). MountPackage (110) is a different value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MountUpDown(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MountUpDown);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeGoodEvilState_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangeGoodEvilState_Event);
        return 1;
    }

    /// <summary>
    /// Pushes ChangeAttackPunishment_Event (85). ChangeGoodEvilState_Event is 84 and
    /// ChangeRelationships_Event 86.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeAttackPunishment_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangeAttackPunishment_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeRelationships_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangeRelationships_Event);
        return 1;
    }

    /// <summary>
    /// Pushes CloseLoginWnd_Event (87). LoginWndOpen_Event is far away at 203.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CloseLoginWnd_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CloseLoginWnd_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CloseCharacterEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CloseCharacterEvent);
        return 1;
    }

    /// <summary>
    /// Pushes OpenCharacterWnd_Event (89). Its closing partner is named CloseCharacterEvent (88),
    /// without the Wnd_Event suffix.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OpenCharacterWnd_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OpenCharacterWnd_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnClickRevival_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OnClickRevival_Event);
        return 1;
    }

    /// <summary>
    /// Pushes PackageItemChange_Event (91), the start of the package run 91 to 95.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PackageItemChange_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PackageItemChange_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PackageItemClick_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PackageItemClick_Event);
        return 1;
    }

    /// <summary>
    /// Pushes PackageCurrencyChanged (93). The message id ResCurrencyChanged_Change has no key
    /// here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PackageCurrencyChanged(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PackageCurrencyChanged);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PackageUseItemCD(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PackageUseItemCD);
        return 1;
    }

    /// <summary>
    /// Pushes PackageOpenTime (95).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PackageOpenTime(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PackageOpenTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SmeltReqResult(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SmeltReqResult);
        return 1;
    }

    /// <summary>
    /// Pushes ResStrengthen (97). ResRefine is 98; these Res… names are implicit members, unlike
    /// the numbered Res… message ids.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ResStrengthen(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ResStrengthen);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ResRefine(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ResRefine);
        return 1;
    }

    /// <summary>
    /// Pushes EntitySelect_Event (99). MonsterSelect (173) and PlayerInputSelectEntity (178) are
    /// separate.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EntitySelect_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EntitySelect_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EntityTopHead_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EntityTopHead_Event);
        return 1;
    }

    /// <summary>
    /// Pushes EntityDead_Event (101). RoleDie (109) is another value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EntityDead_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EntityDead_Event);
        return 1;
    }

    /// <summary>
    /// Pushes EntityEnterMap_Event (102). It differs from RoleEnterMap_Event (6) and NpcEnterMap
    /// (148).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EntityEnterMap_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EntityEnterMap_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeBoxText(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangeBoxText);
        return 1;
    }

    /// <summary>
    /// Pushes AddBuff_Event (104). RemoveBuff_Event is 105 and BuffEventChange_Event 106.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AddBuff_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.AddBuff_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemoveBuff_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemoveBuff_Event);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BuffEventChange_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.BuffEventChange_Event);
        return 1;
    }

    /// <summary>
    /// Pushes RoleUseSkill (107).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleUseSkill(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleUseSkill);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleAutoMount(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleAutoMount);
        return 1;
    }

    /// <summary>
    /// Pushes RoleDie (109).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleDie(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleDie);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MountPackage(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MountPackage);
        return 1;
    }

    /// <summary>
    /// Pushes ChangeTeamInfo (111), the start of the team-related run that ends at UpdateTeamHp
    /// (118).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeTeamInfo(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangeTeamInfo);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InputUp(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InputUp);
        return 1;
    }

    /// <summary>
    /// Pushes RoleQuitTeam (113).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleQuitTeam(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleQuitTeam);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ApplyTeamList(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ApplyTeamList);
        return 1;
    }

    /// <summary>
    /// Pushes UpdateMapTeam (115).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateMapTeam(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UpdateMapTeam);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BeInvite(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.BeInvite);
        return 1;
    }

    /// <summary>
    /// Pushes ShowInviteTeamTiny (117), one after BeInvite (116).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ShowInviteTeamTiny(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ShowInviteTeamTiny);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateTeamHp(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UpdateTeamHp);
        return 1;
    }

    /// <summary>
    /// Pushes ShowRedPoint (119).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ShowRedPoint(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ShowRedPoint);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ResolveResult(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ResolveResult);
        return 1;
    }

    /// <summary>
    /// Pushes CompoundResult (121). ResolveResult is 120.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CompoundResult(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CompoundResult);
        return 1;
    }

    /// <summary>
    /// Pushes PetActive (122). PetActiveForLua (126) is a separate key.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PetActive(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PetActive);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PetShapeChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PetShapeChange);
        return 1;
    }

    /// <summary>
    /// Pushes MountShapeChange (124).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MountShapeChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MountShapeChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MountStateChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MountStateChange);
        return 1;
    }

    /// <summary>
    /// Pushes PetActiveForLua (126), four above PetActive, because four members lie between them in
    /// the enum.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PetActiveForLua(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PetActiveForLua);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PetShapeChangeForLua(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PetShapeChangeForLua);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MountShapeChangeForLua(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MountShapeChangeForLua);
        return 1;
    }

    /// <summary>
    /// Pushes MountStateChangeForLua (129).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MountStateChangeForLua(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MountStateChangeForLua);
        return 1;
    }

    /// <summary>
    /// Pushes PetMountShapeChange (130). Its ForLua twin is 131.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PetMountShapeChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PetMountShapeChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PetMountShapeChangeForLua(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PetMountShapeChangeForLua);
        return 1;
    }

    /// <summary>
    /// Pushes HangUpToggleEvent (132).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HangUpToggleEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.HangUpToggleEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FindPathList(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.FindPathList);
        return 1;
    }

    /// <summary>
    /// Pushes NewTaskAccept (134), the first of the task run 134 to 139.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NewTaskAccept(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.NewTaskAccept);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TaskInfoChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.TaskInfoChange);
        return 1;
    }

    /// <summary>
    /// Pushes TaskComplete (136).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TaskComplete(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.TaskComplete);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NpcTaskStateChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.NpcTaskStateChange);
        return 1;
    }

    /// <summary>
    /// Pushes NpcInteractionFlageChange (138). The key keeps the enum's spelling.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NpcInteractionFlageChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.NpcInteractionFlageChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StopTaskAI(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.StopTaskAI);
        return 1;
    }

    /// <summary>
    /// Pushes RemoveEntity (140).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemoveEntity(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemoveEntity);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemoveMonsterHangPoint(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemoveMonsterHangPoint);
        return 1;
    }

    /// <summary>
    /// Pushes CreateHangingPoint (142). CreatePetHangingPoint is 144.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CreateHangingPoint(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CreateHangingPoint);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleHangPointStateChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleHangPointStateChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CreatePetHangingPoint(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CreatePetHangingPoint);
        return 1;
    }

    /// <summary>
    /// Pushes CloseWnd (145). OpenWnd is 146, next to it, while WinClosed_Event (33) is unrelated.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CloseWnd(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CloseWnd);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OpenWnd(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OpenWnd);
        return 1;
    }

    /// <summary>
    /// Pushes OpenNpcDialogue (147).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OpenNpcDialogue(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OpenNpcDialogue);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NpcEnterMap(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.NpcEnterMap);
        return 1;
    }

    /// <summary>
    /// Pushes NpcLeaveMap (149). NpcEnterMap is 148.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NpcLeaveMap(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.NpcLeaveMap);
        return 1;
    }

    /// <summary>
    /// Pushes BossOwnerChange (150). AddBossOwner (151) and RemoveBossOwner (152) follow.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BossOwnerChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.BossOwnerChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AddBossOwner(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.AddBossOwner);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemoveBossOwner(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemoveBossOwner);
        return 1;
    }

    /// <summary>
    /// Pushes RoleRevival (153). OnClickRevival_Event (90) is a different value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleRevival(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleRevival);
        return 1;
    }

    /// <summary>
    /// Pushes ChatMsgReceive (154). PrivateChatMsgReceive is 159 and SceneChatMsg 225.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChatMsgReceive(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChatMsgReceive);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChatMsgEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChatMsgEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OpenProps(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OpenProps);
        return 1;
    }

    /// <summary>
    /// Pushes OpenMarquee (157).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OpenMarquee(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OpenMarquee);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemoveMsgEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemoveMsgEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PrivateChatMsgReceive(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PrivateChatMsgReceive);
        return 1;
    }

    /// <summary>
    /// Pushes PlayVoice (160).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlayVoice(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PlayVoice);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildMsg(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.GuildMsg);
        return 1;
    }

    /// <summary>
    /// Pushes RemoveCollection (162), the start of the collection run 162 to 167.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemoveCollection(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemoveCollection);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StartCollection(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.StartCollection);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleStartCollection(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleStartCollection);
        return 1;
    }

    /// <summary>
    /// Pushes CollectionLeave (165). CollectionNear is 166.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CollectionLeave(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CollectionLeave);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CollectionNear(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CollectionNear);
        return 1;
    }

    /// <summary>
    /// Pushes StopCollection (167).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StopCollection(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.StopCollection);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlayerEquipChangeEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PlayerEquipChangeEvent);
        return 1;
    }

    /// <summary>
    /// Pushes RoleLuaInitInstanceOver (169).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleLuaInitInstanceOver(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleLuaInitInstanceOver);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlayerUseSkill(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PlayerUseSkill);
        return 1;
    }

    /// <summary>
    /// Pushes HasBreakSkill (171).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HasBreakSkill(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.HasBreakSkill);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlayerInputSelect(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PlayerInputSelect);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MonsterSelect(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MonsterSelect);
        return 1;
    }

    /// <summary>
    /// Pushes MonsterExclusive (174). The message id RES_MONSTER_EXCLUSIVE (1011126) has no key
    /// here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MonsterExclusive(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MonsterExclusive);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AddPlayer(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.AddPlayer);
        return 1;
    }

    /// <summary>
    /// Pushes RemovePlayer (176). AddPlayer is 175.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemovePlayer(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemovePlayer);
        return 1;
    }

    /// <summary>
    /// Pushes RoleLeaveMap (177), not RoleLeaveMap_Event (7). The two keys differ only by the
    /// suffix.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleLeaveMap(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleLeaveMap);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlayerInputSelectEntity(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PlayerInputSelectEntity);
        return 1;
    }

    /// <summary>
    /// Pushes EntityLeaveMapEvent (179).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EntityLeaveMapEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.EntityLeaveMapEvent);
        return 1;
    }

    /// <summary>
    /// Pushes IKillPlayer (180).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IKillPlayer(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.IKillPlayer);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateFriendRecommended(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UpdateFriendRecommended);
        return 1;
    }

    /// <summary>
    /// Pushes UpdateFriendData (182), inside the friend run 181 to 190.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateFriendData(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UpdateFriendData);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateChat(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UpdateChat);
        return 1;
    }

    /// <summary>
    /// Pushes AddFriend (184). RemoveFriend is 185.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AddFriend(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.AddFriend);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemoveFriend(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemoveFriend);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RemoveStranger(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RemoveStranger);
        return 1;
    }

    /// <summary>
    /// Pushes FriendTips (187). FriendPrompt is 188.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FriendTips(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.FriendTips);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FriendPrompt(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.FriendPrompt);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateGiveGiftTime(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UpdateGiveGiftTime);
        return 1;
    }

    /// <summary>
    /// Pushes UpdateEnemyRelationship (190), the last of the friend run.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateEnemyRelationship(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UpdateEnemyRelationship);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildName(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.GuildName);
        return 1;
    }

    /// <summary>
    /// Pushes GuildJob (192). GuildName is 191.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildJob(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.GuildJob);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateTitle(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UpdateTitle);
        return 1;
    }

    /// <summary>
    /// Pushes ObtainTitle (194). UpdateTitle is 193 and ShowHangPointTitle 195.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ObtainTitle(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ObtainTitle);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ShowHangPointTitle(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ShowHangPointTitle);
        return 1;
    }

    /// <summary>
    /// Pushes GangWarFlagChange (196).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GangWarFlagChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.GangWarFlagChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GangWarToggleEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.GangWarToggleEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StopGangWarAI(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.StopGangWarAI);
        return 1;
    }

    /// <summary>
    /// Pushes ExpToCultivation (199). The message id EXP_TO_CULITIVATION has no key here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExpToCultivation(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ExpToCultivation);
        return 1;
    }

    /// <summary>
    /// Pushes OnXingNengClose (200). The key uses the name exactly as declared.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnXingNengClose(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.OnXingNengClose);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateBubblePointWnd(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.UpdateBubblePointWnd);
        return 1;
    }

    /// <summary>
    /// Pushes Logout (202). LogoutSuccess (209) and LogoutFailed (208) are separate values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Logout(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.Logout);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LoginWndOpen_Event(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.LoginWndOpen_Event);
        return 1;
    }

    /// <summary>
    /// Pushes InitSuccess (204). InitFailed is 205.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InitSuccess(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InitSuccess);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InitFailed(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.InitFailed);
        return 1;
    }

    /// <summary>
    /// Pushes LoginSuccess (206). LoginFailed is 207 and LoginHistory 210.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LoginSuccess(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.LoginSuccess);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LoginFailed(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.LoginFailed);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LogoutFailed(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.LogoutFailed);
        return 1;
    }

    /// <summary>
    /// Pushes LogoutSuccess (209), declared after LogoutFailed (208).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LogoutSuccess(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.LogoutSuccess);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LoginHistory(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.LoginHistory);
        return 1;
    }

    /// <summary>
    /// Pushes PaySuccess (211). PayFailed (212) and PayCancel (213) follow.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PaySuccess(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PaySuccess);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PayFailed(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PayFailed);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PayCancel(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PayCancel);
        return 1;
    }

    /// <summary>
    /// Pushes ExitSuccess (214). ExitFailed is 215.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExitSuccess(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ExitSuccess);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExitFailed(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ExitFailed);
        return 1;
    }

    /// <summary>
    /// Pushes SDKLogin (216), the first of SDKLogin, SDKLogout, SDKPay and SDKExit (216 to 219).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SDKLogin(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SDKLogin);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SDKLogout(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SDKLogout);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SDKPay(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SDKPay);
        return 1;
    }

    /// <summary>
    /// Pushes SDKExit (219).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SDKExit(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SDKExit);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ASYNC_ASTAR_RESULT(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ASYNC_ASTAR_RESULT);
        return 1;
    }

    /// <summary>
    /// Pushes ASYNC_CHANGE_OBSTRACLE (221). The key keeps the enum's spelling.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ASYNC_CHANGE_OBSTRACLE(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ASYNC_CHANGE_OBSTRACLE);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AStarResult(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.AStarResult);
        return 1;
    }

    /// <summary>
    /// Pushes MiniMapAddEntity (223). MiniMapRemoveEntity is 224.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MiniMapAddEntity(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MiniMapAddEntity);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MiniMapRemoveEntity(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.MiniMapRemoveEntity);
        return 1;
    }

    /// <summary>
    /// Pushes SceneChatMsg (225).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SceneChatMsg(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SceneChatMsg);
        return 1;
    }

    /// <summary>
    /// Pushes YoumeDownLoadComplete (226), the first of the four Youme… values (226 to 229).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_YoumeDownLoadComplete(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.YoumeDownLoadComplete);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_YoumeOnEvent(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.YoumeOnEvent);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_YoumeOnRequestRestApi(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.YoumeOnRequestRestApi);
        return 1;
    }

    /// <summary>
    /// Pushes YoumeOnMemberChange (229).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_YoumeOnMemberChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.YoumeOnMemberChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SpriteLoadComplete(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SpriteLoadComplete);
        return 1;
    }

    /// <summary>
    /// Pushes ConversionMsg (231).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ConversionMsg(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ConversionMsg);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RefreshChannelActiveState(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RefreshChannelActiveState);
        return 1;
    }

    /// <summary>
    /// Pushes SendChatTxt (233). ChatChannelChange is 234.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SendChatTxt(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SendChatTxt);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChatChannelChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChatChannelChange);
        return 1;
    }

    /// <summary>
    /// Pushes PlayerValkyrieBeautyChange (235).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlayerValkyrieBeautyChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PlayerValkyrieBeautyChange);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlayerRealmChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.PlayerRealmChange);
        return 1;
    }

    /// <summary>
    /// Pushes SettingChange (237).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SettingChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.SettingChange);
        return 1;
    }

    /// <summary>
    /// Pushes BeautyActive (238). BeautyShapeChange is 239; the message ids ResSetBeautyActive and
    /// ResChangeBeautyShape have no keys here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BeautyActive(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.BeautyActive);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BeautyShapeChange(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.BeautyShapeChange);
        return 1;
    }

    /// <summary>
    /// Pushes CollectionHangPointActice (240). The key keeps the enum's spelling.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CollectionHangPointActice(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.CollectionHangPointActice);
        return 1;
    }

    /// <summary>
    /// Pushes ChangePartName (241). The message id ResChangePartname (1011127) differs in value and
    /// in letter case.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangePartName(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.ChangePartName);
        return 1;
    }

    /// <summary>
    /// Pushes RoleChangeName (242), the value of the last key registered in Register.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleChangeName(IntPtr L)
    {
        ToLua.Push(L, Tower.EEventID.RoleChangeName);
        return 1;
    }

    /// <summary>
    /// Converts Lua argument 1 to an EEventID by reading a number, truncating it to int and casting
    /// it with no check. For example, IntToEnum(5) gives RolePosChange_Event, IntToEnum(1011106)
    /// gives START_MOVE_NOTICE, and IntToEnum(300) gives an EEventID holding 300 that matches no
    /// member.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // lua_tonumber returns a double, and 0 when argument 1 is missing or cannot be converted,
        // so such a call yields ApplicationPause_Event rather than an error. A numeric string such
        // as "5" converts to 5. The (int) cast truncates toward zero, so 6.9 becomes 6 and -1.5
        // becomes -1. Under C#'s default unchecked conversion, a double outside the int range
        // gives an unspecified int.
        int value = (int)LuaDLL.lua_tonumber(L, 1);
        // Any int is a legal EEventID in C#, so this cast never throws. Unused numbers such as 246
        // or 1011119 pass through without a name.
        Tower.EEventID eventId = (Tower.EEventID)value;
        ToLua.Push(L, eventId);
        // One pushed value, so one result, as in the getters.
        return 1;
    }
}
