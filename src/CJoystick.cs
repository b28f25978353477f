/*
 * Connects an on-screen ETCJoystick to the player role's movement through one lazily created
 * shared instance. Init loads a FakeJoystick image and then the real joystick prefab, wires the
 * joystick's move and touch callbacks, and subscribes to the role's mark events; Uninit undoes
 * this. A move start asks for an input-move activity through the global dispatcher, and each
 * accepted direction is sent as an InputMove_Event. A move end leaves that activity and sends a
 * zero direction. ShowJoystick keeps a show/hide counter that _RefreshJoystickState applies to
 * both UI objects.
 */
using GameLogic;
using UnityEngine;
using Tower;

public class CJoystick
{
	private ETCJoystick m_etcJoystick;
	private GameObject m_joystick;
	private GameObject m_fake;
	private static CJoystick m_instance;
	private bool m_isTouch;
	private Vector2 m_oldVector;
	/// <summary>
	/// True while the role carries the Move mark, as tracked from the mark events; it stops _Start
	/// from requesting movement.
	/// </summary>
	private bool m_mark;
	/// <summary>
	/// True between _Start and _End, so that removing the Move mark can resume the held direction.
	/// </summary>
	private bool m_moving;
	/// <summary>
	/// Last direction passed to _Doing, replayed when the Move mark is removed during a drag.
	/// </summary>
	private float m_tempX;
	private float m_tempY;
	/// <summary>
	/// Home anchored position shared by the fake and the real joystick; TouchUp snaps the joystick
	/// back to it.
	/// </summary>
	private Vector2 m_pos;
    /// <summary>
    /// Show/hide balance. It starts at 0, which means shown. Each ShowJoystick(true) adds one, each
    /// false subtracts one, and the joystick is enabled only while the value is zero or more.
    /// </summary>
    private int m_enabledMark;
    private bool m_moveJustStarted;

	public static CJoystick GetInstance ()
	{
		if (m_instance == null)
		{
			m_instance = new CJoystick();
		}

		return m_instance;
	}

	public void Init()
	{
		m_isTouch = false;
		m_moving = false;
		m_mark = false;
		m_tempX = 0f;
		m_tempY = 0f;
		if (m_joystick == null)
		{
			AddJoystick();
		}
		else
		{
			_RefreshJoystickState();
		}
        // Uninit removes these same two listeners with the same handlers and owner.
        Tower.CRole.GetInstance().GetEventDispatcher().AddEventListener(Tower.EEventID.AddMark_Event, _IsAddMoveMark, this);
		Tower.CRole.GetInstance().GetEventDispatcher().AddEventListener(Tower.EEventID.RemoveMark_Event, _IsRemoveMoveMark, this);
	}

    public void Uninit()
    {
        // Resets the counter so the next Init starts shown. The following lines use m_etcJoystick
        // and m_fake directly, so both must already be loaded.
        m_enabledMark = 0;
        _End();
        m_etcJoystick.enabled = false;
        m_etcJoystick.visible = false;
        m_isTouch = false;
        m_etcJoystick.OnUp(true);
        m_fake.SetActive(false);
        Tower.CRole.GetInstance().GetEventDispatcher().RemoveEventListener(Tower.EEventID.AddMark_Event, _IsAddMoveMark, this);
        Tower.CRole.GetInstance().GetEventDispatcher().RemoveEventListener(Tower.EEventID.RemoveMark_Event, _IsRemoveMoveMark, this);
    }

    /// <summary>
    /// Calls must balance: after false, false, true the counter is -1 and the joystick stays
    /// hidden. Before the prefab has loaded, only the counter changes, and AddJoystick applies it
    /// when loading finishes.
    /// </summary>
    public void ShowJoystick(bool flag)
    {
        if (flag)
        {
            m_enabledMark++;
        }
        else
        {
            m_enabledMark--;
        }
        if (m_joystick == null)
        {
            return;
        }
        _RefreshJoystickState();
    }

