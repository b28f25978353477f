/*
 * Command that starts a coma activity once the entity has no activity, passing on the parameter
 * string taken from the param given to FakeCtr.
 */
using UnityEngine;

namespace Tower
{
    class CComaCmd : CActivityCmd
    {
        private string activityParam;

        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null;
        }

        public override void RunCmd(CEntity entity)
        {
            StaticParam.comaActivity.entity = entity;
            StaticParam.comaActivity.parameter = activityParam;
            entity.GetActivityMgr().ExcuteSingleActivity(CClassCacheManager.New<CComaActivity>(StaticParam.comaActivity));
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            // FakeCtr expects a StaticParam.CComaCmdParam here; its parameter string is copied and
            // used by every later RunCmd.
            StaticParam.CComaCmdParam temp = param as StaticParam.CComaCmdParam;

            activityParam = temp.parameter;
        }
    }
}
