/*
 * Hang-up AI that can also target players. Its target choice accepts living monsters and players
 * within m_range of the centre that the role can debuff, keeping the nearest one.
 */
using UnityEngine;
using Tower;
using Data.Beans;

namespace Tower
{
    public class CAIPlayerHangUp : CAIHangUp
    {
        public CAIPlayerHangUp()
        {

        }

        protected override bool _SelectBestTarget(CEntity entity, IParam Param)
        {
            if (entity == m_entity)
            {
                return false;
            }
            if (Vector3.Distance(entity.GetPosition(), m_centerPos) > m_range)
            {
                return false;
            }
            CMonster monster = entity as CMonster;
            CPlayer player = entity as CPlayer;
            if (monster == null && player == null)
            {
                return false;
            }
            CDefender cd = entity as CDefender;
            if(cd.IsDead() || !((CRole)m_entity).DebuffAble(cd))
                return false;
            CEntity last = CEntityManager.GetInstance().GetEntity(m_targetId);
            float dist = Vector3.Distance(entity.GetPosition(), m_entity.GetPosition());
            int s = m_targetId;
            // Takes the candidate when the current target is gone or the candidate is nearer than
            // the recorded distance, and records its distance on a switch. For example, with the
            // current target at 5 and a candidate at 3, the target switches and 3 is stored.
            if (last == null || dist < m_miniEntityDis)
            {   
                m_targetId = entity.GetEntityID();
            }
            if (s != m_targetId)
            {
                m_miniEntityDis = dist;
            }
            return false;
        }
    }
}
