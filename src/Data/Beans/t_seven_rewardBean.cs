/*
 * Holds one table record of fourteen columns: t_id, eleven strings and two more ints,
 * t_model_picture and t_ui_animation. LoadData reads them all in one pass. The strings are kept
 * exactly as read, with no parsing here.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_seven_rewardBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_model_picture;

		private int m_t_ui_animation;

		public t_seven_rewardBean()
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

		public string t_reward
		{
			set;
			get;
		}

		public string t_icon
		{
			set;
			get;
		}

		public string t_icon_pack
		{
			set;
			get;
		}

		public string t_arts_character
		{
			set;
			get;
		}

		public string t_character_pack
		{
			set;
			get;
		}

		public int t_model_picture
		{
			set
			{
				this.m_t_model_picture = value;
			}
			get
			{
				return this.m_t_model_picture;
			}
		}

		public string t_show_model
		{
			set;
			get;
		}

		public string t_model_temp
		{
			set;
			get;
		}

		public string t_model_position
		{
			set;
			get;
		}

		public string t_picture
		{
			set;
			get;
		}

		public string t_picture_pack
		{
			set;
			get;
		}

		public string t_pic_position
		{
			set;
			get;
		}

		public int t_ui_animation
		{
			set
			{
				this.m_t_ui_animation = value;
			}
			get
			{
				return this.m_t_ui_animation;
			}
		}

		/// <summary>
		/// The order is an int, five strings, t_model_picture, six strings, then t_ui_animation.
		/// The middle int splits the strings into groups of five and six, so moving it misplaces
		/// the strings around it. A null stream leaves all strings null and the ints 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.t_reward = dis.ReadUTF();
				this.t_icon = dis.ReadUTF();
				this.t_icon_pack = dis.ReadUTF();
				this.t_arts_character = dis.ReadUTF();
				this.t_character_pack = dis.ReadUTF();
				this.m_t_model_picture = dis.ReadInt();
				this.t_show_model = dis.ReadUTF();
				this.t_model_temp = dis.ReadUTF();
				this.t_model_position = dis.ReadUTF();
				this.t_picture = dis.ReadUTF();
				this.t_picture_pack = dis.ReadUTF();
				this.t_pic_position = dis.ReadUTF();
				this.m_t_ui_animation = dis.ReadInt();
			}
		}
	}
}
