/*
 * One-shot AI that picks the nearest collection for the player. Every update it scans all entities
 * for the CCollection closest to the role and walks toward it. Once within one map tile width and
 * the role is idle, it makes that collection the player's target and finishes. It also finishes as
 * soon as a collection activity is already running.
 */
using static Tower.StaticParam;
using UnityEngine;
using Data;
namespace Tower
{
    class CAICollectionNear : CAIBase
    {
        private int collectionId;
        private float distance;

        public CAICollectionNear()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // distance keeps the smallest distance found in the current scan. Each scan returns the id
            // of the closest collection, or -1 if there is none.
            distance = -1;
        }
        public override void FakeDtr()
        {
            base.FakeDtr();
        }
        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
        }

        public override void Update(float dt)
        {
            if (m_finished)
                return;
			if (CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CCollectionActivity) 
			{
				m_finished = true;
				return;
			}
            // The scan runs on every update, with no refresh interval.
            CCollection collection = (CEntityManager.GetInstance().GetEntity(_GetCollectionEntityID()) as CCollection);
            if (collection != null)
            {
                if (Vector3.Distance(m_entity.GetPosition(), collection.GetPosition()) < CMapSetting.MapTileSize.x)
                {
					if (!(CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CRoleIdleActivity))
					{
						return;
					}
                    CPlayerInput.GetInstance().SetTarget(collection.GetEntityID());
                    m_finished = true;
                }
                else
                {
                    // 缩小点范围
                    CPlayerInput.GetInstance().CalculatePath(collection.GetPosition(), 5000);
                }
            }
        }
  
        void FindNearCollection()
        {

        }

        int _GetCollectionEntityID()
        {
            // Both fields are reset, so a scan that finds no collection returns -1.
            collectionId = -1;
            distance = -1;
            CEntityManager.GetInstance().VisitEntity(_GetCollection);
            return collectionId;
        }

        bool _GetCollection(CEntity entity,IParam Param) 
        {
            if (entity is CCollection)
            {
                Vector3 a = entity.GetPosition();
                // Distances are measured from the CRole instance rather than from m_entity.
                Vector3 b = CRole.GetInstance().GetPosition();
                float tempDistance = Vector3.Distance(a, b);

                // The first collection seen always becomes the candidate; later ones replace it
                // only when strictly closer. For example, distances 8, 3 and 3 keep the first
                // 3-unit one.
                if (distance < 0)
                {
                    distance = tempDistance;
                    collectionId = entity.GetEntityID();
                }
                else if (tempDistance < distance)
                {
                    distance = tempDistance;
                    collectionId = entity.GetEntityID();
                }
            }
            
            return false;
        }

        public override void Stop()
        {

        }

    }
}
