/*
 * Plays an entity's revival. It raises the role revival event only for a CRole, shows wings only
 * for a CPlayer, sets the Revival state with the "DaiJi1" action and announces a relationship
 * change. It then ends on the first DoActivity tick.
 */
namespace Tower
{
    class CRevivalActivity : CActivity
    {
        private int m_effectInstanceID;

        public CRevivalActivity()
        {
        }
        
        /// <summary>
        /// Assigns the entity directly, without going through FakeCtr.
        /// </summary>
        public void SetEntity(CEntity ent)
        {
            m_entity = ent;
        }
        
        public override bool InitActivity()
        {
            if (m_entity is CRole)
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.RoleRevival);
            }

            if (m_entity is CPlayer)
            {
                CPlayer player = (CPlayer)m_entity;
                player.PlayWings(true);
            }
            
            // 播放复活动作
            m_entity.SetState(CEntity.EEntityState.Revival, "DaiJi1", true);
            
            // 这个时候把实体添加进小地图
            Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeRelationships_Event);
            
            SetActivityStatus(EActivityStatus.Doing);
            
            return base.InitActivity();
        }
        
        public override bool DoActivity(float dt)
        {
            SetActivityStatus(EActivityStatus.Over);
            
            return true;
        }
    }
}
