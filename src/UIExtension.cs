/*
 * Static helpers for Unity UI objects. They swap a Graphic's material for gray, blur or
 * default-sprite shaders. They make spaces keep their width in Text by wrapping them in
 * transparent rich-text tags, and set text with colour, format arguments or a language-table
 * lookup. They also resize a Text to its preferred size, re-send a click to raycast hits past the
 * pressed object, and forward listener and key/value message calls to ZUIEventListener and an
 * OralMessage component added on demand. The only shared state is the static list that
 * PenetrateEvent fills and clears within a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Text.RegularExpressions;
using Data.Beans;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Config = ConfigBean;

public static class UIExtension
{
    
    /// <summary>ui灰度着色器</summary>
    public static Shader GetUIGrayShader(bool differETC = true)
    {
        // The flag picks between two shader names. Shader.Find returns null when the named shader
        // is not loaded or included in the build.
        return differETC ? Shader.Find("Tower/UI/ETC-Gray") : Shader.Find("Tower/UI/Gray");
    }

    /// <summary> ui高斯模糊着色器  </summary>
    public static Shader GetUIBlurShader(bool differETC = true)
    {
        return Shader.Find("Tower/UI/Blur");
    }

    public static void SetGray(this Graphic gra,bool value)
    {
        // Passing false leaves mtrl null, so the Graphic goes back to its default material.
        // Passing true creates a new Material instance on every call.
        Material mtrl = null;
        if (value)
            mtrl = new Material(UIExtension.GetUIGrayShader(true));
        gra.material = mtrl;
    }    

    public static void SetBlur(this Graphic gra, bool value)
    {
        Material mtrl = null;
        if (value)
            mtrl = new Material(UIExtension.GetUIBlurShader(true));
        gra.material = mtrl;
    }

    public static void RecieveMask(this Graphic gra, bool value)
    {
        // The logic is inverted compared with SetGray and SetBlur: false assigns a Sprites/Default
        // material, and true clears the material back to the Graphic's default.
        Material mtrl = null;
        if (!value)
            mtrl = new Material(Shader.Find("Sprites/Default"));
        gra.material = mtrl;
    }

    public static T GetOrAddComponent<T>(this GameObject go) where T:Component 
    {
        if (go == null)
            return null;

        T ret = go.GetComponent<T>();
        if (ret == null)
            ret = go.AddComponent<T>();
        return ret;
    }

    /// <summary>
    /// The lazy .*? in each pattern stops at the first '&gt;', so one match covers exactly one
    /// opening or closing tag.
    /// </summary>
    const string richTextTagReg = @"<b>|</b>|<i>|</i>|<size=.*?>|</size>|<color=.*?>|</color>|<material=.*?>|</material>";
    /// <summary> 获取替换space为xx  </summary>
    public static string GetSpaceFixStr(string str,bool supportRichText)
    {
        // Each space becomes the string "..", coloured #00000000, which is fully transparent in
        // RGBA hex. The dots take up visible width but draw nothing. With rich text on, only the
        // text between tags is changed and the tags are copied unchanged. Example: "a <b>b c</b>"
        // matches "<b>" at index 2 and "</b>" at index 8. The pieces "a " and "b c" are rewritten,
        // and the empty tail after index 12 is appended.
        if (supportRichText)
        {
            int index = 0;
            string ret = string.Empty;
            string temp = string.Empty;
            MatchCollection matchs = Regex.Matches(str, richTextTagReg, RegexOptions.IgnoreCase);
            if (matchs.Count <= 0)
                return str.Replace(" ", "<color=#00000000>..</color>");

            for (int i = 0, length = matchs.Count; i < length; i++)
            {
                temp = str.Substring(index, matchs[i].Index - index);
                ret += temp.Replace(" ", "<color=#00000000>..</color>");
                ret += matchs[i].Value;
                // index always points just past the last copied tag, so the next Substring starts
                // at the text that follows it.
                index = matchs[i].Index + matchs[i].Length;
            }
            ret += str.Substring(index, str.Length - index);
            return ret;
        }
        else
            return str.Replace(" ", "<color=#00000000>..</color>");

    }

    /// <summary> 设置带修复空格真实占位的文本  </summary>
    public static void SetSpaceFixText(this Text txt,string str)
    {
        if (txt == null)
            return;
        txt.text = GetSpaceFixStr(str, txt.supportRichText);
    }

    /// <summary> 设置带修复空格真实占位的文本  </summary>
    public static void SetSpaceFixText(this InputField txt, string str)
    {
        if (txt == null || txt.textComponent == null)
            return;
        // The rich-text setting is read from the InputField's text component, because that
        // component renders the string.
        txt.text = GetSpaceFixStr(str, txt.textComponent.supportRichText);
    }



    /// <summary> 设置文本为指定颜色  </summary>
    public static Text SetText(this Text txt,string str,Color color)
    {
        if (txt == null)
            return txt;
        // ToHtmlStringRGBA returns eight hex digits without '#', so the '#' is added here and the
        // whole tag is wrapped in quotes.
        txt.text = "<color=\"#" + ColorUtility.ToHtmlStringRGBA(color) + "\">" + str + "</color>";
        return txt;
    }

    /// <summary> 设置文本为指定颜色  </summary>
    public static Text SetText(this Text txt, string str, string color)
    {
        if (txt == null)
            return txt;
        // color must be a hex string without the leading '#', because the '#' is added here.
        txt.text = "<color=\"#"+ color + "\">"+ str + "</color>";
        return txt;
    }

    /// <summary> 设置文本直接赋值类似string.Format  </summary>
    public static Text SetText(this Text txt, string str,params object[] param)
    {
        if (txt == null)
            return txt;
        txt.text = string.Format(str,param);
        return txt;
    }

    /// <summary> 设置多语言文本字符串  </summary>
    public static Text SetText(this Text txt, int languageId ,string defaultStr,params object[] param)
    {
        if (txt == null)
            return txt;
        string finalStr = defaultStr;
        // The language table is looked up by id. If no entry exists, defaultStr is used. Either
        // string then goes through string.Format, so its placeholders must match param.
        t_languageBean languageBean = Config.getBean<t_languageBean, int>(languageId);
        if (languageBean != null)
            finalStr = languageBean.t_content;

        txt.text = string.Format(finalStr,param);
        return txt;
    }
    

    /// <summary> 将文本的长宽缩放为显示的长宽  </summary>
    public static Text FixWithContentText(this Text txt,bool doWidth = true,bool doHeight = true,float space = 0)
    {
        if (txt == null)
            return txt;
        // Each axis moves sizeDelta by the gap between the current rect size and the preferred
        // size, then adds space. Example: width 200, preferred width 150, sizeDelta.x 200 and
        // space 10 give 200 - 50 + 10 = 160. The y pass reuses the vector after x has been
        // written, so the width change is kept.
        Vector2 addtiveSizeDelta = txt.rectTransform.sizeDelta;
        if (doWidth)
        {
            addtiveSizeDelta.x = addtiveSizeDelta.x - (txt.rectTransform.rect.width - LayoutUtility.GetPreferredWidth(txt.rectTransform)) +space;
            txt.rectTransform.sizeDelta = addtiveSizeDelta;
        }
        if (doHeight)
        {
            addtiveSizeDelta.y = addtiveSizeDelta.y - (txt.rectTransform.rect.height - LayoutUtility.GetPreferredHeight(txt.rectTransform)) + space;
            txt.rectTransform.sizeDelta = addtiveSizeDelta;
        }
        return txt;
    }

    /// <summary>
    /// Holds the objects already sent the event during the current PenetrateEvent call, so one
    /// object is not triggered twice. It is emptied at the end of each call.
    /// </summary>
    static List<GameObject> penetrateDodingList = new List<GameObject>();

    //健壮性封装事件穿透功能，可选用事件穿透条件筛选方法
    public static void PenetrateEvent<T>(this Component from, PointerEventData evtData = null, Predicate<GameObject> condition = null) where T : UnityEngine.EventSystems.IEventSystemHandler
    {
        if (EventSystem.current == null || from == null) return;

        // With no event data given, a synthetic event is built at the component's transform
        // position, with the component's object as the pressed object.
        if (evtData == null)
        {
            evtData = new PointerEventData(EventSystem.current);
            evtData.position = from.transform.position;
            evtData.pointerPress = from.gameObject;
        }

        // A fresh PointerEventData carries only the position into RaycastAll. The caller's evtData
        // is kept for the events that are dispatched.
        PointerEventData ped = new PointerEventData(EventSystem.current);
        ped.position = evtData.position;
        List<RaycastResult> hit = new List<RaycastResult>();
        EventSystem.current.RaycastAll(ped, hit);
        RaycastResult origin = default(RaycastResult);

        // For a click, the origin is the hit on the pressed object, or on this component's object
        // when nothing is pressed. For any other T, origin stays default and the method returns at
        // the next check.
        if (typeof(T) == typeof(IPointerClickHandler))
        {
            origin = hit.Find((ray) =>
             {
                 if (evtData.pointerPress == null)
                     return ray.gameObject == from.gameObject;

                 return ray.gameObject == evtData.pointerPress;
             }
            );
        }
        else if (typeof(T) == typeof(IPointerDownHandler))
        {
        }

        if (origin.gameObject == null) return;

        for (int i = 0; i < hit.Count; i++)
        {
            RaycastResult upper = hit[i];
            // Only hits with a larger raycast index than the origin, and a different object from
            // the origin, can receive the event. The optional condition can filter them further.
            if (upper.index > origin.index && upper.gameObject != origin.gameObject)
            {
                if (condition == null || condition(upper.gameObject))
                {
                    if (penetrateDodingList.Contains(upper.gameObject))
                        continue;
                    penetrateDodingList.Add(upper.gameObject);
                    if (typeof(T) == typeof(IPointerClickHandler))
                    {
                        // ExecuteEvents.Execute sends the event only to a handler on
                        // upper.gameObject itself, not to its parents.
                        ExecuteEvents.Execute<IPointerClickHandler>(upper.gameObject, evtData, ExecuteEvents.pointerClickHandler);
                    }
                    else if (typeof(T) == typeof(IPointerDownHandler))
                    {
                    }
                }
            }
        }

        penetrateDodingList.Clear();
    }

    /// <summary> 事件监听类一些封装的扩展方法  </summary>
    public static void OverWriteEventListener(this GameObject obj, ZUIEventType evtType, Action<GameObject, PointerEventData> callback)
    {
        ZUIEventListener.OverWriteCallBack(obj, callback, evtType);
    }

    public static void AddEventListener(this GameObject obj, ZUIEventType evtType, Action<GameObject, PointerEventData> callback)
    {
        ZUIEventListener.AddCallback(obj, callback, evtType);
    }

    public static void RemoveEventListener(this GameObject obj, ZUIEventType evtType, Action<GameObject, PointerEventData> callback)
    {
        ZUIEventListener.RemoveCallBack(obj, callback, evtType);
    }

    public static void ClearEventListener(this GameObject obj, ZUIEventType evtType,bool disableListener = true)
    {
        // Callbacks are cleared first. Then, unless disableListener is false, the listener for
        // that event type is also killed.
        ZUIEventListener.ClearCallBack(obj, evtType);
        if(disableListener)
            ZUIEventListener.KillEventListener(obj, evtType);
    }

    public static void ClearAllEventListeners(this GameObject obj, bool disableListener = true)
    {
        ZUIEventListener.ClearAll(obj);
        if(disableListener)
            ZUIEventListener.KillAllEventListeners(obj);
    }

    public static void KillEventListener(this GameObject obj, ZUIEventType evtType, bool destroy = false)
    {
        ZUIEventListener.KillEventListener(obj, evtType, destroy);
    }

    public static void KillAllEventListeners(this GameObject obj, bool destroy = false)
    {
        ZUIEventListener.KillAllEventListeners(obj, destroy);
    }

    public static void AliveEventListener(this GameObject obj, ZUIEventType eventType)
    {
        ZUIEventListener.AliveEventListener(obj, eventType);
    }

    public static void AliveAllEventListeners(this GameObject obj)
    {
        ZUIEventListener.AliveAllEventListeners(obj);
    }

    #region oral message

    public static void SetOralMsg(this GameObject obj, object data)
    {
        // The OralMessage component is added on demand. This happens even in GetOralMsg, so a read
        // can attach a new, empty component.
        var oMsg = obj.GetComponent<OralMessage>();
        if (oMsg == null)
            oMsg = obj.AddComponent<OralMessage>();
        oMsg.Data = data;
    }

    public static T GetOralMsg<T>(this GameObject obj, string key = null)
    {
        var oMsg = obj.GetComponent<OralMessage>();
        if (oMsg == null)
            oMsg = obj.AddComponent<OralMessage>();
        if (string.IsNullOrEmpty(key))
        {
            // With no key, the single Data value is cast directly to T, so a value of another type
            // throws an InvalidCastException.
            return (T)oMsg.Data;
        }

        return oMsg.Get<T>(key);
    }

    public static void AddOralMsg(this GameObject obj, string key, object data)
    {
        var oMsg = obj.GetComponent<OralMessage>();
        if (oMsg == null)
            oMsg = obj.AddComponent<OralMessage>();
        oMsg.AddOrSet(key, data);
    }

    #endregion

    /// <summary> 获取该gameobject归属的window </summary>
    public static BaseWindow GetOwnerWindow(this GameObject obj)
    {
        return WindowHolder.GetOwnerWindow(obj);
    }
    /// <summary> 传进来一个tf,可选只计算指定父节点上的localposition</summary>
    public static Vector3 CalculatelocalPosition(Transform tf,string name = "")
    {
        // The method adds only local positions, ignoring the rotation and scale of each parent. It
        // climbs the hierarchy and stops after adding the first ancestor whose name equals name,
        // or at the root. Example: tf (1,0,0), parent (2,0,0), then "Root" (5,0,0) with name
        // "Root" gives (8,0,0).
        var pos = tf.localPosition;
        Transform parent = tf;
        while (true)
        {
            parent = parent.parent;
            if (parent == null)
                break;
            if (parent.name.Equals(name))
            {
                pos += parent.localPosition;
                break;
            }
            pos += parent.localPosition;
        }
        return pos;
    }
}
