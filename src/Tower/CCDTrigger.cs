/*
 * A cooldown trigger that reports ready until the skill is used, then stays not ready until a
 * timer for the parsed cooldown fires.
 */
using System.Globalization;

namespace Tower
{
	public class CCDTrigger : CSkillTrigger
	{
		public bool   m_bIsTrigger;   // 是否触发
		public float  m_cd = 0;
        private ulong m_timerId;

		public CCDTrigger():base()
		{
		}

		public override void FakeCtr(IParam param)
		{
			base.FakeCtr (param);
			// Starts with zero cooldown and ready, so an instance fits before Init runs.
			m_cd = 0;
			m_bIsTrigger = true;
		}

		public override void Init(string[] param)
		{
			// On bad input the error is logged and m_cd keeps its previous value.
			if (param == null || param.Length < 2)
			{
				Debuger.Err("[CCDTrigger:Init] : CD触发器解析参数错误。");
				return;
			}
			// param[1] is in milliseconds and is stored in seconds, e.g. "1500" gives 1.5;
			// param[0] holds the type id parsed by the manager.
			m_cd = float.Parse (param[1], CultureInfo.InvariantCulture) * 0.001f;
		}

		public override bool CheckIsTrigger()
		{
			return m_bIsTrigger;
		}

		public override ETriggerType GetTriggerType()
		{
			return ETriggerType.CD;
		}

		public override void SkillUsed()
		{
			m_bIsTrigger = false;
            // A pending timer is cancelled first so repeated uses restart the cooldown rather than
            // stacking timers.
            if (m_timerId != 0) CTimerManager.GetInstance().RemoveId(m_timerId);
            m_timerId = CTimerManager.GetInstance().AddDelay(m_cd, this, _CDTimer);
		}

        private void _CDTimer(IParam param)
        {
			m_bIsTrigger = true;
            // Zero marks that no timer is pending.
            m_timerId = 0;
        }
	}
}
