/*
 * Holds a row with two ints and two strings, filled from a DataInputStream. Its names and read
 * order are the same as t_valkyrie_decomposeBean.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_wings_decomposeBean : BaseBin
    {
        private int m_t_Decomposepose_level;
        public int t_Decomposepose_level
        {
            get { return m_t_Decomposepose_level; }
            set { m_t_Decomposepose_level = value; }
        }

        private int m_t_Decompose_upExp;
        public int t_Decompose_upExp
        {
            get { return m_t_Decompose_upExp; }
            set { m_t_Decompose_upExp = value; }
        }

        public string t_Decompose_property{get;set;}

        public string t_Decompose_LED{get;set;}

        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			// There is no t_id member; the first value read is t_Decomposepose_level, and the two
			// ints come before the two strings.
			m_t_Decomposepose_level = dis.ReadInt();
		m_t_Decompose_upExp = dis.ReadInt();
		t_Decompose_property = dis.ReadUTF();
		t_Decompose_LED = dis.ReadUTF();
			}		
		}
	}
}
