/*
 * Holds one suit row of four integers and five strings, filled by LoadData from a stream in which
 * integers and strings interleave.
 */
namespace Data.Beans
{
	public class t_suitBean : Data.Containers.BaseBin
	{
		private int m_t_suit_id;
		private int m_t_suit_type;
		private int m_t_suit_full;
		private int m_t_suit_level;
        public int t_suit_id
        {
            set{m_t_suit_id = value; }
		    get{return m_t_suit_id;}
        }
        /// <summary>
        /// The name is the second value in the stream, between the id and the type, so it is read
        /// with ReadUTF right after the first ReadInt.
        /// </summary>
        public string t_suit_name
        {
            get;set;
        }
        public int t_suit_type
        {
            set{m_t_suit_type = value; }
		    get{return m_t_suit_type;}
        }
        public string t_suit_form
        {
            get;set;
        }
        public int t_suit_full
        {
            set{m_t_suit_full = value; }
		    get{return m_t_suit_full;}
        }
        public int t_suit_level
        {
            set{m_t_suit_level = value; }
		    get{return m_t_suit_level;}
        }
        public string t_suit_attribute
        {
            get;set;
        }
        public string t_suit_icon
        {
            get;set;
        }
        public string t_suit_fuction
        {
            get;set;
        }


        /// <summary>
        /// Reads nine values in the order they were written; a null stream is ignored and leaves
        /// the previous values in place.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_suit_id = dis.ReadInt();
		 	t_suit_name = dis.ReadUTF();
		 	m_t_suit_type = dis.ReadInt();
		 	t_suit_form = dis.ReadUTF();
		 	m_t_suit_full = dis.ReadInt();
		 	m_t_suit_level = dis.ReadInt();
		 	t_suit_attribute = dis.ReadUTF();
		 	t_suit_icon = dis.ReadUTF();
		 	t_suit_fuction = dis.ReadUTF();
	}}}}
