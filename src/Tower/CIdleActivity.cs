/*
 * Puts the entity into its idle state using the action translated from "DaiJi1" when the activity
 * starts. Each update only returns true and never sets the status itself.
 */
#pragma warning disable 1591
namespace Tower {
    internal class CIdleActivity : CActivity {
        public CIdleActivity() { }

        public override void FakeCtr(IParam param) {
            base.FakeCtr(param);
        }

        public override bool InitActivity() {
            string action = m_entity.TranslateAction("DaiJi1");
            m_entity.SetState(CEntity.EEntityState.Idle, action);
            return base.InitActivity();
        }

        public override EActivityType GetActivityType() {
            return EActivityType.Idle;
        }

        public override bool DoActivity(float dt) {
            return true;
        }
    }
}
