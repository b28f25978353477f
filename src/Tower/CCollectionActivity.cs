/*
 * Drives a gathering action on a collection entity. It asks the collection service to start, puts
 * the entity in its idle pose, counts the gathering time down each tick, and ends when the
 * countdown runs out or the collection dispatches CollectionLeave. When the global
 * RoleStartCollection event arrives and the entity is a CRole, it opens a progress window fed from
 * the remaining and total times. ActivityOver removes both listeners and asks the entity to remove
 * the collection window.
 */
namespace Tower
{
    // 采集行为
    internal class CCollectionActivity : CActivity
    {
        private float m_time;
        private float m_total;
        private CCollection m_collection;

        public CCollectionActivity() { }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            StaticParam.CollectionActivityParam collParam = param as StaticParam.CollectionActivityParam;
            // Both params arrive in milliseconds; m_time is the remaining countdown that
            // DoActivity decreases, and m_total is the full duration.
            m_time = collParam.time / 1000.0f;
            m_total = collParam.total / 1000.0f;
            m_collection = collParam.collection;
        }

        private void CollectionLeave(IParam obj)
        {
            SetActivityStatus(CActivity.EActivityStatus.Over);
        }

        public override bool InitActivity()
        {
            // Listeners are added before the start request is sent, so an event raised in response
            // already reaches this activity.
            m_collection.GetEventDispatcher().AddEventListener(EEventID.CollectionLeave, CollectionLeave, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RoleStartCollection, _OnRoleStartCollectionEvent, this);

            // 请求开始采集
            CCollectionService.GetInstance().ReqStartCollection(m_collection.GetEntityID());

            // 人物状态转换为 idle
            string _action = m_entity.TranslateAction("DaiJi1");
            m_entity.SetState(CEntity.EEntityState.Idle, _action, true, 0f);

            return base.InitActivity();
        }

        //服务器确认才能开始计时
        private void _OnRoleStartCollectionEvent(IParam p)
        {
            if (!(m_entity is CRole))
            {
                return;
            }
            //进度条条启动
            _CreateHangPointWnd(m_entity, m_time, m_total);
        }

        private void _CreateHangPointWnd(CEntity entity, float time, float total)
        {
            StaticParam.collectionParam.entity = entity;
            // The window gets total minus remaining: with total 5000 ms and time 3000 ms it
            // receives time 2 and totalTime 5. m_time is read when the event arrives, after any
            // countdown so far.
            StaticParam.collectionParam.time = total - time;
            StaticParam.collectionParam.totalTime = total;

            LuaBrigde.GetInstance().OpenWindow("OtherHangPoint/CollectionHangPointWnd", "wnd_caiji", StaticParam.collectionParam);
        }

        public override CActivity.EActivityType GetActivityType()
        {
            return CActivity.EActivityType.Collection;
        }

        public override bool DoActivity(float dt)
        {
            m_time -= dt;
            // The 0.001 tolerance ends the activity when float subtraction leaves a tiny positive
            // remainder.
            if (m_time <= 0.001f)
            {
                SetActivityStatus(CActivity.EActivityStatus.Over);
            }

            return base.DoActivity(dt);
        }

        public override bool ActivityOver()
        {
            m_collection.GetEventDispatcher().RemoveEventListener(EEventID.CollectionLeave, CollectionLeave, this);
            // Drops every global listener registered with this object, including the
            // RoleStartCollection one.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);

            _RemoveHangPointWnd(m_entity);

            return base.ActivityOver();
        }

        private void _RemoveHangPointWnd(CEntity entity)
        {
            entity.GetEventDispatcher().DispatchEvent(EEventID.RemoveCollection, null);
        }
    }
}
