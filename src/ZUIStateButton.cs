/*
 * Button that holds numbered states, each with an optional sprite and callback. SetState switches
 * the current state and puts its sprite on the target graphic when that is an Image. It also
 * invokes the state's callback right away, and each later click invokes it again. Ids not
 * registered are ignored by SetState and by clicks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZUIStateButton : ZUIButton
{
    public class ButtonState
    {
        public int id;
        public Sprite sprite;
        public Action callBack;
    }

    Dictionary<int, ButtonState> stateMap = new Dictionary<int, ButtonState>();
    /// <summary>
    /// Stays 0 until SetState succeeds, so a state registered with id 0 answers clicks from the
    /// start.
    /// </summary>
    public int CurrentState { get; private set; }

    protected override void Awake()
    {
        base.Awake();

        onClick.AddListener(onClicked);
    }

    private void onClicked()
    {
        if (null == stateMap)
        {
            return;
        }
        if(!stateMap.ContainsKey(CurrentState))
        {
            return;
        }
        stateMap[CurrentState].callBack?.Invoke();
    }

    public void AddState(int stateId, Action callBack, Sprite sp = null)
    {
        if (null == stateMap)
        {
            return;
        }
        // An id already registered is left unchanged; call RemoveState first to replace it.
        if (stateMap.ContainsKey(stateId))
        {
            return;
        }
        ButtonState st = new ButtonState();
        st.callBack = callBack;
        st.sprite = sp;
        stateMap.Add(stateId, st);
    }

    public void RemoveState(int stateId)
    {
        if (null == stateMap)
        {
            return;
        }
        if (stateMap.ContainsKey(stateId))
        {
            stateMap.Remove(stateId);
        }
    }

    public void ClearState()
    {
        if (null == stateMap)
        {
            return;
        }
        stateMap.Clear();
    }

    public void SetState(int stateId)
    {
        if (null == stateMap)
        {
            return;
        }
        if (!stateMap.ContainsKey(stateId))
        {
            return;
        }
        CurrentState = stateId;
        ButtonState state=stateMap[stateId];
        Image img = targetGraphic as Image;
        if (img != null)
        {
            // A state added without a sprite clears the Image's sprite.
            img.sprite = state.sprite;
        }
        if(state.callBack!=null)
        {
            state.callBack();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        stateMap.Clear();
    }
}
