/*
 * Command that starts an idle activity only when the entity has no activity, using
 * CRoleIdleActivity for CRole entities and plain CIdleActivity for any other entity.
 * CActivityCmdMgr adds it whenever its queue and the activity list both run empty.
 */
namespace Tower
{
    public class CIdleCmd : CActivityCmd
    {
        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null;
        }

        public override void RunCmd(CEntity entity)
        {
            StaticParam._CIdleCmdParam.entity = entity;
            CIdleActivity idleActivity;
            if (entity is CRole)
            {
                idleActivity = CClassCacheManager.New<CRoleIdleActivity>(StaticParam._CIdleCmdParam);
            }
            else
            {
                idleActivity = CClassCacheManager.New<CIdleActivity>(StaticParam._CIdleCmdParam);
            }

            entity.GetActivityMgr().ExcuteSingleActivity(idleActivity);
        }
    }
}
