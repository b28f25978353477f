/*
 * Holds one row of nine integers and ten strings and fills it from a binary stream. LoadData reads
 * all nineteen values in declaration order. Integers land in private backing fields and strings in
 * auto-properties, and every value can be reset through its setter afterwards. t_points is a
 * string while the win and fail point values are integers, so the two kinds are read with
 * different methods.
 */
namespace Data.Beans
{
	public class t_topathletics_overserverBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_big_type;
		private int m_t_top_dan;
		private int m_t_star;
		private int m_t_win_pionts;
		private int m_t_fail_points;
		private int m_t_win_feats;
		private int m_t_fail_feats;
		private int m_t_honor_credits;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public int t_big_type
        {
            set{m_t_big_type = value; }
		    get{return m_t_big_type;}
        }
        public string t_big_name
        {
            get;set;
        }
        public int t_top_dan
        {
            set{m_t_top_dan = value; }
		    get{return m_t_top_dan;}
        }
        public string t_name
        {
            get;set;
        }
        public int t_star
        {
            set{m_t_star = value; }
		    get{return m_t_star;}
        }
        /// <summary>
        /// Four image strings are read back to back after t_star and kept as plain text.
        /// </summary>
        public string t_dan_pic
        {
            get;set;
        }
        public string t_dan_pack
        {
            get;set;
        }
        public string t_danArt_pic
        {
            get;set;
        }
        public string t_danArt_pack
        {
            get;set;
        }
        public string t_points
        {
            get;set;
        }
        public int t_win_pionts
        {
            set{m_t_win_pionts = value; }
		    get{return m_t_win_pionts;}
        }
        public int t_fail_points
        {
            set{m_t_fail_points = value; }
		    get{return m_t_fail_points;}
        }
        public int t_win_feats
        {
            set{m_t_win_feats = value; }
		    get{return m_t_win_feats;}
        }
        public int t_fail_feats
        {
            set{m_t_fail_feats = value; }
		    get{return m_t_fail_feats;}
        }
        public int t_honor_credits
        {
            set{m_t_honor_credits = value; }
		    get{return m_t_honor_credits;}
        }
        public string t_robots
        {
            get;set;
        }
        public string t_extraReward_winner
        {
            get;set;
        }
        public string t_extraReward_loser
        {
            get;set;
        }


        /// <summary>
        /// A null stream skips all reads and leaves the row as it was.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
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
		 	t_points = dis.ReadUTF();
		 	// Five integers follow t_points in a row, from t_win_pionts to t_honor_credits.
		 	// Because they share a type, a swapped line would load without error but into the
		 	// wrong properties.
		 	m_t_win_pionts = dis.ReadInt();
		 	m_t_fail_points = dis.ReadInt();
		 	m_t_win_feats = dis.ReadInt();
		 	m_t_fail_feats = dis.ReadInt();
		 	m_t_honor_credits = dis.ReadInt();
		 	// The last three values are strings, read after the integer run.
		 	t_robots = dis.ReadUTF();
		 	t_extraReward_winner = dis.ReadUTF();
		 	t_extraReward_loser = dis.ReadUTF();
	}}}}
