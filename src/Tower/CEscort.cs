/*
 * Drives an escort cart entity that can carry a separate mount model. InitInstance reads the
 * cart's name and owner id from the binary stream, and InitTemplate takes the model names from a
 * t_dartBean. When m_hasMount is set, position, direction, transparency and effect anchoring go to
 * the mount object, the main model is parented under the mount at a configured hang point, and
 * idle and run animation names are swapped for mounted ones. EnterMap registers listeners and a
 * name hang point, and fires ContinueEscort when the escort service flag is set and the local role
 * owns the cart. LeaveMap undoes these and, for the owner, saves the cart's position and map id in
 * the escort service.
 */
using Data.Beans;

using UnityEngine;

namespace Tower
{
    public class CEscort : CMover
    {
        /// <summary>
        /// Template id cached by GetEscortId; 0 means it has not been read yet.
        /// </summary>
        private int m_escortId;

        /// <summary>
        /// Entity id of the owning role, compared with CRole's entity id to decide owner-only
        /// behaviour.
        /// </summary>
        private int m_ownerId;
        private t_dartBean dataParam;

        /// <summary>
        /// Second visual object, created in FakeCtr and loaded only when the template names a mount
        /// model.
        /// </summary>
        private CEntityGo m_mount;
        /// <summary>
        /// Hang point param reused on every EnterMap and returned to the class cache in FakeDtr.
        /// </summary>
        private CNPCHangPointParam p;

        /// <summary>
        /// Chooses whether visual calls go to m_mount or m_showObject; set each time SetShowMode
        /// turns show mode on.
        /// </summary>
        private bool m_hasMount;

        public CEscort()
        {
            
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            // Reset so that GetEscortId reads the template id again after each reuse.
            m_escortId = 0;
            m_mount = CClassCacheManager.New<CEntityGo>();
            p = CClassCacheManager.New<CNPCHangPointParam>();
        }

        public override void FakeDtr()
        {
            base.FakeDtr();

            CClassCacheManager.Delete(p);
        }

        public override bool InitInstance(object data)
        {
            // The reads must follow the stream layout: the base fields first, then the name
            // string, then the owner id as an int32.
            base.InitInstance(data);
            m_name = BinaryStreamReader.Singleton.ReadString();
            // GetEscortId needs the template id here; the language entry's format string receives
            // the read name as argument 0 and the cart's configured name as argument 1.
            string guardName = ConfigBean.getBean<t_dartBean, int>(GetEscortId()).t_dart_name;
            string format = ConfigBean.getBean<t_languageBean, int>(115012).t_content;
            m_name = string.Format(format, m_name, guardName);
            m_ownerId = BinaryStreamReader.Singleton.ReadInt32();
            return true;
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);
            // With a null template, dataParam stays unset and the resource names are not changed.
            if (data != null)
            {
                dataParam = (t_dartBean)data;

                SetResName(dataParam.t_model);
                SetTempResName(dataParam.t_model_temp);
            }
            else
            {
                Debuger.Err("没有找到该镖车", m_escortId);
            }
        }

        //获取特效层级对象
        public override CGo GetEffectObj(int eType)
        {
            // Effects attach to the mount whenever one is present, so they follow the object that
            // actually moves.
            if (m_hasMount)
            {
                return m_mount;
            }
            return m_showObject;
        }

        public override void SetPosition(Vector3 pos)
        {
            m_pos.Set(pos.x, pos.y, pos.z);

            SetViewPosition(CMapSetting.GetRealViewPos(pos));
            // Tile indices are the floor of x and z divided by the tile size; for example x = 5.5
            // with a tile width of 2 gives column 2, and x = -0.5 gives column -1.
            m_tilePos.Set((float)System.Math.Floor(m_pos.x / CMapSetting.MapTileSize.x),
                (float)System.Math.Floor(m_pos.z / CMapSetting.MapTileSize.y));

            // A shared static param is overwritten on every call before the entity's own
            // change-position event is dispatched.
            StaticParam._EntityChangePos_EventParam.pos.Set(m_pos.x, m_pos.y, m_pos.z);
            m_eventDis.DispatchEvent(EEventID.EntityChangePos_Event, StaticParam._EntityChangePos_EventParam);
        }

        public override void SetViewPosition(Vector3 pos)
        {
            m_viewPos = pos;

            // When mounted, the main model sits at a local zero under the mount, so only the mount
            // is moved.
            if (m_hasMount)
            {
                m_mount.SetPosition(m_viewPos, false);
            }
            else
            {
                GetShowObj().SetPosition(m_viewPos, false);
            }
        }

