/*
 * Gathers death details through its setters and starts a death activity for the entity, whatever
 * activity it is running. The local role, recognised by matching its entity ID with the CRole
 * singleton, gets a CRoleDeadActivity with every detail: killer, flag, online parameter, revival
 * time and revival recommendation. Any other entity gets a CDeadActivity with only the killer
 * details and the recommendation. FakeCtr resets the fields for reuse from the class cache, except
 * the revival time, which keeps its previous value until SetRevialTime is called.
 */
namespace Tower
{
    public class CDeadCmd : CActivityCmd
    {
        private int m_killerid;         // 击杀者ID
        private string m_roleId = string.Empty;         // 人物导师id
        private string m_roleName = string.Empty;       // 玩家名称
        private string m_justOnLineParam = string.Empty;    // 上线有人击杀参数
        private int m_flag;             // 死亡类型
        private int m_revialTime;       // 复活时间
        private bool m_bClientRec;      // 复活推荐

        public override void FakeCtr(IParam datas)
        {
            base.FakeCtr(datas);

            m_bClientRec = false;
            m_roleName = string.Empty;
            m_roleId = string.Empty;
            m_justOnLineParam = string.Empty;
            m_killerid = 0;
            m_flag = 0;
        }

        public void SetKillId(int id, string roleId, string roleName)
        {
            m_killerid = id;
            m_roleId = roleId;
            m_roleName = roleName;
        }

        public void SetRecFlag(bool brec)
        {
            m_bClientRec = brec;
        }

        public void SetParam(string param)
        {
            m_justOnLineParam = param;
        }

        public void SetRevialTime(int time)
        {
            m_revialTime = time;
        }

        public void SetFlag(int flag)
        {
            m_flag = flag;
        }

        public override bool CanRunCmd(CActivity activity)
        {
            // Both branches return true, so a death command never waits behind another activity.
            if(activity==null)
            {
                return true;
            }
            return true;
        }

        public override void RunCmd(CEntity entity)
        {
            // With a null entity nothing is started, but the manager still removes the command
            // from its queue.
            if(entity!=null)
            {
                StaticParam.Activity.entity = entity;
                if (entity.GetEntityID() == CRole.GetInstance().GetEntityID())
                {
                    CRoleDeadActivity deadActivity = CClassCacheManager.New<CRoleDeadActivity>(StaticParam.Activity);
                    deadActivity.SetKillId(m_killerid, m_roleId, m_roleName);
                    deadActivity.SetRecFlag(m_bClientRec);
                    deadActivity.SetFlag(m_flag);
                    deadActivity.SetParam(m_justOnLineParam);
                    deadActivity.SetRevialTime(m_revialTime);
                    entity.GetActivityMgr().ExcuteSingleActivity(deadActivity);
                }
                else
                {
                    CDeadActivity deadActivity = CClassCacheManager.New<CDeadActivity>(StaticParam.Activity);
                    deadActivity.SetKillId(m_killerid, m_roleId, m_roleName);
                    deadActivity.SetRecFlag(m_bClientRec);
                    entity.GetActivityMgr().ExcuteSingleActivity(deadActivity);
                }                               
            }
        }
    }
}
