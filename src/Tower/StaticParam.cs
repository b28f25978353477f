/*
 * Declares many small IParam payload types and keeps one shared instance of most of them in static
 * fields. Almost all instances are built by field initializers before the class is first used.
 * Initialize recreates RoleAICtrParam and is the only place BulletEffectParam, ViewEffectParam,
 * PlayerUseSkillParam and AddEffectParam get objects, so those four stay null until it runs. Each
 * static field holds a single object, so everyone reading it sees the same fields, and a value
 * written for one use stays there until something overwrites it. The getter and setter pairs on
 * the login and payment types only store and return references.
 */
using System;
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using UnityEngine;

namespace Tower
{
    public partial class StaticParam
    {
        public class CBubbleWndParam : IParam
        {
            public int m_entityId;
            public string m_text;
            /// <summary>
            /// Defaults to 1 rather than 0, and the shared sBubbleWndParam keeps whatever type was
            /// last written.
            /// </summary>
            public int m_type = 1;
            public float m_showTime;
        }

        public class ChatContentParam : IParam
        {
            /// <summary>
            /// Starts as an empty string rather than null, so readers can use it before any content
            /// is assigned.
            /// </summary>
            public string m_content = String.Empty;
            public int m_type;
        }

        public class CPetEventParam : IParam
        {
            public string m_name;
            public int m_entityId;
            public int m_templateId;
            /// <summary>
            /// Stored as a double here, while CGoodEventParam stores its m_WndId as a string.
            /// </summary>
            public double m_WndId;
        }

        public class CGoodEventParam : IParam
        {
            public string m_name;
            public string m_WndId;
            /// <summary>
            /// Holds a reference to the goods object itself rather than an id.
            /// </summary>
            public CGoods m_entity;
        }

        public class CTransforEventParam : IParam
        {
            public int m_mapId;
            public string m_WndId;
            public int m_entityId;
        }

        public class CPetLevelChangeParam : IParam
        {
            public int m_entityId;
            public int m_level;
        }

        /// <summary>
        /// Derives from CActivityParam, which is declared further down, so it also carries the
        /// inherited entity.
        /// </summary>
        public class CTransforSuccessActivityParam : CActivityParam
        {
            public bool m_result;
        }

        public class CNetworkByte : IParam
        {
            /// <summary>
            /// An untyped payload; m_len is a separate field that nothing here ties to the content,
            /// so a writer sets both.
            /// </summary>
            public object m_content;
            public int m_len;
        }

        public class CSkillParam : IParam
        {
            public string m_skillId;

            /// <summary>
            /// Carries the attacker object itself; SkillParam is the shared instance of this type,
            /// built at declaration.
            /// </summary>
            public CAttacker m_attacker;
        }

        public class CReqReviveParam : IParam
        {
            public int value1;
            public int value2;
        }

        public class CSwitchStateEventParam : IParam
        {
            /// <summary>
            /// Starts at 2, so the shared SwitchStateEventParam carries 2 until a caller writes
            /// another state id.
            /// </summary>
            public int m_stateId = 2;
        }

        /// <summary>
        /// Base type for the activity and command payloads below; its only field is the entity they
        /// act on.
        /// </summary>
        public class CActivityParam : IParam
        {
            public CEntity entity;
        }

        public class ComaActivityParam : CActivityParam
        {
            public string parameter;
        }

        public class CollectionActivityParam : CActivityParam
        {
            public CCollection collection;
            /// <summary>
            /// time and total are separate floats, and nothing here checks that time stays within
            /// total.
            /// </summary>
            public float time;
            public float total;
        }

        public class CComaCmdParam : IParam
        {
            public string parameter;
        }

        /// <summary>
        /// The window path and name start as empty strings, and the two int fields start at 0.
        /// </summary>
        public class COpenFihtPowerParam : IParam
        {
            public string m_wndPath = string.Empty;
            public string m_wndName = string.Empty;
            public int m_changeFightPower;
            public int m_fightPower;

        }

        /// <summary>
        /// The four strings start empty and the numeric fields start at 0, so a reused instance
        /// still shows the last killer unless every field is rewritten.
        /// </summary>
        public class COpenRevivalWndParam : IParam
        {
            public string m_wndPath = string.Empty;
            public string m_wndName = string.Empty;
            public string m_killerName = string.Empty;
            public string m_killerRoleid = string.Empty;
            public float m_rebirthTime;
            public int m_entityId;
            public int m_flag;
            public int m_revialTime;
        }

