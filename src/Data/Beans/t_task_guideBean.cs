/*
 * Holds the guide settings for one task, made of four integers and three strings, filled by
 * LoadData from a stream.
 */
namespace Data.Beans
{
	public class t_task_guideBean : Data.Containers.BaseBin
	{
		private int m_t_task_id;
		private int m_t_progressAi_pause;
		private int m_t_handinAi_pause;
		private int m_t_guide_cancel;
        public int t_task_id
        {
            set{m_t_task_id = value; }
		    get{return m_t_task_id;}
        }
        public int t_progressAi_pause
        {
            set{m_t_progressAi_pause = value; }
		    get{return m_t_progressAi_pause;}
        }
        /// <summary>
        /// The guide values are stored as raw strings; nothing here parses them.
        /// </summary>
        public string t_task_progressGuide
        {
            get;set;
        }
        public int t_handinAi_pause
        {
            set{m_t_handinAi_pause = value; }
		    get{return m_t_handinAi_pause;}
        }
        public string t_task_handinGuide
        {
            get;set;
        }
        public string t_handin_npcGuide
        {
            get;set;
        }
        public int t_guide_cancel
        {
            set{m_t_guide_cancel = value; }
		    get{return m_t_guide_cancel;}
        }


        /// <summary>
        /// Reads seven values in declaration order; the two hand-in guide strings are read back to
        /// back before the final integer, t_guide_cancel. A null stream is ignored.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_task_id = dis.ReadInt();
		 	m_t_progressAi_pause = dis.ReadInt();
		 	t_task_progressGuide = dis.ReadUTF();
		 	m_t_handinAi_pause = dis.ReadInt();
		 	t_task_handinGuide = dis.ReadUTF();
		 	t_handin_npcGuide = dis.ReadUTF();
		 	m_t_guide_cancel = dis.ReadInt();
	}}}}
