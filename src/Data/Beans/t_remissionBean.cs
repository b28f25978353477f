/*
 * Holds one record of two int and two string columns, which LoadData reads alternately, int first,
 * from a DataInputStream.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_remissionBean : Data.Containers.BaseBin
	{
		private int m_t_type_id;

		private int m_t_day_remission;

		public t_remissionBean()
		{
		}

		public int t_type_id
		{
			set
			{
				this.m_t_type_id = value;
			}
			get
			{
				return this.m_t_type_id;
			}
		}

		public string t_cost
		{
			set;
			get;
		}

		public int t_day_remission
		{
			set
			{
				this.m_t_day_remission = value;
			}
			get
			{
				return this.m_t_day_remission;
			}
		}

		public string t_level_remission
		{
			set;
			get;
		}

		/// <summary>
		/// The int, string, int, string order must match the stream. A null stream leaves t_cost
		/// and t_level_remission null and both ints 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_type_id = dis.ReadInt();
				this.t_cost = dis.ReadUTF();
				this.m_t_day_remission = dis.ReadInt();
				this.t_level_remission = dis.ReadUTF();
			}
		}
	}
}