        public class CEntityInitParam : IParam
        {
            /// <summary>
            /// Holds the entity object, unlike CBuffEventParam or CDeadEventParam, which pass an
            /// entity id.
            /// </summary>
            public CEntity m_entity;
        }

        public class JituiActivityParam : CActivityParam
        {
            public string parameter;
        }

        public class CDirectionChangeParam : IParam
        {
            public Vector3 m_direction;
        }

        public class CBuffEventParam : IParam
        {
            public int m_buffId;
            public int m_entityId;
            public int m_time;
        }

        public class CChangePostionEventParam : IParam
        {
            public Vector3 m_postion;
        }

        public class CUseSkillSucessEventParam : IParam
        {
            public string m_skillId;
        }

        public class CChangePropertyEventParam : IParam
        {
            public CDefender.EPropertyType m_propertyType;
            public float m_result;
            public float m_changeValue;
            public int m_entityId;
        }

        public class CCreateHangingPointEventParam : IParam
        {
            public CPlayer m_role;
            public string m_name;
            /// <summary>
            /// Typed as CPlayer's enum here, whereas ChangeGoodEvilStateEventParam stores
            /// m_goodEvilState as an int.
            /// </summary>
            public CPlayer.EGoodEvilState m_goodEvilState;
            public bool m_attackSign;
            public bool m_isShowHp;
            public bool m_HasOwnBoss;
            public string m_GuildName;
            public int m_GuildJob;
            public string m_partName;
        }

        public class CCollectionHangPointParam : IParam
        {
            /// <summary>
            /// time and totalTime are independent floats, matching CollectionActivityParam's time
            /// and total.
            /// </summary>
            public float time;
            public float totalTime;
            public CEntity entity;
        }

        /// <summary>
        /// skillID starts empty, and dir and selectPos start at Vector3.zero, which is also a
        /// Vector3's default.
        /// </summary>
        public class CUseSkillActivityParam : CActivityParam
        {
            public string skillID = String.Empty;
            public int selectId;
            public Vector3 dir = Vector3.zero;
            public Vector3 selectPos = Vector3.zero;
            public float fromTime;
        }
        /// <summary>
        /// m_effectIds stays null until a caller assigns a list, and VEtype starts as Normal.
        /// </summary>
        public class AddDelayParam : CActivityParam
        {
            public int t_special_effect;
            public int t_speed;
            public int selectId;
            public Vector3 dir = Vector3.zero;
            public Vector3 selectPos = Vector3.zero;
            public List<ulong> m_effectIds;
            public EViewEffectEType VEtype = EViewEffectEType.Normal;
        }

        public class CSubActParam : CActivityParam
        {
            public float time;
            public string animation;
        }

        /// <summary>
        /// Inherits time and animation from CSubActParam and entity from CActivityParam, and adds
        /// direction, speed and distance.
        /// </summary>
        public class CSprintActParam : CSubActParam
        {
            public Vector3 dir;
            public float speed;
            public float distance;
        }

        public class CSetDirectionActivityParam : CActivityParam
        {
            public Vector3 m_direction;
        }

        /// <summary>
        /// Adds no fields; this type and CMoveCmdParam carry only the inherited entity and differ
        /// only by type.
        /// </summary>
        public class CIdleCmdParam : CActivityParam
        {

        }

        public class CMoveCmdParam : CActivityParam
        {
        }

        public class CFlyCmdParam : CActivityParam
        {
            public float time;
            public int templeteID;
        }

        /// <summary>
        /// Does not derive from CActivityParam, so it carries no entity and names its target by id;
        /// m_dir and m_pos start at zero.
        /// </summary>
        public class CUseSkillCmdParam : IParam
        {
            public string m_skillId;
            public int m_targetId;
            public Vector3 m_dir;
            public Vector3 m_pos;
            public float m_startTime;
        }

        public class EntityRemove_EventParam : IParam
        {
            public int id;
        }

        public class EntityChangePos_EventParam : IParam
        {
            public Vector3 pos;
        }

