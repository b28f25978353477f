/*
 * Static UI helpers: a temporary render texture, and three queries that raycast through every
 * EventSystem raycaster at the current mouse position. Each query gives a negative or empty result
 * when there is no current EventSystem.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UGUIExtend
{
    public static RenderTexture CreateRenderTexture(int RenderTextureSizeX, int RenderTextureSizeY)
    {
        // The texture comes from Unity's temporary pool, so it is handed back with
        // RenderTexture.ReleaseTemporary rather than destroyed.
        RenderTexture renderTexture = RenderTexture.GetTemporary(RenderTextureSizeX, RenderTextureSizeY, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
        return renderTexture;
    }

    public static bool IsPointerOverUIObject()
    {
        if (EventSystem.current == null)
        {
            return false;
        }
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        // True when any raycaster hits something under the pointer, including physics raycasters
        // if the scene has them.
        return results.Count > 0;
    }

    public static bool IsPointerOverUIRocker()
    {
        if (EventSystem.current == null)
        {
            return false;
        }
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count <= 0)
        {
            return false;
        }
        // Only the topmost hit is checked. The pointer counts as over UI unless that hit is one of
        // the named joystick objects.
        string name = results[0].gameObject.name;
        if (name.Equals("Thumb") || name.Equals("FakeJoystick") || name.Equals("FakeJoystick2"))
        {
            return false;
        }
        return true;
    }

    public static RaycastResult PointerUIObject()
    {
        // A default RaycastResult, whose gameObject is null, stands for no hit.
        RaycastResult res = new RaycastResult();

        if (EventSystem.current == null)
        {
            return res;
        }
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            res = results[0];
        }
        return res;
    }
}
