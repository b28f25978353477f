/*
 * Holds one group row whose t_id is a string rather than an integer, so LoadData reads it with
 * ReadUTF before the name and then reads t_property as an integer.
 */
namespace Data.Beans
{
	public class t_talisman_groupBean : Data.Containers.BaseBin
	{
		private int m_t_property;
        public string t_id
        {
            get;set;
        }
        public string t_name
        {
            get;set;
        }
        public int t_property
        {
            set{m_t_property = value; }
		    get{return m_t_property;}
        }


        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	t_id = dis.ReadUTF();
		 	t_name = dis.ReadUTF();
		 	m_t_property = dis.ReadInt();
	}}}}
