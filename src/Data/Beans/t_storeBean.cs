/*
 * Holds one store row made only of five integers, filled by LoadData from a stream in declaration
 * order.
 */
namespace Data.Beans
{
	public class t_storeBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_money_type;
		private int m_t_price;
		private int m_t_group_number;
		private int m_t_position;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public int t_money_type
        {
            set{m_t_money_type = value; }
		    get{return m_t_money_type;}
        }
        public int t_price
        {
            set{m_t_price = value; }
		    get{return m_t_price;}
        }
        public int t_group_number
        {
            set{m_t_group_number = value; }
		    get{return m_t_group_number;}
        }
        public int t_position
        {
            set{m_t_position = value; }
		    get{return m_t_position;}
        }


        /// <summary>
        /// Reads five integers in a row. Because every column is an int, swapping two of these
        /// lines would not fail at runtime but would silently put each value into the wrong
        /// property.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	m_t_money_type = dis.ReadInt();
		 	m_t_price = dis.ReadInt();
		 	m_t_group_number = dis.ReadInt();
		 	m_t_position = dis.ReadInt();
	}}}}
