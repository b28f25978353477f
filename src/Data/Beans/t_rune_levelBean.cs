/*
 * Holds one table record keyed by a string, t_level, followed by two ints and sixteen string
 * columns whose names end in numbers. The numbered properties are not in numeric order in the
 * stream. LoadData reads them as 101, 1, 102, 2, 3, 103, 32, 205 through 209, 202, 201, 203, 204,
 * and keeps each as the raw string read.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_rune_levelBean : Data.Containers.BaseBin
	{
		private int m_t_uplevel;

		private int m_t_decompose;

		public t_rune_levelBean()
		{
		}

		public string t_level
		{
			set;
			get;
		}

		public int t_uplevel
		{
			set
			{
				this.m_t_uplevel = value;
			}
			get
			{
				return this.m_t_uplevel;
			}
		}

		public int t_decompose
		{
			set
			{
				this.m_t_decompose = value;
			}
			get
			{
				return this.m_t_decompose;
			}
		}

		public string t_property_101
		{
			set;
			get;
		}

		public string t_property_1
		{
			set;
			get;
		}

		public string t_property_102
		{
			set;
			get;
		}

		public string t_property_2
		{
			set;
			get;
		}

		public string t_property_3
		{
			set;
			get;
		}

		public string t_property_103
		{
			set;
			get;
		}

		public string t_property_32
		{
			set;
			get;
		}

		public string t_property_205
		{
			set;
			get;
		}

		public string t_property_206
		{
			set;
			get;
		}

		public string t_property_207
		{
			set;
			get;
		}

		public string t_property_208
		{
			set;
			get;
		}

		public string t_property_209
		{
			set;
			get;
		}

		public string t_property_202
		{
			set;
			get;
		}

		public string t_property_201
		{
			set;
			get;
		}

		public string t_property_203
		{
			set;
			get;
		}

		public string t_property_204
		{
			set;
			get;
		}

		/// <summary>
		/// The read sequence is the stream layout, so it must not be sorted by property number.
		/// Sorting would, for example, put the value meant for t_property_101 into t_property_1. A
		/// null stream leaves t_level and all sixteen strings null and both ints 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.t_level = dis.ReadUTF();
				this.m_t_uplevel = dis.ReadInt();
				this.m_t_decompose = dis.ReadInt();
				this.t_property_101 = dis.ReadUTF();
				this.t_property_1 = dis.ReadUTF();
				this.t_property_102 = dis.ReadUTF();
				this.t_property_2 = dis.ReadUTF();
				this.t_property_3 = dis.ReadUTF();
				this.t_property_103 = dis.ReadUTF();
				this.t_property_32 = dis.ReadUTF();
				this.t_property_205 = dis.ReadUTF();
				this.t_property_206 = dis.ReadUTF();
				this.t_property_207 = dis.ReadUTF();
				this.t_property_208 = dis.ReadUTF();
				this.t_property_209 = dis.ReadUTF();
				this.t_property_202 = dis.ReadUTF();
				this.t_property_201 = dis.ReadUTF();
				this.t_property_203 = dis.ReadUTF();
				this.t_property_204 = dis.ReadUTF();
			}
		}
	}
}
