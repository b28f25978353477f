/*
 * Holds one row of an integer id and a t_map string, read in that order by LoadData from a stream.
 */
namespace Data.Beans
{
	public class t_tiredBean : Data.Containers.BaseBin
	{
		private int m_t_id;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public string t_map
        {
            get;set;
        }


        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	t_map = dis.ReadUTF();
	}}}}
