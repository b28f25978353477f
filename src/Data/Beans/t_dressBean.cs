using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "dress" 
 * @Description dress
 * @Name t_dressBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    /// <summary>
    /// One outfit record: an int id followed by seven strings. Model, material, texture and effect
    /// formats all stay as raw text for later parsing.
    /// </summary>
    public class t_dressBean:BaseBin
    {
        public t_dressBean()
        {
        }
        /**
         * 武装
         */
        private int m_t_dress_id;
        public int t_dress_id
        {
            get { return m_t_dress_id; }
            set { m_t_dress_id = value; }
        }
        /**
         * 装备显示点位
         */
        public String t_dress_point { get; set; }
         /**
         * 装备战斗显示点位
         */
        public String t_dress_point_fight { get; set; }
        /**
         * 武装模型
         */
        public String t_dress_model { get; set; }
        /**
         * 提大武装模型
         */
        public String t_dress_modeltidai { get; set; }
        /**
         * 武装材质 例如：001,003{1,red};005 逗号后面第二个是为超率的材质贴图和光效，花括号里第一个是颜色
         */
        public String t_dress_mat_name { get; set; }
        /**
         * 武装贴图 1 贴图名字，001   名字必须有匹配 AB包后面必须加相应色盘名  如 AB_animallife_fight_003   
1'{二级属性类型5时}3贴图名字，003  第一个为属性类型 第二个特定数值  第三个为洞府贴图 名字必须有匹配 AB包后面必须加相应色盘名  如 AB_animallife_fight_003   

         */
        public String t_dress_material { get; set; }
        /**
         * 武装光效 格式 1，光效前缀名字|2,光效前缀名字2...光效概率展示  光效放的点为设置对象的点位为父物体 镜像反转看配置面板选项，需要编辑显示按钮
         */
        public String t_dress_effect { get; set; }

        /// <summary>
        /// Reads must keep this exact order and type to match the stored layout. Moving or dropping
        /// one read misaligns every field after it.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    // With a null stream nothing is read and the fields keep their prior values, which on
		    // a new instance are 0 and null.
		    if (dis != null)
            {
			        m_t_dress_id =  dis.ReadInt();
		            t_dress_point = dis.ReadUTF();
		            t_dress_point_fight = dis.ReadUTF();
		            t_dress_model = dis.ReadUTF();
		            t_dress_modeltidai = dis.ReadUTF();
		            t_dress_mat_name = dis.ReadUTF();
		            t_dress_material = dis.ReadUTF();
		            t_dress_effect = dis.ReadUTF();
                }
        }
	
    }
}
