/*
 * In Start, adds a ZUIPointerRotate to PointerObj and copies this component's target, type,
 * OnlyWhenMouseOn and Sensitivity into it, so pointer input on that object turns RotateTarget.
 * Later assignments to RotateTarget create the component if needed and forward only the new
 * target.
 */
using UnityEngine;

public class ZUIPointerRotateTransfer : MonoBehaviour
{
    [SerializeField, SetProperty("RotateTarget")]
    GameObject rotateTarget;
    public GameObject RotateTarget
    {
        get
        {
            return rotateTarget;
        }
        set
        {
            // Assigning the same target again does nothing.
            if (rotateTarget == value)
                return;

            rotateTarget = value;
            initPointer();
            pointer.RotateTarget = rotateTarget;
        }
    }

    public GameObject PointerObj;    
    public ZUIPointerRotate.RotateType Type = ZUIPointerRotate.RotateType.YAxle;

    //需要把small和big对象取消raycast,否则无法针对loader对象响应
    public bool OnlyWhenMouseOn = false;

    public float Sensitivity = 50;

    ZUIPointerRotate pointer;

    void Start()
    {
        initPointer();
    }

    void initPointer()
    {
        if(pointer==null)
        {
            pointer = PointerObj.AddComponent<ZUIPointerRotate>();
            pointer.RotateTarget = RotateTarget;
            pointer.Type = Type;
            pointer.OnlyWhenMouseOn = this.OnlyWhenMouseOn;
            pointer.Sensitivity = this.Sensitivity;
        }
    }
}
