/*
 * Billboard component that turns its object every frame to match the camera's facing, using a
 * chosen camera-relative axis as up.
 */
using UnityEngine;

public class CameraFacing : MonoBehaviour
{

    private Camera referenceCamera;
    public bool reverseFace = false;
    public enum Axis { up, down, left, right, forward, back };
    public Axis axis = Axis.up;

    public Vector3 GetAxis(Axis refAxis)
    {
        switch (refAxis)
        {
            case Axis.down:
                return Vector3.down;
            case Axis.forward:
                return Vector3.forward;
            case Axis.back:
                return Vector3.back;
            case Axis.left:
                return Vector3.left;
            case Axis.right:
                return Vector3.right;
        }
        // Axis.up, and any value not listed above, falls through to up.
        return Vector3.up;
    }
    void Awake()
    {
        if (!referenceCamera)
            referenceCamera = Camera.main;
    }

    void Update()
    {
        // Builds a point one unit away along the camera's back direction, or its forward when
        // reverseFace is set. LookAt then points the object's forward parallel to the camera's
        // view axis, toward the viewer by default.
        Vector3 targetPos = transform.position + referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back);
        Vector3 targetOrientation = referenceCamera.transform.rotation * GetAxis(axis);
        transform.LookAt(targetPos, targetOrientation);
    }
}