        public class ChangeAction_EventParam : IParam
        {
            public string actionId;
        }

        public class CBossOwnerChangeParam : IParam
        {
            public int m_BossId;
            public int m_OwnerId;
        }

        /// <summary>
        /// Made here like most fields, so that the role can be made before Initialize runs (the
        /// display setting made in GameLauncher.Awake looks at its buffs); Initialize replaces it.
        /// </summary>
        public static CAICtrParam RoleAICtrParam = new CAICtrParam();
        /// <summary>
        /// Built at declaration together with SkillMgrInitParam, so both exist before Initialize,
        /// and Initialize does not touch them.
        /// </summary>
        public static BoolParam RoleAutoMountParam = new BoolParam();
        public static CSkillMgrInitParam SkillMgrInitParam = new CSkillMgrInitParam();
        /// <summary>
        /// Stays null until Initialize runs, unlike the fields around it.
        /// </summary>
        public static CBulletEffectParam BulletEffectParam;
        public static CViewEffectParam ViewEffectParam;
        /// <summary>
        /// A different object from LuaParam._MountWingsUpDownRoleParam, which LuaParam.Initialize
        /// creates separately.
        /// </summary>
        public static StaticParam.MountWingsUpDownRoleParam _MountWingsUpDownRoleParam = new StaticParam.MountWingsUpDownRoleParam();

        public class CSkillMgrInitParam : IParam
        {
            public CAttacker m_attacker;
        }

        /// <summary>
        /// active starts false and both ids start empty, so an unset instance reads as inactive
        /// with no shown id.
        /// </summary>
        public class MountWingsUpDownRoleParam : IParam
        {
            public bool active = false;
            public string showid = string.Empty;
            public string m_curId = string.Empty;
            public int system;
        }

        public class CChangeHpParam : IParam
        {
            public int m_entityId;
            public int m_Hp;
            /// <summary>
            /// Starts at 1, so an instance whose HP was never set reads as 0 of 1 rather than 0 of
            /// 0.
            /// </summary>
            public int m_MaxHp = 1;
        }

        public class CEntitySelectParam : IParam
        {
            public int m_targetId;
            public int entType;
            public int hp;
            public int maxhp;
            public string name;
            public int job;
            public string head_atlas;
            public string head;
            public int bloodnum;
            public int level;
            public bool playerSelect;
            public int touxiangfasId;
        }

        /// <summary>
        /// Two separate instances of the same type, so writing to one does not change the other.
        /// </summary>
        public static CEntitySelectParam EntitySelectParam = new CEntitySelectParam();
        public static CEntitySelectParam EntitySelectParam_EntityTopHead = new CEntitySelectParam();

        public class ChangeGoodEvilStateEventParam : IParam
        {
            public int m_goodEvilState;
        }

        public class CChangeAttackPunishmentEventParam : IParam
        {
            public bool m_punishment;
        }

        /// <summary>
        /// Adds an entity id to the same active, show id, system and current id data that
        /// MountWingsUpDownRoleParam holds.
        /// </summary>
        public class CMountWingsUpDownEventParam : IParam
        {
            public int m_entityId;
            public bool m_active;
            public string m_showId;
            public int m_system;
            public string m_curId;
        }

        public class CMountParam : IParam
        {
            public int entityId;
            /// <summary>
            /// isOn starts false and shapeId starts at 0, so an unset MountEventParam reads as off
            /// with shape 0.
            /// </summary>
            public bool isOn;
            public int shapeId;
        }

        public class CAddRemoveMarkEventParam : IParam
        {
            public CEntity m_entity;
            public EMark m_mark;
        }

        public class CBeAttackedEventParam : IParam
        {
            public int m_attackerId;
            /// <summary>
            /// Stored as a float, while CBattleNumberAniParam.m_deltaHP and CChangeHpParam.m_Hp are
            /// ints.
            /// </summary>
            public float m_deltaHP;
        }

        public class CBattleNumberAniParam : IParam
        {
            public Vector3 m_postion;
            public int m_deltaHP;
            public int heartType;
            public int numberType;
            public int m_showType;
            public int m_showDir;
            public string m_describe;
            /// <summary>
            /// m_target is a second position beside m_postion, and both default to zero.
            /// </summary>
            public Vector3 m_target;
        }

