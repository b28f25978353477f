/*
 * Holds one record of five columns that LoadData reads as int, string, int, int, string.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_signdayrewardBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_accumulateviplv;

		private int m_t_accumulatevipnumber;

		public t_signdayrewardBean()
		{
		}

		public int t_id
		{
			set
			{
				this.m_t_id = value;
			}
			get
			{
				return this.m_t_id;
			}
		}

		public string t_signitem
		{
			set;
			get;
		}

		public int t_accumulateviplv
		{
			set
			{
				this.m_t_accumulateviplv = value;
			}
			get
			{
				return this.m_t_accumulateviplv;
			}
		}

		public int t_accumulatevipnumber
		{
			set
			{
				this.m_t_accumulatevipnumber = value;
			}
			get
			{
				return this.m_t_accumulatevipnumber;
			}
		}

		public string t_accumulatetxt
		{
			set;
			get;
		}

		/// <summary>
		/// The two accumulate ints sit between t_signitem and t_accumulatetxt, with
		/// t_accumulateviplv read before t_accumulatevipnumber. Both have the same type, so
		/// swapping them would go unnoticed. A null stream leaves both strings null and all three
		/// ints 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.t_signitem = dis.ReadUTF();
				this.m_t_accumulateviplv = dis.ReadInt();
				this.m_t_accumulatevipnumber = dis.ReadInt();
				this.t_accumulatetxt = dis.ReadUTF();
			}
		}
	}
}
