/*
    通过表数据自动生成的结构描述数据类。
*/

using System.Xml.Serialization;
using UnityEngine;

namespace Data.Beans
{
    /// <summary>
    /// t_pet数据结构类。
    /// </summary>	 
    public class t_petBean : Data.Containers.BaseBin
    {
        // Fields...
        int m_t_pet_id;
        /// <summary>
        /// Backing field for t_pet_name. Like the other m_ fields in this class, LoadData fills it
        /// directly instead of going through the property. It stays 0 until a non-null stream is
        /// loaded.
        /// </summary>
        int m_t_pet_name;
        int m_t_pet_egg;
        int m_t_pet_quality;
        int m_t_stage;
        int m_t_pet_stay;
        int m_t_pet_move;
        int m_t_effect;

        //Constructors...
        public t_petBean()
        {
        }


        // Properties...
        public int t_pet_id
        {
            // The getters and setters with backing fields are plain pass-throughs with no
            // validation. Any int, including 0 or a negative value, is stored as given, and a
            // later LoadData overwrites it.
            get
            {
                return m_t_pet_id;
            }
            set
            {
                m_t_pet_id = value;
            }
        }
        /// <summary>
        /// t_pet_name is an int, not a string, and this class keeps only that number.
        /// </summary>
        public int t_pet_name
        {
            get
            {
                return m_t_pet_name;
            }
            set
            {
                m_t_pet_name = value;
            }
        }
        /// <summary>
        /// The string columns use auto-properties with no m_ field of their own, so LoadData fills
        /// them through these setters. The int columns go straight to their m_ fields. In both
        /// cases the setter only stores the value.
        /// </summary>
        public string t_pet_tuji
        {
            get;
            set;
        }

        public string t_pet_icon
        {
            get;
            set;
        }

        public string t_pet_model
        {
            get;
            set;
        }

        public string t_pet_modeltidai
        {
            get;
            set;
        }
        public int t_pet_egg
        {
            get
            {
                return m_t_pet_egg;
            }
            set
            {
                m_t_pet_egg = value;
            }
        }
        public int t_pet_quality
        {
            get
            {
                return m_t_pet_quality;
            }
            set
            {
                m_t_pet_quality = value;
            }
        }
        public string t_pet_color
        {
            get;
            set;
        }
        public int t_stage
        {
            get
            {
                return m_t_stage;
            }
            set
            {
                m_t_stage = value;
            }
        }
        public string t_pet_bestpower
        {
            get;
            set;
        }

        public string t_pet_supperupitem
        {
            get;
            set;
        }

        public string t_pet_suppercopper
        {
            get;
            set;
        }

        public string t_pet_skill
        {
            get;
            set;
        }

        public string t_pet_skilltuji
        {
            get;
            set;
        }

        public string t_pet_skillicon
        {
            get;
            set;
        }
        /// <summary>
        /// Setting any of these properties changes only this instance. Nothing here writes the
        /// value back to the stream.
        /// </summary>
        public int t_pet_stay
        {
            get
            {
                return m_t_pet_stay;
            }
            set
            {
                m_t_pet_stay = value;
            }
        }
        public int t_pet_move
        {
            get
            {
                return m_t_pet_move;
            }
            set
            {
                m_t_pet_move = value;
            }
        }
        public int t_effect
        {
            get
            {
                return m_t_effect;
            }
            set
            {
                m_t_effect = value;
            }
        }
        public string t_pet_img
        {
            get;
            set;
        }

        public string t_pet_icon_set
        {
            get;
            set;
        }


        // Methods...
        public void LoadData(DataInputStream dis)
        {

            // Reads one pet record in a fixed column order: id and name as ints, four strings, egg
            // and quality as ints, t_pet_color, t_stage, six strings, then stay, move and effect
            // as ints, and two closing strings. That is 21 values, 8 ints and 13 strings. The
            // order must match the layout of the data exactly, because moving or dropping one read
            // shifts every later value into the wrong property. With a null stream nothing is
            // assigned, so the instance keeps whatever it held before, and on a fresh instance a
            // caller cannot tell this apart from a record of zeros.
            if (dis != null)
            {

                // If a read throws partway, the fields assigned before it keep their new values
                // and the rest keep their old ones. The object can then hold a mix of two records.
                this.m_t_pet_id = (int)dis.ReadInt();
                this.m_t_pet_name = (int)dis.ReadInt();
                this.t_pet_tuji = dis.ReadUTF();
                this.t_pet_icon = dis.ReadUTF();
                this.t_pet_model = dis.ReadUTF();
                this.t_pet_modeltidai = dis.ReadUTF();
                this.m_t_pet_egg = (int)dis.ReadInt();
                this.m_t_pet_quality = (int)dis.ReadInt();
                // t_pet_color is kept as the raw string from the stream. No conversion to a Unity
                // Color happens in this class.
                this.t_pet_color = dis.ReadUTF();
                this.m_t_stage = (int)dis.ReadInt();
                this.t_pet_bestpower = dis.ReadUTF();
                this.t_pet_supperupitem = dis.ReadUTF();
                this.t_pet_suppercopper = dis.ReadUTF();
                this.t_pet_skill = dis.ReadUTF();
                this.t_pet_skilltuji = dis.ReadUTF();
                this.t_pet_skillicon = dis.ReadUTF();
                // Three ints in a row: the 17th, 18th and 19th values of the record go to stay,
                // move and effect.
                this.m_t_pet_stay = (int)dis.ReadInt();
                this.m_t_pet_move = (int)dis.ReadInt();
                this.m_t_effect = (int)dis.ReadInt();
                // These two strings close the record. A caller reading the next record from the
                // same stream depends on both being consumed here.
                this.t_pet_img = dis.ReadUTF();
                this.t_pet_icon_set = dis.ReadUTF();
            }
        }

    }

