/*
 * Base class for reacting to the ZUITableTitle on the same object. Awake subscribes OnSelected and
 * OnUnselected to the title's actions, and subclasses override those two methods.
 */
using UnityEngine;

[RequireComponent(typeof(ZUITableTitle))]
public class ZUITableTitleExtend : MonoBehaviour
{
    public ZUITableTitle Owner { get; private set; }

    protected virtual void Awake()
    {
        ZUITableTitle owner = GetComponent<ZUITableTitle>();
        if (owner != null)
        {
            owner.OnSelect += OnSelected;
            owner.OnUnselect += OnUnselected;
            Owner = owner;
        }
    }

    protected void Start()
    {
    }

    public virtual void OnSelected()
    {
    }

    public virtual void OnUnselected()
    {
    }

    protected virtual void OnDestroy()
    {
        Owner = null;
    }
}
