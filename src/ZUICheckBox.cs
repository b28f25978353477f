using System;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// CheckBox can change the active state of a object on OnPointerClick, you can
/// use it as Shows and Hides object. E.g. CheckBox + Toggle = Checkbox
/// </summary>

[DisallowMultipleComponent]
public class ZUICheckBox : MonoBehaviour, IPointerClickHandler {
    [SerializeField, ExecuteInEditMode, SetProperty("isOn")]
    private bool isValueOn = false;

    public Graphic Target;
    public bool isOn
    {
        // With a Target, the reported state is the target's active flag, not the stored field.
        get { return Target != null ? Target.gameObject.activeSelf : isValueOn; }
        set
        {
            isValueOn = value;
            if (Target != null)
                Target.gameObject.SetActive(value);
            bool allow = true;
            if (Group != null) {
                // The group may undo this change by setting isOn again. A false result suppresses
                // both change events for the rejected value.
                allow = Group.NotifyBoxChange (this);
                if(Group.OnValueChanged!=null && allow)
                    Group.OnValueChanged (this , value);
            }
            if (OnValueChanged != null && allow)
                OnValueChanged (value);
        }
    }
	public ZUICheckBoxGroup Group = null;

	public Action<bool> OnValueChanged;

	void Awake(){
		if(Group!=null)
			Group.AddCheckBox (this);
	}
	void Start () {
	
	}
		

	public void OnPointerClick(PointerEventData eventData) {
		// Goes through the setter, so group limits apply to clicks like any other change.
		isOn = !isOn;
        UISoundPlayOption.PlaySound(this.gameObject, "snd_ui_click");  
    }
}
