/*
 * Holds one row of typed values and fills it from a DataInputStream in LoadData. Integer columns
 * sit in private backing fields that LoadData writes directly, while text columns are
 * auto-properties that receive the raw string read from the stream. LoadData reads the values
 * strictly in declaration order, so the stream must carry the same sequence of ints and strings.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_topathletics_selfserverBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        private int m_t_big_type;
        public int t_big_type
        {
            get { return m_t_big_type; }
            set { m_t_big_type = value; }
        }

        public string t_big_name{get;set;}

        private int m_t_top_dan;
        public int t_top_dan
        {
            get { return m_t_top_dan; }
            set { m_t_top_dan = value; }
        }

        public string t_name{get;set;}

        private int m_t_star;
        public int t_star
        {
            get { return m_t_star; }
            set { m_t_star = value; }
        }

        public string t_dan_pic{get;set;}

        public string t_dan_pack{get;set;}

        public string t_danArt_pic{get;set;}

        public string t_danArt_pack{get;set;}

        public string t_points{get;set;}

        private int m_t_win_points;
        public int t_win_points
        {
            get { return m_t_win_points; }
            set { m_t_win_points = value; }
        }

        private int m_t_fail_points;
        public int t_fail_points
        {
            get { return m_t_fail_points; }
            set { m_t_fail_points = value; }
        }

        private int m_t_honor_credits;
        public int t_honor_credits
        {
            get { return m_t_honor_credits; }
            set { m_t_honor_credits = value; }
        }

        public string t_robots{get;set;}

        public string t_extraReward_winner{get;set;}

        public string t_extraReward_loser{get;set;}

        /// <summary>
        /// This read sequence is the record format. Moving, adding or dropping one call shifts
        /// every later value, so ReadInt would land where a string was written and all following
        /// fields would be misread.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
			// A null stream reads nothing. A new instance keeps 0 in its ints and null in its
			// strings, and a reused instance keeps its earlier values.
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		m_t_big_type = dis.ReadInt();
		t_big_name = dis.ReadUTF();
		m_t_top_dan = dis.ReadInt();
		t_name = dis.ReadUTF();
		m_t_star = dis.ReadInt();
		t_dan_pic = dis.ReadUTF();
		t_dan_pack = dis.ReadUTF();
		t_danArt_pic = dis.ReadUTF();
		t_danArt_pack = dis.ReadUTF();
		// t_points is loaded as raw text between two string columns and before three ints; no
		// parsing happens here.
		t_points = dis.ReadUTF();
		m_t_win_points = dis.ReadInt();
		m_t_fail_points = dis.ReadInt();
		m_t_honor_credits = dis.ReadInt();
		t_robots = dis.ReadUTF();
		t_extraReward_winner = dis.ReadUTF();
		t_extraReward_loser = dis.ReadUTF();
			}		
		}
	}
}
