/*
 * Keeps a per-entity stack of AIs in which only the front one, index 0, runs each frame. Input
 * events arrive as CNewAIParam payloads at _OnEventHappen. It may refuse the event while a serial
 * is playing, and it looks up a t_role_aiBean row for the event. It ends the AI types that row
 * lists, builds the matching AI, pauses the current front AI and inserts the new one ahead of it.
 * A separate always-on list holds a CAIAutoDefender, created in FakeCtr, which is updated after
 * the stack every frame. A counter driven by TogglePauseAllAI, and the loading state, can suspend
 * all updates.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Tower
{
    /// <summary>
    /// Event payload shared by all AI input events. _OnEventHappen resets boolValue and objValue
    /// after handling, so the same object can be dispatched again.
    /// </summary>
    public class CNewAIParam:IParam
    {
        public EEventID evtId;
        public bool boolValue;
        public object objValue;
    }

    public class CAIManager:IClassCache
    {
        /// 当前实体
        private CEntity m_entity;
        /// <summary>
        /// Counts nested pause requests; any value above zero makes Update return before touching
        /// either list.
        /// </summary>
        private int m_paused;
        /// <summary>
        /// A static switch: while true, every manager ignores all AI input events.
        /// </summary>
        public static bool GMEditorAICloseSwitch=false;

        /// 是否可用
        public bool Enabled { get; set; }

        /// 是否暂停
        public bool Paused { get { return m_paused > 0; } }

        /// <summary>
        /// The front of m_aiList is the active AI; the entries behind it are paused ones waiting
        /// for it to finish.
        /// </summary>
        public CAIBase CurAI { get { return m_aiList.Count > 0 ? m_aiList[0] : null; } }

        /// AI列表.
        private List<CAIBase> m_aiList = new List<CAIBase>();

        /// 常驻AI列表
        private List<CAIBase> m_alwaysAIList = new List<CAIBase>();

        /// <summary>
        /// Clears the entity and then calls Dispose, which empties both lists and drops this
        /// object's event listeners.
        /// </summary>
        public override void FakeDtr()
        {
            base.FakeDtr();
            m_entity = null;
            Dispose();
        }

        /// <summary>
        /// A scratch list reused by _OnEventHappen to collect AIs to end, so they can be removed
        /// after the scan instead of during it.
        /// </summary>
        private List<CAIBase> m_removeList = new List<CAIBase>();

        /// ---------------------事件分发模式-------------- ////
        public override void FakeCtr(IParam par)
        {
            base.FakeCtr(par);
            m_paused = 0;
            // The direct cast throws InvalidCastException unless the parameter is a OneParam, and
            // its value is expected to be the owning CEntity.
            OneParam param = (OneParam)par;//动态确定参数类型
            m_entity = param.value as CEntity;
            Enabled = true;
            // The shared control parameter is filled in before each New so the created AI receives
            // this entity and its type.
            CAICtrParam aicparam = StaticParam.RoleAICtrParam;
            aicparam.entity = m_entity;
            aicparam.aiType = EAIType.AutoDefender;
            CAIAutoDefender aiauto = CClassCacheManager.New<CAIAutoDefender>(aicparam);
            m_alwaysAIList.Add(aiauto);
            aiauto.Initialize(null);
            aiauto.Start();
            Global.g_eventDispatcher.AddEventListener(EEventID.TogglePauseAllAI, _OnToggleAI, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputSerialBegin, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMoveEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputAttackEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputChangeDenfenderEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMissionEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputHangUpEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputCrossMapMoveEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputGatherEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.FollowEscort, _OnEventHappen, this);//护送时npc跟随主角
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMiniMapTransfor, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputBeginGuide, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.GangWarHangUpEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.FindTarget, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CollectionNear, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PlaySerial, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.AIList, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputTaskEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputVisitNPCEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.GoToMapUseItem, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputTransforMap, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.MoveHangUp, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.GoToMapHangUp, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputDungeonEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMessMove, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ClearAI, _ClearAI, this);
        }

        /// <summary>
        /// Turns an input event into a new front AI. The steps run in order: gate checks, row and
        /// AI selection, ending the types the row lists, pausing the old front and inserting the
        /// new AI, then resetting the payload.
        /// </summary>
        private void _OnEventHappen(IParam ip)//最新的参数一定要放到最前面 ，老的要把值设置为默认在最后
        {
            if (GMEditorAICloseSwitch)
            {               
                return;
            }
            if (!Enabled)
            {
                return;
            }
            // A direct cast, so an event payload that is not a CNewAIParam throws here.
            CNewAIParam param = (CNewAIParam)ip;
            ///判断穿剧情状态下是否可以插入AI
            CAIBase newAI = null;
            Data.Beans.t_role_aiBean t_aiBean = null;
            CAICtrParam aicparam = StaticParam.RoleAICtrParam;
            aicparam.entity = m_entity;
            EEventID eventId = param.evtId;
            // While the front AI is a serial, or a CAIList whose inner AI is a serial, every event
            // except InputSerialBegin is dropped. Nothing is ended or paused, and the payload is
            // not reset.
            if (eventId != EEventID.InputSerialBegin && m_aiList.Count > 0)
            {
                //如果正在播放剧情不允许添加新的AI
                if (m_aiList[0] is CAIPlaySerial)
                {
                    Debuger.Err("目前在播放剧情或者在多阶段ai不执行新的AI:" +eventId);
                    return;
                }
                CAIList CAIListAI = m_aiList[0] as CAIList;
                if (CAIListAI!=null&&CAIListAI.GetInnerAI()!=null&&CAIListAI.GetInnerAI() is CAIPlaySerial)
                {
                    Debuger.Err("目前在播放剧情或者在多阶段ai不执行新的AI:" + eventId);
                    return;
                }
            }
            switch (eventId)
            {
                case EEventID.InputSerialBegin:
                    // Creates no AI: this event only ends the types listed in row 100 and pauses
                    // the current front AI.
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(100);
                    break;

                case EEventID.InputMoveEvent:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(101);
                    // aiType is set before New so the created AI reports the right type to the
                    // t_end_ai matching below.
                    aicparam.aiType = EAIType.Move;
                    newAI = CClassCacheManager.New<CAIMove>(aicparam);
                    break;
                case EEventID.InputTransforMap:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(118);
                    aicparam.aiType = EAIType.TransforMap;
                    newAI = CClassCacheManager.New<CAITransforToMap>(aicparam);
                    break;
                case EEventID.InputAttackEvent:
                    CAIHangUp hangupAI = null;
                    if (hangupAI == null || hangupAI is CAIAttackMove)
                    {
                        // Row 102 decides which running AI types an attack-move ends.
                        t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(102);
                        aicparam.aiType = EAIType.AttackMove;
                        newAI = CClassCacheManager.New<CAIAttackMove>(aicparam);
                    }
                    break;
                case EEventID.InputChangeDenfenderEvent:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(103);
                    aicparam.aiType = EAIType.ChangeDefender;
                    newAI = CClassCacheManager.New<CAIChangeDefender>(aicparam);
                    break;
                case EEventID.FollowEscort://护送时npc跟随主角  
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(108);
                    aicparam.aiType = EAIType.FollowEscort;
                    newAI = CClassCacheManager.New<CAIFollowEscort>(aicparam);
                    break;
                case EEventID.InputGatherEvent://采集
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(106);
                    aicparam.aiType = EAIType.Gather;
                    newAI = CClassCacheManager.New<CAICollection>(aicparam);
                    break;
                case EEventID.GangWarHangUpEvent://公会战挂机使用的AI
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(111);
                    aicparam.aiType = EAIType.GangWar;
                    // With boolValue false no AI is built, but row 111 still ends its listed types
                    // and the front AI is paused, so the same event can also stop gang-war
                    // hang-up.
                    if (param.boolValue)
                    {
                        newAI = CClassCacheManager.New<CAICutFlag>(aicparam);
                    }
                    break;
                case EEventID.FindTarget://查找附近的目标
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(112);
                    aicparam.aiType = EAIType.FindTarget;
                    newAI = CClassCacheManager.New<CAIFindTarget>(aicparam);
                    break;
                case EEventID.CollectionNear://查找附近的目标
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(113);
                    aicparam.aiType = EAIType.CollectionNear;
                    newAI = CClassCacheManager.New<CAICollectionNear>(aicparam);
                    break;
                case EEventID.InputHangUpEvent:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(105);
                    aicparam.aiType = EAIType.HangUp;
                    // With boolValue false this only ends row 105's types and pauses the front AI.
                    if (param.boolValue)
                    {
                        Data.Beans.t_mapBean mapbean = ConfigBean.getBean<Data.Beans.t_mapBean,int>(CMap.GetInstance().GetMapID());
                        if (mapbean != null)
                        {
                            // The map's t_ai field is '+'-separated, and its first field picks the
                            // hang-up kind; for example "1+..." builds CAIPointHangUp. A missing
                            // map row, or fewer than two fields, falls back to CAIHangUp. An
                            // unrecognised first field builds no AI.
                            string[] tais = mapbean.t_ai.Split('+');
                            if (tais != null && tais.Length >= 2)
                            {
                                if (tais[0] == "0")
                                {
                                    newAI = CClassCacheManager.New<CAIHangUp>(aicparam);
                                }
                                else if (tais[0] == "1")//固定位置      
                                {
                                    newAI = CClassCacheManager.New<CAIPointHangUp>(aicparam);
                                }
                                else if (tais[0] == "2")//跟随玩家            
                                {
                                    newAI = CClassCacheManager.New<CAIPlayerHangUp>(aicparam);
                                }
                                else if (tais[0] == "3")//遍历points巡逻点
                                {
                                    newAI = CClassCacheManager.New<CAIPathHangUp>(aicparam);
                                }
                                else if (tais[0] == "4")
                                {
                                    newAI = CClassCacheManager.New<AICollectionAndHangUp>(aicparam);
                                }
                                else if (tais[0] == "5")
                                {
                                    newAI = CClassCacheManager.New<CAICollectionHangUp>(aicparam);
                                }
                                else if (tais[0] == "10")//新手挂机
                                {
                                    newAI = CClassCacheManager.New<AIFirstHangUp>(aicparam);
                                }
                            }
                            else
                                newAI = CClassCacheManager.New<CAIHangUp>(aicparam);
                        }
                        else
                        {
                            newAI = CClassCacheManager.New<CAIHangUp>(aicparam);
                        }
                    }
                    break;
                case EEventID.InputDungeonEvent:
                    // An as-cast, then dungeonAIType 1 builds CAIDungeon and 2 builds
                    // CAIWorldBossDungeon; any other value builds nothing.
                    DungeonAIParam dungeonAIparam=param as DungeonAIParam;

                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(122);
                    if (dungeonAIparam.dungeonAIType == 1)
                    {
                        newAI = CClassCacheManager.New<CAIDungeon>(aicparam);
                    }
                    else if (dungeonAIparam.dungeonAIType == 2)
                    {
                        newAI = CClassCacheManager.New<CAIWorldBossDungeon>(aicparam);
                    }

                    break;


                case EEventID.InputMissionEvent:
                    // No row and no AI, so nothing is ended; the current front AI is only paused
                    // further down.
                    break;                   

                case EEventID.InputTaskEvent:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(104);
                    aicparam.aiType = EAIType.Mission;
                    CAITaskParam tparam = param as CAITaskParam;
                    // The task script type picks the task AI subclass, and any type not listed
                    // here falls back to CAITask.
                    if (tparam.taskScriptType == 10702 ||
                        tparam.taskScriptType == 10704||
                        tparam.taskScriptType == 10735)
                    {
                        newAI = CClassCacheManager.New<CAIKillMonsterTask>(aicparam);
                    }
                    else if (tparam.taskScriptType == 10705)
                    {
                        newAI = CClassCacheManager.New<CAIVisitNPCTask>(aicparam);
                    }
                    else if (tparam.taskScriptType == 10703)
                    {
                        newAI = CClassCacheManager.New<CAICollectTask>(aicparam);
                    }
                    else if (tparam.taskScriptType == 10706)
                    {
                        newAI = CClassCacheManager.New<CAIDungeonTask>(aicparam);
                    }
                    else
                    {
                        newAI = CClassCacheManager.New<CAITask>(aicparam);
                    }                    
                    break;

                case EEventID.InputCrossMapMoveEvent:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(107);
                    aicparam.aiType = EAIType.CrossMapMove;
                    newAI = CClassCacheManager.New<CAICrossMapMove>(aicparam);
                    break;

                case EEventID.InputMiniMapTransfor:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(109);
                    // Only loads row 109, so the event ends that row's types and pauses the front
                    // AI without starting anything.
                    break;

                case EEventID.InputBeginGuide:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(110);
                    // As above, row 110 only ends listed types and pauses the front AI.
                    break;

                case EEventID.AIList:
                    aicparam.aiType = EAIType.AIList;                        
                     t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(115);
                     // Logs the t_end_ai list of row 115 before the CAIList is built.
                     Debuger.Log(t_aiBean.t_end_ai);                       
                      newAI = CClassCacheManager.New<CAIList>(aicparam);
                    break;
                case EEventID.PlaySerial:
                    aicparam.aiType = EAIType.PlaySerial;
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(114);
                    newAI = CClassCacheManager.New<CAIPlaySerial>(aicparam);
                    break;
                case EEventID.InputVisitNPCEvent:
                    aicparam.aiType = EAIType.VisitNPC;
                    // Shares row 114 with PlaySerial, so both end the same set of AI types.
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(114);
                    newAI = CClassCacheManager.New<CAIVisitNPC>(aicparam);
                    break;
                case EEventID.GoToMapUseItem:
                    aicparam.aiType = EAIType.GoToMapUseItem;
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(117);
                    newAI = CClassCacheManager.New<CAIGoToMapUseItem>(aicparam);
                    break;

                case EEventID.GoToMapHangUp:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(121);
                    aicparam.aiType = EAIType.GoToMapHangUp;
                    newAI = CClassCacheManager.New<AIGoToMapHangUp>(aicparam);
                    break;
                case EEventID.MoveHangUp:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(123);
                    aicparam.aiType = EAIType.MoveHangUp;
                    newAI = CClassCacheManager.New<AIMoveHangUp>(aicparam);
                    break;
                case EEventID.InputMessMove:
                    t_aiBean = ConfigBean.getBean<Data.Beans.t_role_aiBean, int>(124);
                    aicparam.aiType = EAIType.MessMove;
                    newAI = CClassCacheManager.New<CAIMessMove>(aicparam);
                    break;
            }
            aicparam = null;
            //会话其他AI在此处杀掉
            if (t_aiBean != null && m_aiList.Count>0)
            {
                // t_end_ai lists AI type numbers separated by '+'. For example "1+5" ends every
                // queued AI whose GetAIType is 1 or 5. A non-numeric field throws FormatException
                // from int.Parse before anything is removed.
                string[] tais = t_aiBean.t_end_ai.Split('+');
                if (tais != null && tais.Length > 0)
                {
                    m_removeList.Clear();
                    // Matches are gathered first and removed afterwards, because removing inside
                    // the loop would shift indices and skip entries.
                    int aiListCount = m_aiList.Count;
                    int taisLeng = tais.Length;
                    for (int i = 0; i < aiListCount;i++)
                    {
                        for (int j = 0; j < taisLeng; j++)
                        {
                            if (int.Parse(tais[j]) == (int)m_aiList[i].GetAIType())
                            {
                                m_removeList.Add(m_aiList[i]);
                                break;
                            }
                        }
                    }
                    // Each matched AI is stopped, removed and returned to the cache. The new AI is
                    // not in the list yet, so it cannot be ended by its own row.
                    for (int i = 0, imax = m_removeList.Count; i < imax; ++i)
                    {
                        CAIBase CAIBase = m_removeList[i];
                        m_removeList[i].Stop();
                        m_aiList.Remove(CAIBase);
                        CClassCacheManager.Delete(ref CAIBase);                        
                    }
                    m_removeList.Clear();
                }
            }
            //找到AI就开始执行
            if (newAI != null)
            {
                // The old front AI is paused but stays in the list, and becomes the front again
                // once everything ahead of it finishes.
                if (m_aiList.Count > 0)//先暂停原来的
                {
                    m_aiList[0].Pause();
                }
                m_aiList.Insert(0, newAI);
                // The new AI is inserted before it is initialized with the event payload, so it is
                // already the front when its Initialize and Start run.
                newAI.Initialize(param);
                newAI.Start();
            }
            else if (m_aiList.Count > 0) //收到了其他类型消息但是没有执行新的AI则暂停当前AI
            {
                m_aiList[0].Pause();
            }
            // When the new AI is the only one queued, it gets a zero-time tick right away, which
            // also ticks the always-on AIs.
            if (m_aiList.Count == 1 && newAI != null)
            {
                Update(0);
            }
            // The payload is reset after use, so a later dispatch of the same object does not
            // reuse the old flag or object.
            param.boolValue = false;
            param.objValue = null;
        }

        /// <summary>
        /// Ticks the front AI. If it finishes, it is stopped, removed and returned to the cache,
        /// and the next one is ticked with the same dt in the same call. A null slot is dropped.
        /// The loop stops at the first AI that is still running. Pausing or loading skips all of
        /// this, including the always-on list.
        /// </summary>
        public void Update(float dt)
        {
            if (m_paused > 0)
                return;

            if (LuaBrigde.GetInstance().IsLoading())
                return;

            while (m_aiList.Count > 0)
            {
                CAIBase aicur = m_aiList[0];
                if (aicur != null)
                {
                    aicur.Update(dt);
                    if (aicur.IsFinish())
                    {
                        aicur.Stop();
                        m_aiList.Remove(aicur);
                        CClassCacheManager.Delete(ref aicur);
                    }
                    else
                        break;
                }
                else
                    m_aiList.RemoveAt(0);
            }
            int alwaysAICount=m_alwaysAIList.Count;
            // The always-on AIs run after the stack on every unpaused, non-loading frame, whatever
            // the stack holds.
            for (int i = 0,imax=alwaysAICount; i < imax; ++i)
            {
                m_alwaysAIList[i].Update(dt);
            }
        }

        /// <summary>
        /// A true value adds one pause request and a false value removes one, so each pause must be
        /// matched by an unpause before updates resume. The front AI is paused whenever the count
        /// stays above zero.
        /// </summary>
        private void _OnToggleAI(IParam param)
        {
            BoolParam bp = param as BoolParam;
            if (bp != null)
            {
                if (bp.value)
                {
                    m_paused++;
                }
                else
                {
                    m_paused--;
                }
                if (m_paused > 0 && m_aiList.Count > 0)
                {
                    m_aiList[0].Pause();
                }
            }
        }

        /// <summary>
        /// Stops every queued AI and empties the stack; the always-on list is left running.
        /// </summary>
        private void _ClearAI(IParam param)
        {
            for (int i = 0; i < m_aiList.Count; i++)
            {
                m_aiList[i].Stop();
            }
            m_aiList.Clear();
        }

        /// ------------------------- 销毁 -------------
        public void Dispose()
        {
            // Both lists are cleared without stopping their AIs, then every listener registered by
            // this manager is removed.
            m_aiList.Clear();
            m_alwaysAIList.Clear();
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
    }

}
