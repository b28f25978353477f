/*
 * Represents a dropped item that the local role picks up automatically. InitInstance reads the
 * dropper id, an animation flag and a list of owner names from the binary stream, and InitTemplate
 * takes the model, sprite icon, colour and money flag from a t_itemBean. Visuals and effects use
 * the class's own CMap2DGridGo rather than the inherited show object. Every position set and every
 * role position event reruns the pickup check: within pick distance a request is sent once, or,
 * for a non-money item with a full bag, a tip is shown and a retry timer is scheduled. LeaveMap
 * unloads the visuals and removes the listener and pending timers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Data.Beans;

using UnityEngine;

namespace Tower
{
    public class CGoods : CEntity
    {
        /// <summary>
        /// Taken from the template's t_default; values of 6 and above add an extra effect in
        /// SetShowMode.
        /// </summary>
        private int m_Color;

        /// <summary>
        /// Set once a pickup request is sent and stops all later checks; it is cleared again in
        /// FakeCtr and InitInstance.
        /// </summary>
        private bool m_sendMsg = false;

        /// <summary>
        /// Owner names read in InitInstance; an empty list means any role may take the item.
        /// </summary>
        private List<string> m_owners = new List<string>();

        /// <summary>
        /// Id of the pending retry delay scheduled by _pickUp.
        /// </summary>
        private ulong m_CountTimeId;
        private ulong m_bagTimeId;
        /// <summary>
        /// Pick distance in world units and retry delay in seconds; both defaults are overwritten
        /// in FakeCtr from global config.
        /// </summary>
        private float m_DisPick = 2.0f;
        private float m_PickCD = 2.0f;
        /// <summary>
        /// True for template ids -1, -2 and -4, which skip the bag-full check.
        /// </summary>
        private bool m_bIsMoney;
        /// <summary>
        /// Seconds since EnterMap; during the first 1.5 s, Update re-applies the position every
        /// frame.
        /// </summary>
        private float m_updateTime = 0.0f;
        private bool m_bagFullTip = false;

        private string m_itemIcon = string.Empty;
        private string m_itemSet = string.Empty;

        private int m_Dropper = 0;

        private bool m_bPlayAnimation = false;

        private int m_sp_effect_id;

        /// <summary>
        /// Height offset and speed for the drop-from-above motion in UpdatePos, overwritten in
        /// FakeCtr from global entry 10301.
        /// </summary>
        private UnityEngine.Vector3 m_startPos = UnityEngine.Vector3.up * 10;
        private float m_moveSpeed = 0.5f;

        /// <summary>
        /// Position of the dropper when the item entered the map; UpdatePos starts from here plus
        /// m_startPos.
        /// </summary>
        private UnityEngine.Vector3 m_bossDeathPos = UnityEngine.Vector3.zero;

        /// <summary>
        /// Resting position captured in EnterMap and used as the end point of UpdatePos.
        /// </summary>
        private UnityEngine.Vector3 m_fixedPos = UnityEngine.Vector3.zero;

        /// <summary>
        /// Created at field initialisation and used instead of the inherited show object for
        /// loading, placement and effects.
        /// </summary>
        protected CMap2DGridGo m_showObject_ = CClassCacheManager.New<CMap2DGridGo>();

        private CEntityGo callbackTest = new CEntityGo();

        public CGoods()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // The config value is divided by 100, so 250 gives a pick distance of 2.5; the pick CD
            // below is divided by 1000, so 1500 gives 1.5 s.
            m_DisPick = ConfigBean.getBean<t_globalBean, int>(10028).t_int_param / 100f;
            t_globalBean itemPickCD = ConfigBean.getBean<t_globalBean, int>(10132);
            if (itemPickCD != null)
            {
                m_PickCD = itemPickCD.t_int_param / 1000f;
            }
            m_sendMsg = false;
            // Owners are cleared here because InitInstance only appends to the list.
            m_owners.Clear();
            var startData = ConfigBean.getBean<t_globalBean, int>(10301);
            if (startData != null)
            {
                string str = startData.t_string_param;
                string[] array = str.Split('+');
                // The string has the form "height+speed"; for example "10+0.5" gives m_startPos
                // (0, 10, 0) and a speed of 0.5.
                m_startPos = UnityEngine.Vector3.up * (float)System.Convert.ToDouble(array[0], CultureInfo.InvariantCulture);
                m_moveSpeed = (float)(System.Convert.ToDouble(array[1], CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// With owners ["A"], IsBelongTo("B") is false; with no owners, every name returns true.
        /// </summary>
        public bool IsBelongTo(string roleId)
        {
            if (m_owners.Count == 0)
            {
                return true;
            }
            else
            {
                return m_owners.Contains(roleId);
            }
        }

        public override bool InitInstance(object data)
        {
            base.InitInstance(data);
            m_Dropper = BinaryStreamReader.Singleton.ReadInt32();
            // The reads must follow the stream layout: dropper id as an int32, an int32 animation
            // flag where only 1 means true, an int16 owner count, then that many strings.
            m_bPlayAnimation = BinaryStreamReader.Singleton.ReadInt32() == 1;
            m_CountTimeId = 0;
            m_sendMsg = false;
            m_bagFullTip = false;

            int ocount = BinaryStreamReader.Singleton.ReadInt16();

            for (int i = 0; i < ocount; ++i)
            {
                string name = BinaryStreamReader.Singleton.ReadString();
                m_owners.Add(name);
            }

            // Registered here and removed in LeaveMap, so each InitInstance must be paired with a
            // LeaveMap.
            Global.g_eventDispatcher.AddEventListener(Tower.EEventID.RolePosChange_Event, _RolePosUpdate, this);
            return true;
        }

        public int GetColor()
        {
            return m_Color;
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);
            var dp = (t_itemBean)data;
            SetResName(dp.t_drop_model);
            SetTempResName(null);
            SetName(dp.t_name);
            m_sp_effect_id = dp.t_item_drop_special_effect;
            m_itemIcon = dp.t_item_drop_icon; ;
            m_itemSet = dp.t_item_drop_icon_set;
            m_Color = dp.t_default;
            m_bIsMoney = dp.t_id == -1 || dp.t_id == -2 || dp.t_id == -4;
        }

        public virtual void _CreateHangPointWnd()
        {
            // A new param object is allocated on each call rather than taken from the class cache.
            var p = new StaticParam.CGoodEventParam();
            p.m_name = GetName();
            p.m_entity = this;

            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Good, p);
        }

        public void _RemoveHangPointWnd()
        {
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
        }

        public override void EnterMap()
        {
            m_updateTime = 0;
            SetShowMode(IsShowMode);
            m_showObject_.SetDirection(m_direction, 0);

            // If the dropper is no longer registered, m_bossDeathPos keeps its previous value.
            CEntity sender = CEntityManager.GetInstance().GetEntity(m_Dropper);
            m_fixedPos = GetPosition();
            if (sender != null)
            {
                m_bossDeathPos = sender.GetPosition();
            }
            SetPosition(m_fixedPos);
            // "DiaoLuo" plays only when the stream flag was 1.
            if (m_bPlayAnimation)
            {
                m_showObject_.PlayAnimation("DiaoLuo");
            }

            // Checks pickup at once, so a role already standing on the drop does not have to move
            // first.
            _RolePosUpdate(null);
            if (m_sp_effect_id > 0)
            {
                // The shared static effect param is overwritten before each AddEffect call.
                CAddViewEffectParam p = StaticParam.AddEffectParam;
                p.type = EViewEffectEType.Normal;
                p.effectId = m_sp_effect_id;
                p.forward = UnityEngine.Vector3.forward;
                p.hasPos = false;
                p.pos = UnityEngine.Vector3.zero;

                GetEffectMgr().AddEffect(p);
            }

            // A second effect is added from global entry 16525 when that entry exists and its
            // value is positive.
            var bgData = ConfigBean.getBean<t_globalBean, int>(16525);
            if (bgData != null && bgData.t_int_param > 0)
            {
                CAddViewEffectParam p = StaticParam.AddEffectParam;
                p.type = EViewEffectEType.Normal;
                p.effectId = bgData.t_int_param;
                p.forward = UnityEngine.Vector3.forward;
                p.hasPos = false;
                p.pos = UnityEngine.Vector3.zero;

                GetEffectMgr().AddEffect(p);
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);
            m_updateTime += dt;
            // Re-applying the position reruns the view placement, the pickup check, the tile
            // update and the change-position event.
            if (m_updateTime < 1.5f)
            {
                SetPosition(GetPosition());
            }
        }

        /// <summary>
        /// Coroutine that slides the item from above the dropper to its rest point; timer grows by
        /// deltaTime × speed × 0.5, so with speed 0.5 at 60 fps it gains about 0.0042 a frame and
        /// reaches 1 after about 240 frames (about 4 s), where Lerp clamps and the distance drops
        /// to 0.
        /// </summary>
        private IEnumerator UpdatePos()
        {
            Vector3 startPos = m_bossDeathPos + m_startPos;
            SetPosition(startPos);

            float timer = 0.0f;

            float distance = Vector3.Distance(startPos, m_fixedPos);//计算起点和终点的距离

            while (distance > 0.01f)
            {
                timer += Time.deltaTime * m_moveSpeed * 0.5f;
                Vector3 newPos = Vector3.Lerp(startPos, m_fixedPos, timer);
                SetPosition(newPos);
                distance = Vector3.Distance(newPos, m_fixedPos);//更新距离

                yield return null;//这段代码的功能是在实现平滑运动的每一帧中，计算当前物体应该移动到的新位置，并且暂停协程的执行，等待下一帧再继续执行，从而实现平滑的连续运动效果。
            }
        }

        //设置朝向
        public override void SetDirection(Vector3 pos, float tween = 0.1f)
        {
        }

        //设置透明
        public override void SetTransparent(bool value)
        {
        }

        /// <summary>
        /// Effects anchor to the item's own grid object.
        /// </summary>
        public override CGo GetEffectObj(int eType)
        {
            return m_showObject_;
        }

        public CMap2DGridGo GetShowObj_()
        {
            return m_showObject_;
        }

        /// <summary>
        /// Sets the flag and dispatches the show-mode event first, then does nothing further unless
        /// the manager holds this id.
        /// </summary>
        public override void SetShowMode(bool value)
        {
            IsShowMode = value;
            GetEventDispatcher().DispatchEvent(EEventID.OnEntityShowModeChanged);
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
            {
                return;
            }
            IsShowMode = value;
            SetDirection(GetDirection(), 0);
            SetState(GetState(), TranslateAction(m_actionId), false);
            // Checked again because SetState runs between the two checks.
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
            {
                return;
            }
            // The param is consumed by HasEntityChecker, which returns it to the class cache.
            IntParam p = CClassCacheManager.New<IntParam>();
            p.value = m_entityID;
            m_showObject_.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);

            //加载 精灵 【物品掉落】
            if (m_itemSet != string.Empty && m_itemIcon != string.Empty)
                m_showObject_.SetSpriteRendererSprite(m_itemSet, m_itemIcon);

            // The effect id is offset by colour: colour 6 gives 20089 and colour 8 gives 20091,
            // placed at the current position and direction.
            if (m_Color >= 6)
            {
                CAddViewEffectParam p2 = StaticParam.AddEffectParam;
                p2.type = EViewEffectEType.Normal;
                p2.effectId = 20089 + (m_Color - 6);
                p2.forward = GetDirection();
                p2.hasPos = true;
                p2.pos = GetPosition();
                GetEffectMgr().AddEffect(p2);
            }

            // The name hang point follows the display setting each time show mode is applied.
            if (CEntityDisplaySetting.GetInstance().ShowGoodsName())
            {
                _CreateHangPointWnd();
            }
            else
            {
                _RemoveHangPointWnd();
            }
        }

        public override void SetPosition(Vector3 pos)
        {
            m_pos.Set(pos.x, pos.y, pos.z);
            SetViewPosition(CMapSetting.GetRealViewPos(pos));

            // The pickup check runs before the tile update and the event, so a SetPosition call
            // can itself send the pickup request.
            _RolePosUpdate(null);
            m_tilePos.Set((float)System.Math.Floor(m_pos.x / CMapSetting.MapTileSize.x),
                (float)System.Math.Floor(m_pos.z / CMapSetting.MapTileSize.y));
            StaticParam._EntityChangePos_EventParam.pos.Set(m_pos.x, m_pos.y, m_pos.z);
            m_eventDis.DispatchEvent(EEventID.EntityChangePos_Event, StaticParam._EntityChangePos_EventParam);
        }

        public override void SetViewPosition(Vector3 pos)
        {
            m_viewPos = pos;
            m_showObject_.SetPosition(m_viewPos, false);
        }

        /// <summary>
        /// Also used as the retry timer callback, which is why its parameter defaults to null.
        /// </summary>
        void _pickUp(IParam p = null)
        {
            Vector3 pos = GetPosition();
            Vector3 role_pos = CRole.GetInstance().GetPosition();
            float dist = Vector3.Distance(pos, role_pos);
            // Out of range, or with a request already sent, nothing happens and no retry is
            // scheduled, so the retry chain ends once the role walks away.
            if (dist > m_DisPick || m_sendMsg)
            {
                return;
            }

            // The Lua IsRoleBagFull query runs only for non-money items.
            if (!m_bIsMoney && LuaBrigde.GetInstance().CallLua<bool>("IsRoleBagFull"))
            {
                // The tip shows once per approach; _RolePosUpdate re-arms it when the role leaves
                // the range.
                if (!m_bagFullTip)
                {
                    m_bagFullTip = true;
                    LuaBrigde.GetInstance().ShowTip(1, "背包已满，请清理");
                }
                // Tries again after m_PickCD seconds, since the role may free bag space without
                // moving.
                m_CountTimeId = CTimerManager.GetInstance().AddDelay(m_PickCD, this, _pickUp);
            }
            else
            {
                // Set before the request goes out, so no later check sends a second request.
                m_sendMsg = true;
                CBattleService.GetInstance().ReqPickupGoods(GetEntityID());
                t_globalBean pickupSound = ConfigBean.getBean<t_globalBean, int>(18001);
                if (pickupSound != null)
                {
                    CAudioManager.GetInstance().PlayEffect(pickupSound.t_string_param);
                }
            }

        }

        void _RolePosUpdate(IParam param)
        {
            if (m_sendMsg)
            {
                return;
            }

            Vector3 pos = GetPosition();
            Vector3 role_pos = CRole.GetInstance().GetPosition();
            float dist = Vector3.Distance(pos, role_pos);
            if (dist < m_DisPick)
            {
                _pickUp();
            }
            else
            {
                // Leaving the pick range re-arms the bag-full tip for the next approach.
                m_bagFullTip = false;
            }
        }

        public override EEntityType GetEntityType()
        {
            return EEntityType.Goods;
        }

        /// <summary>
        /// Does not call base.LeaveMap; it tears down the visuals, hang point, listener, activities
        /// and effects itself, and RemoveObj drops any pending pickup retry.
        /// </summary>
        public override void LeaveMap()
        {
            GetEffectMgr().Clear();
            m_showObject_.Unload();
            _RemoveHangPointWnd();
            Global.g_eventDispatcher.RemoveEventListener(Tower.EEventID.RolePosChange_Event, _RolePosUpdate, this);

            m_activityMgr.CancelAllActivity();
            m_effectMgr.Clear();
            CTimerManager.GetInstance().RemoveObj(this);
            GetEventDispatcher().DispatchEvent(EEventID.EntityLeaveMapEvent);
        }

        public override void SetState(EEntityState state, string actionId, bool ignorePlayingAction, float fromTime = 0)
        {
        }

    }
}
