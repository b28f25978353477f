/*
 * Base AI lifecycle. FakeCtr takes the entity and type from a CAICtrParam, and Initialize resets
 * the flags. Start adds event listeners, while Pause and Stop remove them. The next Update after a
 * pause re-adds them through _Resume, and owners poll IsFinish to learn when the AI is done.
 */
using UnityEngine;
using Data;
using Tower;

namespace Tower
{
	// 基本AI
	public class CAIBase : IClassCache
	{

		protected EAIType m_type;
		// 对于AI来说 本身就是玩家
		protected CEntity m_entity;
		protected bool m_finished;
		protected bool m_paused;
		public CAIBase(){}
		public override void FakeCtr(IParam param)
		{
			base.FakeCtr (param);
			// param must be a CAICtrParam. Any other IParam leaves p null, and the next line
			// throws.
			CAICtrParam p = param as CAICtrParam;
			m_entity = p.entity;
			m_type = p.aiType;
			m_finished = false;
			m_paused = false;
		}
		public EAIType GetAIType()
		{
			return m_type;
		}
		public virtual void Update(float dt)
		{
			if (m_paused) 
			{
				_Resume ();
			}
		}
		protected virtual void _Resume()
		{
			m_paused = false;
			_AddEventListeners ();
		}
		public virtual void Initialize(CNewAIParam param)
		{
			m_finished = false;
			m_paused = false;
		}
		public virtual void Start()
		{
			m_paused = false;
			_AddEventListeners ();
		}
		protected virtual void _AddEventListeners()
		{
		}
		public virtual void Stop()
		{
			_RemoveEventListeners ();
		}
		protected virtual void _RemoveEventListeners()
		{
		}
		public virtual void Pause()
		{
			m_paused = true;
			_RemoveEventListeners ();
		}

		public bool IsFinish()
		{
			return m_finished;
		}
		
	}
}
