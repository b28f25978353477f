/*
 * Turns the entity toward a direction given in the param and ends on its first tick. FakeCtr reads
 * the direction, and DoActivity applies it with the same 0.1 argument the other activities pass.
 */
using UnityEngine;

namespace Tower
{
    public class CSetDirectionActivity : CActivity
    {
        private Vector3 m_direction;

        public CSetDirectionActivity()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CSetDirectionActivityParam aParam = param as StaticParam.CSetDirectionActivityParam;
            m_direction = aParam.m_direction;
        }
        
        public override bool DoActivity(float dt)
        {
            m_entity.SetDirection(m_direction,0.1f);
            SetActivityStatus(EActivityStatus.Over);
            return true;
        }
    }
}