        public class CCameraShakeEventParam : IParam
        {
            /// <summary>
            /// The three-element array is allocated once per instance, so the shared
            /// CameraShakeEventParam hands out the same array each time and writes to it persist.
            /// </summary>
            public int[] m_shakes = new int[3];
        }

        public class CDeadEventParam : IParam
        {
            public int m_entityId;
        }

        /// <summary>
        /// Declared before its base SelectRectParam, which C# allows; through that base, the sector
        /// and circle shapes both carry parame1.
        /// </summary>
        public class SelectSectorParam : SelectRectParam
        {
            public Vector3 curPos = Vector3.zero;
            public Vector3 direction = Vector3.zero;
            /// <summary>
            /// parame3 and parame4 are plain floats added to the inherited parame1, and position
            /// and direction start at zero.
            /// </summary>
            public float parame3;
            public float parame4;
        }

        public class SelectCircleParam : SelectRectParam
        {
            public float parame3;
            public Vector3 curPos = Vector3.zero;
        }

        public class SelectRectParam : IParam
        {
            public int parame1;
        }

        /// <summary>
        /// Adds nothing to CComaCmdParam; only its type differs.
        /// </summary>
        public class ResComaParam : CComaCmdParam
        {

        }

        public class ChatMarqueeParam : IParam
        {
            public int m_markind;
            public string m_name = String.Empty;
            /// <summary>
            /// Float literals assigned to doubles widen exactly, so these start at 1.0; several int
            /// fields here also start at 1.
            /// </summary>
            public double m_vip = 1.0f;
            public string m_content = String.Empty;
            public double m_type = 1.0f;
            public int m_posType = 1;
            public int m_marType = 1;
            public int m_revinLv = 1;
            public int m_severId = 1;
            public string m_severName = String.Empty;
        }

        public class ChatPropsParam : IParam
        {
            public double m_type = 1.0f;
            public double m_id = 1.0f;
            public string m_instance = String.Empty;
        }

        public class OpenTipsWndParam : IParam
        {
            public string m_content = String.Empty;
        }

        public class CloseWndParam : IParam
        {
            /// <summary>
            /// Starts at -1 until a caller sets an id; LuaParam.sCloseWndParam is another instance
            /// of this type.
            /// </summary>
            public int m_id = -1;
        }

        public class COpenLookOtherWndParam : IParam
        {
            public int m_entityId;
            /// <summary>
            /// Carries both an entity id and a role id as ints.
            /// </summary>
            public int m_roleId;
        }

        public class OpenFriendWndParam :IParam
        {
            public string roleId = String.Empty;
        }

        public class GuildNameParam : IParam
        {
            public string name = String.Empty;
        }

        public class GuildJobParam : IParam
        {
            /// <summary>
            /// Starts at 4 rather than 0 until a caller assigns a job.
            /// </summary>
            public int job = 4;
        }

        /// <summary>
        /// titleId starts at -1 and isAdd starts true, so an unset instance reads as adding title
        /// -1.
        /// </summary>
        public class ObtainTitleParam : IParam
        {
            public int titleId = -1;
            public bool isAdd = true;
        }

        public class BuffEventChangeParam : IParam
        {
            public bool isAddEvent = false;
            /// <summary>
            /// isAddEvent starts false, so an unset instance reads as false for entity 0.
            /// </summary>
            public int entityId;
        }

        public class FrindTipsParam : IParam
        {
            public string roleId = String.Empty;
            /// <summary>
            /// Defaults to RemoveFriend, so an instance whose type is never set is read as that
            /// request kind.
            /// </summary>
            public FriendReqType type = FriendReqType.RemoveFriend;
        }


        public class EventTypeParam : IParam
        {
            public int m_type = -1;
        }

        /// <summary>
        /// As in EventTypeParam, m_type starts at -1; m_isPrompt starts true and m_roleId starts
        /// empty.
        /// </summary>
        public class PromptParam : IParam
        {
            public int m_type = -1;
            public bool m_isPrompt = true;
            public string m_roleId = string.Empty;
        }

        public class LogoutParam : IParam
        {
            /// <summary>
            /// Starts at -1 until a language id is assigned.
            /// </summary>
            public int languageId = -1;
        }

