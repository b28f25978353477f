/*
 * Holds one table record of eighteen columns that LoadData reads as seven strings, then five ints,
 * one string, three ints and two strings. The key t_id is read with ReadUTF and stored as a string
 * rather than an int. Int columns use private backing fields that LoadData writes directly, and
 * string columns are auto-properties.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_rideBean : Data.Containers.BaseBin
	{
		private int m_t_speed;

		private int m_t_property;

		private int m_t_fight;

		private int m_t_layer;

		private int m_t_level;

		private int m_t_upgrade_experience;

		private int m_t_level_hp;

		private int m_t_ui_rot;

		public t_rideBean()
		{
		}

		/// <summary>
		/// Read as text like every other string column here, so any numeric conversion is left to
		/// the caller.
		/// </summary>
		public string t_id
		{
			set;
			get;
		}

		public string t_name
		{
			set;
			get;
		}

		public string t_model
		{
			set;
			get;
		}

		public string t_model_temp
		{
			set;
			get;
		}

		public string t_point
		{
			set;
			get;
		}

		public string t_ride_effect
		{
			set;
			get;
		}

		public string t_skill
		{
			set;
			get;
		}

		public int t_speed
		{
			set
			{
				this.m_t_speed = value;
			}
			get
			{
				return this.m_t_speed;
			}
		}

		public int t_property
		{
			set
			{
				this.m_t_property = value;
			}
			get
			{
				return this.m_t_property;
			}
		}

		public int t_fight
		{
			set
			{
				this.m_t_fight = value;
			}
			get
			{
				return this.m_t_fight;
			}
		}

		public int t_layer
		{
			set
			{
				this.m_t_layer = value;
			}
			get
			{
				return this.m_t_layer;
			}
		}

		public int t_level
		{
			set
			{
				this.m_t_level = value;
			}
			get
			{
				return this.m_t_level;
			}
		}

		public string t_cost_item_id
		{
			set;
			get;
		}

		public int t_upgrade_experience
		{
			set
			{
				this.m_t_upgrade_experience = value;
			}
			get
			{
				return this.m_t_upgrade_experience;
			}
		}

		public int t_level_hp
		{
			set
			{
				this.m_t_level_hp = value;
			}
			get
			{
				return this.m_t_level_hp;
			}
		}

		public int t_ui_rot
		{
			set
			{
				this.m_t_ui_rot = value;
			}
			get
			{
				return this.m_t_ui_rot;
			}
		}

		public string t_mount_small
		{
			set;
			get;
		}

		public string t_mount_big
		{
			set;
			get;
		}

		/// <summary>
		/// The read order is the stream layout: the seven leading strings, then t_speed through
		/// t_level, then t_cost_item_id between the two int blocks. Moving any line shifts all
		/// later fields. A null stream leaves the ints 0 and the strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.t_id = dis.ReadUTF();
				this.t_name = dis.ReadUTF();
				this.t_model = dis.ReadUTF();
				this.t_model_temp = dis.ReadUTF();
				this.t_point = dis.ReadUTF();
				this.t_ride_effect = dis.ReadUTF();
				this.t_skill = dis.ReadUTF();
				this.m_t_speed = dis.ReadInt();
				this.m_t_property = dis.ReadInt();
				this.m_t_fight = dis.ReadInt();
				this.m_t_layer = dis.ReadInt();
				this.m_t_level = dis.ReadInt();
				this.t_cost_item_id = dis.ReadUTF();
				this.m_t_upgrade_experience = dis.ReadInt();
				this.m_t_level_hp = dis.ReadInt();
				this.m_t_ui_rot = dis.ReadInt();
				this.t_mount_small = dis.ReadUTF();
				this.t_mount_big = dis.ReadUTF();
			}
		}
	}
}
