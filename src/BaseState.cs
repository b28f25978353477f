/*
 * Base for states with virtual enter, fixed-update, update, late-update and leave hooks that do
 * nothing by default; subclasses set m_IsFinish, which GetFinish reports.
 */
using UnityEngine;

/// <summary>
/// 到达状态后的行为处理
/// </summary>
public class BaseState
{
	protected bool m_IsFinish;

	public BaseState()
	{
	}

	public virtual void OnEnter()
	{
		
	}

	public virtual void OnFixedUpdate(float fixedDeltaTime)
	{

	}

	public virtual void OnUpdate(float deltaTime)
	{

	}

	public virtual void OnLateUpdate()
	{
		
	}

	public virtual void OnLeave()
	{
		
	}

	public virtual bool GetFinish()
	{
		return m_IsFinish;
	}
}