        public class CMonsterSelectParam : IParam
        {
            /// <summary>
            /// Holds int.MinValue until a caller assigns a monster entity id.
            /// </summary>
            public int m_MonsterEntId = int.MinValue;
            public bool isGlobal = false;
        }

        /// <summary>
        /// Stores five login strings behind get and set methods; all start null, and each setter
        /// overwrites its field without checks.
        /// </summary>
        public class CLoginParam : IParam
        {
            private string m_channelId;
            private string m_userName;
            private string m_userId;
            private string m_userToken;
            private string m_extra;

            public string GetChannelId()
            {
                return m_channelId;
            }

            public void SetChannelId(string channelId)
            {
                m_channelId = channelId;
            }

            public string GetUserName()
            {
                return m_userName;
            }

            public void SetUserName(string userName)
            {
                m_userName = userName;
            }

            public string GetUserId()
            {
                return m_userId;
            }

            public void SetUserId(string uid)
            {
                m_userId = uid;
            }

            public string GetUserToken()
            {
                return m_userToken;
            }

            public void SetUserToken(string userToken)
            {
                m_userToken = userToken;
            }

            public void SetExtra(string data)
            {
                m_extra = data;
            }

            public string GetExtra()
            {
                return m_extra;
            }
        }

        /// <summary>
        /// A plain holder for order and role info; both start null, and the setters replace them as
        /// given.
        /// </summary>
        public class CPayInfoParam : IParam
        {
            private OrderInfo m_orderInfo;
            private GameRoleInfo m_roleInfo;

            public OrderInfo GetOrderInfo()
            {
                return m_orderInfo;
            }

            public GameRoleInfo GetRoleInfo()
            {
                return m_roleInfo;
            }

            public void SetRoleInfo(GameRoleInfo roleInfo)
            {
                m_roleInfo = roleInfo;
            }

            public void SetOrderInfo(OrderInfo orderInfo)
            {
                m_orderInfo = orderInfo;
            }
        }

        public class CLoginHistoryParam : IParam
        {
            /// <summary>
            /// Both strings stay null until set.
            /// </summary>
            public string m_reqPath;
            public string m_history;
        }

        public class CPayResultParam : IParam
        {
            /// <summary>
            /// Starts as a new PayResult, so GetPayResult returns an object before any set, but
            /// after SetpayResult(null) it returns null.
            /// </summary>
            private PayResult m_payResult = new PayResult();

            public PayResult GetPayResult()
            {
                return m_payResult;
            }

            public void SetpayResult(PayResult payResult)
            {
                m_payResult = payResult;
            }
        }

        public class CErrorMsgParam : IParam
        {
            /// <summary>
            /// Stays null until SetErrorMessage is called.
            /// </summary>
            private ErrorMsg m_error;

            public ErrorMsg GetErrorMessage()
            {
                return m_error;
            }

            public void SetErrorMessage(ErrorMsg error)
            {
                m_error = error;
            }
        }

        public class CAStarParam : IParam
        {
            /// <summary>
            /// Stays null until a caller assigns a list of points.
            /// </summary>
            public List<Vector3> m_path;
        }

        public class CMiniMapParam : IParam
        {
            public int entityType;
            /// <summary>
            /// Starts at -1, while entityType starts at 0.
            /// </summary>
            public int entityID = -1;
        }

        public class CDashParam : CActivityParam
        {
            public string skillId;
            public Vector3 targetPos;
            public int speed;
        }

        public class CTombstoneParam : IParam
        {
            public int bossId;
            public int bossType;
            public int entityId;
            public string name;
        }

        /// <summary>
        /// Not an IParam itself; in this class it appears only as the element type of
        /// FriendRecommendParam.friendList.
        /// </summary>
        public class FriendRecommend //好友推荐
        {
            public string name;
            public int level;
            public int fight;
            public string guildName;
            public string roleId;
            public int job;
        }

        public class FriendRecommendParam : IParam
        {
            /// <summary>
            /// Stays null until a caller assigns an array.
            /// </summary>
            public FriendRecommend[] friendList;
        }

        public class GuildMsgState :IParam
        {
            /// <summary>
            /// Starts true, so an unset instance reads as already read.
            /// </summary>
            public bool m_isRead = true;
        }

