/*
 * Holds one row of an integer id and one string, read in that order by LoadData from a stream; a
 * null stream leaves both unchanged.
 */
namespace Data.Beans
{
	public class t_storytipsBean : Data.Containers.BaseBin
	{
		private int m_t_id;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public string t_story_language
        {
            get;set;
        }


        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	t_story_language = dis.ReadUTF();
	}}}}