        public override void SetTransparent(bool value)
        {
            base.SetTransparent(value);
            if (m_hasMount)
            {
                // 0.5 makes the mount half transparent and 1.0 restores it, in step with the base
                // call on the main model.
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

        //设置朝向
        public override void SetDirection(Vector3 direction, float tween = 0.1f)
        {
            m_direction.Set(direction.x, direction.y, direction.z);
            if (m_hasMount)
            {
                m_mount.SetDirection(direction, tween);
            }
            else
            {
                m_showObject.SetDirection(direction, tween);
            }
        }

        public override void SetShowMode(bool value)
        {
            GetEventDispatcher().DispatchEvent(EEventID.OnEntityShowModeChanged);
            // The show-mode event is dispatched even for an unregistered entity, but loading is
            // skipped unless the manager holds this id.
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
            {
                return;
            }
            IsShowMode = value;
            // The param is consumed by HasEntityChecker, which hands it back to the class cache
            // when it is called.
            var p = CClassCacheManager.New<IntParam>();
            p.value = m_entityID;
            if (IsShowMode)
            {
                m_showObject.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);

                // Whether a mount is used depends on t_mount_girl being non-empty, so dataParam
                // must already be set by InitTemplate.
                m_hasMount = !string.IsNullOrEmpty(dataParam.t_mount_girl);
                if (m_hasMount)
                {
                    // A separate param is needed because each checker call consumes the param
                    // passed with it.
                    var p1 = CClassCacheManager.New<IntParam>();
                    p1.value = m_entityID;

                    m_mount.Load(dataParam.t_mount_girl, null, CEntityManager.GetInstance().HasEntityChecker, p1);

                    GetEffectMgr().Refresh();
                    // The main model is attached to the mount at the hang point named by
                    // t_mount_girlgd and zeroed locally, so it follows the mount.
                    GetShowObj().SetParent(m_mount, dataParam.t_mount_girlgd);
                    GetShowObj().SetPosition(Vector3.zero, true);
                    GetShowObj().SetRotation(Vector3.zero, true);
                }
            }
            else
            {
                // Turning show mode off changes models only when a temp resource exists; otherwise
                // the mount state and the loaded models stay as they were.
                if (!string.IsNullOrEmpty(m_tempRes))
                {
                    m_hasMount = false;

                    m_showObject.Load(m_tempRes, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
                    m_showObject.SetParent(null, null);

                    GetEffectMgr().Refresh();
                    m_mount.Unload();
                }
            }
            // Re-applies direction, position and state so that whichever object is now active
            // picks them up.
            SetDirection(GetDirection(), 0.0f);
            SetPosition(GetPosition());
            SetState(GetState(), TranslateAction(m_actionId), false, 0.0f);
        }

        /// <summary>
        /// Only applies when mounted: "DaiJi1" becomes "QiChengDaiJi" and "PaoBu1" becomes
        /// "QiChengRun"; any other name passes through unchanged.
        /// </summary>
        public override string TranslateAction(string action)
        {
            if (!m_hasMount)
            {
                return action;
            }

            if (action == "DaiJi1")
            {
                return "QiChengDaiJi";
            }
            else if (action == "PaoBu1")
            {
                return "QiChengRun";
            }

            return action;
        }

        /// <summary>
        /// Listener for the entity's ChangeAction event, registered in EnterMap; it plays the
        /// translated action on the mount.
        /// </summary>
        private void _OnActionChange(IParam param)
        {
            var info = param as StaticParam.ChangeAction_EventParam;
            string actionId = TranslateAction(info.actionId);

            m_mount.PlayAnimation(actionId);
        }

        public int GetOwnerId()
        {
            return m_ownerId;
        }

        public void SetOwnerId(int id)
        {
            m_ownerId = id;
        }

        public int GetEscortId()
        {
            if (m_escortId == 0)
            {
                // The template id is cast to int and cached, so later calls skip the lookup.
                m_escortId = (int)GetTemplateID();
            }

            return m_escortId;
        }

        public bool GetAttackSign()
        {
            return false;
        }

        public override void EnterMap()
        {
            base.EnterMap();
            _CreateHangPointWnd();
            m_mount.AddLoadedCallBack(_OnModelLoaded);

            Global.g_eventDispatcher.AddEventListener(EEventID.EntitySelect_Event, _SelectEscort, this);

            GetEventDispatcher().AddEventListener(Tower.EEventID.ChangeAction_Event, _OnActionChange, this);
            // Lets a cart that reappears for its owner resume the escort, but only while the
            // escort service flag is set.
            if (CEscortService.GetInstance().GetFlag() && CRole.GetInstance().GetEntityID() == m_ownerId)
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.ContinueEscort);
            }
        }

        public override void LeaveMap()
        {
            // For the owner, the cart's position and map id are saved before teardown; the event
            // param is borrowed from the class cache and returned right after dispatch.
            if (CRole.GetInstance().GetEntityID() == m_ownerId)
            {
                CEscortService.GetInstance().SetPos(GetPosition(), CMap.GetInstance().GetMapID());

                var p = CClassCacheManager.New<OneParam<int>>();
                p.value = m_ownerId;
                Global.g_eventDispatcher.DispatchEvent(EEventID.EscortLeaveMap, p);
                CClassCacheManager.Delete(ref p);

            }

            _RemoveHangPointWnd();
            Global.g_eventDispatcher.RemoveEventListener(EEventID.EntitySelect_Event, _SelectEscort, this);

            GetEventDispatcher().RemoveEventListener(Tower.EEventID.ChangeAction_Event, _OnActionChange, this);

            // Detaches the main model from the mount before the base teardown; the mount is
            // unloaded last.
            GetShowObj().SetParent(null, null);

            base.LeaveMap();
            m_mount.Unload();
        }

        private void _SelectEscort(IParam obj)
        {
            StaticParam.CEntitySelectParam param = (StaticParam.CEntitySelectParam)obj;
            int selectId = param.m_targetId;
            // Clicking the cart fires ContinueEscort only when the selected id is this cart and
            // the local role is its owner.
            if (selectId == GetEntityID() && CRole.GetInstance().GetEntityID() == m_ownerId)
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.ContinueEscort);
            }
        }

        private void _CreateHangPointWnd()
        {
            // The same param object is refilled on each call with this entity and its formatted
            // name.
            p.obj = this;
            p.npcName = m_name;
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Escort, p);
        }

        private void _RemoveHangPointWnd()
        {
            // The hang point is removed by dispatching RemoveEntity on the entity's own dispatcher
            // rather than by calling HangPointManager directly.
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
        }

    }
}
