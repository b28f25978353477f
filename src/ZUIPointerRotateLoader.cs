/*
 * Handles the pointer like ZUIPointerRotate, but turns the object returned by
 * RotateTarget.GetMode(), looked up every frame. It applies each frame's delta with
 * Transform.Rotate instead of setting an accumulated Euler angle. While GetMode() returns null
 * nothing turns, but the pointer position is still tracked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZUIPointerRotateLoader : MonoBehaviour, IPointerExitHandler, IPointerDownHandler, IPointerEnterHandler
{
    public ResourceLoader RotateTarget;

    public enum RotateType
    {
        YAxle = 0,
    }
    public RotateType Type = RotateType.YAxle;

    //需要把small和big对象取消raycast,否则无法针对loader对象响应
    public bool OnlyWhenMouseOn = false;

    public float Sensitivity = 50;

    bool isMouseIn = false, isMouseDown = false, isRotating = false;

    Vector3 lastMousePos;
    bool orgSet = false;
    Vector3 orgRotate;

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (RotateTarget == null)
        {
            return;
        }

        if (!OnlyWhenMouseOn)
            return;

        isMouseIn = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if(RotateTarget==null)
        {
            return;
        }

        isMouseDown = true;

        // The mouse takes priority over touch when recording the start position.
        if (Input.GetMouseButton(0))
        {
            lastMousePos = Input.mousePosition;
        }
        else
        if (Input.touchCount > 0)
        {
            lastMousePos = Input.GetTouch(0).position;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!OnlyWhenMouseOn)
            return;

        isMouseIn = false;
    }

    void Update()
    {
        if(RotateTarget == null)
        {
            return;
        }

        // Releasing the mouse or ending the first touch ends a drag that began with pointer-down;
        // the hover state is kept.
        if (Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
        }
        else if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                isMouseDown = false;
            }
        }

        // With no button held and no touch, rotation stops so that the next drag starts from the
        // current pointer.
        if (!Input.GetMouseButton(0) && Input.touchCount <= 0)
        {
            isRotating = false;
            return;
        }

        if (!isMouseIn && !isMouseDown)
        {
            isRotating = false;
        }

        // Rotation runs only while hovered (when OnlyWhenMouseOn is set) or after a pointer-down
        // on this object.
        if (isMouseIn || isMouseDown)
        {
            if (RotateTarget != null)
            {
                Vector3 nowMousePos = Vector3.zero;
                if (Input.GetMouseButton(0))
                {
                    nowMousePos = Input.mousePosition;
                }
                else
                {
                    nowMousePos = Input.GetTouch(0).position;
                }

                // The first frame of a rotation starts from the current pointer.
                if (!isRotating)
                {
                    lastMousePos = nowMousePos;
                    isRotating = true;
                }

                switch (Type)
                {
                    case RotateType.YAxle:
                        {
                            if(RotateTarget.GetMode()!=null)
                            {
                                // Rotates in the object's local space; with Sensitivity 50, moving
                                // the pointer 20 pixels left turns it +10 degrees.
                                RotateTarget.GetMode().transform.Rotate(0, (lastMousePos.x - nowMousePos.x) * Sensitivity / 100, 0);
                            }
                        }
                        break;
                }

                lastMousePos = nowMousePos;
            }
        }     
    }

    void OnDestroy()
    {
        RotateTarget = null;
    }
}
