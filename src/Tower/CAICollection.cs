/*
 * Gathering AI for one collection entity. Initialize fills the shared
 * StaticParam.collectionActivity with the entity, collection and total time, and runs a
 * CCollectionActivity on the entity. The AI ends on the entity's RemoveCollection event, or when
 * attacked while the collection's GetAttack is true, or on a global StopCollection event naming
 * this entity's id. Update restarts the activity if the role drops back to idle. Stop ends any
 * running collection activity, broadcasts RemoveCollection and removes the listeners.
 */
using Data;
using UnityEngine;
namespace Tower
{
    //  采集
    public class CAICollection: CAIBase
    {
        private CCollection m_collection;
        private float m_time;
        public CAICollection() { }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
        }
        public override void FakeDtr()
        {
            base.FakeDtr();
            m_collection = null;
        }
        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            // param.objValue must be a CCollection; otherwise m_collection is null and the calls
            // below throw.
            m_collection = param.objValue as CCollection;
            // The first idle restart comes after 0.1 s of idle time.
            m_time = 0.1f;
            StaticParam.collectionActivity.entity = m_entity;
            StaticParam.collectionActivity.time = m_collection.GetTotalTime();
            StaticParam.collectionActivity.total = m_collection.GetTotalTime();
            StaticParam.collectionActivity.collection = m_collection;
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveCollection, _OverAi, this);
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.StartCollection, null);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.BeAttackedEvent, _BeAttack, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.StopCollection,_OnStopCollectionEvent, this);
            m_entity.GetActivityMgr().ExcuteSingleActivity(CClassCacheManager.New<CCollectionActivity>(StaticParam.collectionActivity));
        }
        
        void _BeAttack(IParam obj)
        {
            if (m_collection.GetAttack())
            {
                m_finished = true;
            }
        }

        void _OverAi(IParam obj)
        {
            m_finished = true;
        }

        public override void Update(float dt)
        {
            if (m_finished)
                return;
			if (CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CRoleIdleActivity) 
			{
				m_time = m_time - dt;
				if (m_time < 0.0f) 
				{
					// After a restart the timer is pushed to 100 s, so at most one restart happens
					// per 100 s of idle time.
					m_time = 100f;
					m_entity.GetActivityMgr ().ExcuteSingleActivity (CClassCacheManager.New<CCollectionActivity>(StaticParam.collectionActivity));
				}
			}			
			base.Update(dt);
        }

        public override void Stop()
        {
            base.Stop();
            if (CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CCollectionActivity)
            {
                CRole.GetInstance().GetActivityMgr().GetFirstActivity().ActivityOver();
            }
            Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveCollection,null);
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.BeAttackedEvent, _BeAttack, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RemoveCollection, _OverAi, this);
            
            // Clears the player's target if it still points at this entity.
            if (CPlayerInput.GetInstance().GetLastTargetId() == m_entity.GetEntityID())
            {
                CPlayerInput.GetInstance().SetTarget(-1);
            }
        }

		// 收到外部结束采集
		protected void _OnStopCollectionEvent(IParam param)
		{
			// Ignores events whose payload is not a OneParam<int> or that name another entity.
			OneParam<int> p = param as OneParam<int>;
			if (p == null)
			{
				return;
			}
			if (p.value != m_entity.GetEntityID())
			{
				return;
			}
			m_finished = true;
		}
    }
}
