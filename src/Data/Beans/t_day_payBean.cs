/*
 * Holds seven string auto-properties with no explicit backing fields. LoadData sets them through
 * their setters with ReadUTF in declaration order, and a null stream leaves them all null.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_day_payBean : BaseBin{
		public t_day_payBean(){}
		public string t_level{
			get;
			set;
		}
		public string t_sixty{
			get;
			set;
		}
		public string t_three_hundred{
			get;
			set;
		}
		public string t_six_hundred{
			get;
			set;
		}
		public string t_one_day{
			get;
			set;
		}
		public string t_two_day{
			get;
			set;
		}
		public string t_three_day{
			get;
			set;
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				t_level=dis.ReadUTF();
				t_sixty=dis.ReadUTF();
				t_three_hundred=dis.ReadUTF();
				t_six_hundred=dis.ReadUTF();
				t_one_day=dis.ReadUTF();
				t_two_day=dis.ReadUTF();
				t_three_day=dis.ReadUTF();
			}
		}
	}
}