    /// <summary>
    /// Hiding ends any input move first so the role does not keep walking. In every case the stick
    /// is released and made invisible, and only the fake image's active state follows the counter.
    /// </summary>
    private void _RefreshJoystickState()
    {
        bool logicShow = m_enabledMark >= 0;
        if (!logicShow)
        {
            _End();
        }
        m_etcJoystick.enabled = logicShow;
        m_etcJoystick.visible = false;
        m_isTouch = false;
        m_etcJoystick.OnUp(true);
        m_fake.SetActive(logicShow);
    }

	void AddJoystick(){
        // The real joystick is requested inside the fake's callback, so m_fake is set before
        // m_joystick. The real joystick copies the fake's size, thumb size, position and sibling
        // slot.
        ResManager.Singleton.Request("FakeJoystick", (str) =>
        {
            GameObject go = GameObject.Find("[GlobalUI_Root]/GlobalCanavs");
            m_pos = new Vector2(160, 160);
            m_fake = ResManager.Singleton.GetLoadedObj(str) as GameObject;
            m_fake.transform.SetParent(go.transform, false);
            m_fake.GetComponent<RectTransform>().sizeDelta = new Vector2(156, 156);
            m_fake.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);
            m_fake.GetComponent<RectTransform>().anchoredPosition = m_pos;
            m_fake.transform.SetSiblingIndex(3);
            ResManager.Singleton.Request("New Joystick", (str2) =>
            {
                m_joystick = ResManager.Singleton.GetLoadedObj(str2) as GameObject;
				m_joystick.transform.SetParent(GameObject.Find("[GlobalUI_Root]/GlobalCanavs").transform, false);
				m_joystick.transform.SetSiblingIndex(3);

                m_etcJoystick = m_joystick.GetComponent<ETCJoystick>();
				m_etcJoystick.isOnDrag = false;

                m_joystick.GetComponent<RectTransform>().sizeDelta = new Vector2(156, 156);
                m_etcJoystick.thumb.sizeDelta = new Vector2(70, 70);

                m_etcJoystick.onMove.AddListener(OnMove);
                m_etcJoystick.onMoveEnd.AddListener(MoveEnd);
                m_etcJoystick.onMoveStart.AddListener(MoveStart);
                m_etcJoystick.onTouchStart.AddListener(TouchStart);
                m_etcJoystick.onTouchUp.AddListener(TouchUp);


                m_joystick.GetComponent<RectTransform>().anchoredPosition = m_pos;
                // Applies any ShowJoystick calls made while the prefabs were loading.
                _RefreshJoystickState();
            }, true);
        }, true);
	}

	private void OnMove (Vector2 v)
	{
        // A move callback with no mouse button or touch held is treated as a stale drag and
        // releases the stick.
        if (!Input.GetMouseButton(0) && Input.touchCount == 0)
        {
            m_etcJoystick.OnUp(true);
            return;
        }
        if (m_moveJustStarted)
        {
            m_moveJustStarted = false;
        }
		if (v.Equals (Vector2.zero))
		{
		}
		else
		{
			// A direction is resent only if it turns more than 10 degrees from the last one sent.
			// It is also resent whenever the role's first activity is not an input move, which
			// restarts that activity. Example: last (1,0) and new (0.98,0.17) differ by about 9.8
			// degrees, so the new one is dropped.
			float intervalAngle = Vector2.Angle (v, m_oldVector);
            if (intervalAngle > 10 || !(CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CInputMoveActivity))
			{
				m_oldVector = v;
				_Doing (m_oldVector.x, m_oldVector.y);
			}
		}
	}

	private void MoveStart ()
	{
		// Cleared so that no direction from the previous drag is compared against.
		m_oldVector = Vector2.zero;
		_Start ();
		m_isTouch = true;
        m_moveJustStarted = true;
	}

	private void MoveEnd ()
	{
		_End ();
        
	}

	private void TouchStart ()
	{
		m_isTouch = true;
	}

	private void TouchUp ()
	{
		// Releases the stick, shows the fake image again and returns the joystick to its home
		// position for the next touch.
		m_etcJoystick.OnUp(false);
		m_isTouch = false;
		m_fake.SetActive(true);
        m_joystick.GetComponent<RectTransform>().anchoredPosition = m_pos;
	}

	public bool GetIsTouch ()
	{
		return m_isTouch;
	}

	void _IsAddMoveMark (IParam obj)
	{
		Tower.StaticParam.CAddRemoveMarkEventParam _param = obj as Tower.StaticParam.CAddRemoveMarkEventParam;
		CEntity _entity = _param.m_entity;
		Tower.EMark _mark = _param.m_mark;
		if (_entity.Equals (Tower.CRole.GetInstance ()) && _mark == Tower.EMark.Move)
		{
			m_mark = true;
		}
	}

	/// <summary>
	/// If the role loses the Move mark while the stick is still held, movement restarts with the
	/// last direction stored by _Doing.
	/// </summary>
	void _IsRemoveMoveMark (IParam obj)
	{
		Tower.StaticParam.CAddRemoveMarkEventParam _param = obj as Tower.StaticParam.CAddRemoveMarkEventParam;
		CEntity _entity = _param.m_entity;
		Tower.EMark _mark = _param.m_mark;
		if (_entity.Equals (Tower.CRole.GetInstance ()) && _mark == Tower.EMark.Move)
		{
			m_mark = false;
			if (m_moving)
			{
				_Start ();
				_Doing (m_tempX, m_tempY);
			}
		}
	}

	/// <summary>
	/// Stores the direction for replay and requests an input-move activity if one is not already
	/// first. It then always broadcasts the direction, mapping joystick y to world z. Both
	/// dispatched param objects are shared statics that each call overwrites.
	/// </summary>
	void _Doing (float x, float y)
	{
		m_tempX = x;
		m_tempY = y;
		if (!(Tower.CRole.GetInstance ().GetActivityMgr ().GetFirstActivity () is Tower.CInputMoveActivity))
		{
			Tower.CAIMoveParam _param = Tower.LuaParam.RoleMoveParam;
			_param.evtId = Tower.EEventID.InputMoveEvent;
			_param.stopMoveWhenEnd = false;
			_param.moveType = (int)Tower.EMoveType.MT_Joystick;
			Tower.Global.g_eventDispatcher.DispatchEvent (Tower.EEventID.InputMoveEvent, _param);
		}

		Tower.StaticParam.DirectionChangeParam.m_direction = new Vector3 (x, 0f, y);
		Tower.Global.g_eventDispatcher.DispatchEvent (Tower.EEventID.InputMove_Event, Tower.StaticParam.DirectionChangeParam);
	}

	void _Start ()
	{
		m_moving = true;
		// Movement is requested only when the role has no Move mark, m_mark is false and no
		// activity commands are queued. m_moving is set even when the request is skipped, so a
		// later mark removal can still start movement.
		if (Tower.CRole.GetInstance ().GetMarkMgr ().IsNoMark (Tower.EMark.Move) && !m_mark && Tower.CRole.GetInstance ().GetActivityCmdMgr ().IsEmpty ())
		{
			Tower.CAIMoveParam _param = Tower.LuaParam.RoleMoveParam;
			_param.evtId = Tower.EEventID.InputMoveEvent;
			_param.stopMoveWhenEnd = false;
			_param.moveType = (int)Tower.EMoveType.MT_Joystick;
			Tower.Global.g_eventDispatcher.DispatchEvent (Tower.EEventID.InputMoveEvent, _param);
		}
	}

	void _End ()
	{
		// Only an input-move activity at the front is left. The zero direction and the m_oldVector
		// reset happen only in that case, while m_moving is always cleared.
		Tower.CActivity _activity = Tower.CRole.GetInstance ().GetActivityMgr ().GetFirstActivity ();
		if (_activity != null && _activity is Tower.CInputMoveActivity)
		{
			_activity.LeaveActivity ();
			Tower.StaticParam.DirectionChangeParam.m_direction = new Vector3 (0f, 0f, 0f);
			Tower.Global.g_eventDispatcher.DispatchEvent (Tower.EEventID.InputMove_Event, Tower.StaticParam.DirectionChangeParam);
			m_oldVector.Set (0f, 0f);
		}
		m_moving = false;
	}
		
}
