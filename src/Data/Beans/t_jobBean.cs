using Data.Containers;

namespace Data.Beans
{
	public class t_jobBean : BaseBin
	{
		private  int  m_t_id;
		public  int  t_id
		{
			set
			{
				m_t_id = value;
			}
			get
			{
				return m_t_id;
			}			
		}

		/// <summary>
		/// t_name is an int, read second, right after t_id.
		/// </summary>
		private  int  m_t_name;
		public  int  t_name
		{
			set
			{
				m_t_name = value;
			}
			get
			{
				return m_t_name;
			}			
		}

		private  int  m_t_sex;
		public  int  t_sex
		{
			set
			{
				m_t_sex = value;
			}
			get
			{
				return m_t_sex;
			}			
		}

		public  string  t_model_temp{get; set;}

		public  string  t_model{get; set;}

		public  string  t_material{get; set;}

		public  string  t_atlas_name{get; set;}

		public  string  t_avatar{get; set;}

		public  string  t_head_name{get; set;}

		public  string  t_head_pic{get; set;}

		public  string  t_des{get; set;}

		public  string  t_speech{get; set;}

		/// <summary>
		/// t_junknormal_attack_list is read immediately before t_normal_attack_list. They are
		/// separate strings, and the order between them matters.
		/// </summary>
		public  string  t_junknormal_attack_list{get; set;}

		public  string  t_normal_attack_list{get; set;}

		public  string  t_skill{get; set;}

		public  string  t_skill_lock{get; set;}

		public  string  t_passiveskill{get; set;}

		public  string  t_buff_born{get; set;}

		public  string  t_model_show{get; set;}

		public  string  t_default_dress{get; set;}

		public  string  t_show_action{get; set;}

		public  string  t_show_sound{get; set;}

		public  string  t_show_skill_sound{get; set;}

		public  string  t_show_function{get; set;}

		public  string  t_show_cameraanimation{get; set;}

		private  int  m_t_skill_time;
		public  int  t_skill_time
		{
			set
			{
				m_t_skill_time = value;
			}
			get
			{
				return m_t_skill_time;
			}			
		}

		private  int  m_t_effect;
		public  int  t_effect
		{
			set
			{
				m_t_effect = value;
			}
			get
			{
				return m_t_effect;
			}			
		}

		public  string  t_job_skilleff{get; set;}

		public  string  t_job_describe{get; set;}

		public  string  t_job_describe_UI{get; set;}

		/// <summary>
		/// The long run of string reads from t_model_temp to t_show_cameraanimation must stay in
		/// step with the stream. Adding or removing one shifts t_skill_time and t_effect onto
		/// string data. A null stream skips all reads.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				m_t_name = dis.ReadInt();
				
				m_t_sex = dis.ReadInt();
				
				t_model_temp = dis.ReadUTF();
				
				t_model = dis.ReadUTF();
				
				t_material = dis.ReadUTF();
				
				t_atlas_name = dis.ReadUTF();
				
				t_avatar = dis.ReadUTF();
				
				t_head_name = dis.ReadUTF();
				
				t_head_pic = dis.ReadUTF();
				
				t_des = dis.ReadUTF();
				
				t_speech = dis.ReadUTF();
				
				t_junknormal_attack_list = dis.ReadUTF();
				
				t_normal_attack_list = dis.ReadUTF();
				
				t_skill = dis.ReadUTF();
				
				t_skill_lock = dis.ReadUTF();
				
				t_passiveskill = dis.ReadUTF();
				
				t_buff_born = dis.ReadUTF();
				
				t_model_show = dis.ReadUTF();
				
				t_default_dress = dis.ReadUTF();
				
				t_show_action = dis.ReadUTF();
				
				t_show_sound = dis.ReadUTF();
				
				t_show_skill_sound = dis.ReadUTF();
				
				t_show_function = dis.ReadUTF();
				
				t_show_cameraanimation = dis.ReadUTF();
				
				// t_skill_time and t_effect are the only ints after the first three; they sit
				// between the string run and the last three strings.
				m_t_skill_time = dis.ReadInt();
				
				m_t_effect = dis.ReadInt();
				
				t_job_skilleff = dis.ReadUTF();
				
				t_job_describe = dis.ReadUTF();
				
				t_job_describe_UI = dis.ReadUTF();
				
			}
		}
	}
}
