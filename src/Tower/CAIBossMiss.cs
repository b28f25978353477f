/*
 * Boss mission AI. It asks Lua for the best boss spawn of its task type and loads that spawn's
 * map, entity and position into the inherited mission fields; an unknown spawn id finishes the
 * mission. Before a hang-up inner AI starts, it asks again, and if the answer has changed it
 * reloads the task instead of starting.
 */
using Data.Beans;
using static Tower.StaticParam;
using UnityEngine;
using System.Globalization;


namespace Tower
{
	// 做boss任务
	public class CAIBossMiss : CAIMission
	{

		int m_taskSpawnId;
		public CAIBossMiss()
        {
        }


		public override void Initialize(CNewAIParam data)
		{
			base.Initialize (data);
			m_finished = false;
			_GetTask ();
		}

		void _GetTask ()
		{
            double obj = LuaBrigde.GetInstance().CallLua<double>("GetBestMissBoss", m_taskType);
            // Lua numbers arrive as double and are truncated to the spawn id.
            m_taskSpawnId = (int)obj;
            t_spawerBean spaw = ConfigBean.getBean<t_spawerBean, int>(m_taskSpawnId);
			if (spaw != null)
			{
				m_taskMapId = spaw.t_map_id;
				m_targetId = spaw.t_entity_id;
				string str = spaw.t_spaw_point;
                string[] items = str.Split(',');
				// A point that does not split into exactly three parts leaves m_taskPos unchanged
				// before FixMapPos.
				if (items != null && items.Length == 3)
				{
					m_taskPos.Set (float.Parse (items [0], CultureInfo.InvariantCulture), float.Parse (items [1], CultureInfo.InvariantCulture), float.Parse (items [2], CultureInfo.InvariantCulture));
				}
                CMapSetting.FixMapPos(ref m_taskPos);
			}
			else
			{
				m_targetId = 0;
				m_taskMapId = 0;
				m_taskPos = Vector3.zero;
				m_finished = true;
			}
		}
		protected override void _StartInnerAI<T >(EAIType type, CNewAIParam p = null)
		{
			if (type == EAIType.HangUp)
			{
                double obj = LuaBrigde.GetInstance().CallLua<double>("GetBestMissBoss", m_taskType);
                int tmpMisNpcID = (int)obj;
                if (tmpMisNpcID != m_taskSpawnId)
                {
                    _GetTask();
                    return;
                }
			}
			base._StartInnerAI<T>(type, p);
		}
	}
}
