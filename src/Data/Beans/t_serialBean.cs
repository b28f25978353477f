/*
 * Holds one record of five columns that LoadData reads as int, string, string, int, string.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_serialBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_fade;

		public t_serialBean()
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

		public string t_name
		{
			set;
			get;
		}

		public string t_trigger
		{
			set;
			get;
		}

		public int t_fade
		{
			set
			{
				this.m_t_fade = value;
			}
			get
			{
				return this.m_t_fade;
			}
		}

		public string t_end_transfor
		{
			set;
			get;
		}

		/// <summary>
		/// t_fade is the only int after t_id and sits between t_trigger and t_end_transfor. A null
		/// stream reads nothing, leaving t_name, t_trigger and t_end_transfor null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.t_name = dis.ReadUTF();
				this.t_trigger = dis.ReadUTF();
				this.m_t_fade = dis.ReadInt();
				this.t_end_transfor = dis.ReadUTF();
			}
		}
	}
}
