/*
 * Holds one arena table row: three ints (id, rankdown, rankup) followed by four strings, all read
 * by LoadData.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_arenaBean : BaseBin
	{
		
		private int m_t_id;
		public int t_id{
			get{return m_t_id;}
			set{m_t_id = value;}
		}
		
		private int m_t_rankdown;
		public int t_rankdown{
			get{return m_t_rankdown;}
			set{m_t_rankdown = value;}
		}
		
		private int m_t_rankup;
		public int t_rankup{
			get{return m_t_rankup;}
			set{m_t_rankup = value;}
		}
		
		public string t_daily_reward{get;set;}

		public string t_up_reward{get;set;}

		public string t_level_atlas{get;set;}

		public string t_level{get;set;}
		public t_arenaBean()
		{
		}
			
		/// <summary>
		/// The three ReadInt calls must come before the four ReadUTF calls, matching the stream; a
		/// null stream leaves ints at 0 and strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_rankdown = dis.ReadInt();
				m_t_rankup = dis.ReadInt();
				t_daily_reward = dis.ReadUTF();
				t_up_reward = dis.ReadUTF();
				t_level_atlas = dis.ReadUTF();
				t_level = dis.ReadUTF();

			}
		}
	}
}
