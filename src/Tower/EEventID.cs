/*
 * Gives every event one number through a single int-backed enum, so C# code and Lua scripts
 * (through Tower_EEventIDWrap) can refer to the same event. Members from ApplicationPause_Event
 * down to InputStopMessMove have no explicit value, so they take 0, 1, 2 and so on in declaration
 * order, ending at 245. From eEventNetWorkResponse on, each member has an explicit value of at
 * least 998198, far above that range, so the two groups cannot share a number. Inserting a member
 * into the first group renumbers every member after it, while the second group keeps its numbers
 * whatever is added above it.
 */
namespace Tower
{
    /// <summary>
    /// Lua event enum.
    /// </summary>
    public enum EEventID
    {
        /// <summary>
        /// Value 0, which is also default(EEventID), so a field of this type that is never assigned
        /// reads as ApplicationPause_Event.
        /// </summary>
        ApplicationPause_Event,
        /// <summary>
        /// Value 1. Each later implicit member is one more than the member before it; only members
        /// count, and the comments between them do not.
        /// </summary>
        LevelLoaded_Event,

        // 切换场景状态场景状态的通知消息参数值
        SwitchState_Event,
        ShowMapCamera_Event,
        HideMapCamera_Event,

        // 实体位置发生变化时发送的消息
        RolePosChange_Event,
        RoleEnterMap_Event,
        RoleLeaveMap_Event,
        RoleTransferStart,
        RoleTransferOver,
        ChangeMap_Event,

        // input message
        InputMove_Event,

        // 标签页改变
        ChangeAction_Event,

        // 資源加載完畢
        LoadingEnd,

        // 闪屏结束
        SplashEnd,
        MapLoaded_Event,
        RolePosForCameraChange_Event,

        // 下载serverlist成功时通知消息 EventParameters.NetEventArgs
        OnServerListDownloaded,

        // 下载公告成功时通知消息 EventParameters.NetEventArgs
        OnNoticeDownloaded,

        // 玩家升级
        RoleLevelUp,
        ChangeProperty_Event,
        ChangeHp_Event,
        VipChange_Event,

        // 倒数计时（秒）
        TimeOut,

        // 挂点显示
        EntityHangPointShow,

        // 增加标记
        AddMark_Event,

        // 取消标记
        RemoveMark_Event,

        // 实体显示模式改变
        OnEntityShowModeChanged,
        EntityChangePos_Event,

        // 兼容老的镜头通知
        CameraChangePos_Event,

        // 点击寻路target消息
        ClickMove_Event,
        CameraShake_Event,
        WinOpened_Event,
        WinClosed_Event,

        // 清理实体消息
        EntityRemove_Event,

        // lua发出指令toggle 挂机
        TogglePauseAllAI,

        // 向上滑动
        InputSwipeUp,

        // 向下滑动
        InputSwipeDown,

        // 序列开始
        InputSerialBegin,
        /// <summary>
        /// InputMoveEvent is 39 and is a different value from InputMove_Event at 11, despite the
        /// near-identical name, so a comparison against one never matches the other.
        /// </summary>
        InputMoveEvent,
        InputAttackEvent,

        // 攻击对象切换
        InputChangeDenfenderEvent,
        InputMissionEvent,

        // 拜访NPC
        InputVisitNPCEvent,
        InputTaskEvent,

        // 副本寻路
        InputDungeonEvent,
        DungeonProgressFinish,
        StopDungeonAI,
        InputHangUpEvent,
        InputTransforMap,

        // 帮战AI事件
        GangWarHangUpEvent,
        FindTarget,

        // 跨地图点击
        InputCrossMapMoveEvent,
        InputCrossMapMoveChangeEvent,
        InputGatherEvent,

        // 小地图寻路
        InputMiniMapTransfor,

        // 小地图寻路结果
        TransforResult,
        InputBeginGuide,

        // 护送停止
        EscortStop,
        EscortLeaveMap,
        EscortStateChange,
        ContinueEscort,
        EscortingSpeedChange,

        // model切换
        EntityModelChange,

        // 停止挂机
        StopHangUp,

