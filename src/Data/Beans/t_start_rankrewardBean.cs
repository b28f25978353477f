/*
 * Holds one reward row of three integers followed by five strings, read in that order by LoadData
 * from a stream; every value can also be set afterwards.
 */
namespace Data.Beans
{
	public class t_start_rankrewardBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_day;
		private int m_t_type;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public int t_day
        {
            set{m_t_day = value; }
		    get{return m_t_day;}
        }
        public int t_type
        {
            set{m_t_type = value; }
		    get{return m_t_type;}
        }
        public string t_rank
        {
            get;set;
        }
        public string t_condition
        {
            get;set;
        }
        public string t_rank_desc
        {
            get;set;
        }
        public string t_reward
        {
            get;set;
        }
        public string t_mail_content
        {
            get;set;
        }


        public void LoadData(DataInputStream dis)
		{
			// The reads are skipped entirely on a null stream, which leaves a new instance with 0
			// for each integer and null for each string.
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	m_t_day = dis.ReadInt();
		 	m_t_type = dis.ReadInt();
		 	// All three integers come before any string here, so t_rank, a string, is the fourth
		 	// value in the stream.
		 	t_rank = dis.ReadUTF();
		 	t_condition = dis.ReadUTF();
		 	t_rank_desc = dis.ReadUTF();
		 	t_reward = dis.ReadUTF();
		 	t_mail_content = dis.ReadUTF();
	}}}}
