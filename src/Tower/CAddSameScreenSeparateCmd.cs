/*
 * Reads a count of same-screen entities from the shared binary stream. It then spreads their
 * decoding over several Execute calls, running the base command once per entity and at most
 * m_preFrameCount times per call.
 */
using System;

namespace Tower
{
	internal class CAddSameScreenSeparateCmd : CSeparateCommand
	{
		/// <summary>
		/// Entity type codes; SetCountAndType stores one in m_type.
		/// </summary>
		public static int T_PLAYER = 1;

		public static int T_MONSTER = 2;

		public static int T_NPC = 3;

		public static int T_PET = 4;

		public static int T_GOODS = 5;

		public static int T_TRANSFER_GATE = 6;

		public static int T_ESCORT = 7;

		public static int T_COLLECTION = 8;

		public static int T_STATUE = 9;

		public static int T_FAY_BOARD = 10;

		public static int T_BEAUTY = 11;

		private bool m_valid;

		private int m_preFrameCount = 1;

		private int m_len = -1;

		private int m_type = -1;

		public override void FakeCtr(IParam param)
		{
			this.m_len = -1;
			this.m_valid = false;
		}

		public override bool NeedCache()
		{
			return true;
		}

		public override bool IsValidCommand()
		{
			return this.m_valid;
		}

		public override void Execute()
		{
			// -1 means the count is not read yet; it is read once as a 16-bit value and then
			// counted down.
			if (this.m_len == -1)
			{
				this.m_len = (int)BinaryStreamReader.Singleton.ReadInt16();
			}
			if (this.m_len < 0 || this.m_len > 100000)
			{
				Debuger.Log("同屏实体长度异常: " + this.m_len);
				this.m_len = 0;
			}
			// For example, 5 entities at 2 per call run 2, 2 and 1 over three calls.
			int num = Math.Min(this.m_preFrameCount, this.m_len);
			for (int i = 0; i < num; i++)
			{
				base.Execute();
				this.m_len--;
			}
			if (this.m_len == 0)
			{
				this.m_valid = false;
			}
		}

		public override bool IsFinish()
		{
			return this.m_len <= 0;
		}

		public void SetCountAndType(int count, int type)
		{
			this.m_preFrameCount = count;
			this.m_type = type;
		}

		public override void Reset()
		{
			base.Reset();
			this.m_valid = true;
			// Makes the next Execute read a fresh count.
			this.m_len = -1;
		}
	}
}
