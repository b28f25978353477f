/*
 * Keeps the entities of the current map in a dictionary keyed by positive entity id, and passes
 * each frame's time step on to them. AddEntity checks the id, stores the entity, tells the display
 * settings, calls the entity's EnterMap and broadcasts an enter event. RemoveEntity broadcasts a
 * remove event first, then calls LeaveMap, drops the entry and hands the object back to the class
 * cache, except for CRole instances. The map is created in FakeCtr, not in the constructor, so
 * every other member relies on FakeCtr having run first. HasEntityChecker is passed as a load
 * callback so model loads can check that their entity is still registered.
 */
using System.Collections.Generic;

namespace Tower
{
    public class CEntityManager : IClassCache
    {
        /// <summary>
        /// Visitor callback for VisitEntity: returning true stops the walk at that entity.
        /// </summary>
        public delegate bool SelectFun(CEntity entity, IParam param);

        //构造函数
        public CEntityManager()
        {
        }

        /// <summary>
        /// Creates a fresh empty map each time it runs, so any entities registered earlier are
        /// dropped.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_entityMap = new Dictionary<int, CEntity>();
        }

        //存储容器
        private Dictionary<int, CEntity> m_entityMap;

        /// <summary>
        /// Set lazily by GetInstance from the class cache.
        /// </summary>
        private static CEntityManager m_instance;

        /// <summary>
        /// 每帧更新
        /// </summary>
        /// <param name="dt">每帧时间间隔，单位是秒</param>
        public void Update(float dt)
        {
            // Entity updates must not add to or remove from the map during this walk, because the
            // dictionary enumerator throws on the next MoveNext once the map changes.
            var enumerator = m_entityMap.GetEnumerator();
            while (enumerator.MoveNext())
            {
                enumerator.Current.Value.Update(dt);
            }
            enumerator.Dispose();
        }

        /// <summary>
        /// Takes ownership of the IntParam and returns it to the class cache before answering, so a
        /// caller must not touch the param after the call; each load in CEscort and CGoods
        /// therefore passes its own param.
        /// </summary>
        public bool HasEntityChecker(IParam param)
        {
            var p = (IntParam)param;
            int entityId = p.value;
            CClassCacheManager.Delete(p);

            return m_entityMap.ContainsKey(entityId);
        }

        /// <summary>
        /// 添加实体对象到管理器中
        /// </summary>
        /// <param name="objEntity"></param>
        public void AddEntity(CEntity objEntity)
        {
            if (objEntity != null)
            {
                // Ids of zero or below are rejected here, and RemoveEntity rejects them the same
                // way.
                if (objEntity.GetEntityID() <= 0)
                {
                    Debuger.Err("实体id为一个不大于0的值");
                    return;
                }

                // A duplicate id leaves the existing entity in place; the rejected object is
                // neither entered nor recycled.
                if (m_entityMap.ContainsKey(objEntity.GetEntityID()))
                {
                    Debuger.Err("添加的实体id已经存在" + objEntity.GetEntityID(), objEntity.GetType().FullName);
                    return;
                }

                // Inserted before EnterMap so code inside EnterMap that looks itself up through
                // GetEntity, such as SetShowMode, finds the entity.
                m_entityMap.Add(objEntity.GetEntityID(), objEntity);
                Debuger.Log("添加实体", objEntity.GetEntityType(), objEntity.GetEntityID(), objEntity.GetPosition());
                CEntityDisplaySetting.GetInstance().OnEntityAdd(objEntity);

                objEntity.EnterMap();

                // The event param is borrowed from the class cache and returned right after
                // dispatch, so listeners must not keep it.
                var p = CClassCacheManager.New<OneParam<CEntity>>();
                p.value = objEntity;
                Global.g_eventDispatcher.DispatchEvent(EEventID.EntityEnterMap_Event, p);
                CClassCacheManager.Delete(ref p);
            }
        }

        /// <summary>
        /// 移除指定实体对象
        /// </summary>
        /// <param name="id"></param>
        public CEntity RemoveEntity(int id)
        {
            if (id > 0)
            {
                CEntity obj = null;
                // An unknown id, or one mapped to null, is logged and yields null without any
                // event.
                if (!m_entityMap.TryGetValue(id, out obj) || obj == null)
                {
                    Debuger.Err("移除的实体，不在管理列表内: " + id);
                    return null;
                }

                // One static param is reused for every removal; listeners run while the entity is
                // still in the map and before its LeaveMap.
                StaticParam._EntityRemove_EventParam.id = id;

                Global.g_eventDispatcher.DispatchEvent(EEventID.EntityRemove_Event, StaticParam._EntityRemove_EventParam);

                Debuger.Log("移除实体", obj.GetEntityType(), id);
                obj.LeaveMap();
                m_entityMap.Remove(id);
                CEntityDisplaySetting.GetInstance().OnEntityRemove(obj);
                // Unless the entity is a CRole, the returned reference points to an object already
                // passed to CClassCacheManager.Delete.
                _RecycleEntity(obj);

                return obj;
            }

            Debuger.Err("实体id为一个无效的值: " + id);
            return null;
        }

        public void ClearAllEntity()
        {
            // Unlike RemoveEntity, this sends no remove event and no per-entity display callback;
            // the display settings get a single RoleLeaveMap call after the map is emptied.
            foreach (CEntity obj in m_entityMap.Values)
            {
                obj.LeaveMap();
                _RecycleEntity(obj);
            }

            m_entityMap.Clear();
            CEntityDisplaySetting.GetInstance().RoleLeaveMap();
        }

        /// <summary>
        /// 获取指定ID的实体对象
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <returns>实体对象</returns>
        public CEntity GetEntity(int id)
        {
            // Returns null for any id not in the map, including ids of zero or below.
            if (m_entityMap.ContainsKey(id))
            {
                return m_entityMap[id];
            }

            return null;
        }

        public void VisitEntity(SelectFun fun, IParam param = null)
        {
            if (fun == null)
            {
                Debuger.Err("CEntityManager: VisitEntity >> 访问函数为空");
                return;
            }

            // Entities are visited in dictionary order, with param passed through unchanged; the
            // first true result ends the visit.
            foreach (CEntity entity in m_entityMap.Values)
            {
                if (fun(entity, param))
                {
                    break;
                }
            }
        }

        private void _RecycleEntity(CEntity entity)
        {
            // CRole objects are kept out of the class cache, so the role instance survives map
            // clears and removals.
            if (!(entity is CRole))
            {
                CClassCacheManager.Delete(entity);
            }
        }

        public static CEntityManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = CClassCacheManager.New<CEntityManager>();
            }

            return m_instance;
        }
    }
}
