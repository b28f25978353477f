/*
 * Holds one attribute row: name, type number, base value, a parameter string, Buff ids and a
 * recommendation score. LoadData reads the seven columns in declaration order. The parameter and
 * Buff columns stay raw strings, with no parsing in this class.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_perfect_propertyBean : BaseBin
    {
        //ID 
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //name 
        public string t_name { get; set; }

        //类型编号 
        private int m_t_type;
        public int t_type
        {
            get { return m_t_type; }
            set { this.m_t_type = value; }
        }

        //基础属性 
        private int m_t_property_default;
        public int t_property_default
        {
            get { return m_t_property_default; }
            set { this.m_t_property_default = value; }
        }

        //is_int属性参数 
        public string t_property { get; set; }

        //buff id 
        public string t_buff_id { get; set; }

        //推荐度 
        private int m_t_recommend;
        public int t_recommend
        {
            get { return m_t_recommend; }
            set { this.m_t_recommend = value; }
        }
        

        /// <summary>
        /// Reads id, name, type, base value, parameters, Buff ids and score in sequence. A null
        /// stream leaves the fields as they were.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.t_name= dis.ReadUTF();

                this.m_t_type= dis.ReadInt();

                this.m_t_property_default= dis.ReadInt();

                this.t_property= dis.ReadUTF();

                this.t_buff_id= dis.ReadUTF();

                this.m_t_recommend= dis.ReadInt();
	        }
	
        }
    }
}
