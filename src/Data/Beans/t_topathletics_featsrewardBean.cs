/*
 * Holds one reward row of two integers and a t_reward string, read in that order by LoadData from
 * a stream; a null stream leaves the row untouched.
 */
namespace Data.Beans
{
	public class t_topathletics_featsrewardBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_feats;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public int t_feats
        {
            set{m_t_feats = value; }
		    get{return m_t_feats;}
        }
        public string t_reward
        {
            get;set;
        }


        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	m_t_feats = dis.ReadInt();
		 	t_reward = dis.ReadUTF();
	}}}}