        /// <summary>
        /// Calling this again replaces these five objects, and anyone holding an earlier reference
        /// keeps the old one; the other static fields are left as they are.
        /// </summary>
        public static void Initialize()
        {
            RoleAICtrParam = new CAICtrParam();
            BulletEffectParam = new CBulletEffectParam();
            ViewEffectParam = new CViewEffectParam();
            // PlayerUseSkillParam and AddEffectParam are declared below, but a static method may
            // assign fields declared later in the class.
            PlayerUseSkillParam = new BoolParam();
            AddEffectParam = new CAddViewEffectParam();
        }

        public static BoolParam PlayerUseSkillParam;
        public static CSkillParam SkillParam = new CSkillParam();

        public static CAddViewEffectParam AddEffectParam;
        public static CReqReviveParam ReqRevive = new CReqReviveParam();

        public static CSwitchStateEventParam SwitchStateEventParam = new CSwitchStateEventParam();
        /// <summary>
        /// Both start with their class defaults: bubble type 1 and empty chat content.
        /// </summary>
        public static CBubbleWndParam sBubbleWndParam = new CBubbleWndParam();
        public static ChatContentParam sChatContentParam = new ChatContentParam();
        /// <summary>
        /// A plain CActivityParam carrying only an entity, separate from the subclass instances
        /// below.
        /// </summary>
        public static CActivityParam Activity = new CActivityParam();
        public static CPetEventParam PetEventParam = new CPetEventParam();
        public static CPetLevelChangeParam PetLevelChangeParam = new CPetLevelChangeParam();
        public static CTransforSuccessActivityParam TransforSuccessActivityParam = new CTransforSuccessActivityParam();
        public static CNetworkByte NetowrkByte = new CNetworkByte();
        public static ComaActivityParam comaActivity = new ComaActivityParam();
        public static CollectionActivityParam collectionActivity = new CollectionActivityParam();
        public static CComaCmdParam cComaCmdParam = new CComaCmdParam();

        /// <summary>
        /// Built at declaration, so its window path and name are empty strings until a caller fills
        /// them.
        /// </summary>
        public static COpenFihtPowerParam OpenFihtPowerParam = new COpenFihtPowerParam();
        public static COpenRevivalWndParam OpenRevivalWndParam = new COpenRevivalWndParam();
        public static CEntityInitParam EntityInitParam = new CEntityInitParam();
        public static JituiActivityParam jituiActivity = new JituiActivityParam();
        public static CDirectionChangeParam DirectionChangeParam = new CDirectionChangeParam();
        public static CBuffEventParam BuffEventParam = new CBuffEventParam();
        public static CChangePostionEventParam ChangePostionEventParam = new CChangePostionEventParam();
        /// <summary>
        /// The same type as ChangePostionEventParam but a distinct object, so writes to one leave
        /// the other unchanged.
        /// </summary>
        public static CChangePostionEventParam RoleChangeViewPosEventParam = new CChangePostionEventParam();
        public static CUseSkillSucessEventParam UseSkillSucessEventParam = new CUseSkillSucessEventParam();
        public static CChangePropertyEventParam ChangePropertyEventParam = new CChangePropertyEventParam();
        public static CCreateHangingPointEventParam CreateHangingPointEventParam = new CCreateHangingPointEventParam();
        public static CCollectionHangPointParam collectionParam = new CCollectionHangPointParam();
        public static CUseSkillActivityParam _CUseSkillActivityParam = new CUseSkillActivityParam();
        public static AddDelayParam _AddDelayParam = new AddDelayParam();
        public static CSubActParam subActParam = new CSubActParam();
        public static CSprintActParam sprintActParam = new CSprintActParam();
        public static CSetDirectionActivityParam SetDirectionActivityParam = new CSetDirectionActivityParam();
        public static CIdleCmdParam _CIdleCmdParam = new CIdleCmdParam();
        public static CMoveCmdParam _CMoveCmdParam = new CMoveCmdParam();
        public static CFlyCmdParam FlyCmdParam = new CFlyCmdParam();
        public static CUseSkillCmdParam UseSkillCmdParam = new CUseSkillCmdParam();
        public static EntityRemove_EventParam _EntityRemove_EventParam = new EntityRemove_EventParam();
        public static EntityChangePos_EventParam _EntityChangePos_EventParam = new EntityChangePos_EventParam();
        public static ChangeAction_EventParam _ChangeAction_EventParam = new ChangeAction_EventParam();

