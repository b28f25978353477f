/*
 * Acts as one tab header of a ZUITable. Each pointer event can select it or unselect the previous
 * title, depending on SelectType and UnSelectType. Select records this title as the owner's
 * CurrentTitle and keeps the prior one in LastTitle. UnSelectLast then unselects that prior title,
 * and it is that UnSelect which sets the table's index, updates the panels and fires the callback.
 * Extend components subscribe to OnSelect and OnUnselect to change visuals.
 */
#region

using System;
using UnityEngine;
using UnityEngine.EventSystems;

#endregion

[ExecuteInEditMode]
/// <summary>
/// 该脚本为UIToggle做管理，以便实现多个Toggle之间的关联
/// </summary>
public class ZUITableTitle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler,
    IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// If this is not set in the inspector, Awake looks it up in the parents. ZUITable.Awake and
    /// AddTitle also set it.
    /// </summary>
    public ZUITable Owner;

    public Action OnSelect;

    public Action OnUnselect;

    /// <summary>
    /// With the defaults, pressing selects this title and releasing unselects the previous one.
    /// </summary>
    public ButtonTrigger SelectType = ButtonTrigger.PointerDown;

    public ButtonTrigger UnSelectType = ButtonTrigger.PointerUp;

    private bool mSelectAble = true;

    public bool SelectAble
    {
        get { return mSelectAble; }
        set { mSelectAble = value; }
    }

    private void Awake()
    {
        if (Owner == null)
        {
            Owner = GetComponentInParent<ZUITable>();
        }
    }

    private void Start()
    {
    }

    #region IPointer interface

    public void OnPointerClick(PointerEventData eventData)
    {
        // Mouse pointers have negative IDs and the first touch has ID 0, so later simultaneous
        // touches are ignored.
        if (!mSelectAble || eventData.pointerId > 0)
        {
            return;
        }

        // If both trigger types are the same, one event selects this title and then unselects the
        // previous one.
        if (SelectType == ButtonTrigger.PointerClick)
        {
            onSelect();
        }

        if (UnSelectType == ButtonTrigger.PointerClick)
        {
            onUnselect();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!mSelectAble || eventData.pointerId > 0)
        {
            return;
        }

        if (SelectType == ButtonTrigger.PointerEnter)
        {
            onSelect();
        }

        if (UnSelectType == ButtonTrigger.PointerEnter)
        {
            onUnselect();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!mSelectAble || eventData.pointerId > 0)
        {
            return;
        }

        if (SelectType == ButtonTrigger.PointerExit)
        {
            onSelect();
        }

        if (UnSelectType == ButtonTrigger.PointerExit)
        {
            onUnselect();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!mSelectAble || eventData.pointerId > 0)
        {
            return;
        }

        if (SelectType == ButtonTrigger.PointerDown)
        {
            onSelect();
        }

        if (UnSelectType == ButtonTrigger.PointerDown)
        {
            onUnselect();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!mSelectAble || eventData.pointerId > 0)
        {
            return;
        }

        if (SelectType == ButtonTrigger.PointerUp)
        {
            onSelect();
        }

        if (UnSelectType == ButtonTrigger.PointerUp)
        {
            onUnselect();
        }
    }

    #endregion IPointer interface

    private void onSelect()
    {
        Select();
    }

    /// <summary>
    /// Unselects the previous title, then plays the click sound.
    /// </summary>
    private void onUnselect()
    {
        UnSelectLast();

        UISoundPlayOption.PlaySound(gameObject, "snd_ui_click");
    }

    public virtual void Select()
    {
        if (Owner == null)
        {
            return;
        }

        // True only when the owner has no current title, as at start or after
        // SetCurrentIndexForce.
        bool wasSet = Owner.CurrentTitle == null;

        // Captures the title that was current before this press, and keeps it until UnSelectLast
        // uses it.
        if (Owner.LastTitle == null)
        {
            Owner.LastTitle = Owner.CurrentTitle;
        }

        Owner.CurrentTitle = this;
        if (OnSelect != null)
        {
            OnSelect();
        }

        // With no previous title to unselect, the index, panel and callback update happens here.
        // Skipped during SetViewByIndex.
        if (!Owner.lockView && wasSet)
        {
            Owner.SetCurrentTitle(this);
            Owner.SetViewOfPanel();
            if (Owner.ChangeIndexCallback != null)
            {
                Owner.ChangeIndexCallback(Owner.CurrentIndex);
            }
        }
    }

    public virtual void UnSelect()
    {
        if (Owner == null)
        {
            return;
        }

        if (OnUnselect != null)
        {
            OnUnselect();
        }

        // During SetViewByIndex, only the OnUnselect action runs.
        if (Owner.lockView)
        {
            return;
        }

        // Moves the index to the owner's current title, not to this one. Unselecting the previous
        // tab is what commits the new one.
        if (Owner.CurrentTitle != null)
        {
            Owner.SetCurrentTitle(Owner.CurrentTitle);
        }
        Owner.SetViewOfPanel();
        if (Owner.ChangeIndexCallback != null)
        {
            Owner.ChangeIndexCallback(Owner.CurrentIndex);
        }
    }

    protected virtual void UnSelectLast()
    {
        if (Owner == null)
        {
            return;
        }

        // Pressing the already-current title again unselects nothing.
        if (Owner.LastTitle != null && Owner.LastTitle != Owner.CurrentTitle)
        {
            Owner.LastTitle.UnSelect();
        }

        // From here on, the next Select keeps this title as the one to unselect.
        Owner.LastTitle = Owner.CurrentTitle;
    }

    protected virtual void OnDestroy()
    {
        Owner = null;
        OnSelect = null;
        OnUnselect = null;
    }
}
