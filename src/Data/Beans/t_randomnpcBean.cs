/*
 * Holds one table record that LoadData fills from a DataInputStream in one fixed order, with six
 * ints and five strings interleaved. The int columns live in private backing fields that LoadData
 * writes directly. The string columns are auto-properties set through their setters. Every
 * property has a public setter, so other code can overwrite any value after loading.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_randomnpcBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_NPCid;

		private int m_t_lineRule;

		private int m_t_dungeonId;

		private int m_t_destroyTime;

		private int m_t_spawerId;

		public t_randomnpcBean()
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

		public int t_NPCid
		{
			set
			{
				this.m_t_NPCid = value;
			}
			get
			{
				return this.m_t_NPCid;
			}
		}

		public string t_mapIds
		{
			set;
			get;
		}

		public string t_mapPos
		{
			set;
			get;
		}

		public string t_range
		{
			set;
			get;
		}

		public int t_lineRule
		{
			set
			{
				this.m_t_lineRule = value;
			}
			get
			{
				return this.m_t_lineRule;
			}
		}

		public int t_dungeonId
		{
			set
			{
				this.m_t_dungeonId = value;
			}
			get
			{
				return this.m_t_dungeonId;
			}
		}

		public int t_destroyTime
		{
			set
			{
				this.m_t_destroyTime = value;
			}
			get
			{
				return this.m_t_destroyTime;
			}
		}

		public int t_spawerId
		{
			set
			{
				this.m_t_spawerId = value;
			}
			get
			{
				return this.m_t_spawerId;
			}
		}

		public string t_moster_mod
		{
			set;
			get;
		}

		public string t_mod_pro
		{
			set;
			get;
		}

		/// <summary>
		/// Reads the fields in exactly the order the stream stores them, so reordering these lines
		/// or adding one shifts every later value. With a null stream nothing is read, so the ints
		/// stay 0 and the strings stay null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_NPCid = dis.ReadInt();
				this.t_mapIds = dis.ReadUTF();
				this.t_mapPos = dis.ReadUTF();
				this.t_range = dis.ReadUTF();
				this.m_t_lineRule = dis.ReadInt();
				this.m_t_dungeonId = dis.ReadInt();
				this.m_t_destroyTime = dis.ReadInt();
				this.m_t_spawerId = dis.ReadInt();
				this.t_moster_mod = dis.ReadUTF();
				this.t_mod_pro = dis.ReadUTF();
			}
		}
	}
}
