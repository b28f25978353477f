/*
 * Holds one ranking row of three integers and three strings, filled by LoadData from a stream.
 */
namespace Data.Beans
{
	public class t_start_rankBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_day;
		private int m_t_script;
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
        public string t_name
        {
            get;set;
        }
        public string t_name_rank
        {
            get;set;
        }
        public string t_myname_rank
        {
            get;set;
        }
        public int t_script
        {
            set{m_t_script = value; }
		    get{return m_t_script;}
        }


        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	m_t_day = dis.ReadInt();
		 	// t_script is read third, right after t_day and before the strings, although its
		 	// property is declared last; the read order follows the stream layout, not the
		 	// declaration order.
		 	m_t_script = dis.ReadInt();
		 	t_name = dis.ReadUTF();
		 	t_name_rank = dis.ReadUTF();
		 	t_myname_rank = dis.ReadUTF();
	}}}}
