/*
 * Drives the in-game state: entering resets the finish flag and initialises hang points, each
 * update ticks input, entities, camera and effects, and leaving tears down entities, map, role,
 * hang points and input.
 */
using UnityEngine;

public class GameStateInGame : BaseState
{
	public GameStateInGame()
	{

	}

	public override void OnEnter()
	{
		// Within this class only OnEnter writes the flag, so it stays false unless other code
		// changes it.
		m_IsFinish = false;
		HangPointManager.GetInstance().Init();
	}

	public override void OnUpdate(float deltaTime)
	{
        // Input is read before entities update, so entities see this frame's input; the camera
        // then follows entity positions.
        Tower.CPlayerInput.GetInstance ().Update ();
        Tower.CEntityManager.GetInstance ().Update (deltaTime);
        Tower.CGameCameraCtl.GetInstance().Update(deltaTime);

		Tower.Global.g_effectManager.Update(deltaTime);
	}

	public override void OnLeave()
	{
		// Entities are cleared before the map is unloaded.
		Tower.CEntityManager.GetInstance ().ClearAllEntity();
		Tower.CMap.GetInstance().UnLoad();
        Tower.CRole.GetInstance().DestoryMe();

        HangPointManager.GetInstance().Clear();

		Tower.CPlayerInput.GetInstance().Clear();
	}

	public override bool GetFinish()
	{
		return m_IsFinish;
	}
}
