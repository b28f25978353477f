/*
 * Base skill trigger: by default it never reports ready, has type UNKONWN, and ignores Init and
 * SkillUsed, leaving subclasses to supply the behaviour.
 */
using System.Collections.Generic;
namespace Tower
{
	public class CSkillTrigger:IClassCache
	{
		/// <summary>
		/// Compares trigger types by value and hashes them as their int value, for use as a
		/// dictionary comparer.
		/// </summary>
		public class ETriggerTypeCompare : IEqualityComparer<ETriggerType>
		{
			public bool Equals(ETriggerType x, ETriggerType y)
			{
				return x == y;
			}
			
			public int  GetHashCode(ETriggerType obj)
			{
				return (int) obj;
			}
		}

		public enum ETriggerType
		{
			/// <summary>
			/// Returned by the base class so a trigger without an override is told apart from real
			/// types.
			/// </summary>
			UNKONWN = -1,
			CD = 1,
		}

		public CSkillTrigger()
		{
		}

        public virtual void Init(string[] param)
        {
        }

        public virtual bool CheckIsTrigger()
        {
			return false;
		}

		public virtual ETriggerType GetTriggerType()
		{
			return ETriggerType.UNKONWN;
		}
		
		public virtual void SkillUsed()
		{
		}
    }
}
