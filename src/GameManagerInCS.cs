/*
 * Drives the in-game frame loop on a Unity behaviour. Start brings up the gameplay services and
 * singletons, and Destroy shuts them down. Initialize and Uninitialize create and end one
 * GameStateInGame, and Update, LateUpdate and FixedUpdate forward to it only while it exists. Each
 * Update also drains three message queues (scene, line and world chat) with the same adaptive
 * loop. That loop takes more messages per frame while a queue of 100 or more keeps growing, and
 * stops after about 0.01 s of real time. Each message reaches listeners through the global event
 * dispatcher in the shared StaticParam.NetowrkByte object, and its byte buffer then goes back to
 * the network manager that owns that queue.
 */
using System;
using System.Collections.Generic;
using Tower;

public class GameManagerInCS : BaseBehaviour {
    int m_CurrentStateID;
    int m_deltaTime;
    GameStateInGame m_inGameState;

    System.DateTime m_lastfixedTime;
    float m_compensationTime;

    float MAX_TIME = 0.02f;
    /// <summary>
    /// Real-time budget in seconds for one drain call. Each of the three drains measures from its
    /// own start time, so one frame can spend roughly three times this on messages.
    /// </summary>
    float maxTime = 0.01f;
    private Dictionary<int, int> m_messageCount = new Dictionary<int, int>();

    #region 场景信息接收处理优化
    /// <summary>
    /// State for the scene queue's adaptive batch: the length seen on the last busy frame, and a
    /// multiplier of m_getQueueNum (10) that sets how many messages one frame may take.
    /// </summary>
    int m_oldQueueLength;
    int m_curQueueLength;
    const int m_getQueueNum = 10;
    int m_getQueueNumMultiple = 1;
    int m_totalGetQueueNum;
    bool m_queueTimeFlag = true;
    #endregion


    #region 聊天接收处理优化
    /// <summary>
    /// The m_world_ fields serve the line queue. The world-chat drain keeps its own multiplier and
    /// last length in the m_chat_ fields, but it also writes m_world_curQueueLength,
    /// m_world_totalGetQueueNum and m_world_queueTimeFlag.
    /// </summary>
    Dictionary<int, int> m_world_messageCount = new Dictionary<int, int>();
    int m_world_oldQueueLength;
    int m_world_curQueueLength;
    const int m_world_getQueueNum = 10;
    int m_world_getQueueNumMultiple = 1;
    int m_world_totalGetQueueNum;
    bool m_world_queueTimeFlag = true;
    int m_chat_oldQueueLength;
    int m_chat_getQueueNumMultiple = 1;
    #endregion


    /// <summary>
    /// Services are initialised before input, hang points, camera and scene effects. Destroy shuts
    /// input, camera and effects down again, and _UninitService unloads the hang points.
    /// </summary>
    public void Start() {
        _InitService();
        CPlayerInput.GetInstance().Initialize();
        HangPointManager.GetInstance().Load();
        CGameCameraCtl.GetInstance().Init();
        SceneEffects.GetInstance().Init();
    }

    public void Destroy() {
        _UninitService();
        CPlayerInput.GetInstance().Uninitialize();
        CGameCameraCtl.GetInstance().Uninit();
        SceneEffects.GetInstance().Uninit();
    }

