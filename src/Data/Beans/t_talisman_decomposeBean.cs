/*
 * Holds one decompose row of two integers and two strings, filled by LoadData from a stream; it
 * has no separate id, and its first value is t_Decomposepose_level.
 */
namespace Data.Beans
{
	public class t_talisman_decomposeBean : Data.Containers.BaseBin
	{
		private int m_t_Decomposepose_level;
		private int m_t_Decompose_upExp;
        public int t_Decomposepose_level
        {
            set{m_t_Decomposepose_level = value; }
		    get{return m_t_Decomposepose_level;}
        }
        public int t_Decompose_upExp
        {
            set{m_t_Decompose_upExp = value; }
		    get{return m_t_Decompose_upExp;}
        }
        public string t_Decompose_property
        {
            get;set;
        }
        public string t_Decompose_LED
        {
            get;set;
        }


        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	// The two integers come first in the stream, then the two strings.
		 	m_t_Decomposepose_level = dis.ReadInt();
		 	m_t_Decompose_upExp = dis.ReadInt();
		 	t_Decompose_property = dis.ReadUTF();
		 	t_Decompose_LED = dis.ReadUTF();
	}}}}
