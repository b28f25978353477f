/*
 * Listens on the global dispatcher for buff add and remove messages and forwards them to the
 * target entity's buff manager. InitService registers both handlers with this instance as owner,
 * and UninitService removes them together.
 */
using System;
using Message;
namespace Tower
{
	public class CBuffService
	{
		private static CBuffService instance;
		public CBuffService()
		{
			
		}
		public static CBuffService GetInstance()
		{
			if (instance == null)
			{
				instance = new CBuffService();
			}
			return instance;
		}
		public void UninitService()
		{
			Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
		}
		public void InitService()
		{
			Global.g_eventDispatcher.AddEventListener((EEventID)1041101, new Action<IParam>(this._ResAddBuff), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)1041102, new Action<IParam>(this._ResRemoveBuff), this);
		}
		/// <summary>
		/// Reads buff id, entity id and time in that order. If the entity is not a CDefender, an
		/// error is logged and the buff is dropped.
		/// </summary>
		private void _ResAddBuff(IParam content)
		{
			int buffID = BinaryStreamReader.Singleton.ReadInt32();
			int entityId = BinaryStreamReader.Singleton.ReadInt32();
			int time = BinaryStreamReader.Singleton.ReadInt32();
			CDefender cDefender = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
			if (cDefender != null)
			{
				cDefender.GetBuffMgr().AddBuff(buffID, time);
			}
			else
			{
				Debuger.Err(new object[]
				{
					"entity is nil",
					entityId
				});
			}
		}
		/// <summary>
		/// Reads buff id, then entity id. An unknown entity is ignored without a log, unlike the
		/// add path.
		/// </summary>
		private void _ResRemoveBuff(IParam content)
		{
			int buffID = BinaryStreamReader.Singleton.ReadInt32();
			int entityId = BinaryStreamReader.Singleton.ReadInt32();
			CDefender cDefender = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
			if (cDefender != null)
			{
				cDefender.GetBuffMgr().RemoveBuff(buffID);
			}
		}
	}
}
