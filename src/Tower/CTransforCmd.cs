/*
 * Command that waits until the entity has no activity and then starts a CTransforActivity through
 * the shared StaticParam.Activity object, copying the flag from SetShowEffect into its ShowEffect
 * property.
 */
namespace Tower
{
    public class CTransforCmd : CActivityCmd
    {
        public CTransforCmd()
        {

        }

        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null;
        }

        private bool m_bEffect;

        public void SetShowEffect(bool eff)
        {
            m_bEffect = eff;
        }
        public override void RunCmd(CEntity entity)
        {
            StaticParam.Activity.entity = entity;
            CTransforActivity transforActivity = CClassCacheManager.New<CTransforActivity>(StaticParam.Activity);
            transforActivity.ShowEffect = m_bEffect;
            entity.GetActivityMgr().ExcuteSingleActivity(transforActivity);
        }
    }
}
