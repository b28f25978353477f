/*
 * Holds one record that LoadData reads as three ints, with the string t_emoji between the second
 * and the third.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_serial_bubbleBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_content;

		private int m_t_time;

		public t_serial_bubbleBean()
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

		public int t_content
		{
			set
			{
				this.m_t_content = value;
			}
			get
			{
				return this.m_t_content;
			}
		}

		public string t_emoji
		{
			set;
			get;
		}

		public int t_time
		{
			set
			{
				this.m_t_time = value;
			}
			get
			{
				return this.m_t_time;
			}
		}

		/// <summary>
		/// t_content is read as an int, not as text, and t_emoji comes before t_time, so changing
		/// either shifts the reads after it. A null stream reads nothing.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_content = dis.ReadInt();
				this.t_emoji = dis.ReadUTF();
				this.m_t_time = dis.ReadInt();
			}
		}
	}
}
