/*
 * Takes the local role through a transfer. InitActivity pauses all AI, raises the transfer-start
 * event and disables player input; with ShowEffect it also plays a vanish effect and hides the
 * model after half a second. The activity never ends itself. An outside Stop lifts the AI pause
 * and plays an appear effect; with ShowEffect, the model and input come back after one second.
 * Stop then raises the transfer-over event. OnEnterMap keeps the model hidden if a map entry
 * happens during the transfer.
 */
using UnityEngine;

namespace Tower
{
    class CTransforActivity : CActivity
    {
        private ulong m_effId;
        private ulong m_effId2;
        private bool m_showEft;

        public CTransforActivity()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // ShowEffect is cleared on every reuse, so callers must set it after FakeCtr and
            // before InitActivity.
            ShowEffect = false;
        }

        public bool ShowEffect
        {
            get { return m_showEft; }
            set { m_showEft = value; }
        }

        public override bool InitActivity()
        {
            if (m_entity != null)
            {
                m_entity.SetState(CEntity.EEntityState.Transfor, string.Empty);
            }

            // The shared LuaParam object is set right before the dispatch; Stop sends the same
            // event with false.
            BoolParam pa = LuaParam.TogglePauseAllAIParam;
            pa.value = true;
            Global.g_eventDispatcher.DispatchEvent(EEventID.TogglePauseAllAI, pa);

            // 进入传送状态
            CRole.GetInstance().GetEventDispatcher().DispatchEvent(EEventID.RoleTransferStart);
            CPlayerInput.GetInstance().Enabled = false;

            if (ShowEffect)
            {
                // 1.消失的特效
                CAddViewEffectParam param = StaticParam.AddEffectParam;
                param.type = EViewEffectEType.Normal;
                param.effectId = 10047; // 消失特效
                param.forward = m_entity.GetDirection();
                param.hasPos = true;
                param.pos = m_entity.GetPosition();
                // The id is kept so that Stop can remove this effect and reset the id to zero.
                m_effId = m_entity.GetEffectMgr().AddEffect(param);

                // 2.隐藏模型
                ulong timerId = 0;
                // The delayed hide runs only when the entity is a CRole, because Hide always works
                // on the role singleton.
                timerId = CTimerManager.GetInstance().AddDelay(0.5f, this, (data) =>
                {
                    if (m_entity is CRole)
                    {
                        Hide();
                    }
                });

                // 传送过程中，当角色进入新地图被强制停止时，清除消失动作中添加的监听
                CRole.GetInstance().GetEventDispatcher().AddEventListener<IParam>(EEventID.RoleEnterMap_Event, OnEnterMap, CRole.GetInstance());
            }
            
            return base.InitActivity();
        }

        /// <summary>
        /// Moves the visible GameObject far away instead of disabling it: the mount's object when
        /// the role is mounted, otherwise the role's show object. The role's own position is not
        /// changed, and the hang point window is hidden as well.
        /// </summary>
        private void Hide()
        {
            CRole role = CRole.GetInstance();

            if (role.GetMountIsOn())
            {
                GameObject mountObj = role.GetEffectObj(1)
                    .GetRealObj();
                if (mountObj != null)
                {
                    mountObj.transform.position = new Vector3(100000, 100000, 100000);
                }
            }
            else
            {
                GameObject roleObj = CRole.GetInstance().GetShowObj().GetRealObj();
                if (roleObj != null)
                {
                    roleObj.transform.position = new Vector3(100000, 100000, 100000);
                }
            }
            CRole.GetInstance().SetHangPointWndState(false);
        }

        /// <summary>
        /// Writes the role's stored position back through SetPosition, the step that follows Hide
        /// moving only the GameObject, and shows the hang point window again.
        /// </summary>
        private void Show()
        {
            CRole role = CRole.GetInstance();
            role.SetPosition(role.GetPosition());
            Debug.Log("Show 主角位置" + role.GetPosition());
			CRole.GetInstance().SetHangPointWndState(true);
        }

        // 传送过程中，当角色进入新地图被强制停止时
        private void OnEnterMap(IParam obj)
        {
            if(ShowEffect)
            {
                // Once the activity is over, the handler removes itself instead of hiding the
                // model.
                if (m_ActivityStatus == EActivityStatus.Over)
                {
                    CRole.GetInstance().GetEventDispatcher().RemoveEventListener<IParam>(EEventID.RoleEnterMap_Event,
                        OnEnterMap, CRole.GetInstance());
                    return;
                }
                Hide();
            }
        }

        public override void Stop()
        {
            BoolParam pa = LuaParam.TogglePauseAllAIParam;
            pa.value = false;
            Global.g_eventDispatcher.DispatchEvent(EEventID.TogglePauseAllAI, pa);
            if (m_effId != 0)
            {
                m_entity.GetEffectMgr().RemoveEffect(m_effId);
                m_effId = 0;
            }


            // With ShowEffect, input and the model return only when the one-second timer fires;
            // without it, input returns at once.
            if (ShowEffect)
            {
                // 2.出现特效
                CAddViewEffectParam param = StaticParam.AddEffectParam;
                param.type = EViewEffectEType.Normal;
                param.effectId = 10046; // 出现特效
                param.forward = m_entity.GetDirection();
                param.hasPos = true;
                param.pos = m_entity.GetPosition();
                m_effId2 = Global.g_effectManager.AddEffect(param);
                // The appear effect goes to the global manager with a delayed removal, so this
                // class does not keep track of it afterwards.
                Global.g_effectManager.DelayRemoveEffect(m_effId2, 1);

                // 1秒后显示模型
                ulong id = 0;
                id = CTimerManager.GetInstance().AddDelay(1f, this, (data) =>
                {
                    // The one-shot timer removes its own id before it shows the model.
                    CTimerManager.GetInstance().RemoveId(id, false);
                    Show();
                    CPlayerInput.GetInstance().Enabled = true;
                });

                CRole.GetInstance().GetEventDispatcher().RemoveEventListener<IParam>(EEventID.RoleEnterMap_Event, OnEnterMap, CRole.GetInstance());
            }
            else
            {
                CPlayerInput.GetInstance().Enabled = true;
            }

            CRole.GetInstance().GetEventDispatcher().DispatchEvent(EEventID.RoleTransferOver);
            Debug.Log("Stop 主角位置" + CRole.GetInstance().GetPosition());
        }

        /// <summary>
        /// The transfer never ends here; only Stop ends it, and CanCancel refuses cancellation.
        /// </summary>
        public override bool DoActivity(float dt)
        {
            return false;
        }

        public override EActivityType GetActivityType()
        {
            return EActivityType.Transfor;
        }

        public override bool CanCancel()
        {
            return false;
        }
    }
}
