/*
 * Holds one row of two integers and a string, which LoadData fills from a stream in the order star
 * id, star level, attribute; a null stream leaves the values untouched.
 */
namespace Data.Beans
{
	public class t_star_suitBean : Data.Containers.BaseBin
	{
		private int m_t_star_id;
		private int m_t_star_level;
        public int t_star_id
        {
            set{m_t_star_id = value; }
		    get{return m_t_star_id;}
        }
        public int t_star_level
        {
            set{m_t_star_level = value; }
		    get{return m_t_star_level;}
        }
        public string t_star_attribute
        {
            get;set;
        }


        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_star_id = dis.ReadInt();
		 	m_t_star_level = dis.ReadInt();
		 	t_star_attribute = dis.ReadUTF();
	}}}}
