/*
 * Command that starts a single CIdleActivity once the entity has no activity, filling it from the
 * shared collection parameter with the elapsed and total collection times set through SetTime.
 */
namespace Tower
{
    public class CCollectionCmd : CActivityCmd
    {
        private float m_time;       // 当前采集时间
        private float m_total;      // 总采集时间

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // m_time restarts at zero on each reuse from the cache, but m_total keeps its last
            // value until SetTime is called.
            m_time = 0;
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
        }

        public void SetTime(float time,float total)
        {
            m_time = time;
            m_total = total;
        }

        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null;
        }

        public override void RunCmd(CEntity entity)
        {
            // The shared StaticParam.collectionActivity object is filled just before New, so each
            // run overwrites the values of the one before.
            StaticParam.collectionActivity.entity = entity;
            StaticParam.collectionActivity.time = m_time;
            StaticParam.collectionActivity.total = m_total;
            entity.GetActivityMgr().ExcuteSingleActivity(CClassCacheManager.New<CIdleActivity>(StaticParam.collectionActivity));
        }
    }
}
