/*
 * Command that waits until the entity has no activity and then starts a single revival activity;
 * with a null entity nothing is started.
 */
namespace Tower
{
    public class CRevivalCmd : CActivityCmd
    {
        public override bool CanRunCmd(CActivity activity)
        {
            if (activity == null)
            {
                return true;
            }

            return false;
        }

        public override void RunCmd(CEntity entity)
        {
            if (entity != null)
            {
                StaticParam.Activity.entity = entity;
                CRevivalActivity revivalActivity = CClassCacheManager.New<CRevivalActivity>(StaticParam.Activity);
                entity.GetActivityMgr().ExcuteSingleActivity(revivalActivity);
            }
        }
    }
}
