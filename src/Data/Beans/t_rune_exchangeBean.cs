/*
 * Holds one record of three int columns, t_id, t_sort and t_cost, which LoadData reads in that
 * order.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_rune_exchangeBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_sort;

		private int m_t_cost;

		public t_rune_exchangeBean()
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

		public int t_sort
		{
			set
			{
				this.m_t_sort = value;
			}
			get
			{
				return this.m_t_sort;
			}
		}

		public int t_cost
		{
			set
			{
				this.m_t_cost = value;
			}
			get
			{
				return this.m_t_cost;
			}
		}

		/// <summary>
		/// All three fields share a type, so swapping two reads would go unnoticed. A null stream
		/// leaves them all at 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_sort = dis.ReadInt();
				this.m_t_cost = dis.ReadInt();
			}
		}
	}
}
