/*
 * Rotates RotateTarget around its Y axis while the primary mouse button or first touch is dragged
 * horizontally. A drag starts with a pointer-down on this object or, with OnlyWhenMouseOn, while
 * the pointer is over it and a button or touch is held. It ends when the button is released or the
 * touch ends. Each frame, the horizontal pointer movement scaled by Sensitivity/100 is added to
 * the stored Euler Y angle.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZUIPointerRotate : MonoBehaviour, IPointerExitHandler, IPointerDownHandler, IPointerEnterHandler
{
    public GameObject RotateTarget;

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
    /// <summary>
    /// The Euler angles are kept across frames and applied whole, so the Y angle accumulates here
    /// instead of being read back from the rotation.
    /// </summary>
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

        orgRotate = RotateTarget.transform.localRotation.eulerAngles;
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

        // With no button held and no touch, rotation stops so that the next drag starts fresh.
        if (!Input.GetMouseButton(0) && Input.touchCount <= 0)
        {
            isRotating = false;
            return;
        }

        if (!isMouseIn && !isMouseDown)
        {
            isRotating = false;
        }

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

                // The first frame of a rotation starts from the current pointer and angles.
                if (!isRotating)
                {
                    lastMousePos = nowMousePos;
                    orgRotate = RotateTarget.transform.localRotation.eulerAngles;
                    isRotating = true;
                }

                switch (Type)
                {
                    case RotateType.YAxle:
                        {
                            // With Sensitivity 50, moving the pointer 20 pixels right lowers the Y
                            // angle by 10 degrees.
                            orgRotate.y += ((lastMousePos.x - nowMousePos.x) * Sensitivity / 100);
                            RotateTarget.transform.localRotation = Quaternion.Euler(orgRotate);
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
