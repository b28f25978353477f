/*
 * Holds one record that LoadData reads as an int, two strings and an int.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_rune_giftBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_soulgem;

		public t_rune_giftBean()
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

		public string t_item_params
		{
			set;
			get;
		}

		public string t_item_limits
		{
			set;
			get;
		}

		public int t_soulgem
		{
			set
			{
				this.m_t_soulgem = value;
			}
			get
			{
				return this.m_t_soulgem;
			}
		}

		/// <summary>
		/// Both strings are read between t_id and t_soulgem and kept unparsed. A null stream leaves
		/// them null and the ints 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.t_item_params = dis.ReadUTF();
				this.t_item_limits = dis.ReadUTF();
				this.m_t_soulgem = dis.ReadInt();
			}
		}
	}
}