        public static CBossOwnerChangeParam BossOwnerChangeParam = new CBossOwnerChangeParam();


        public static ChangeGoodEvilStateEventParam _ChangeGoodEvilStateEventParam = new ChangeGoodEvilStateEventParam();
        public static CChangeAttackPunishmentEventParam ChangeAttackPunishmentEventParam = new CChangeAttackPunishmentEventParam();
        /// <summary>
        /// LuaParam.MountWingsUpDownEventParam is a separate instance of this same type, created in
        /// LuaParam.Initialize.
        /// </summary>
        public static CMountWingsUpDownEventParam MountWingsUpDownEventParam = new CMountWingsUpDownEventParam();

        public static CMountParam MountEventParam = new CMountParam();


        public static CAddRemoveMarkEventParam AddRemoveMarkEventParam = new CAddRemoveMarkEventParam();

        public static CBeAttackedEventParam BeAttackedEventParam = new CBeAttackedEventParam();
        public static CBattleNumberAniParam BattleNumberAniParam = new CBattleNumberAniParam();
        public static CCameraShakeEventParam CameraShakeEventParam = new CCameraShakeEventParam();
        public static CChangeHpParam ChangeHpParam = new CChangeHpParam();
        public static CDeadEventParam DeadEventParam = new CDeadEventParam();

        /// <summary>
        /// Three distinct instances; the sector and circle ones each have their own parame1
        /// inherited from SelectRectParam.
        /// </summary>
        public static SelectSectorParam _SelectSectorParam = new SelectSectorParam();
        public static SelectCircleParam _SelectCircleParam = new SelectCircleParam();
        public static SelectRectParam _SelectRectParam = new SelectRectParam();
        public static ResComaParam _ResComaParam = new ResComaParam();

        /// <summary>
        /// Starts with the marquee defaults: 1 for most numeric fields and empty strings.
        /// </summary>
        public static ChatMarqueeParam sChatMarqueeParam = new ChatMarqueeParam();
        public static ChatPropsParam sChatPropsParam = new ChatPropsParam();
        public static OpenTipsWndParam sOpenTipsWndParam = new OpenTipsWndParam();

        public static OpenFriendWndParam sOpenFriendWndParam = new OpenFriendWndParam();

        public static BuffEventChangeParam sBuffEventChangeParam = new BuffEventChangeParam();

        public static FrindTipsParam sFrindTipsParam = new FrindTipsParam();
        public static EventTypeParam sEventTypeParam = new EventTypeParam();
        public static PromptParam sPromptParam = new PromptParam();
        public static LogoutParam sLogoutParam = new LogoutParam();
        /// <summary>
        /// Starts with int.MinValue as its monster id and isGlobal set to false.
        /// </summary>
        public static CMonsterSelectParam sMonsterSelectParam = new CMonsterSelectParam();


        /// <summary>
        /// Built at declaration, so every string in it is null until the login setters are called.
        /// </summary>
        public static CLoginParam sLoginParam = new CLoginParam();
        public static CLoginHistoryParam sLoginHisotryParam = new CLoginHistoryParam();
        /// <summary>
        /// Unlike sErrorMsgParam, this already holds a PayResult object from its field initializer.
        /// </summary>
        public static CPayResultParam sPayResultParam = new CPayResultParam();
        public static CErrorMsgParam sErrorMsgParam = new CErrorMsgParam();
        public static CAStarParam sAStarParam = new CAStarParam();
        public static CMiniMapParam sMiniMapParam = new CMiniMapParam();
        public static CDashParam dashParam = new CDashParam();
        public static CTombstoneParam tombstoneParam = new CTombstoneParam();
        public static FriendRecommendParam sFriendRecommendParam = new FriendRecommendParam();
        public static GuildMsgState sGuildMsgState = new GuildMsgState();

        public static GuildJobParam sGuildJobParam = new GuildJobParam();
        
        public static ObtainTitleParam sObtainTitleParam = new ObtainTitleParam();
    }
}