        // AI
        AIList,
        /// <summary>
        /// PlaySerial is 66, SerialEnd 67, PhasesChange 68 and AIListEnd 69. The XML doc comment on
        /// SerialEnd does not take a number.
        /// </summary>
        PlaySerial,

        /// <summary>
        /// 播放完一个序列
        /// </summary>
        SerialEnd,

        // 挂机阶段
        PhasesChange,

        // 整个AIList结束
        AIListEnd,

        // 跨地图使用物品
        GoToMapUseItem,

        // 清空AI
        ClearAI,

        // 移动挂机
        MoveHangUp,
        GoToMapHangUp,

        // 主角被攻击事件
        BeAttackedEvent,

        FollowEscort,

        // 玩家点击自动寻路中断技能，需要做相应的停止、清除动作
        InputInterruptSkill,

        // 使用技能成功
        UseSkillSuccess_Event,

        // 技能更新
        SkillChange_Event,
        SkillUpDate_Event,
        SingleViewUpdate_Event,

        // 翅膀或座驾界面按键打开关闭
        WingsAndGrowthModelUpDown,

        // 翅膀装备穿/卸
        WingsUpDownRole,

        // 坐骑装备穿/卸
        MountUpDown,

        // 属性协议部分
        // 善恶值改变
        ChangeGoodEvilState_Event,

        ///<summary>
        /// 攻击氏族与惩罚状态改变消息
        /// </summary>
        ChangeAttackPunishment_Event,

        ///<summary>
        /// 关系改变
        /// </summary>
        ChangeRelationships_Event,
        CloseLoginWnd_Event,

        ///<summary>
        /// 关闭角色框
        /// </summary>
        CloseCharacterEvent,

        ///<summary>
        /// 打开角色框
        /// </summary>
        OpenCharacterWnd_Event,
        OnClickRevival_Event,
        PackageItemChange_Event,
        PackageItemClick_Event,
        PackageCurrencyChanged,
        PackageUseItemCD,
        PackageOpenTime,
        SmeltReqResult,
        ResStrengthen,
        ResRefine,

        // 选中实体
        EntitySelect_Event,

        // 选中显示实体
        EntityTopHead_Event,

        // 实体死亡
        EntityDead_Event,

        // 主角进入地图
        EntityEnterMap_Event,
        ChangeBoxText,

        // buff 添加
        AddBuff_Event,
        RemoveBuff_Event,
        BuffEventChange_Event,
        RoleUseSkill,
        RoleAutoMount,
        RoleDie,
        MountPackage,
        ChangeTeamInfo,
        InputUp,
        RoleQuitTeam,
        ApplyTeamList,
        UpdateMapTeam,
        BeInvite,
        ShowInviteTeamTiny,
        UpdateTeamHp,
        ShowRedPoint,

        // 分解反馈
        ResolveResult,

        ///合成结果反馈
        CompoundResult,

        // 宠物激活
        PetActive,

        // 宠物形象改变
        PetShapeChange,

        // 坐骑形象改变
        MountShapeChange,

        // 坐骑状态改变
        MountStateChange,
        /// <summary>
        /// Each ...ForLua member is a separate value from its counterpart above: PetActive is 122
        /// and PetActiveForLua is 126, through MountStateChange at 125 and MountStateChangeForLua
        /// at 129, so they never compare equal.
        /// </summary>
        PetActiveForLua,
        PetShapeChangeForLua,
        MountShapeChangeForLua,
        MountStateChangeForLua,

        // 宠物+坐骑形象改变
        PetMountShapeChange,
        PetMountShapeChangeForLua,
        HangUpToggleEvent,
        FindPathList,
        NewTaskAccept,
        TaskInfoChange,
        TaskComplete,
        NpcTaskStateChange,
        NpcInteractionFlageChange,
        StopTaskAI,
        RemoveEntity,
        RemoveMonsterHangPoint,
        CreateHangingPoint,
        RoleHangPointStateChange,
        CreatePetHangingPoint,

        // 关闭窗口事件
        CloseWnd,

        // 显示窗口事件
        OpenWnd,

        // 打开npc对话窗口
        OpenNpcDialogue,

        // NPC进入地图
        NpcEnterMap,

        // NPC离开地图
        NpcLeaveMap,

        // boss归属者改变
        BossOwnerChange,
        AddBossOwner,
        RemoveBossOwner,

