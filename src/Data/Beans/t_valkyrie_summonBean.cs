/*
 * Holds an int key and two strings, filled from a DataInputStream in that order.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_valkyrie_summonBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        public string t_extra_times{get;set;}

        public string t_extra_cost{get;set;}

        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		t_extra_times = dis.ReadUTF();
		t_extra_cost = dis.ReadUTF();
			}		
		}
	}
}
