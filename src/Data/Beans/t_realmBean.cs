/*
 * Holds one table record that LoadData fills, with four int columns in backing fields and six
 * string columns as auto-properties, interleaved in the stream. Values are stored as read, with no
 * parsing or range checks.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_realmBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_reqeust;

		private int m_t_next;

		private int m_t_broadcast;

		public t_realmBean()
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

		public int t_reqeust
		{
			set
			{
				this.m_t_reqeust = value;
			}
			get
			{
				return this.m_t_reqeust;
			}
		}

		public string t_cost
		{
			set;
			get;
		}

		public int t_next
		{
			set
			{
				this.m_t_next = value;
			}
			get
			{
				return this.m_t_next;
			}
		}

		public string t_hp
		{
			set;
			get;
		}

		public string t_attack
		{
			set;
			get;
		}

		public int t_broadcast
		{
			set
			{
				this.m_t_broadcast = value;
			}
			get
			{
				return this.m_t_broadcast;
			}
		}

		public string t_sprite
		{
			set;
			get;
		}

		public string t_altas
		{
			set;
			get;
		}

		/// <summary>
		/// The order must match the stream layout field for field: t_id, then t_name, then mixed
		/// int and string columns down to t_altas. A null stream leaves every int at 0 and every
		/// string null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.t_name = dis.ReadUTF();
				this.m_t_reqeust = dis.ReadInt();
				this.t_cost = dis.ReadUTF();
				this.m_t_next = dis.ReadInt();
				this.t_hp = dis.ReadUTF();
				this.t_attack = dis.ReadUTF();
				this.m_t_broadcast = dis.ReadInt();
				this.t_sprite = dis.ReadUTF();
				this.t_altas = dis.ReadUTF();
			}
		}
	}
}
