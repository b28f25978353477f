/*
 * Holds one spawner row as typed values and fills it from a binary stream. LoadData reads
 * twenty-eight values one after another, with integers and strings mixed, and assigns each to its
 * member. Integers go straight into private backing fields, and strings go through auto-property
 * setters. The public setters let other code overwrite any value after loading, so an instance is
 * a mutable row rather than a fixed snapshot. The reads must run in exactly this order because the
 * stream carries no field names.
 */
namespace Data.Beans
{
	public class t_spawerBean : Data.Containers.BaseBin
	{
		/// <summary>
		/// Backing fields for the integer columns; each stays 0 until LoadData runs with a non-null
		/// stream or a setter assigns it.
		/// </summary>
		private int m_t_id;
		private int m_t_entity_id;
		private int m_t_level;
		private int m_t_def;
		private int m_t_spawer_type;
		private int m_t_map_id;
		private int m_t_range;
		private int m_t_mode;
		private int m_t_renovate;
		private int m_t_dead;
		private int m_t_number;
		private int m_t_inform;
		private int m_t_nextId;
		private int m_t_monsterNum_control;
		private int m_t_isTimeLimit;
		private int m_t_range_offset;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public int t_entity_id
        {
            set{m_t_entity_id = value; }
		    get{return m_t_entity_id;}
        }
        public int t_level
        {
            set{m_t_level = value; }
		    get{return m_t_level;}
        }
        public int t_def
        {
            set{m_t_def = value; }
		    get{return m_t_def;}
        }
        public string t_output
        {
            get;set;
        }
        public int t_spawer_type
        {
            set{m_t_spawer_type = value; }
		    get{return m_t_spawer_type;}
        }
        public int t_map_id
        {
            set{m_t_map_id = value; }
		    get{return m_t_map_id;}
        }
        public string t_spaw_list
        {
            get;set;
        }
        public string t_spaw_point
        {
            get;set;
        }
        public int t_range
        {
            set{m_t_range = value; }
		    get{return m_t_range;}
        }
        public string t_monster_born_fly
        {
            get;set;
        }
        public string t_monster_walk
        {
            get;set;
        }
        public int t_mode
        {
            set{m_t_mode = value; }
		    get{return m_t_mode;}
        }
        public int t_renovate
        {
            set{m_t_renovate = value; }
		    get{return m_t_renovate;}
        }
        public int t_dead
        {
            set{m_t_dead = value; }
		    get{return m_t_dead;}
        }
        public string t_time
        {
            get;set;
        }
        public string t_inner_time_param
        {
            get;set;
        }
        public int t_number
        {
            set{m_t_number = value; }
		    get{return m_t_number;}
        }
        public string t_blow_coin
        {
            get;set;
        }
        public string t_star_drop
        {
            get;set;
        }
        public string t_cash_ssection
        {
            get;set;
        }
        public string t_gold_section
        {
            get;set;
        }
        public int t_inform
        {
            set{m_t_inform = value; }
		    get{return m_t_inform;}
        }
        public int t_nextId
        {
            set{m_t_nextId = value; }
		    get{return m_t_nextId;}
        }
        public int t_monsterNum_control
        {
            set{m_t_monsterNum_control = value; }
		    get{return m_t_monsterNum_control;}
        }
        public string t_support_property
        {
            get;set;
        }
        public int t_isTimeLimit
        {
            set{m_t_isTimeLimit = value; }
		    get{return m_t_isTimeLimit;}
        }
        public int t_range_offset
        {
            set{m_t_range_offset = value; }
		    get{return m_t_range_offset;}
        }


        /// <summary>
        /// Reads the record in the order the values were written, with ReadInt for integers and
        /// ReadUTF for strings. Inserting, removing or reordering a line shifts every later read
        /// onto the wrong bytes, so the data layout and this sequence must change together.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			// A null stream leaves the object unchanged and throws nothing, so a fresh instance
			// keeps 0 for every integer and null for every string.
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	m_t_entity_id = dis.ReadInt();
		 	m_t_level = dis.ReadInt();
		 	m_t_def = dis.ReadInt();
		 	// The first string sits between integer columns; the types in the stream alternate, so
		 	// each read must use the method that matches its column.
		 	t_output = dis.ReadUTF();
		 	m_t_spawer_type = dis.ReadInt();
		 	m_t_map_id = dis.ReadInt();
		 	t_spaw_list = dis.ReadUTF();
		 	t_spaw_point = dis.ReadUTF();
		 	m_t_range = dis.ReadInt();
		 	t_monster_born_fly = dis.ReadUTF();
		 	t_monster_walk = dis.ReadUTF();
		 	m_t_mode = dis.ReadInt();
		 	m_t_renovate = dis.ReadInt();
		 	m_t_dead = dis.ReadInt();
		 	t_time = dis.ReadUTF();
		 	t_inner_time_param = dis.ReadUTF();
		 	m_t_number = dis.ReadInt();
		 	t_blow_coin = dis.ReadUTF();
		 	t_star_drop = dis.ReadUTF();
		 	t_cash_ssection = dis.ReadUTF();
		 	t_gold_section = dis.ReadUTF();
		 	m_t_inform = dis.ReadInt();
		 	m_t_nextId = dis.ReadInt();
		 	m_t_monsterNum_control = dis.ReadInt();
		 	t_support_property = dis.ReadUTF();
		 	m_t_isTimeLimit = dis.ReadInt();
		 	m_t_range_offset = dis.ReadInt();
	}}}}
