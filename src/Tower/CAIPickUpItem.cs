/*
 * Picks up the role's own dropped goods one at a time. Initialize scans all entities once and
 * queues the goods that qualify. Each Update takes the head of the queue, drops it once its entity
 * is gone and path-finds to it, ending when the queue is empty or the bag is full. Two global
 * settings supply templates that are always worth picking and equipment that, when worn, limits
 * picking to those templates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data.Beans;
using UnityEngine;

namespace Tower
{
	/// <summary>
	/// 捡 道具
	/// </summary>
	public class CAIPickUpItem : CAIBase
	{
        /// <summary>
        /// Entity ids of goods to collect, in visit order; a picked item leaves the queue once its
        /// entity disappears.
        /// </summary>
        List<int> m_itemEntityQueue;

		public CAIPickUpItem()
		{
            m_itemEntityQueue = new List<int>();
            m_awaysPickItems = new List<int>();
            m_pickEquips = new List<int>();

            // Global 10264 lists always-pick template ids separated by '+'; tokens that are not
            // integers are skipped.
            t_globalBean tg = ConfigBean.getBean<t_globalBean, int>(10264);
            if (tg != null)
            {
                int target = 0;
                string[] str = tg.t_string_param.Split('+');
                for (int i = 0; i < str.Length; ++i)
                {
                    if (int.TryParse(str[i], out target))
                    {
                        m_awaysPickItems.Add(target);
                    }
                }
            }
            // Global 16359 lists equipment ids the same way, but here every token must parse as an
            // integer.
            tg = ConfigBean.getBean<t_globalBean, int>(16359);
            if (tg != null)
            {
                string[] str = tg.t_string_param.Split('+');
                for (int i = 0; i < str.Length; ++i)
                {
                    m_pickEquips.Add(int.Parse(str[i]));
                }
            }
		}

		/// <summary>
		/// The lists live as long as the instance; only the queue is emptied here.
		/// </summary>
		public override void FakeCtr(IParam param)
		{
			base.FakeCtr(param);
            m_itemEntityQueue.Clear();
		}

		public override void Initialize(CNewAIParam param)
		{
			base.Initialize(param);
            // The auto-pick flag is refreshed before the scan because _SelectBestTarget reads it.
            _UpdateAupickItem();
            CEntityManager.GetInstance().VisitEntity(_SelectBestTarget, null);
            if (m_itemEntityQueue.Count <= 0)
            {
                m_finished = true;
            }
		}

        List<int> m_awaysPickItems;
        List<int> m_pickEquips;
        bool m_isAutoPick;
		public override void Update(float dt)
		{
			base.Update(dt);
			if (m_finished)
				return;

            if (m_itemEntityQueue.Count <= 0)
            {
                m_finished = true;
                return;
            }
            // Only the head is handled. A vanished head is dropped, and the next one waits for the
            // following frame.
            CEntity entity = CEntityManager.GetInstance().GetEntity(m_itemEntityQueue[0]);
            if (entity == null)
            {
                m_itemEntityQueue.RemoveAt(0);
                return;
            }
            // A full bag ends collection, even for always-pick items queued earlier.
            if (LuaBrigde.GetInstance().CallLua<bool>("IsRoleBagFull"))
            {
                m_finished = true;
                return;
            }
            _UpdateAupickItem();
            _MoveToTarget(entity.GetEntityID());
		}

		/// <summary>
		/// 只会进行第一次选中. 可定制
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
        protected virtual bool _SelectBestTarget(CEntity entity, IParam Param)
		{
            // Always returns false, so the visit covers every entity. Only goods owned by the role
            // are queued. With a full bag only always-pick templates qualify, and while
            // m_isAutoPick is set only always-pick templates are queued.
            if (!(entity is CGoods))
                return false;
            bool roleBagFull = LuaBrigde.GetInstance().CallLua<bool>("IsRoleBagFull");
            CRole role = CRole.GetInstance();
            CGoods goods = entity as CGoods;
            if (goods != null && goods.IsBelongTo(role.GetRoleId()))
            {
                if (!roleBagFull || m_awaysPickItems.Contains(goods.GetTemplateID<int>()))
                {
                    if (!m_isAutoPick || m_awaysPickItems.Contains(goods.GetTemplateID<int>()))
                    {
                        int tmpID = (int)entity.GetTemplateID();
                        
                        t_itemBean itemBean = ConfigBean.getBean<t_itemBean, int>(tmpID);

                        // The game setting decides last whether this template may be picked.
                        if (CGameSetting.GetInstance().ItemCanPickUp(tmpID))
                        {
                            m_itemEntityQueue.Add(goods.GetEntityID());
                        }
                    }
                }
            }
            return false;
		}

        /// <summary>
        /// Auto-pick is on when Lua reports any of the listed equipment as worn.
        /// </summary>
        protected void _UpdateAupickItem()
        {
            m_isAutoPick = false;
            for (int i = 0; i < m_pickEquips.Count; ++i)
            {
                if (LuaBrigde.GetInstance().CallLua<bool>("IsEquipOn", m_pickEquips[i], true))
                {
                    m_isAutoPick = true;
                    break;
                }
            }
        }

		/// <summary>
		/// Walks only when the role may move, and not when already within 0.1 units of the item.
		/// </summary>
		protected void _MoveToTarget(int entityId)
		{
            CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
            if (entity != null && CRole.GetInstance().GetMarkMgr().IsNoMark(EMark.Move))
            {
                Vector3 tempPos = entity.GetPosition();
                if (Vector3.Distance(tempPos, m_entity.GetPosition()) > 0.1f)
                {
                    CPlayerInput.GetInstance().CalculatePath(tempPos, 5000);
                }
            }
        }
    }
}
