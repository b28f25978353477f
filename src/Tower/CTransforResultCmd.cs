/*
 * Command that ends a running transfer. It may run when there is no activity or the current one is
 * a transfer. It then marks the local role's first activity Over if that activity is a transfer,
 * and logs a message otherwise.
 */
using DataCenter;
using UnityEngine;

namespace Tower
{
    public class CTransforResultCmd : CActivityCmd
    {
        private CActivity m_Activity;
        public CTransforResultCmd()
        {
        }

        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null || activity.GetActivityType() == CActivity.EActivityType.Transfor;
        }

        public override void RunCmd(CEntity entity)
        {
            // This reads the local role's activity manager, not the manager of the entity passed
            // in.
            CActivity transferActivity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
            if (transferActivity != null && transferActivity.GetActivityType() == CActivity.EActivityType.Transfor)
            {                
                transferActivity.SetActivityStatus(CActivity.EActivityStatus.Over);
            }
            else
            {
                UnityEngine.Debug.Log("执行传送行为结束的指令时，当前行为不为传送行为!!!");
            }
        }
    }
}
