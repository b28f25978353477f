/*
 * Casts a skill for the local role. Auto-mount is switched off before the base init, the role
 * dismounts, and the skill id, selected target and direction are sent to the server. ActivityOver
 * switches auto-mount back on, and InitActivity reports true whatever the base returned.
 */
using UnityEngine;

namespace Tower
{
    public class CRoleUseSkillActivity : CUseSkillActivity
    {
        public CRoleUseSkillActivity()
        {
        }

        public override bool InitActivity()
        {
            StaticParam.RoleAutoMountParam.value = false;
            Global.g_eventDispatcher.DispatchEvent(EEventID.RoleAutoMount, StaticParam.RoleAutoMountParam);
            base.InitActivity();
			CRole.GetInstance().RideDown();
                        
            // 发送释放技能信息到服务器
            CBattleService.GetInstance().ReqUseSkill(m_skillID, m_selectId, m_dir);

            return true;
        }

        public override bool ActivityOver()
        {
            StaticParam.RoleAutoMountParam.value = true;
            Global.g_eventDispatcher.DispatchEvent(EEventID.RoleAutoMount, StaticParam.RoleAutoMountParam);
            return base.ActivityOver();
        }
    }
}
