/*
 * Holds one record of three values: an int id, a string t_def, and an int t_coordinate. LoadData
 * reads them in that order from a DataInputStream.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_guajiBean : BaseBin
	{
		private  int  m_t_id;
		public  int  t_id
		{
			set
			{
				m_t_id = value;
			}
			get
			{
				return m_t_id;
			}			
		}

		public  string  t_def{get; set;}

		private  int  m_t_coordinate;
		public  int  t_coordinate
		{
			set
			{
				m_t_coordinate = value;
			}
			get
			{
				return m_t_coordinate;
			}			
		}

		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_def = dis.ReadUTF();
				
				m_t_coordinate = dis.ReadInt();
				
			}
		}
	}
}
