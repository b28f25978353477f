/*
 * Hang-up AI limited to collections. Each refresh interval it scans all entities for the nearest
 * CCollection, with no range limit. It walks toward that collection, or, once within one map tile
 * and while the role is idle, hands it to a CAICollection inner AI. While an inner AI exists it
 * receives every update and no scanning happens; when it reports finished it is stopped and
 * returned to the class cache. Update replaces the base update entirely and finishes this AI when
 * the entity is dead.
 */
using static Tower.StaticParam;
using UnityEngine;
using Data.Beans;
namespace Tower
{
	// 自动挂机中带有拾取物
	public class CAICollectionHangUp : CAIHangUp 
	{
        private CAIBase m_innerAI;
		public CAICollectionHangUp(){}
		public override void Initialize (CNewAIParam param)
		{
			base.Initialize (param);
			// 服务器自动过图过来不用显示tip
			m_showTip = false;
		}

		protected override bool _SelectBestTarget(CEntity entity, IParam Param)
		{
			// The kept distance changes only when the target changes. For example, collections at
			// 8, 3 and 5 units leave the 3-unit one selected with distance 3.
			int lastId = m_targetId;
			CCollection collection = entity as CCollection;			
			CEntity ce = CEntityManager.GetInstance().GetEntity(m_targetId);
            if (collection != null)
            {
				float dis = Vector3.Distance (m_entity.GetPosition(), entity.GetPosition());
				if (m_miniEntityDis < 0 || m_miniEntityDis > dis)
				{
					m_targetId = entity.GetEntityID();
				}
			}
            if (lastId != m_targetId)
            {
                m_miniEntityDis = Vector3.Distance(m_entity.GetPosition(), entity.GetPosition());
            }
			return false;
		}		

        private void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new()
        {
            _StopInnerAI();
            CAICtrParam param = StaticParam.RoleAICtrParam;
            param.entity = m_entity;
            param.aiType = type;
            m_innerAI = CClassCacheManager.New<T>(param);
            m_innerAI.Initialize(p);
            m_innerAI.Start();
        }
        private void _StopInnerAI()
        {
            if (m_innerAI != null)
            {
                m_innerAI.Stop();
                CClassCacheManager.Delete<CAIBase>(ref m_innerAI);
                m_innerAI = null;
            }
        }


        public override void Pause()
        {
            base.Pause();
            if (m_innerAI != null)
            {
                m_innerAI.Pause();
            }
        }

		public override void Update (float dt)
		{
			if (m_paused) 
			{
				_Resume ();
			}
            // Requires m_entity to be a CDefender; otherwise the cast yields null and IsDead
            // throws.
            if ((m_entity as CDefender).IsDead())
            {
                m_finished = true;
            }
			if (m_finished)
			{
				return;
			}
			if (m_innerAI != null)
			{
				m_innerAI.Update(dt);
				if (m_innerAI.IsFinish())
				{
					_StopInnerAI();
				}
				return;
			}
			m_passTime += dt;
			if (m_passTime < m_refreshTime) 
			{
				return;
			}
			m_passTime -= m_refreshTime;
			// Target and distance are reset before each scan, so only collections present now are
			// considered.
			m_targetId = -1;
			m_miniEntityDis = -1f;
			CEntityManager.GetInstance().VisitEntity(_SelectBestTarget);

            CCollection collection = (CEntityManager.GetInstance().GetEntity(m_targetId) as CCollection);
            if (collection != null)
            {
                // Gathering starts only strictly inside one map tile width.
                if (Vector3.Distance(m_entity.GetPosition(), collection.GetPosition()) < CMapSetting.MapTileSize.x)
                {
					if (!(CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CRoleIdleActivity))
					{
						return;
					}
                    CNewAIParam param = LuaParam.RoleHangUpParam;
                    param.objValue = collection;
                    _StartInnerAI<CAICollection>(EAIType.Gather, param);
                }
                else
                {
                    // 缩小点范围
                    CPlayerInput.GetInstance().CalculatePath(collection.GetPosition(), 5000);
                }
            }
		}

		public override void Stop()
		{
			base.Stop ();
            _StopInnerAI();
		}
	}
}