        // 主角复活
        RoleRevival,

        // 聊天收到信
        ChatMsgReceive,
        ChatMsgEvent,
        OpenProps,
        OpenMarquee,
        RemoveMsgEvent,
        PrivateChatMsgReceive,
        PlayVoice,
        GuildMsg,
        RemoveCollection,
        StartCollection,
        RoleStartCollection,
        CollectionLeave,
        CollectionNear,
        StopCollection,
        PlayerEquipChangeEvent,
        RoleLuaInitInstanceOver,
        PlayerUseSkill,
        HasBreakSkill,
        PlayerInputSelect,
        MonsterSelect,
        MonsterExclusive,
        AddPlayer,
        RemovePlayer,
        /// <summary>
        /// Value 177, unrelated to RoleLeaveMap_Event (7) near the top. The two names exist side by
        /// side and compare unequal.
        /// </summary>
        RoleLeaveMap,
        PlayerInputSelectEntity,
        EntityLeaveMapEvent,
        IKillPlayer,
        UpdateFriendRecommended,
        UpdateFriendData,
        UpdateChat,
        AddFriend,
        RemoveFriend,
        RemoveStranger,
        FriendTips,
        FriendPrompt,
        UpdateGiveGiftTime,
        UpdateEnemyRelationship,
        GuildName,
        GuildJob,
        UpdateTitle,
        ObtainTitle,
        ShowHangPointTitle,
        GangWarFlagChange,
        GangWarToggleEvent,
        StopGangWarAI,
        ExpToCultivation,
        OnXingNengClose,
        UpdateBubblePointWnd,
        Logout,
        LoginWndOpen_Event,
        InitSuccess,
        InitFailed,
        LoginSuccess,
        LoginFailed,
        LogoutFailed,
        LogoutSuccess,
        LoginHistory,
        PaySuccess,
        PayFailed,
        PayCancel,
        ExitSuccess,
        ExitFailed,
        SDKLogin,
        SDKLogout,
        SDKPay,
        SDKExit,
        ASYNC_ASTAR_RESULT,
        ASYNC_CHANGE_OBSTRACLE,
        AStarResult,
        MiniMapAddEntity,
        MiniMapRemoveEntity,
        SceneChatMsg,
        YoumeDownLoadComplete,
        YoumeOnEvent,
        YoumeOnRequestRestApi,
        YoumeOnMemberChange,
        SpriteLoadComplete,
        ConversionMsg,
        RefreshChannelActiveState,
        SendChatTxt,
        ChatChannelChange,
        PlayerValkyrieBeautyChange,
        PlayerRealmChange,
        SettingChange,
        BeautyActive,
        BeautyShapeChange,
        CollectionHangPointActice,
        /// <summary>
        /// ChangePartName is 241, directly before RoleChangeName at 242.
        /// </summary>
        ChangePartName,
        /// <summary>
        /// Value 242, the last of the implicitly numbered members. Appending after it keeps every existing
        /// number. A new member also needs its own RegVar line and getter in Tower_EEventIDWrap
        /// before Lua can reach it by name.
        /// </summary>
        RoleChangeName,

        // 客户端事件
        CameraViewChange,
        InputMessMove,
        /// <summary>
        /// InputStopMessMove is 245, the last and highest implicitly numbered member
        /// (CameraViewChange is 243, InputMessMove 244). A member added right after it without a
        /// value would take 246 and move no existing number.
        /// </summary>
        InputStopMessMove,

