/*
 * Plays the "TiaoYue1" action in the RideMount state for 0.1 seconds of ticks, then ends.
 */
namespace Tower
{
    class CRideMountActivity : CActivity
    {
        private float m_rideTime;

        public CRideMountActivity()
        {
        }

        public override void FakeCtr(IParam param)
        {
            // This is set before base.FakeCtr. Two ticks of 0.05 bring it to 0.0, which is within
            // the 0.001 tolerance, so the activity ends on the second tick.
            m_rideTime = 0.1f;
            base.FakeCtr(param);
        }

        public override bool InitActivity()
        {
            string actName = m_entity.TranslateAction("TiaoYue1");
            m_entity.SetState(CEntity.EEntityState.RideMount, actName, true, 0.0f);
            return base.InitActivity();
        }

        public override bool DoActivity(float dt)
        {
            m_rideTime -= dt;
            if (m_rideTime <= 0.001f)
            {
                SetActivityStatus(EActivityStatus.Over);
            }

            return base.DoActivity(dt);
        }

        public override EActivityType GetActivityType()
        {
            return EActivityType.RideMount;
        }
    }
}
