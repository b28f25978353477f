/*
 * Holds one dialogue row of four integers and three strings, filled by LoadData from a stream.
 */
namespace Data.Beans
{
	public class t_storydialogueBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_direction;
		private int m_t_next;
		private int m_t_is_role;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public string t_dialogue
        {
            get;set;
        }
        public string t_model
        {
            get;set;
        }
        public int t_direction
        {
            set{m_t_direction = value; }
		    get{return m_t_direction;}
        }
        public string t_name
        {
            get;set;
        }
        public int t_next
        {
            set{m_t_next = value; }
		    get{return m_t_next;}
        }
        public int t_is_role
        {
            set{m_t_is_role = value; }
		    get{return m_t_is_role;}
        }


        /// <summary>
        /// Reads the values in stream order, which mixes types: id, dialogue, model, direction,
        /// name, next, is_role. t_next is stored as a plain int, and nothing here follows it or
        /// checks that it refers to another row.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	t_dialogue = dis.ReadUTF();
		 	t_model = dis.ReadUTF();
		 	m_t_direction = dis.ReadInt();
		 	t_name = dis.ReadUTF();
		 	m_t_next = dis.ReadInt();
		 	m_t_is_role = dis.ReadInt();
	}}}}
