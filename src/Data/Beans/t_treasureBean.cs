/*
 * Holds one row with two leading ints, a run of six strings, an int and a trailing string, and
 * fills it from a DataInputStream in that order.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_treasureBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        private int m_t_type;
        public int t_type
        {
            get { return m_t_type; }
            set { m_t_type = value; }
        }

        public string t_type_name{get;set;}

        public string t_level{get;set;}

        public string t_items{get;set;}

        public string t_one{get;set;}

        public string t_ten{get;set;}

        public string t_fifty{get;set;}

        private int m_t_integration;
        public int t_integration
        {
            get { return m_t_integration; }
            set { m_t_integration = value; }
        }

        public string t_item_show{get;set;}

        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		m_t_type = dis.ReadInt();
		t_type_name = dis.ReadUTF();
		t_level = dis.ReadUTF();
		t_items = dis.ReadUTF();
		// t_one, t_ten and t_fifty are read back to back as strings. Swapping two of these calls
		// would silently exchange their contents.
		t_one = dis.ReadUTF();
		t_ten = dis.ReadUTF();
		t_fifty = dis.ReadUTF();
		// The only int after the string run. If it were read as a string instead, the stream would
		// go out of step for t_item_show.
		m_t_integration = dis.ReadInt();
		t_item_show = dis.ReadUTF();
			}		
		}
	}
}