	/// <summary>
    /// t_pet_grow数据结构类。
	/// </summary>	 
	public class t_pet_growBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_pet_level;
        /// <summary>
        /// Backing fields for this table, all ints. Only LoadData or the setters fill them, and
        /// they are 0 on a fresh instance.
        /// </summary>
        int m_t_pet_copper;
        int m_t_pet_tool;
        int m_t_pet_number;
        int m_t_pet_feed;
        int m_t_pet_exp;
        

		//Constructors...
        public t_pet_growBean()
        {
		}

	
		// Properties...
        public int t_pet_level
        {
            // Plain pass-through with no range check, so a zero or negative level is stored as
            // given.
            get
            {
                return m_t_pet_level;
            }
            set
            {
                m_t_pet_level = value;
            }
        }
        public int t_pet_copper
        {
            get
            {
                return m_t_pet_copper;
            }
            set
            {
                m_t_pet_copper = value;
            }
        }
        public int t_pet_tool
        {
            get
            {
                return m_t_pet_tool;
            }
            set
            {
                m_t_pet_tool = value;
            }
        }
        public int t_pet_number
        {
            get
            {
                return m_t_pet_number;
            }
            set
            {
                m_t_pet_number = value;
            }
        }
        public int t_pet_feed
        {
            get
            {
                return m_t_pet_feed;
            }
            set
            {
                m_t_pet_feed = value;
            }
        }
        /// <summary>
        /// t_pet_multiplying is kept as the text read from the stream. This class does not split or
        /// convert it, so a caller that needs numbers from it has to parse it.
        /// </summary>
        public string t_pet_multiplying
        {
            get;
            set;
        }
        /// <summary>
        /// t_pet_exp is an int here, while t_pet_levelBean keeps its experience column as long. A
        /// value beyond int range cannot be held in this property.
        /// </summary>
        public int t_pet_exp
        {
            get
            {
                return m_t_pet_exp;
            }
            set
            {
                m_t_pet_exp = value;
            }
        }
        public string t_pet_property
        {
            get;
            set;
        }
        public string t_mount_small
        {
            get;
            set;
        }
        public string t_mount_big
        {
            get;
            set;
        }
		
		
		// Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads ten values: five ints (level, copper, tool, number, feed), the string
			// t_pet_multiplying, the int t_pet_exp, then three strings. t_pet_exp comes after a
			// string rather than with the other ints, so the reads cannot be regrouped by type. A
			// null stream leaves the instance untouched.
			if( dis != null ) {
				
				this.m_t_pet_level = (int)dis.ReadInt();
				this.m_t_pet_copper = (int)dis.ReadInt();
				this.m_t_pet_tool = (int)dis.ReadInt();
				this.m_t_pet_number = (int)dis.ReadInt();
				this.m_t_pet_feed = (int)dis.ReadInt();
				this.t_pet_multiplying = dis.ReadUTF();
				// Seventh value of the record. If it were read before t_pet_multiplying, the
				// string's data would be taken as this int and every later column would be out of
				// place.
				this.m_t_pet_exp = (int)dis.ReadInt();
				this.t_pet_property = dis.ReadUTF();
                // t_mount_small and t_mount_big are the last two columns. Like the other strings,
                // they are assigned through their auto-property setters.
                this.t_mount_small = dis.ReadUTF();
                this.t_mount_big = dis.ReadUTF();
			}
		}

	}

	/// <summary>
    /// t_pet_level数据结构类。
	/// </summary>	 
	public class t_pet_levelBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_level;
        /// <summary>
        /// Declared long, unlike the int fields around it, so it can hold what ReadLong returns in
        /// LoadData, assigned there without a cast.
        /// </summary>
        long m_t_level_experience;
        

		//Constructors...
        public t_pet_levelBean()
        {
		}

	
		// Properties...
        public int t_level
        {
            get
            {
                return m_t_level;
            }
            set
            {
                m_t_level = value;
            }
        }
        /// <summary>
        /// Exposed as long. A caller that stores it in an int has to narrow it and can lose the
        /// high part.
        /// </summary>
        public long t_level_experience
        {
            get
            {
                return m_t_level_experience;
            }
            set
            {
                m_t_level_experience = value;
            }
        }
        /// <summary>
        /// The property strings are kept exactly as read. This class does no parsing of them.
        /// </summary>
        public string t_pet_property
        {
            get;
            set;
        }
        public string t_provide_property
        {
            get;
            set;
        }
        public string t_petlevel_LED
        {
            get;
            set;
        }
		
		
		// Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads five values: t_level with ReadInt, t_level_experience with ReadLong, then
			// three strings. Each column needs the read method that matches the data. A mismatch
			// on the experience column would throw t_pet_property and the later strings out of
			// place.
			if( dis != null ) {
				
				this.m_t_level = (int)dis.ReadInt();
				this.m_t_level_experience = dis.ReadLong();
				this.t_pet_property = dis.ReadUTF();
				this.t_provide_property = dis.ReadUTF();
				this.t_petlevel_LED = dis.ReadUTF();
			}
		}

	}

	/// <summary>
    /// t_pet_stage数据结构类。
	/// </summary>	 
	public class t_pet_stageBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_skin_ID;
        /// <summary>
        /// m_t_pet_name is an int here, as it is in t_petBean. It receives the third value of a
        /// stage record.
        /// </summary>
        int m_t_pet_name;
        int m_t_stage_experience;
        

		//Constructors...
        public t_pet_stageBean()
        {
		}

	
		// Properties...
        public string t_stage_id
        {
            // t_stage_id and t_nextStage_id are both strings. Comparing them with each other works
            // on text, and comparing either with an int id needs a conversion outside this class.
            get;
            set;
        }
        public int t_skin_ID
        {
            get
            {
                return m_t_skin_ID;
            }
            set
            {
                m_t_skin_ID = value;
            }
        }
        public int t_pet_name
        {
            get
            {
                return m_t_pet_name;
            }
            set
            {
                m_t_pet_name = value;
            }
        }
        public string t_pet_skill
        {
            get;
            set;
        }
        /// <summary>
        /// Held as int, whereas t_pet_levelBean keeps its experience column as long. The two
        /// columns are read with different methods.
        /// </summary>
        public int t_stage_experience
        {
            get
            {
                return m_t_stage_experience;
            }
            set
            {
                m_t_stage_experience = value;
            }
        }
        public string t_pet_tool
        {
            get;
            set;
        }
        public string t_nextStage_id
        {
            get;
            set;
        }
        public string t_property_basic
        {
            get;
            set;
        }
        public string t_property_provide
        {
            get;
            set;
        }
        public string t_petstage_LED
        {
            get;
            set;
        }
		
		
		// Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads ten values. First comes the string t_stage_id, then skin id and name as ints,
			// t_pet_skill, t_stage_experience as an int, and five strings from t_pet_tool to
			// t_petstage_LED. A null stream assigns nothing.
			if( dis != null ) {
				
				this.t_stage_id = dis.ReadUTF();
				this.m_t_skin_ID = (int)dis.ReadInt();
				this.m_t_pet_name = (int)dis.ReadInt();
				this.t_pet_skill = dis.ReadUTF();
				this.m_t_stage_experience = (int)dis.ReadInt();
				// t_pet_tool is a string in this table but an int in t_pet_growBean. Each class
				// reads it with the method that fits its own record.
				this.t_pet_tool = dis.ReadUTF();
				this.t_nextStage_id = dis.ReadUTF();
				this.t_property_basic = dis.ReadUTF();
				this.t_property_provide = dis.ReadUTF();
				this.t_petstage_LED = dis.ReadUTF();
			}
		}

	}

	/// <summary>
    /// t_petbubble_term数据结构类。
	/// </summary>	 
	public class t_petbubble_termBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        /// <summary>
        /// m_t_min_level and m_t_max_level are stored independently. Nothing in this class requires
        /// the minimum to be at most the maximum, so a record with min 10 and max 5 loads as it is.
        /// </summary>
        int m_t_min_level;
        int m_t_max_level;
        

		//Constructors...
        public t_petbubble_termBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            // Pass-through. The value is only what the stream or a setter supplied, and it is 0
            // before any load.
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        public int t_min_level
        {
            get
            {
                return m_t_min_level;
            }
            set
            {
                m_t_min_level = value;
            }
        }
        public int t_max_level
        {
            get
            {
                return m_t_max_level;
            }
            set
            {
                m_t_max_level = value;
            }
        }
        public string t_language
        {
            get;
            set;
        }
		
		
		// Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads t_id, t_min_level and t_max_level as ints, then t_language as a string, four
			// values per record. A null stream leaves all four unchanged.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.m_t_min_level = (int)dis.ReadInt();
				this.m_t_max_level = (int)dis.ReadInt();
				// t_language is the only string column and the last one read.
				this.t_language = dis.ReadUTF();
			}
		}

	}

	/// <summary>
    /// t_petmonster_language数据结构类。
	/// </summary>	 
	public class t_petmonster_languageBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        /// <summary>
        /// Backing field for t_time, the third value of the record, read after the string
        /// t_language.
        /// </summary>
        int m_t_time;
        

		//Constructors...
        public t_petmonster_languageBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        /// <summary>
        /// Kept as the string read from the stream. The class does no lookup or formatting with it.
        /// </summary>
        public string t_language
        {
            get;
            set;
        }
        public int t_time
        {
            get
            {
                return m_t_time;
            }
            set
            {
                m_t_time = value;
            }
        }
		
		
		// Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads three values: an int, a string, an int. The string sits between the two ints,
			// so t_time can be read only after t_language has been consumed.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.t_language = dis.ReadUTF();
				this.m_t_time = (int)dis.ReadInt();
			}
		}

	}

	/// <summary>
    /// t_petride数据结构类。
	/// </summary>	 
	public class t_petrideBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_LED;
        

		//Constructors...
        public t_petrideBean()
        {
		}

	
		// Properties...
        public string t_id
        {
            // Unlike most tables in this file, this one keys its records by a string t_id. t_next,
            // t_unlock, t_expend and t_property are strings too, and t_LED is the only int.
            get;
            set;
        }
        public string t_next
        {
            get;
            set;
        }
        /// <summary>
        /// These string columns are stored raw. Any splitting or conversion is left to the caller.
        /// </summary>
        public string t_unlock
        {
            get;
            set;
        }
        public string t_expend
        {
            get;
            set;
        }
        public string t_property
        {
            get;
            set;
        }
        public int t_LED
        {
            get
            {
                return m_t_LED;
            }
            set
            {
                m_t_LED = value;
            }
        }
		
		
		// Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads five strings, then one int, six values in all. t_LED is the last value of the
			// record.
			if( dis != null ) {
				
				this.t_id = dis.ReadUTF();
				this.t_next = dis.ReadUTF();
				this.t_unlock = dis.ReadUTF();
				this.t_expend = dis.ReadUTF();
				this.t_property = dis.ReadUTF();
				this.m_t_LED = (int)dis.ReadInt();
			}
		}

	}

	/// <summary>
    /// t_pill数据结构类。
	/// </summary>	 
	public class t_pillBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_pill_id;
        

		//Constructors...
        public t_pillBean()
        {
		}

	
		// Properties...
        public int t_pill_id
        {
            get
            {
                return m_t_pill_id;
            }
            set
            {
                m_t_pill_id = value;
            }
        }
        /// <summary>
        /// t_pill_item and t_pill_rank are kept as raw strings. This class does not parse them.
        /// </summary>
        public string t_pill_item
        {
            get;
            set;
        }
        public string t_pill_rank
        {
            get;
            set;
        }


        // Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads the int t_pill_id followed by two strings. A null stream assigns nothing.
			if( dis != null ) {
				
				this.m_t_pill_id = (int)dis.ReadInt();
				this.t_pill_item = dis.ReadUTF();
				this.t_pill_rank = dis.ReadUTF();
			}
		}

	}

	/// <summary>
    /// t_platform_pay_id数据结构类。
	/// </summary>	 
	public class t_platform_pay_idBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        /// <summary>
        /// LoadData reads the four int columns first, in the order they are declared: id, sdk type,
        /// platform id, item id.
        /// </summary>
        int m_t_sdk_type;
        int m_t_platform_id;
        int m_t_item_id;
        

		//Constructors...
        public t_platform_pay_idBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            // Pass-through with no checks. Two records with the same t_id are not detected here.
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        public int t_sdk_type
        {
            get
            {
                return m_t_sdk_type;
            }
            set
            {
                m_t_sdk_type = value;
            }
        }
        public int t_platform_id
        {
            get
            {
                return m_t_platform_id;
            }
            set
            {
                m_t_platform_id = value;
            }
        }
        public int t_item_id
        {
            get
            {
                return m_t_item_id;
            }
            set
            {
                m_t_item_id = value;
            }
        }
        /// <summary>
        /// t_platform_item_id is a string even though t_item_id is an int. The two cannot be
        /// compared without a conversion.
        /// </summary>
        public string t_platform_item_id
        {
            get;
            set;
        }
		
		
		// Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads four ints and then t_platform_item_id, five values per record.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.m_t_sdk_type = (int)dis.ReadInt();
				this.m_t_platform_id = (int)dis.ReadInt();
				this.m_t_item_id = (int)dis.ReadInt();
				this.t_platform_item_id = dis.ReadUTF();
			}
		}

	}

	/// <summary>
    /// t_player数据结构类。
	/// </summary>	 
	public class t_playerBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_coordinate;
        /// <summary>
        /// Every m_ field in this class is an int except m_t_exp and m_t_base, which are long.
        /// LoadData reads those two with ReadLong and all the others with ReadInt, so the field
        /// type shows which read each column needs.
        /// </summary>
        int m_t_evolve_level;
        int m_t_small_level;
        int m_t_level_max;
        int m_t_stoic;
        /// <summary>
        /// m_t_exp and m_t_base get the 7th and 8th values of the record, right after m_t_stoic.
        /// </summary>
        long m_t_exp;
        long m_t_base;
        int m_t_on_safe;
        int m_t_talent_point;
        int m_t_maxhp;
        int m_t_attack;
        int m_t_def;
        int m_t_sunder;
        int m_t_hit;
        int m_t_dodage;
        int m_t_crit;
        int m_t_crit_oppose;
        /// <summary>
        /// The *_rate fields are plain ints like the flat stats. This class applies no scaling or
        /// percentage conversion to them.
        /// </summary>
        int m_t_hit_rate;
        int m_t_dodage_rate;
        int m_t_crit_rate;
        int m_t_crit_oppose_rate;
        int m_t_hurt_rate;
        int m_t_reduceHurt_rate;
        int m_t_base_critHurt;
        int m_t_critHurt_rate;
        int m_t_critHurt_oppose_rate;
        int m_t_heart_rate;
        int m_t_heart_oppose_rate;
        int m_t_block;
        int m_t_block_rate;
        int m_t_block_oppose_rate;
        int m_t_fiveElem_attack;
        int m_t_fiveElem_def;
        int m_t_health;
        int m_t_armor;
        int m_t_speed;
        

		//Constructors...
        public t_playerBean()
        {
		}

	
		// Properties...
        public string t_level
        {
            // t_level is a string here and is the first value read, ahead of every numeric column.
            get;
            set;
        }
        /// <summary>
        /// Each numeric player property is a pass-through to its m_ field. Setting one after
        /// LoadData changes only this instance.
        /// </summary>
        public int t_coordinate
        {
            get
            {
                return m_t_coordinate;
            }
            set
            {
                m_t_coordinate = value;
            }
        }
        public int t_evolve_level
        {
            get
            {
                return m_t_evolve_level;
            }
            set
            {
                m_t_evolve_level = value;
            }
        }
        public int t_small_level
        {
            get
            {
                return m_t_small_level;
            }
            set
            {
                m_t_small_level = value;
            }
        }
        public int t_level_max
        {
            get
            {
                return m_t_level_max;
            }
            set
            {
                m_t_level_max = value;
            }
        }
        public int t_stoic
        {
            get
            {
                return m_t_stoic;
            }
            set
            {
                m_t_stoic = value;
            }
        }
        public long t_exp
        {
            get
            {
                return m_t_exp;
            }
            set
            {
                m_t_exp = value;
            }
        }
        /// <summary>
        /// Long like t_exp. It holds the eighth value of the record.
        /// </summary>
        public long t_base
        {
            get
            {
                return m_t_base;
            }
            set
            {
                m_t_base = value;
            }
        }
        public int t_on_safe
        {
            get
            {
                return m_t_on_safe;
            }
            set
            {
                m_t_on_safe = value;
            }
        }
        public int t_talent_point
        {
            get
            {
                return m_t_talent_point;
            }
            set
            {
                m_t_talent_point = value;
            }
        }
        /// <summary>
        /// The stat properties from t_maxhp down to t_speed have no range checks. Zero or negative
        /// values from the stream are kept as they are.
        /// </summary>
        public int t_maxhp
        {
            get
            {
                return m_t_maxhp;
            }
            set
            {
                m_t_maxhp = value;
            }
        }
        public int t_attack
        {
            get
            {
                return m_t_attack;
            }
            set
            {
                m_t_attack = value;
            }
        }
        public int t_def
        {
            get
            {
                return m_t_def;
            }
            set
            {
                m_t_def = value;
            }
        }
        public int t_sunder
        {
            get
            {
                return m_t_sunder;
            }
            set
            {
                m_t_sunder = value;
            }
        }
        public int t_hit
        {
            get
            {
                return m_t_hit;
            }
            set
            {
                m_t_hit = value;
            }
        }
        public int t_dodage
        {
            get
            {
                return m_t_dodage;
            }
            set
            {
                m_t_dodage = value;
            }
        }
        public int t_crit
        {
            get
            {
                return m_t_crit;
            }
            set
            {
                m_t_crit = value;
            }
        }
        public int t_crit_oppose
        {
            get
            {
                return m_t_crit_oppose;
            }
            set
            {
                m_t_crit_oppose = value;
            }
        }
        public int t_hit_rate
        {
            get
            {
                return m_t_hit_rate;
            }
            set
            {
                m_t_hit_rate = value;
            }
        }
        public int t_dodage_rate
        {
            get
            {
                return m_t_dodage_rate;
            }
            set
            {
                m_t_dodage_rate = value;
            }
        }
        public int t_crit_rate
        {
            get
            {
                return m_t_crit_rate;
            }
            set
            {
                m_t_crit_rate = value;
            }
        }
        public int t_crit_oppose_rate
        {
            get
            {
                return m_t_crit_oppose_rate;
            }
            set
            {
                m_t_crit_oppose_rate = value;
            }
        }
        public int t_hurt_rate
        {
            get
            {
                return m_t_hurt_rate;
            }
            set
            {
                m_t_hurt_rate = value;
            }
        }
        public int t_reduceHurt_rate
        {
            get
            {
                return m_t_reduceHurt_rate;
            }
            set
            {
                m_t_reduceHurt_rate = value;
            }
        }
        public int t_base_critHurt
        {
            get
            {
                return m_t_base_critHurt;
            }
            set
            {
                m_t_base_critHurt = value;
            }
        }
        public int t_critHurt_rate
        {
            get
            {
                return m_t_critHurt_rate;
            }
            set
            {
                m_t_critHurt_rate = value;
            }
        }
        public int t_critHurt_oppose_rate
        {
            get
            {
                return m_t_critHurt_oppose_rate;
            }
            set
            {
                m_t_critHurt_oppose_rate = value;
            }
        }
        public int t_heart_rate
        {
            get
            {
                return m_t_heart_rate;
            }
            set
            {
                m_t_heart_rate = value;
            }
        }
        public int t_heart_oppose_rate
        {
            get
            {
                return m_t_heart_oppose_rate;
            }
            set
            {
                m_t_heart_oppose_rate = value;
            }
        }
        public int t_block
        {
            get
            {
                return m_t_block;
            }
            set
            {
                m_t_block = value;
            }
        }
        public int t_block_rate
        {
            get
            {
                return m_t_block_rate;
            }
            set
            {
                m_t_block_rate = value;
            }
        }
        public int t_block_oppose_rate
        {
            get
            {
                return m_t_block_oppose_rate;
            }
            set
            {
                m_t_block_oppose_rate = value;
            }
        }
        public int t_fiveElem_attack
        {
            get
            {
                return m_t_fiveElem_attack;
            }
            set
            {
                m_t_fiveElem_attack = value;
            }
        }
        public int t_fiveElem_def
        {
            get
            {
                return m_t_fiveElem_def;
            }
            set
            {
                m_t_fiveElem_def = value;
            }
        }
        public int t_health
        {
            get
            {
                return m_t_health;
            }
            set
            {
                m_t_health = value;
            }
        }
        public int t_armor
        {
            get
            {
                return m_t_armor;
            }
            set
            {
                m_t_armor = value;
            }
        }
        public int t_speed
        {
            get
            {
                return m_t_speed;
            }
            set
            {
                m_t_speed = value;
            }
        }


        // Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads 37 values for one player row: the string t_level, five ints, the longs t_exp
			// and t_base, then 29 ints from t_on_safe to t_speed. A new column must be read at the
			// same position it has in the data. Adding it at the end works only if the data also
			// puts it last. A null stream assigns nothing.
			if( dis != null ) {
				
				this.t_level = dis.ReadUTF();
				this.m_t_coordinate = (int)dis.ReadInt();
				this.m_t_evolve_level = (int)dis.ReadInt();
				this.m_t_small_level = (int)dis.ReadInt();
				this.m_t_level_max = (int)dis.ReadInt();
				this.m_t_stoic = (int)dis.ReadInt();
				// Two ReadLong calls in a row. Reading either with ReadInt would misplace all 29
				// ints that follow.
				this.m_t_exp = dis.ReadLong();
				this.m_t_base = dis.ReadLong();
				this.m_t_on_safe = (int)dis.ReadInt();
				this.m_t_talent_point = (int)dis.ReadInt();
				// From here the reads follow the order in which the fields are declared above, so
				// that list of fields also maps the record.
				this.m_t_maxhp = (int)dis.ReadInt();
				this.m_t_attack = (int)dis.ReadInt();
				this.m_t_def = (int)dis.ReadInt();
				this.m_t_sunder = (int)dis.ReadInt();
				this.m_t_hit = (int)dis.ReadInt();
				this.m_t_dodage = (int)dis.ReadInt();
				this.m_t_crit = (int)dis.ReadInt();
				this.m_t_crit_oppose = (int)dis.ReadInt();
				this.m_t_hit_rate = (int)dis.ReadInt();
				this.m_t_dodage_rate = (int)dis.ReadInt();
				this.m_t_crit_rate = (int)dis.ReadInt();
				this.m_t_crit_oppose_rate = (int)dis.ReadInt();
				this.m_t_hurt_rate = (int)dis.ReadInt();
				this.m_t_reduceHurt_rate = (int)dis.ReadInt();
				this.m_t_base_critHurt = (int)dis.ReadInt();
				this.m_t_critHurt_rate = (int)dis.ReadInt();
				this.m_t_critHurt_oppose_rate = (int)dis.ReadInt();
				this.m_t_heart_rate = (int)dis.ReadInt();
				this.m_t_heart_oppose_rate = (int)dis.ReadInt();
				this.m_t_block = (int)dis.ReadInt();
				this.m_t_block_rate = (int)dis.ReadInt();
				this.m_t_block_oppose_rate = (int)dis.ReadInt();
				this.m_t_fiveElem_attack = (int)dis.ReadInt();
				this.m_t_fiveElem_def = (int)dis.ReadInt();
				this.m_t_health = (int)dis.ReadInt();
				this.m_t_armor = (int)dis.ReadInt();
				// t_speed is the last value. The next read on the stream belongs to whatever
				// follows this record.
				this.m_t_speed = (int)dis.ReadInt();
			}
		}

	}

	/// <summary>
    /// t_player_filter数据结构类。
	/// </summary>	 
	public class t_player_filterBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        

		//Constructors...
        public t_player_filterBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        /// <summary>
        /// Kept as the raw string. This class does no matching or splitting with it.
        /// </summary>
        public string t_content
        {
            get;
            set;
        }


        // Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads two values per record: the int t_id and the string t_content.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.t_content = dis.ReadUTF();
			}
		}

	}

	/// <summary>
    /// t_pray数据结构类。
	/// </summary>	 
	public class t_prayBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        /// <summary>
        /// Nineteen int backing fields, declared in the same order LoadData reads them. The four
        /// string columns use auto-properties and are read at their own positions between them.
        /// </summary>
        int m_t_pray_expgod;
        int m_t_pray_expgodfirst;
        int m_t_pray_expgodup;
        int m_t_pray_expcopperup;
        int m_t_pray_expgodmax;
        int m_t_pray_expcoppermax;
        int m_t_pray_expoutput;
        int m_t_pray_godgod;
        int m_t_pray_godgodfirst;
        int m_t_pray_godcopper;
        int m_t_pray_egodcopperfirst;
        int m_t_pray_godgodup;
        int m_t_pray_godcopperup;
        int m_t_pray_godgodmax;
        int m_t_pray_godcoppermax;
        int m_t_pray_godoutput;
        /// <summary>
        /// m_t_pray_expcopper and m_t_pray_expcopperfirst are declared and read last, after the god
        /// block, not next to the other exp fields.
        /// </summary>
        int m_t_pray_expcopper;
        int m_t_pray_expcopperfirst;
        

		//Constructors...
        public t_prayBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        public int t_pray_expgod
        {
            get
            {
                return m_t_pray_expgod;
            }
            set
            {
                m_t_pray_expgod = value;
            }
        }
        public int t_pray_expgodfirst
        {
            get
            {
                return m_t_pray_expgodfirst;
            }
            set
            {
                m_t_pray_expgodfirst = value;
            }
        }
        public int t_pray_expgodup
        {
            get
            {
                return m_t_pray_expgodup;
            }
            set
            {
                m_t_pray_expgodup = value;
            }
        }
        public int t_pray_expcopperup
        {
            get
            {
                return m_t_pray_expcopperup;
            }
            set
            {
                m_t_pray_expcopperup = value;
            }
        }
        public int t_pray_expgodmax
        {
            get
            {
                return m_t_pray_expgodmax;
            }
            set
            {
                m_t_pray_expgodmax = value;
            }
        }
        public int t_pray_expcoppermax
        {
            get
            {
                return m_t_pray_expcoppermax;
            }
            set
            {
                m_t_pray_expcoppermax = value;
            }
        }
        public int t_pray_expoutput
        {
            get
            {
                return m_t_pray_expoutput;
            }
            set
            {
                m_t_pray_expoutput = value;
            }
        }
        /// <summary>
        /// These two strings are read as the 9th and 10th values of the record, right after
        /// t_pray_expoutput.
        /// </summary>
        public string t_pray_expboundoutput
        {
            get;
            set;
        }
        public string t_pray_expcopperboundoutput
        {
            get;
            set;
        }
        public int t_pray_godgod
        {
            get
            {
                return m_t_pray_godgod;
            }
            set
            {
                m_t_pray_godgod = value;
            }
        }
        public int t_pray_godgodfirst
        {
            get
            {
                return m_t_pray_godgodfirst;
            }
            set
            {
                m_t_pray_godgodfirst = value;
            }
        }
        public int t_pray_godcopper
        {
            get
            {
                return m_t_pray_godcopper;
            }
            set
            {
                m_t_pray_godcopper = value;
            }
        }
        public int t_pray_egodcopperfirst
        {
            get
            {
                return m_t_pray_egodcopperfirst;
            }
            set
            {
                m_t_pray_egodcopperfirst = value;
            }
        }
        public int t_pray_godgodup
        {
            get
            {
                return m_t_pray_godgodup;
            }
            set
            {
                m_t_pray_godgodup = value;
            }
        }
        public int t_pray_godcopperup
        {
            get
            {
                return m_t_pray_godcopperup;
            }
            set
            {
                m_t_pray_godcopperup = value;
            }
        }
        public int t_pray_godgodmax
        {
            get
            {
                return m_t_pray_godgodmax;
            }
            set
            {
                m_t_pray_godgodmax = value;
            }
        }
        public int t_pray_godcoppermax
        {
            get
            {
                return m_t_pray_godcoppermax;
            }
            set
            {
                m_t_pray_godcoppermax = value;
            }
        }
        public int t_pray_godoutput
        {
            get
            {
                return m_t_pray_godoutput;
            }
            set
            {
                m_t_pray_godoutput = value;
            }
        }
        /// <summary>
        /// These two strings are read as the 20th and 21st values, right after t_pray_godoutput.
        /// </summary>
        public string t_pray_godboundoutput
        {
            get;
            set;
        }
        public string t_pray_godcopperboundoutput
        {
            get;
            set;
        }
        public int t_pray_expcopper
        {
            get
            {
                return m_t_pray_expcopper;
            }
            set
            {
                m_t_pray_expcopper = value;
            }
        }
        public int t_pray_expcopperfirst
        {
            get
            {
                return m_t_pray_expcopperfirst;
            }
            set
            {
                m_t_pray_expcopperfirst = value;
            }
        }
		
		
		// Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads 23 values: eight ints, two strings, nine ints, two strings, then two more
			// ints. Each string pair comes directly after a *output int, so the two string blocks
			// split the ints into three runs that cannot be merged.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.m_t_pray_expgod = (int)dis.ReadInt();
				this.m_t_pray_expgodfirst = (int)dis.ReadInt();
				this.m_t_pray_expgodup = (int)dis.ReadInt();
				this.m_t_pray_expcopperup = (int)dis.ReadInt();
				this.m_t_pray_expgodmax = (int)dis.ReadInt();
				this.m_t_pray_expcoppermax = (int)dis.ReadInt();
				this.m_t_pray_expoutput = (int)dis.ReadInt();
				this.t_pray_expboundoutput = dis.ReadUTF();
				this.t_pray_expcopperboundoutput = dis.ReadUTF();
				this.m_t_pray_godgod = (int)dis.ReadInt();
				this.m_t_pray_godgodfirst = (int)dis.ReadInt();
				this.m_t_pray_godcopper = (int)dis.ReadInt();
				// This is the 14th value of the record, between t_pray_godcopper and
				// t_pray_godgodup.
				this.m_t_pray_egodcopperfirst = (int)dis.ReadInt();
				this.m_t_pray_godgodup = (int)dis.ReadInt();
				this.m_t_pray_godcopperup = (int)dis.ReadInt();
				this.m_t_pray_godgodmax = (int)dis.ReadInt();
				this.m_t_pray_godcoppermax = (int)dis.ReadInt();
				this.m_t_pray_godoutput = (int)dis.ReadInt();
				this.t_pray_godboundoutput = dis.ReadUTF();
				this.t_pray_godcopperboundoutput = dis.ReadUTF();
				this.m_t_pray_expcopper = (int)dis.ReadInt();
				this.m_t_pray_expcopperfirst = (int)dis.ReadInt();
			}
		}

	}

	/// <summary>
    /// t_property数据结构类。
	/// </summary>	 
	public class t_propertyBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        /// <summary>
        /// m_t_is_percent is an int, and nothing here limits it to 0 or 1.
        /// </summary>
        int m_t_is_percent;
        

		//Constructors...
        public t_propertyBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        public string t_name
        {
            get;
            set;
        }
        public int t_is_percent
        {
            get
            {
                return m_t_is_percent;
            }
            set
            {
                m_t_is_percent = value;
            }
        }
        /// <summary>
        /// t_mix and t_max are strings, not numbers. Comparing them as values needs parsing outside
        /// this class.
        /// </summary>
        public string t_mix
        {
            get;
            set;
        }
        public string t_max
        {
            get;
            set;
        }
        public string t_property_title
        {
            get;
            set;
        }
        public string t_ui_picture
        {
            get;
            set;
        }
        public string t_ui_pack
        {
            get;
            set;
        }


        // Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads eight values: t_id, t_name, t_is_percent, then five strings from t_mix to
			// t_ui_pack.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.t_name = dis.ReadUTF();
				this.m_t_is_percent = (int)dis.ReadInt();
				this.t_mix = dis.ReadUTF();
				this.t_max = dis.ReadUTF();
				this.t_property_title = dis.ReadUTF();
				this.t_ui_picture = dis.ReadUTF();
				this.t_ui_pack = dis.ReadUTF();
			}
		}

	}

	/// <summary>
    /// t_qanda_question数据结构类。
	/// </summary>	 
	public class t_qanda_questionBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        /// <summary>
        /// m_t_anwser is an int, read after the question text.
        /// </summary>
        int m_t_anwser;
        

		//Constructors...
        public t_qanda_questionBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        public string t_question
        {
            get;
            set;
        }
        public int t_anwser
        {
            get
            {
                return m_t_anwser;
            }
            set
            {
                m_t_anwser = value;
            }
        }


        // Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads int, string, int: t_id, t_question, t_anwser. A null stream assigns nothing.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.t_question = dis.ReadUTF();
				this.m_t_anwser = (int)dis.ReadInt();
			}
		}

	}

	/// <summary>
    /// t_qanda_reward数据结构类。
	/// </summary>	 
	public class t_qanda_rewardBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        /// <summary>
        /// t_rankdown and t_rankup are stored as separate ints. This class does not check one
        /// against the other.
        /// </summary>
        int m_t_rankdown;
        int m_t_rankup;
        int m_t_rate;
        

		//Constructors...
        public t_qanda_rewardBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        public int t_rankdown
        {
            get
            {
                return m_t_rankdown;
            }
            set
            {
                m_t_rankdown = value;
            }
        }
        public int t_rankup
        {
            get
            {
                return m_t_rankup;
            }
            set
            {
                m_t_rankup = value;
            }
        }
        public string t_battle_reward
        {
            get;
            set;
        }
        public int t_rate
        {
            get
            {
                return m_t_rate;
            }
            set
            {
                m_t_rate = value;
            }
        }
        public string t_level_atlas
        {
            get;
            set;
        }
        /// <summary>
        /// t_level is a string in this table, while t_qinmiBean holds its t_level as an int.
        /// </summary>
        public string t_level
        {
            get;
            set;
        }


        // Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads seven values: three ints, t_battle_reward, t_rate, then t_level_atlas and
			// t_level as strings. t_rate sits between strings, so it has to be read fifth.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.m_t_rankdown = (int)dis.ReadInt();
				this.m_t_rankup = (int)dis.ReadInt();
				this.t_battle_reward = dis.ReadUTF();
				this.m_t_rate = (int)dis.ReadInt();
				this.t_level_atlas = dis.ReadUTF();
				this.t_level = dis.ReadUTF();
			}
		}

	}

	/// <summary>
    /// t_qinmi数据结构类。
	/// </summary>	 
	public class t_qinmiBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        /// <summary>
        /// m_t_des is read last, after the five string columns, while the other three ints come
        /// first.
        /// </summary>
        int m_t_level;
        int m_t_intimacy;
        int m_t_des;
        

		//Constructors...
        public t_qinmiBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        public int t_level
        {
            get
            {
                return m_t_level;
            }
            set
            {
                m_t_level = value;
            }
        }
        public int t_intimacy
        {
            get
            {
                return m_t_intimacy;
            }
            set
            {
                m_t_intimacy = value;
            }
        }
        /// <summary>
        /// The title, colour and buff columns are kept as raw strings. No parsing into colours or
        /// buffs happens here.
        /// </summary>
        public string t_opp_title
        {
            get;
            set;
        }
        public string t_gay_title
        {
            get;
            set;
        }
        public string t_color
        {
            get;
            set;
        }
        public string t_color_outline
        {
            get;
            set;
        }
        public string t_buff
        {
            get;
            set;
        }
        public int t_des
        {
            get
            {
                return m_t_des;
            }
            set
            {
                m_t_des = value;
            }
        }


        // Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads nine values: t_id, t_level and t_intimacy as ints, five strings from
			// t_opp_title to t_buff, then t_des as an int.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.m_t_level = (int)dis.ReadInt();
				this.m_t_intimacy = (int)dis.ReadInt();
				this.t_opp_title = dis.ReadUTF();
				this.t_gay_title = dis.ReadUTF();
				this.t_color = dis.ReadUTF();
				this.t_color_outline = dis.ReadUTF();
				this.t_buff = dis.ReadUTF();
				this.m_t_des = (int)dis.ReadInt();
			}
		}

	}

	/// <summary>
    /// t_ragnarok_battlefield数据结构类。
	/// </summary>	 
	public class t_ragnarok_battlefieldBean : Data.Containers.BaseBin
    {
		// Fields...
        int m_t_id;
        /// <summary>
        /// The first four columns have the same types and order as in t_qanda_rewardBean, but this
        /// record ends after t_battle_reward. Reading with the longer layout would consume the next
        /// record's values.
        /// </summary>
        int m_t_rankdown;
        int m_t_rankup;
        

		//Constructors...
        public t_ragnarok_battlefieldBean()
        {
		}

	
		// Properties...
        public int t_id
        {
            get
            {
                return m_t_id;
            }
            set
            {
                m_t_id = value;
            }
        }
        public int t_rankdown
        {
            get
            {
                return m_t_rankdown;
            }
            set
            {
                m_t_rankdown = value;
            }
        }
        public int t_rankup
        {
            get
            {
                return m_t_rankup;
            }
            set
            {
                m_t_rankup = value;
            }
        }
        public string t_battle_reward
        {
            get;
            set;
        }
		
		
		// Methods...
        public void LoadData(DataInputStream dis)
        {
			
			// Reads four values per record: three ints, then t_battle_reward. A null stream
			// assigns nothing.
			if( dis != null ) {
				
				this.m_t_id = (int)dis.ReadInt();
				this.m_t_rankdown = (int)dis.ReadInt();
				this.m_t_rankup = (int)dis.ReadInt();
				this.t_battle_reward = dis.ReadUTF();
			}
		}

	}

}
