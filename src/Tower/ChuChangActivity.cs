/*
 * Plays an entity's entrance. Start adds the Move and Attack marks and dismounts a role.
 * InitActivity sets the idle "ChuChang" state and schedules a timer, and the timer callback spawns
 * an effect at the entity, ends the activity and raises a camera shake. Stop removes the two marks
 * and turns the camera wave effect on, so the marks last from Start until the activity stops.
 */
using System;
using UnityEngine;

namespace Tower
{
    public class ChuChangActivity : CActivity
    {
        ulong chuchangTimerId = 0;

        public ChuChangActivity(){}

        public override void Start()
        {
            base.Start ();
            m_entity.GetMarkMgr().AddMark(EMark.Move);
            m_entity.GetMarkMgr().AddMark(EMark.Attack);

            CRole role = m_entity as CRole;
            if(role != null)
            {
                role.RideDown();
            }
        }

        public override bool InitActivity ()
        {
            m_entity.SetState(CEntity.EEntityState.Idle, "ChuChang", false, 0f);

            // The delay defaults to 1 s when the global config entry is missing; the config value
            // is in milliseconds.
            float delayTime = 1;
            Data.Beans.t_globalBean bean = ConfigBean.getBean<Data.Beans.t_globalBean, Int32>(16434);
            if (bean != null)
            {
                delayTime = bean.t_int_param / 1000f;
            }

            chuchangTimerId = CTimerManager.GetInstance().AddDelay(delayTime, this, _ChuChangEnd, null);

            return base.InitActivity ();
        }

        void _ChuChangEnd(IParam p)
        {
            // Cleared because the timer has fired; a non-zero value means the delay is still
            // pending.
            chuchangTimerId = 0;

            {
                CAddViewEffectParam pe = StaticParam.AddEffectParam;
                pe.type = EViewEffectEType.Normal;
                pe.effectId = 10156;
                pe.forward = m_entity.GetDirection();
                pe.hasPos = true;
                pe.pos = m_entity.GetPosition();
                // The effect is spawned through the global effect manager at the entity's current
                // position, not through the entity's own effect manager.
                Global.g_effectManager.AddEffect(pe);
            }

            SetActivityStatus(CActivity.EActivityStatus.Over);

            Data.Beans.t_globalBean b2 = ConfigBean.getBean<Data.Beans.t_globalBean, Int32>(18010);
            string[] shakestr = b2.t_string_param.Split('+');
            // Expects three '+'-separated integers, copied in order into the shake parameters. Any
            // other count skips the shake, and a non-numeric part makes int.Parse throw.
            if (shakestr.Length == 3)
            {
                StaticParam.CameraShakeEventParam.m_shakes[0] =
                    int.Parse(shakestr[0]);
                StaticParam.CameraShakeEventParam.m_shakes[1] =
                  int.Parse(shakestr[1]);
                StaticParam.CameraShakeEventParam.m_shakes[2] =
                 int.Parse(shakestr[2]);
                Global.g_eventDispatcher.DispatchEvent(EEventID.CameraShake_Event, StaticParam.CameraShakeEventParam);
            }
        }

        public override void Stop()
        {
            base.Stop ();
            m_entity.GetMarkMgr().RemoveMark(EMark.Move);
            m_entity.GetMarkMgr().RemoveMark(EMark.Attack);
            CGameCameraCtl.GetInstance().ToggleWaveEffect(true);
        }
    }
}
