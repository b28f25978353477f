/*
 * One-shot AI that runs entirely in Start. It picks a random live, debuffable defender within
 * range other than the current target and sets it as the player's target. It then announces the
 * choice through a pooled IntParam event and finishes at once.
 */
using UnityEngine;
using Data;
using static Tower.StaticParam;
using Tower;
using Data.Beans;
namespace Tower
{
	// 自动切换攻击目标:一旦启动,立即切换并结束AI
	public class CAIChangeDefender : CAIBase 
	{
		CEntity m_targetSelect;
		float m_maxDis = 10f;
		public CAIChangeDefender(){}
		public override void Start ()
		{
			base.Start ();
			// 找最近的目标
			m_maxDis = 10f;
			t_globalBean global = ConfigBean.getBean<t_globalBean, int>(10062);
			if (global != null) {
				m_maxDis = global.t_int_param / 100f;
			}
			m_targetSelect = null;
			CEntityManager.GetInstance().VisitEntity(_GetTarget);
			if (m_targetSelect != null)
			{
				CPlayerInput.GetInstance().SetTarget(m_targetSelect.GetEntityID());
                IntParam p = CClassCacheManager.New<IntParam>();
                p.value = m_targetSelect.GetEntityID();
                Global.g_eventDispatcher.DispatchEvent (EEventID.PlayerInputSelectEntity,p);
                // The parameter returns to the pool right after dispatch, so listeners must not
                // keep it.
                CClassCacheManager.Delete<IntParam>(ref p);
            }
			m_finished = true;
		}

		bool _GetTarget(CEntity entity, IParam Param)
		{
			CDefender defender = entity as CDefender;
			if (defender == null)
			{
				return false;
			}
			if (defender.IsDead ())
			{
				return false;
			}
			if (Vector3.Distance (m_entity.GetPosition (), defender.GetPosition ()) > m_maxDis) 
			{
				return false;
			}
			CRole role = m_entity as CRole;
			if (role != null && !role.DebuffAble (defender)) 
			{
				return false;
			}
			// 如果目标正好是玩家选择的,则放弃该选择
			if (defender == CPlayerInput.GetInstance ().GetCurrentTarget ()) 
			{
				return false;
			}
			// 取得候选目标
			if (m_targetSelect == null || Random.value > 0.5f) 
			{
				m_targetSelect = defender;
			}
			return false;
		}
	}
}
