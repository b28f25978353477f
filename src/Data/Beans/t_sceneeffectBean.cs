/*
 * Holds one record that LoadData reads as three ints, the string t_name, the int t_map_file_id and
 * the string t_pos.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_sceneeffectBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_xDistance;

		private int m_t_yDistance;

		private int m_t_map_file_id;

		public t_sceneeffectBean()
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

		public int t_xDistance
		{
			set
			{
				this.m_t_xDistance = value;
			}
			get
			{
				return this.m_t_xDistance;
			}
		}

		public int t_yDistance
		{
			set
			{
				this.m_t_yDistance = value;
			}
			get
			{
				return this.m_t_yDistance;
			}
		}

		public string t_name
		{
			set;
			get;
		}

		public int t_map_file_id
		{
			set
			{
				this.m_t_map_file_id = value;
			}
			get
			{
				return this.m_t_map_file_id;
			}
		}

		public string t_pos {
            set;
            get;
        }

		/// <summary>
		/// Reads the fields in the order the stream stores them. t_name sits between the distance
		/// ints and t_map_file_id, and t_pos comes last. A null stream leaves t_name and t_pos null
		/// and all four ints 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_xDistance = dis.ReadInt();
				this.m_t_yDistance = dis.ReadInt();
				this.t_name = dis.ReadUTF();
				this.m_t_map_file_id = dis.ReadInt();
				this.t_pos = dis.ReadUTF();
			}
		}
	}
}