        // 网络消息: GameManagerInCS 以 (EEventID)msgId 分发, 值即消息id.
        // 值取自 Message 中对应消息的 MsgID; 标 "chosen" 的在 src 中没有来源, 为自选值, 替身服务器用同一值.
        eEventNetWorkResponse = 998198,
        /// <summary>
        /// RES_CREAT_ROLE_INFO is 1002132. From here the explicit values rise through the rest of
        /// the enum, with gaps such as 1011119, 1011121 and 1011123 that no member uses.
        /// </summary>
        RES_CREAT_ROLE_INFO = 1002132,
        PLAYER_INFO = 1011101,              // chosen
        PLAYER_ENTER_MAP = 1011102,         // chosen
        PLAYER_LEAVE_MAP = 1011103,         // chosen
        ADD_SCREEN_ENTITY_LIST = 1011104,   // chosen
        DEL_SCREEN_ENTITY_LIST = 1011105,   // chosen
        START_MOVE_NOTICE = 1011106,        // chosen
        /// <summary>
        /// A member inserted just above this one without an initializer would take 1011106 + 1 =
        /// 1011107, the same value as CHANGE_PROPERTY. C# allows duplicate enum values, so such a
        /// clash compiles and the two names then compare equal.
        /// </summary>
        CHANGE_PROPERTY = 1011107,
        CHANGE_BOSS_OWNER = 1011108,
        CHANGE_SPEED = 1011109,
        CHANGE_GOODEVILE_STATE = 1011110,
        CHANGE_GOODEVILE = 1011111,
        CHANGE_ATTACK_PENALTY = 1011112,
        TRANSFOR_RESULT = 1011113,
        PICKUPITEM = 1011114,
        Add_Player_BelongBoss = 1011115,
        Remove_Player_BelongBoss = 1011116,
        SET_PROPERTY = 1011117,
        CHANGE_CAMPID = 1011118,
        /// <summary>
        /// ADD_TRANSFOR skips 1011119. Casting an unused number between explicit members to
        /// EEventID gives a value that has no name.
        /// </summary>
        ADD_TRANSFOR = 1011120,
        JITUI_Notice = 1011122,
        STOP_MOVE_NOTICE = 1011124,         // chosen
        E_Fly = 1011125,                    // chosen
        RES_MONSTER_EXCLUSIVE = 1011126,    // chosen
        ResChangePartname = 1011127,        // chosen
        ResWorldServerInfo = 1011131,
        ResLeaveWorldServer = 1011132,
        ResCurrencyChanged_Change = 1051101, // chosen
        ADD_EXP = 1101101,                  // chosen
        REIN = 1101102,                     // chosen
        LEVEL_UP = 1101103,                 // chosen
        FIGHTPOWER = 1101104,               // chosen
        ADD_CULTIVATION = 1101105,          // chosen
        ADD_SKILLEXP = 1101106,             // chosen
        LEVELUP_SKILL = 1101107,            // chosen
        USE_TITLE = 1101108,                // chosen
        ADD_TITLE = 1101109,                // chosen
        BROAD_REIN = 1101110,               // chosen
        BROAD_LEVEL = 1101111,              // chosen
        EXP_TO_CULITIVATION = 1101112,      // chosen
        BUFF_CHANGE_BLOOD = 1101113,        // chosen
        UP_AMBIT = 1101114,                 // chosen
        ResFriendList = 1241101,
        ResFriendsRecommended = 1241102,
        ResRefreshFriendData = 1241103,
        ResAddFriend = 1241104,
        ResRemoveFriend = 1241105,
        ResAddApplyFriend = 1241106,
        ResAddStranger = 1241107,
        ResRemoveBlacklist = 1241108,
        ResRemoveApply = 1241110,
        ResRemoveStranger = 1241111,
        ResPrivateChat = 1241112,
        ResChangeIntimacy = 1241113,
        ResGiveGiftTime = 1241118,
        ResRemoveEnemy = 1241119,
        ResAddEnemy = 1241120,
        /// <summary>
        /// ResAddBlacklist is 1242109, the one value here outside 1241101 to 1241120. Placing it
        /// after ResAddEnemy keeps the declaration order ascending.
        /// </summary>
        ResAddBlacklist = 1242109,
        RECHARGE_EVENT = 1311107,           // chosen (reply to request 1312207)
        RES_UPDATE_NPC = 1341111,
        ResSetPetActive = 2071101,          // chosen
        ResChangePetShape = 2071102,        // chosen
        ResChangeMountShape = 2071103,      // chosen
        ResSetMountState = 2071104,         // chosen
        ResChangePetMountShape = 2071105,   // chosen
        ResSetBeautyActive = 2081101,
        /// <summary>
        /// The highest value in the enum, 2081102, well inside the int range (at most 2147483647).
        /// A member appended after it without an initializer would take 2081103.
        /// </summary>
        ResChangeBeautyShape = 2081102,
    }
}
