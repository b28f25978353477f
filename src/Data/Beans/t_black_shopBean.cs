/*
 * Holds one shop row made entirely of six ints: id, vip level, gift, before price, now price and
 * vip limit.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_black_shopBean : BaseBin
	{
		
		private int m_t_id;
		public int t_id{
			get{return m_t_id;}
			set{m_t_id = value;}
		}
		
		private int m_t_vip_level;
		public int t_vip_level{
			get{return m_t_vip_level;}
			set{m_t_vip_level = value;}
		}
		
		private int m_t_gift;
		public int t_gift{
			get{return m_t_gift;}
			set{m_t_gift = value;}
		}
		
		private int m_t_before_price;
		public int t_before_price{
			get{return m_t_before_price;}
			set{m_t_before_price = value;}
		}
		
		private int m_t_now_price;
		public int t_now_price{
			get{return m_t_now_price;}
			set{m_t_now_price = value;}
		}
		
		private int m_t_vip_limit;
		public int t_vip_limit{
			get{return m_t_vip_limit;}
			set{m_t_vip_limit = value;}
		}
		
		public t_black_shopBean()
		{
		}
			
		/// <summary>
		/// Reads the six ints in declaration order with no range or cross-field checks, so each
		/// value is stored exactly as read. A null stream leaves every field at 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_vip_level = dis.ReadInt();
				m_t_gift = dis.ReadInt();
				m_t_before_price = dis.ReadInt();
				m_t_now_price = dis.ReadInt();
				m_t_vip_limit = dis.ReadInt();

			}
		}
	}
}
