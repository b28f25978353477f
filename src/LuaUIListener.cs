/*
 * Binds Lua functions to Unity UI component events. Most setters find a component on a GameObject
 * and install a C# closure that forwards the event to the Lua function along with a
 * caller-supplied param. They also record the function in a per-kind dictionary keyed by instance
 * ID. When a binding is replaced or cleared, the old function goes onto a shared disposal queue
 * instead of being disposed at once, and disposeLuaFunc flushes that queue only on its first call
 * in a later frame. gameObjectMap links recorded IDs to their GameObjects, which lets
 * ClearNullListeners drop and queue functions whose objects Unity has destroyed. A few helpers
 * treat the function as one-shot and dispose it right after invoking it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LuaInterface;

public class LuaUIListener
{
    /// <summary>
    /// Functions detached from their events and waiting for disposeLuaFunc to dispose them in a
    /// later frame. Entries can be null, for example a missing list proxy function, and the flush
    /// skips those.
    /// </summary>
    private static List<LuaFunction> disposeList = new List<LuaFunction>();
    /// <summary>
    /// Instance ID to GameObject for recorded bindings, shared by all the per-kind maps.
    /// ClearNullListeners treats an ID as dead when its GameObject compares equal to null (Unity's
    /// == reports destroyed objects as null) or when the ID is absent here.
    /// </summary>
    private static Dictionary<int, GameObject> gameObjectMap = new Dictionary<int, GameObject>();
    /// <summary>
    /// One ID-to-function map per ZUIEventType. SetListener creates each map the first time its
    /// type is used.
    /// </summary>
    private static Dictionary<ZUIEventType, Dictionary<int, LuaFunction>> evtListenerMap = new Dictionary<ZUIEventType, Dictionary<int, LuaFunction>>(new ZUIEventTypeCompare());
    /// <summary>
    /// Keyed by the ZUIClickListener component's own instance ID, not the GameObject's, so these
    /// two maps never use gameObjectMap. AddClickListener is the only method that fills them and
    /// RemoveClickListener the only one that empties them.
    /// </summary>
    private static Dictionary<int, ZUIClickListener> clickMap = new Dictionary<int, ZUIClickListener>();
    private static Dictionary<int, LuaFunction> clickFuncMap = new Dictionary<int, LuaFunction>();
    /// <summary>
    /// Each map below holds the Lua function currently bound to one kind of event, keyed by the
    /// GameObject's instance ID. Every setter removes the old entry before calling Add, so a key
    /// appears at most once and Add never meets a duplicate.
    /// </summary>
    private static Dictionary<int, LuaFunction> btnMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> longPressMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> longTriggerMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> tglMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> inputTxtMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> sbMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> srMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> tableMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> checkMap = new Dictionary<int, LuaFunction>();

    private static Dictionary<int, LuaFunction> dragBeginMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> dragEndMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> dropMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> dragInMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> dragOutMap = new Dictionary<int, LuaFunction>();

    private static Dictionary<int, LuaFunction> frameAniMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> RichTextNewSetImgMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> imgTextMap = new Dictionary<int, LuaFunction>();
    /// <summary>
    /// Holds the show, hide and refresh functions of one ZUIList as a three-element array, in that
    /// order. Any element may be null.
    /// </summary>
    private static Dictionary<int, LuaFunction[]> listProxyMap = new Dictionary<int, LuaFunction[]>();
    private static Dictionary<int, LuaFunction> DropDowdProxyMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> DropDowdClickProxyMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> ZUIRichTextClickProxyMap = new Dictionary<int, LuaFunction>();
    private static Dictionary<int, LuaFunction> RichTextMap = new Dictionary<int, LuaFunction>();

    /// <summary>
    /// Keyed by the ZUITween component's instance ID rather than by its GameObject's ID.
    /// </summary>
    private static Dictionary<int, LuaFunction> tweenMap = new Dictionary<int, LuaFunction>();

    /// <summary>
    /// Scratch list of IDs to delete once a dictionary has been enumerated, because a Dictionary
    /// cannot be modified inside its own foreach. It is cleared after every use, so it starts each
    /// sweep empty.
    /// </summary>
    private static List<int> toRemoveList = new List<int>();

    /// <summary>
    /// Binds func to one ZUIEventType on go and replaces any function already bound for that type
    /// on that object. A null func clears the event instead. Lua receives (param, obj, evt), and
    /// Click events also play snd_ui_click after the call.
    /// </summary>
    public static void SetListener(GameObject go, ZUIEventType type, LuaFunction func, object param)
    {
        // The flush of earlier frames' functions and the frame mark both happen before the null
        // check, so even a call with a null go releases old functions.
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        if (!evtListenerMap.ContainsKey(type))
            evtListenerMap.Add(type, new Dictionary<int, LuaFunction>());
        Dictionary<int, LuaFunction> map = evtListenerMap[type];

        int id = go.GetInstanceID();
        if (map.ContainsKey(id))
        {
            // The old function is queued, not disposed, so it stays valid for the rest of this
            // frame, and only a disposeLuaFunc call in a later frame disposes it.
            disposeList.Add(map[id]);
            map.Remove(id);
        }
        if (func != null)
        {
            map.Add(id, func);

            // Recording go here is what lets ClearNullListeners release func once go is destroyed.
            // An ID already present is left alone because other maps may share it.
            if (!gameObjectMap.ContainsKey(id))
                gameObjectMap.Add(id, go);

            // The closure captures func, param and type. Overwriting the event listener replaces
            // the closure that pointed at the queued function.
            go.OverWriteEventListener(type, (obj, evt) =>
            {
                func.NoGCVoidLuaFuncCall(param, obj, evt);
                if (type == ZUIEventType.Click)
                {
                    UISoundPlayOption.PlaySound(obj, "snd_ui_click");
                }
            });


            // Binding through here resets any cooldown on the object's ZUIClickListener to 0.
            // SetClickGoCD therefore has to be called after SetListener for its value to stick.
            ZUIClickListener listener = go.GetComponent<ZUIClickListener>();
            if (listener)
            {
                listener.ColdTime = 0;
            }
        }
        else
        {
            go.ClearEventListener(type, true);
        }
    }

    /// <summary>
    /// Sets the click cooldown on go's ZUIClickListener, which must already be on the object. A
    /// later SetListener call that binds a function puts the cooldown back to 0.
    /// </summary>
    public static void SetClickGoCD(GameObject go, int time)
    {
        if (go == null) return;
        ZUIClickListener listener = go.GetComponent<ZUIClickListener>();
        listener.ColdTime = time;
    }

    /// <summary>
    /// Sends a synthetic pointer click to obj. Only Click is handled, and every other type
    /// returns false. The result is whether obj had a click handler.
    /// </summary>
    public static bool InvokeEvent(GameObject obj, ZUIEventType type)
    {
        if (obj == null) return false;

        // The event uses the current EventSystem. Its position is the transform's world position,
        // with z dropped by the Vector3-to-Vector2 conversion.
        PointerEventData eventData = new PointerEventData(EventSystem.current);

        eventData.position = obj.transform.position;
        eventData.pointerPress = obj;

        switch (type)
        {
            case ZUIEventType.Click:
                // ExecuteEvents.Execute searches only components on obj itself, not its parents.
                return ExecuteEvents.Execute(obj, eventData, ExecuteEvents.pointerClickHandler);
        }

        return false;
    }

    /// <summary>
    /// Adds a fresh ZUIClickListener component on every call, so repeated calls stack several
    /// listeners on one object. The returned handle is that component's instance ID. The same ID is
    /// passed to func after param, and RemoveClickListener takes it to undo the binding. A null obj
    /// returns 0 and adds nothing.
    /// </summary>
    public static int AddClickListener(GameObject obj, LuaFunction func, object param)
    {
        if (obj == null) return 0;

        ZUIClickListener lis = obj.AddComponent<ZUIClickListener>();
        lis.overWriteCallBack((go, evt) =>
        {
            func.NoGCVoidLuaFuncCall( param, lis.GetInstanceID() );
        });

        clickMap.Add(lis.GetInstanceID(), lis);
        clickFuncMap.Add(lis.GetInstanceID(), func);
        return lis.GetInstanceID();
    }

    /// <summary>
    /// Destroys the component and queues its function, and an unknown id is ignored. Here the flush
    /// and frame mark run only when a function is found, just before the new one is queued.
    /// </summary>
    public static void RemoveClickListener(int id)
    {
        if (clickMap.ContainsKey(id))
        {
            Object.Destroy(clickMap[id]);
            clickMap.Remove(id);
        }
        if (clickFuncMap.ContainsKey(id))
        {
            disposeLuaFunc();
            disposeList.Add(clickFuncMap[id]);
            clickFuncMap.Remove(id);
            removeFrame = Time.frameCount;
        }
    }

    /// <summary>
    /// Starts typing content on go's ZUIWordsTyper and calls func with param once the typer reports
    /// completion. It then disposes func straight away, so each func serves a single run. Nothing
    /// is recorded in the maps, and if the component is missing the function is never invoked.
    /// </summary>
    public static void SetWordsTyperFinishCallBack(GameObject go, string content, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null)
        {
            return;
        }

        ZUIWordsTyper zuiWT = go.GetComponent<ZUIWordsTyper>();
        if (zuiWT != null)
        {
            zuiWT.DoType(content, ()=>{ 
                func.NoGCVoidLuaFuncCall(param); 
                func.Dispose(); 
            });
        }
    }

    /// <summary>
    /// Binds func to go's Button. RemoveAllListeners drops all runtime listeners on onClick,
    /// including any added by other code, but not persistent ones set in the Inspector. Lua
    /// receives (param, go), and snd_ui_click plays after each call. The previous function is
    /// queued even when go has no Button.
    /// </summary>
    public static void SetBtnClickListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (btnMap.ContainsKey(id))
        {
            disposeList.Add(btnMap[id]);
            btnMap.Remove(id);
        }

        Button btn = go.GetComponent<Button>();
        if (btn != null)
        {
            if (func != null)
            {
                btn.onClick.RemoveAllListeners();

                btnMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);

                btn.onClick.AddListener(() =>
                {
                    func.NoGCVoidLuaFuncCall(param, go);                   
                    UISoundPlayOption.PlaySound(go, "snd_ui_click");
                });
            }
            else
                btn.onClick.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Installs triggerFunc through ZUIButtonLongPress.SetLongPressTrigger together with time, and
    /// Lua receives only param. A null triggerFunc still passes time along while clearing the
    /// trigger.
    /// </summary>
    public static void SetLongTriggerListener(GameObject go, LuaFunction triggerFunc, float time, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (longTriggerMap.ContainsKey(id))
        {
            disposeList.Add(longTriggerMap[id]);
            longTriggerMap.Remove(id);
        }

        ZUIButtonLongPress zbl = go.GetComponent<ZUIButtonLongPress>();
        if (zbl != null)
        {
            if (triggerFunc != null)
            {
                longTriggerMap.Add(id, triggerFunc);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                zbl.SetLongPressTrigger(() =>
                    {
                        triggerFunc.NoGCVoidLuaFuncCall(param);
                    }, time);
            }
            else
            {
                zbl.SetLongPressTrigger(null, time);
            }
        }
    }


    /// <summary>
    /// Works like SetLongTriggerListener but goes through SetCallBack, which takes no time, and is
    /// kept in longPressMap. Replacing one of these two bindings therefore never queues the other.
    /// </summary>
    public static void SetLongPressListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (longPressMap.ContainsKey(id))
        {
            disposeList.Add(longPressMap[id]);
            longPressMap.Remove(id);
        }

        ZUIButtonLongPress zbl = go.GetComponent<ZUIButtonLongPress>();
        if (zbl != null)
        {
            if (func != null)
            {
                longPressMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                zbl.SetCallBack(() =>
                    {
                        func.NoGCVoidLuaFuncCall(param);
                    } );
            }
            else
            {
                zbl.SetCallBack(null);
            }
        }
    }

    /// <summary>
    /// Lua receives (param, go, value), where value is the Toggle's new bool state.
    /// </summary>
    public static void SetTglChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (tglMap.ContainsKey(id))
        {
            disposeList.Add(tglMap[id]);
            tglMap.Remove(id);
        }

        Toggle tgl = go.GetComponent<Toggle>();
        if (tgl != null)
        {
            if (func != null)
            {
                tgl.onValueChanged.RemoveAllListeners();

                tglMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);

                tgl.onValueChanged.AddListener((value) =>
                {
                    func.NoGCVoidLuaFuncCall(param, go, value);
                });
            }
            else
                tgl.onValueChanged.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Lua receives (param, go, str) with the InputField's new text each time onValueChanged fires.
    /// </summary>
    public static void SetInputTextChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (inputTxtMap.ContainsKey(id))
        {
            disposeList.Add(inputTxtMap[id]);
            inputTxtMap.Remove(id);
        }

        InputField input = go.GetComponent<InputField>();
        if (input != null)
        {
            if (func != null)
            {
                input.onValueChanged.RemoveAllListeners();

                inputTxtMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);

                input.onValueChanged.AddListener((str) =>
                {
                    func.NoGCVoidLuaFuncCall(param, go, str);
                });
            }
            else
                input.onValueChanged.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Lua receives (param, go, value), where value is the Scrollbar's float value.
    /// </summary>
    public static void SetScrollBarChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (sbMap.ContainsKey(id))
        {
            disposeList.Add(sbMap[id]);
            sbMap.Remove(id);
        }

        Scrollbar sb = go.GetComponent<Scrollbar>();
        if (sb != null)
        {
            if (func != null)
            {
                sb.onValueChanged.RemoveAllListeners();

                sbMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);

                sb.onValueChanged.AddListener((value) => 
                {
                    func.NoGCVoidLuaFuncCall(param, go, value);
                });
            }
            else
                sb.onValueChanged.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Lua receives (param, go, pos), where pos is the ScrollRect's normalized scroll position as a
    /// Vector2.
    /// </summary>
    public static void SetScrollRectChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (srMap.ContainsKey(id))
        {
            disposeList.Add(srMap[id]);
            srMap.Remove(id);
        }

        ScrollRect sr = go.GetComponent<ScrollRect>();
        if (sr != null)
        {
            if (func != null)
            {
                sr.onValueChanged.RemoveAllListeners();

                srMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);

                sr.onValueChanged.AddListener((pos) => 
                {
                    func.NoGCVoidLuaFuncCall( param, go, pos);
                });
            }
            else
                sr.onValueChanged.RemoveAllListeners();
        }
    }

    /// <summary>
    /// ChangeIndexCallback is set by assignment, which replaces any earlier delegate, so no
    /// RemoveAllListeners step is needed. Lua receives (param, go, idx).
    /// </summary>
    public static void SetTableChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (tableMap.ContainsKey(id))
        {
            disposeList.Add(tableMap[id]);
            tableMap.Remove(id);
        }

        ZUITable table = go.GetComponent<ZUITable>();
        if (table != null)
        {
            if (func != null)
            {
                tableMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                table.ChangeIndexCallback = (idx) =>
                {
                    func.NoGCVoidLuaFuncCall(param, go, idx);
                };
            }
            else
                table.ChangeIndexCallback = null;
        }
    }

    /// <summary>
    /// Handles either a ZUICheckBox or a ZUICheckBoxGroup on go, and when both are present only the
    /// check box is bound. A box passes (param, go, value). A group passes (param, box, value),
    /// with box supplied by the group instead of go. Both cases share checkMap.
    /// </summary>
    public static void SetCheckChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (checkMap.ContainsKey(id))
        {
            disposeList.Add(checkMap[id]);
            checkMap.Remove(id);
        }

        ZUICheckBox check = go.GetComponent<ZUICheckBox>();
        ZUICheckBoxGroup group = go.GetComponent<ZUICheckBoxGroup>();
        if (check != null)
        {
            if (func != null)
            {
                checkMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                check.OnValueChanged = (value) =>
                {
                    func.NoGCVoidLuaFuncCall(param, go, value);
                };
            }
            else
                check.OnValueChanged = null;
        }
        else if (group != null)
        {
            if (func != null)
            {
                checkMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                group.OnValueChanged = (box, value) =>
                {
                    func.NoGCVoidLuaFuncCall(param, box, value);
                };
            }
            else
                group.OnValueChanged = null;
        }
    }

    /// <summary>
    /// Lua receives (param, go) when ZUIDrag starts a drag. This binding is kept apart from the
    /// end-drag binding in dragEndMap.
    /// </summary>
    public static void SetDragBeginListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (dragBeginMap.ContainsKey(id))
        {
            disposeList.Add(dragBeginMap[id]);
            dragBeginMap.Remove(id);
        }

        ZUIDrag drag = go.GetComponent<ZUIDrag>();
        if (drag != null)
        {
            if (func != null)
            {
                dragBeginMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                drag.SetBeginDragCallBack( () =>
                    {
                        func.NoGCVoidLuaFuncCall(param, go);
                    } );
            }
            else
                drag.SetBeginDragCallBack(null);
        }
    }

    /// <summary>
    /// Lua receives (param, go) when ZUIDrag ends a drag.
    /// </summary>
    public static void SetDragEndListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (dragEndMap.ContainsKey(id))
        {
            disposeList.Add(dragEndMap[id]);
            dragEndMap.Remove(id);
        }

        ZUIDrag drag = go.GetComponent<ZUIDrag>();
        if (drag != null)
        {
            if (func != null)
            {
                dragEndMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                drag.SetEndDragCallBack(() =>
                    {
                        func.NoGCVoidLuaFuncCall(param, go);
                    } );
            }
            else
                drag.SetEndDragCallBack(null);
        }
    }


    /// <summary>
    /// Lua receives (param, go, drag), where drag is the ZUIDrag the ZUIDrop passes to its drop
    /// callback.
    /// </summary>
    public static void SetDropListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (dropMap.ContainsKey(id))
        {
            disposeList.Add(dropMap[id]);
            dropMap.Remove(id);
        }

        ZUIDrop drop = go.GetComponent<ZUIDrop>();
        if (drop != null)
        {
            if (func != null)
            {
                dropMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                drop.SetOnDropCallBack((ZUIDrag drag) =>
                    {
                        func.NoGCVoidLuaFuncCall(param, go, drag);
                    } );
            }
            else
                drop.SetOnDropCallBack(null);
        }
    }

    /// <summary>
    /// Same shape as SetDropListener but for the enter callback, kept in dragInMap.
    /// </summary>
    public static void SetDragEnterListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (dragInMap.ContainsKey(id))
        {
            disposeList.Add(dragInMap[id]);
            dragInMap.Remove(id);
        }

        ZUIDrop drop = go.GetComponent<ZUIDrop>();
        if (drop != null)
        {
            if (func != null)
            {
                dragInMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                drop.SetOnDragEnterCallBack((ZUIDrag drag) =>
                    {
                        func.NoGCVoidLuaFuncCall(param, go, drag);
                    } );
            }
            else
                drop.SetOnDragEnterCallBack(null);
        }
    }

    /// <summary>
    /// Unlike the other ZUIDrop setters this one takes no param, so Lua receives (go, drag) with go
    /// in first position.
    /// </summary>
    public static void SetDragOutListener(GameObject go, LuaFunction func)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (dragOutMap.ContainsKey(id))
        {
            disposeList.Add(dragOutMap[id]);
            dragOutMap.Remove(id);
        }

        ZUIDrop drop = go.GetComponent<ZUIDrop>();
        if (drop != null)
        {
            if (func != null)
            {
                dragOutMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                drop.SetOnDragExitCallBack((ZUIDrag drag) =>
                    {
                        func.NoGCVoidLuaFuncCall(go, drag);
                    } );
            }
            else
                drop.SetOnDragExitCallBack(null);
        }
    }

    /// <summary>
    /// Initializes go's ZUIFrameAnimation with frames, atlas and frameRate, and uses func as its
    /// image setter. Lua receives (param, img, sp, at), so the last two lambda arguments reach Lua
    /// in swapped order. A null func only clears SetImgeFunc and does not reinitialize the
    /// animation.
    /// </summary>
    public static void SetFrameAniProxy(GameObject go, string[] frames, string atlas, float frameRate, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (frameAniMap.ContainsKey(id))
        {
            disposeList.Add(frameAniMap[id]);
            frameAniMap.Remove(id);
        }

        ZUIFrameAnimation frameAni = go.GetComponent<ZUIFrameAnimation>();
        if (frameAni != null)
        {
            if (func != null)
            {
                frameAniMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                frameAni.Initialize(frames, atlas, (img, at, sp) =>
                {
                    func.NoGCVoidLuaFuncCall(param, img, sp, at);
                }, frameRate, false, false, false);
            }
            else
                frameAni.SetImgeFunc = null;
        }

    }

    /// <summary>
    /// Makes func the image setter of obj's ZUIRichTextNew. Lua receives (param, img, atlas, name)
    /// whenever the component invokes the setter.
    /// </summary>
    public static void SetRichTextNewImg(GameObject obj, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (obj == null)
        {
            return;
        }

        int id = obj.GetInstanceID();
        if (RichTextNewSetImgMap.ContainsKey(id))
        {
            disposeList.Add(RichTextNewSetImgMap[id]);
            RichTextNewSetImgMap.Remove(id);
        }
        ZUIRichTextNew zur = obj.GetComponent<ZUIRichTextNew>();
        if (zur != null)
        {
            if (func != null)
            {
                RichTextNewSetImgMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, obj);
                zur.SetImageSetter((img, atlas, name) =>
                    {
                        func.NoGCVoidLuaFuncCall(param, img, atlas, name);
                    } );
            }
            else
                zur.SetImageSetter(null);
        }
    }

    /// <summary>
    /// Same image-setter pattern for ZUIImageRichText, kept in imgTextMap.
    /// </summary>
    public static void SetImageTextProxy(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (imgTextMap.ContainsKey(id))
        {
            disposeList.Add(imgTextMap[id]);
            imgTextMap.Remove(id);
        }

        ZUIImageRichText imgText = go.GetComponent<ZUIImageRichText>();
        if (imgText != null)
        {
            if (func != null)
            {
                imgTextMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                imgText.SetSetImageDelegate((img, atlas, name) =>
                    {
                        func.NoGCVoidLuaFuncCall(param, img, atlas, name);
                    } );
            }
            else
                imgText.SetSetImageDelegate(null);
        }
    }

    /// <summary>
    /// Plays the WindowEffect show animation, then on completion calls func with (go, param) and
    /// disposes it. Note that go comes first here, unlike most setters. func is never recorded, and
    /// nothing runs when func or the component is missing.
    /// </summary>
    public static void DoWindowEffectShow(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        WindowEffect ani = go.GetComponent<WindowEffect>();
        if (ani != null && func != null)
        {
            ani.Show(() => { func.NoGCVoidLuaFuncCall(go, param); func.Dispose(); });
        }
    }

    /// <summary>
    /// Mirror of DoWindowEffectShow for the hide animation, again one-shot, with go passed before
    /// param.
    /// </summary>
    public static void DoWindowEffectHide(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        WindowEffect ani = go.GetComponent<WindowEffect>();
        if (ani != null && func != null)
        {
            ani.Hide(() => { func.NoGCVoidLuaFuncCall(go, param); func.Dispose(); } );
        }
    }

    /// <summary>
    /// Installs show, hide and refresh proxies on obj's ZUIList. Each Lua function receives
    /// (funcParam, lst, go, idx, param[0]), so only the first element of the component's param
    /// array reaches Lua. All three old functions are queued together, and new ones are recorded
    /// only when the list exists.
    /// </summary>
    public static void SetListProxy(GameObject obj, object funcParam, LuaFunction onShow, LuaFunction onHide, LuaFunction onRefresh)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (obj == null) return;

        int id = obj.GetInstanceID();
        if (listProxyMap.ContainsKey(id))
        {
            foreach (LuaFunction func in listProxyMap[id])
            {
                disposeList.Add(func);
            }
            listProxyMap.Remove(id);
        }

        ZUIList list = obj.GetComponent<ZUIList>();
        if (list != null)
        {
            list.SetProxyActions((lst, go, idx, param) =>
                {
                    onShow.NoGCVoidLuaFuncCall(funcParam, lst, go, idx, param[0]);
                }, (lst, go, idx, param) =>
                {
                    onHide.NoGCVoidLuaFuncCall(funcParam, lst, go, idx, param[0]);
                }, (lst, go, idx, param) =>
                {
                    onRefresh.NoGCVoidLuaFuncCall(funcParam, lst, go, idx, param[0]);
                } );

            // Null functions are stored like any other and later queued by ClearNullListeners or
            // the next SetListProxy call. disposeLuaFunc skips them.
            listProxyMap.Add(id, new LuaFunction[] { onShow, onHide, onRefresh });
            if (!gameObjectMap.ContainsKey(id))
                gameObjectMap.Add(id, obj);
        }
    }

    /// <summary>
    /// Assigns onCenterItemChange directly, with no map, disposal queue or frame mark, so each call
    /// simply replaces the previous delegate. Lua receives (callObj, idx, param[0]).
    /// </summary>
    public static void SetRaisedListCenterChangeFunc(GameObject go, LuaFunction onChange, object callObj)
    {
        ZUIRaisedList l = go.GetComponent<ZUIRaisedList>();

        if (l == null) return;
        l.onCenterItemChange = (idx, param) =>
        {
            onChange.NoGCVoidLuaFuncCall(callObj, idx, param[0]);
        };
    }

    /// <summary>
    /// Lua receives (param, index) through ZUIDropdown.SetChangge. This binding is kept apart from
    /// the click binding in DropDowdClickProxyMap.
    /// </summary>
    public static void SetDropDowdChangge(GameObject obj, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (obj == null) return;

        int id = obj.GetInstanceID();
        if (DropDowdProxyMap.ContainsKey(id))
        {
            disposeList.Add(DropDowdProxyMap[id]);
            DropDowdProxyMap.Remove(id);
        }

        ZUIDropdown zu = obj.GetComponent<ZUIDropdown>();
        if (zu != null)
        {
            if (func != null)
            {
                DropDowdProxyMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, obj);
                zu.SetChangge((index) => {
                    func.NoGCVoidLuaFuncCall(param, index);
                });
            }
            else
                zu.SetChangge(null);
        }
    }

    /// <summary>
    /// Lua receives only param when ZUIDropdown invokes its click callback.
    /// </summary>
    public static void SetDropDowdClick(GameObject obj, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (obj == null) return;

        int id = obj.GetInstanceID();
        if (DropDowdClickProxyMap.ContainsKey(id))
        {
            disposeList.Add(DropDowdClickProxyMap[id]);
            DropDowdClickProxyMap.Remove(id);
        }

        ZUIDropdown zu = obj.GetComponent<ZUIDropdown>();
        if (zu != null)
        {
            if (func != null)
            {
                DropDowdClickProxyMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, obj);
                zu.SetClick(() =>
                    {
                        func.NoGCVoidLuaFuncCall(param);
                    } );
            }
            else
                zu.SetClick(null);
        }
    }

    /// <summary>
    /// Lua receives (param, data) from ZUIRichText's click callback.
    /// </summary>
    public static void SetRichTextClick(GameObject obj, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (obj == null) return;

        int id = obj.GetInstanceID();
        if (ZUIRichTextClickProxyMap.ContainsKey(id))
        {
            disposeList.Add(ZUIRichTextClickProxyMap[id]);
            ZUIRichTextClickProxyMap.Remove(id);
        }

        ZUIRichText zu = obj.GetComponent<ZUIRichText>();
        if (zu != null)
        {
            if (func != null)
            {
                ZUIRichTextClickProxyMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, obj);
                zu.SetClick((data) =>
                    {
                        func.NoGCVoidLuaFuncCall(param, data);
                    } );
            }
            else
                zu.SetClick(null);
        }
    }

    /// <summary>
    /// Same image-setter pattern as SetImageTextProxy but for ZUIRichText. It is kept in
    /// RichTextMap, so it is independent of the click binding SetRichTextClick records for the same
    /// object.
    /// </summary>
    public static void SetRichTextProxy(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (go == null) return;

        int id = go.GetInstanceID();
        if (RichTextMap.ContainsKey(id))
        {
            disposeList.Add(RichTextMap[id]);
            RichTextMap.Remove(id);
        }

        ZUIRichText imgText = go.GetComponent<ZUIRichText>();
        if (imgText != null)
        {
            if (func != null)
            {
                RichTextMap.Add(id, func);
                if (!gameObjectMap.ContainsKey(id))
                    gameObjectMap.Add(id, go);
                imgText.SetSetImageDelegate((img, atlas, name) =>
                    {
                        func.NoGCVoidLuaFuncCall(param, img, atlas, name);
                    } );
            }
            else
                imgText.SetSetImageDelegate(null);
        }
    }

    #region Tween

    /// <summary>
    /// Keyed by the tween component, so each ZUITween on an object keeps its own function. A later
    /// call for the same tween queues the earlier function.
    /// </summary>
    public static void SetTweenFinishCallBack(ZUITween tween, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (tween == null) return;
        int id = tween.GetInstanceID();
        if (tweenMap.ContainsKey(id))
        {
            disposeList.Add(tweenMap[id]);
            tweenMap.Remove(id);
        }
        if (func != null)
        {
            tweenMap.Add(id, func);
            // gameObjectMap stores the owning GameObject under the tween's ID, so
            // ClearNullListeners releases func once that GameObject is destroyed.
            if (!gameObjectMap.ContainsKey(id))
                gameObjectMap.Add(id, tween.gameObject);
            // Assignment replaces any earlier OnComplete delegate, and Lua receives only param.
            tween.OnComplete = () =>
            {
                func.NoGCVoidLuaFuncCall(param);
            };
        }
        else
            tween.OnComplete = null;
    }
    #endregion

    #region ugui的event系列

    /// <summary>
    /// Sets onBeginDrag on the UGUIEventListener returned by UGUIEventListener.Get, and Lua
    /// receives only param. func is neither recorded nor queued, and a null func leaves any earlier
    /// delegate in place.
    /// </summary>
    public static void SetUGUIBeginDragListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (null == go)
        {
            return;
        }

        if (func != null)
        {
            UGUIEventListener listener = UGUIEventListener.Get(go);
            listener.onBeginDrag = (o, value) =>
                {
                    func.NoGCVoidLuaFuncCall(param);
                };
        }
    }

    /// <summary>
    /// Same as SetUGUIBeginDragListener, applied to onEndDrag.
    /// </summary>
    public static void SetUGUIEndDragListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        if (null == go)
        {
            return;
        }

        if (func != null)
        {
            UGUIEventListener listener = UGUIEventListener.Get(go);
            listener.onEndDrag = (o, value) =>
                {
                    func.NoGCVoidLuaFuncCall(param);
                };
        }
    }
    #endregion



    #region UtilFunc

    /// <summary>
    /// Sweeps recorded bindings whose GameObject is gone. Each dead binding's function is queued
    /// for disposal, and its ID is removed from its map and from gameObjectMap. List proxies go
    /// first because each entry carries an array of three functions.
    /// </summary>
    public static void ClearNullListeners()
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;
        foreach (var pair in listProxyMap)
        {
            GameObject go = null;
            // TryGetValue leaves go null when the ID is missing, so an ID with no gameObjectMap
            // entry also counts as destroyed.
            gameObjectMap.TryGetValue(pair.Key, out go);
            if (go == null)
            {
                toRemoveList.Add(pair.Key);
                if (pair.Value != null)
                {
                    for (int j = 0; j < pair.Value.Length; ++j)
                    {
                        disposeList.Add(pair.Value[j]);
                    }
                }
            }
        }
        // Removal happens after the foreach, because changing listProxyMap during enumeration
        // would throw.
        for (int i = 0; i < toRemoveList.Count; ++i)
        {
            int index = toRemoveList[i];
            listProxyMap.Remove(index);
            gameObjectMap.Remove(index);
        }
        toRemoveList.Clear();

        // Once an ID leaves gameObjectMap in one sweep, the same ID counts as dead in every map
        // swept after it. A destroyed object with both a button and a toggle binding therefore
        // loses both in one call.
        foreach (var map in evtListenerMap.Values)
        {
            removeNullListener(map);
        }

        removeNullListener(btnMap);
        removeNullListener(tglMap);
        removeNullListener(inputTxtMap);
        removeNullListener(sbMap);
        removeNullListener(srMap);
        removeNullListener(tableMap);
        removeNullListener(checkMap);

        removeNullListener(dragBeginMap);
        removeNullListener(dragEndMap);
        removeNullListener(dragInMap);
        removeNullListener(dragOutMap);
        removeNullListener(dropMap);

        removeNullListener(frameAniMap);
        removeNullListener(imgTextMap);
        removeNullListener(longPressMap);
        removeNullListener(longTriggerMap);
        removeNullListener(DropDowdProxyMap);
        removeNullListener(DropDowdClickProxyMap);
        removeNullListener(ZUIRichTextClickProxyMap);
        removeNullListener(RichTextMap);

        removeNullListener(tweenMap);
    }

    /// <summary>
    /// Collects dead IDs while enumerating, then removes each from map and from gameObjectMap.
    /// toRemoveList is empty again on return.
    /// </summary>
    private static void removeNullListener(Dictionary<int, LuaFunction> map)
    {
        foreach (var pair in map)
        {
            int id = pair.Key;
            GameObject go = null;
            if (gameObjectMap.ContainsKey(id))
                go = gameObjectMap[id];
            if (go == null)
            {
                toRemoveList.Add(id);
                // map[id] is looked up while the dictionary is only being read, which is allowed
                // inside its own foreach.
                disposeList.Add(map[id]);
            }
        }
        for (int i = 0; i < toRemoveList.Count; ++i)
        {
            int index = toRemoveList[i];
            map.Remove(index);
            gameObjectMap.Remove(index);
        }
        toRemoveList.Clear();
    }

    /// <summary>
    /// Frame in which a setter or sweep last called disposeLuaFunc and marked the queue. Starts at
    /// 0.
    /// </summary>
    private static int removeFrame = 0;
    /// <summary>
    /// Disposes everything queued, unless it is called again in the same frame as the last mark.
    /// Example: a replacement in frame 10 queues the old function and sets removeFrame to 10. Later
    /// calls in frame 10 skip the flush, and the first call in frame 11 disposes it. Functions
    /// queued in the current frame therefore always outlive that frame.
    /// </summary>
    private static void disposeLuaFunc()
    {
        if (Time.frameCount == removeFrame)
        {
            return;
        }

        // Null entries are skipped, and the list is cleared only after every queued function has
        // been disposed.
        int count = disposeList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (disposeList[i] != null)
                disposeList[i].Dispose();
        }
        disposeList.Clear();
    }

    #endregion
}
