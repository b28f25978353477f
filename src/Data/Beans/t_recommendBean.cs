/*
 * Holds one record of four int columns, which LoadData reads in order and which are exposed
 * through get/set properties over private fields.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_recommendBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_gift_id;

		private int m_t_before_cost;

		private int m_t_now_cost;

		public t_recommendBean()
		{
		}

		public int t_id
		{
			set
			{
				this.m_t_id = value;
			}
			get
			{
				return this.m_t_id;
			}
		}

		public int t_gift_id
		{
			set
			{
				this.m_t_gift_id = value;
			}
			get
			{
				return this.m_t_gift_id;
			}
		}

		public int t_before_cost
		{
			set
			{
				this.m_t_before_cost = value;
			}
			get
			{
				return this.m_t_before_cost;
			}
		}

		public int t_now_cost
		{
			set
			{
				this.m_t_now_cost = value;
			}
			get
			{
				return this.m_t_now_cost;
			}
		}

		/// <summary>
		/// Reads four ints in sequence, so swapping two lines would silently swap values because
		/// all of them share a type. A null stream leaves all four at 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_gift_id = dis.ReadInt();
				this.m_t_before_cost = dis.ReadInt();
				this.m_t_now_cost = dis.ReadInt();
			}
		}
	}
}