    /// <summary>
    /// Order per frame: game state first, then the scene, line and world-chat queues, then timers.
    /// Listeners fired by this frame's messages therefore run after the state update and before the
    /// timer manager advances.
    /// </summary>
    public override void Update() {
        if (m_inGameState != null) {
            m_inGameState.OnUpdate(UnityEngine.Time.deltaTime);
        }

        _GetMsgDispatchEvent();
        _GetWorldMsgDispatchEvent();
        _GetWorldChatMsgDispatchEvent();
        CTimerManager.GetInstance().Update(UnityEngine.Time.deltaTime);

		// On Android the Escape key, which Unity reports for the device back button, raises
		// SDKExit through the global dispatcher.
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape)){
				Global.g_eventDispatcher.DispatchEvent(EEventID.SDKExit);
			}
		}
    }

    void LateUpdate() {
        if (m_inGameState != null) {
            m_inGameState.OnLateUpdate();
        }
    }

    /// <summary>
    /// Physics-rate update for the game state, using fixedDeltaTime rather than the frame delta.
    /// </summary>
    public override void FixedUpdate() {
        if (m_inGameState != null) {
            m_inGameState.OnFixedUpdate(UnityEngine.Time.fixedDeltaTime);
        }
    }

    void _InitService() {
        CMapService.GetInstance().InitService();
        CRoleService.GetInstance().InitService();
        CBackpackService.GetInstance().InitService();
        CBuffService.GetInstance().InitService();
        CBattleService.GetInstance().InitService();
        CEscortService.GetInstance().InitService();
        CCollectionService.GetInstance().InitService();
        FriendsService.GetInstance().InitService();
        ChatService.GetInstance().InitService();
        CPetAndMountService.GetInstance().InitService();
        RechargeService.GetInstance().InitService();

        ChatTools.Initialize();
    }

    //分发场景消息
    private void _GetMsgDispatchEvent() {
        int msgId = 0;
        int oldMsgId = 0;
        object msgContent = null;
        int nLen = 0;
        // Start time for the time budget that is checked before each message read.
        float startFuncTime = UnityEngine.Time.realtimeSinceStartup;
        m_curQueueLength = MessageHandle.GetInstance().GetQueueLength();
        // Below 100 queued messages the batch resets to 10 per frame. At 100 or more, the
        // multiplier rises by one whenever the queue is longer than on the previous busy frame,
        // and otherwise falls by one but not below 1. For example, lengths 150, 180, 180 give
        // multipliers 2, 3, 2, which is 20, 30 and 20 messages.
        if (m_curQueueLength < 100)
        {
            m_getQueueNumMultiple = 1;
            m_queueTimeFlag = true;
        }
        else
        {
            if (m_curQueueLength > m_oldQueueLength)
            {
                m_getQueueNumMultiple++;
            }
            else if (m_getQueueNumMultiple > 1)
            {
                m_getQueueNumMultiple--;
            }
            // m_oldQueueLength is only updated on busy frames, so after a quiet spell the next
            // busy frame compares against the last busy length.
            m_oldQueueLength = m_curQueueLength;
            m_queueTimeFlag = false;
        }
        m_totalGetQueueNum = m_getQueueNumMultiple * m_getQueueNum;
        for (int i = 0; i < m_totalGetQueueNum; i++)
        {
            // While CSeparateManager is running, each loop pass advances it by one fixed step
            // instead of reading a message, and the loop ends once it stops. So no scene message
            // is read in a call that began with it running, and these steps are not checked
            // against the time budget.
            if (CSeparateManager.GetInstance().IsRunning())
            {
                CSeparateManager.GetInstance().Update(UnityEngine.Time.fixedDeltaTime);
                if (CSeparateManager.GetInstance().IsRunning())
                {
                    continue;
                }
                else
                {
                    break;
                }
            }

            // Clears the shared parameter's content left from the previous message before the next
            // read.
            if (StaticParam.NetowrkByte.m_content != null)
            {
                StaticParam.NetowrkByte.m_content = null;
            }
            float currentFuncTime = UnityEngine.Time.realtimeSinceStartup - startFuncTime;
            if (currentFuncTime > maxTime)
            {
                break;
            }
            // Reads one message; msgId 0 means the queue is empty and ends the loop.
            MessageHandle.GetInstance().GetMessage(out msgId, out oldMsgId, out msgContent, out nLen, true);
            if (msgId != 0)
            {
                // Every listener receives the same static NetowrkByte instance, so content and
                // length must be read during the dispatch; the next message overwrites them.
                StaticParam.NetowrkByte.m_content = msgContent;
                StaticParam.NetowrkByte.m_len = nLen;
                Global.g_eventDispatcher.DispatchEvent((EEventID)(msgId), StaticParam.NetowrkByte);

                // After dispatch, the content, if it is a byte array, goes back to the scene
                // network manager's buffer pool. Messages with id 998198 are left out of this.
                var buffer = StaticParam.NetowrkByte.m_content as byte[];
                if (buffer != null && msgId != 998198)
                {
                    NetworkManager.GetInstance().RecycleBuffer(buffer);
                }
            }
            else
            {
                break;
            }
        }
    }

    //场景分线聊天消息
    private void _GetWorldMsgDispatchEvent() {
        // Same adaptive drain as the scene queue, applied to OtherMsgHandler with the m_world_
        // counters. Buffers go back to NetworkManager.GetOtherInstance().
        int msgId = 0;
        int oldMsgId = 0;
        object msgContent = null;
        int nLen = 0;
        float startFuncTime = UnityEngine.Time.realtimeSinceStartup;
        m_world_curQueueLength = OtherMsgHandler.GetInstance().GetQueueLength();
        if (m_world_curQueueLength < 100)
        {
            m_world_getQueueNumMultiple = 1;
            m_world_queueTimeFlag = true;
        }
        else
        {
            if (m_world_curQueueLength > m_world_oldQueueLength)
            {
                m_world_getQueueNumMultiple++;
            }
            else if (m_world_getQueueNumMultiple > 1)
            {
                m_world_getQueueNumMultiple--;
            }
            m_world_oldQueueLength = m_world_curQueueLength;
            m_world_queueTimeFlag = false;
        }
        m_world_totalGetQueueNum = m_world_getQueueNumMultiple * m_world_getQueueNum;
        for (int i = 0; i < m_world_totalGetQueueNum; i++)
        {
            if (CSeparateManager.GetInstance().IsRunning())
            {
                CSeparateManager.GetInstance().Update(UnityEngine.Time.fixedDeltaTime);
                if (CSeparateManager.GetInstance().IsRunning())
                {
                    continue;
                }
                else
                {
                    break;
                }
            }
            if (StaticParam.NetowrkByte.m_content != null)
            {
                StaticParam.NetowrkByte.m_content = null;
            }
            float currentFuncTime = UnityEngine.Time.realtimeSinceStartup - startFuncTime;
            if (currentFuncTime > maxTime)
            {
                break;
            }
            OtherMsgHandler.GetInstance().GetMessage(out msgId, out oldMsgId, out msgContent, out nLen, true);
            if (msgId != 0)
            {
                StaticParam.NetowrkByte.m_content = msgContent;
                StaticParam.NetowrkByte.m_len = nLen;
                Global.g_eventDispatcher.DispatchEvent((EEventID)(msgId), StaticParam.NetowrkByte);

                var buffer = StaticParam.NetowrkByte.m_content as byte[];
                if (buffer != null && msgId != 998198)
                {
                    NetworkManager.GetOtherInstance().RecycleBuffer(buffer);
                }
            }
            else
            {
                break;
            }
        }
    }

    //世界聊天消息
    private void _GetWorldChatMsgDispatchEvent() {
        int msgId = 0;
        int oldMsgId = 0;
        object msgContent = null;
        int nLen = 0;
        float startFuncTime = UnityEngine.Time.realtimeSinceStartup;
        // World chat reads WorkChatHandle and keeps its own multiplier and last length in the
        // m_chat_ fields. The line drain re-reads m_world_curQueueLength at the start of each
        // call, so this write does not enter its comparison.
        m_world_curQueueLength = WorkChatHandle.GetInstance().GetQueueLength();
        if (m_world_curQueueLength < 100)
        {
            m_chat_getQueueNumMultiple = 1;
            m_world_queueTimeFlag = true;
        }
        else
        {
            if (m_world_curQueueLength > m_chat_oldQueueLength)
            {
                m_chat_getQueueNumMultiple++;
            }
            else if (m_chat_getQueueNumMultiple > 1)
            {
                m_chat_getQueueNumMultiple--;
            }
            m_chat_oldQueueLength = m_world_curQueueLength;
            m_world_queueTimeFlag = false;
        }
        m_world_totalGetQueueNum = m_chat_getQueueNumMultiple * m_world_getQueueNum;
        for (int i = 0; i < m_world_totalGetQueueNum; i++)
        {
            if (CSeparateManager.GetInstance().IsRunning())
            {
                CSeparateManager.GetInstance().Update(UnityEngine.Time.fixedDeltaTime);
                if (CSeparateManager.GetInstance().IsRunning())
                {
                    continue;
                }
                else
                {
                    break;
                }
            }
            if (StaticParam.NetowrkByte.m_content != null)
            {
                StaticParam.NetowrkByte.m_content = null;
            }
            float currentFuncTime = UnityEngine.Time.realtimeSinceStartup - startFuncTime;
            if (currentFuncTime > maxTime)
            {
                break;
            }

            WorkChatHandle.GetInstance().GetMessage(out msgId, out oldMsgId, out msgContent, out nLen, true);
            if (msgId != 0)
            {
                // Every world-chat message except 998198 is logged before dispatch.
                if (msgId != 998198)
                {
                    Debuger.Log("------分发消息: " + msgId);
                }
                StaticParam.NetowrkByte.m_content = msgContent;
                StaticParam.NetowrkByte.m_len = nLen;
                Global.g_eventDispatcher.DispatchEvent((EEventID)(msgId), StaticParam.NetowrkByte);

                // Chat buffers return to NetworkManager.GetChatInstance(), the pool matching this
                // queue.
                var buffer = StaticParam.NetowrkByte.m_content as byte[];
                if (buffer != null && msgId != 998198)
                {
                    NetworkManager.GetChatInstance().RecycleBuffer(buffer);
                }
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Creates and enters the game state only once; repeated calls while it exists do nothing.
    /// After Uninitialize has called OnLeave and cleared it, a later call makes a fresh instance.
    /// </summary>
    public void Initialize() {
        if (m_inGameState == null) {
            m_inGameState = new GameStateInGame();
            m_inGameState.OnEnter();
        }

    }


    public void Uninitialize() {
        if (m_inGameState != null) {
            m_inGameState.OnLeave();
            m_inGameState = null;
        }
    }

    /// <summary>
    /// True between Initialize and Uninitialize, which is also when the Update methods forward to
    /// the game state.
    /// </summary>
    public bool IsInGameState() {
        return m_inGameState != null;
    }

    /// <summary>
    /// Shuts the services down in a different order from _InitService, and unloads the hang points
    /// loaded in Start.
    /// </summary>
    void _UninitService() {
        CMapService.GetInstance().UninitService();
        CBuffService.GetInstance().UninitService();
        CBattleService.GetInstance().UninitService();
        CRoleService.GetInstance().UninitService();
        CEscortService.GetInstance().UninitService();
        CBackpackService.GetInstance().UninitService();
        CCollectionService.GetInstance().UninitService();
        ChatService.GetInstance().UninitService();
        FriendsService.GetInstance().UninitService();
        CPetAndMountService.GetInstance().UninitService();

        HangPointManager.GetInstance().UnLoad();
    }
}
