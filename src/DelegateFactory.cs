/*
 * Turns Lua functions into typed .NET delegates, so script code can be handed to C# callbacks,
 * tween getters and setters, Unity events and engine hooks. A static table maps each supported
 * delegate Type to a factory. CreateDelegate looks up the requested type, and its factory wraps
 * the function in a small LuaDelegate subclass whose Call method becomes the delegate body. Each
 * Call pushes the C# arguments in parameter order, runs the function through the protected-call
 * sequence and, for delegates with a result, checks and converts the first Lua return value before
 * ending the call. RemoveDelegate reverses a binding by finding that wrapper through each
 * invocation entry's Target. The static constructor fills the table before any other member runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class DelegateFactory {
    /// <summary>
    /// Signature every entry in dict must have: take a Lua function, possibly null, and return a
    /// Delegate; each factory shown here returns a delegate of exactly the type it is registered
    /// under.
    /// </summary>
    delegate Delegate DelegateValue(LuaInterface.LuaFunction func);
    /// <summary>
    /// Keys are exact Type objects, so lookups match only listed types; a closed generic with other
    /// type arguments, e.g. Action&lt;long&gt; when only Action&lt;int&gt; is listed, is not found.
    /// </summary>
    static Dictionary<Type, DelegateValue> dict = new Dictionary<Type, DelegateValue>();

    /// <summary>
    /// The runtime runs this once, before the first access to any static member, so CreateDelegate
    /// never sees an empty table on first use.
    /// </summary>
    static DelegateFactory() {
        Register();
    }

    /// <summary>
    /// Rebuilds the type-to-factory table; it is called from the static constructor, and calling it
    /// again resets the table to the same entries.
    /// </summary>
    [LuaInterface.NoToLua]
    public static void Register() {
        // Clearing first lets a repeated call succeed, because Dictionary.Add throws
        // ArgumentException on a key already present; the same rule means each type may appear
        // only once in the list below.
        dict.Clear();
        // Each entry pairs a delegate type with a factory method group; the group converts to
        // DelegateValue because each factory takes one LuaFunction and returns Delegate.
        dict.Add(typeof(System.Action), System_Action);
        dict.Add(typeof(UnityEngine.Events.UnityAction), UnityEngine_Events_UnityAction);
        dict.Add(typeof(System.Action<string>), System_Action_string);
        // Getter and setter pairs for Vector3, Quaternion and float let Lua supply the read and
        // write callbacks a tween uses to drive a value; each getter and setter type needs its own
        // entry.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), DG_Tweening_Core_DOGetter_UnityEngine_Vector3);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), DG_Tweening_Core_DOSetter_UnityEngine_Vector3);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), DG_Tweening_Core_DOGetter_UnityEngine_Quaternion);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), DG_Tweening_Core_DOSetter_UnityEngine_Quaternion);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<float>), DG_Tweening_Core_DOGetter_float);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<float>), DG_Tweening_Core_DOSetter_float);
        dict.Add(typeof(System.Action<int, string>), System_Action_int_string);
        // Generic delegates are keyed by their closed form, so this entry matches only an Action
        // with these five type arguments in exactly this order.
        dict.Add(typeof(System.Action<int, byte, byte[], string, int>), System_Action_int_byte_bytes_string_int);
        // Unity's InputField validation callback is the one entry here that returns a char,
        // converted from a Lua number in its wrapper.
        dict.Add(typeof(UnityEngine.UI.InputField.OnValidateInput), UnityEngine_UI_InputField_OnValidateInput);
        dict.Add(typeof(System.Action<bool>), System_Action_bool);
        // Delegates over this program's own component types are registered the same way as library
        // ones; the factory name spells out the type arguments.
        dict.Add(typeof(System.Action<ZUICheckBox, bool>), System_Action_ZUICheckBox_bool);
        dict.Add(typeof(System.Func<object[], bool>), System_Func_objects_bool);
        dict.Add(typeof(System.Action<ZUIList, GameObject, int, object[]>), System_Action_ZUIList_UnityEngine_GameObject_int_objects);
        dict.Add(typeof(System.Action<int, object[]>), System_Action_int_objects);
        dict.Add(typeof(System.Action<int>), System_Action_int);
        dict.Add(typeof(ZUIDrag.GetDragObjDelegate), ZUIDrag_GetDragObjDelegate);
        dict.Add(typeof(System.Action<ZUIDrag>), System_Action_ZUIDrag);
        dict.Add(typeof(System.Action<ZUIImage, string, string>), System_Action_ZUIImage_string_string);
        dict.Add(typeof(System.Func<string, string, Sprite>), System_Func_string_string_UnityEngine_Sprite);
        dict.Add(typeof(UnityEngine.Events.UnityAction<int>), UnityEngine_Events_UnityAction_int);
        dict.Add(typeof(System.Action<GameObject>), System_Action_UnityEngine_GameObject);
        dict.Add(typeof(System.Action<string, string>), System_Action_string_string);
        dict.Add(typeof(UnityEngine.Events.UnityAction<string>), UnityEngine_Events_UnityAction_string);
        dict.Add(typeof(UnityEngine.Events.UnityAction<string, Dictionary<string, string>>), UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string);
        dict.Add(typeof(ZUITween.OnTweenComplete), ZUITween_OnTweenComplete);
        // Nested delegate types such as Canvas.WillRenderCanvases are keyed like any other type;
        // the factory name encodes the declaring type and the delegate name.
        dict.Add(typeof(Canvas.WillRenderCanvases), UnityEngine_Canvas_WillRenderCanvases);
        dict.Add(typeof(RectTransform.ReapplyDrivenProperties), UnityEngine_RectTransform_ReapplyDrivenProperties);
        dict.Add(typeof(System.Action<object>), System_Action_object);
        dict.Add(typeof(System.Action<Tower.IParam>), System_Action_Tower_IParam);
        dict.Add(typeof(Application.LowMemoryCallback), UnityEngine_Application_LowMemoryCallback);
        dict.Add(typeof(Application.AdvertisingIdentifierCallback), UnityEngine_Application_AdvertisingIdentifierCallback);
        dict.Add(typeof(Application.LogCallback), UnityEngine_Application_LogCallback);
        dict.Add(typeof(Camera.CameraCallback), UnityEngine_Camera_CameraCallback);
        dict.Add(typeof(AudioClip.PCMReaderCallback), UnityEngine_AudioClip_PCMReaderCallback);
        dict.Add(typeof(AudioClip.PCMSetPositionCallback), UnityEngine_AudioClip_PCMSetPositionCallback);
        dict.Add(typeof(MulitListDrag.VoidDelegate), MulitListDrag_VoidDelegate);
        dict.Add(typeof(Tower.CGameSetting.Setting.Fun), Tower_CGameSetting_Setting_Fun);
    }

    /// <summary>
    /// Builds a delegate of type t that forwards to func. func defaults to null, and each factory
    /// shown then returns a do-nothing delegate rather than null. An unregistered t throws instead
    /// of returning null.
    /// </summary>
    [LuaInterface.NoToLua]
    public static Delegate CreateDelegate(Type t, LuaInterface.LuaFunction func = null) {
        DelegateValue dv;
        if (!dict.TryGetValue(t, out dv))
        {
            // The message carries the readable type name, so a missing registration is reported
            // where Lua tries to bind, e.g. asking for Action<long> fails here.
            throw new LuaInterface.LuaException(string.Format("Delegate {0} not register", LuaInterface.LuaMisc.GetTypeName(t)));
        }
        // The result is typed as Delegate; callers cast it to t, which works for the shown
        // factories because each builds exactly its registered type.
        return dv(func);
    }

    /// <summary>
    /// Removes from obj the first invocation entry whose wrapper holds func, and returns the
    /// resulting delegate; delegates are immutable, so callers must store the returned value. obj
    /// and func must be non-null, because their members are read without a check.
    /// </summary>
    [LuaInterface.NoToLua]
    public static Delegate RemoveDelegate(Delegate obj, LuaInterface.LuaFunction func) {
        // The state is fetched up front so the matched function can be queued for disposal on the
        // state it belongs to.
        LuaInterface.LuaState state = func.GetLuaState();
        // Flattens a multicast delegate into single-entry delegates, e.g. a handler built from
        // three additions gives an array of three.
        Delegate[] ds = obj.GetInvocationList();

        for (int i = 0; i < ds.Length; i++)
        {
            // Only delegates built from a wrapper's Call method have a LuaDelegate as Target;
            // ordinary C# handlers and the do-nothing delegates made for a null func fail the cast
            // and are skipped.
            LuaInterface.LuaDelegate ld = ds[i].Target as LuaInterface.LuaDelegate;

            // Matching compares the wrapped function with func: obj = A + L(f) + B with func f
            // leaves A + B. If f was bound twice, only one entry goes per call because of the
            // break.
            if (ld != null && ld.func == func)
            {
                // Delegate.Remove returns a new delegate without that entry, or null when it was
                // the only entry left, so callers can receive null.
                obj = Delegate.Remove(obj, ds[i]);
                // DelayDispose runs only on a match; when nothing matches, the loop ends, obj
                // comes back unchanged and func is not queued.
                state.DelayDispose(ld.func);
                break;
            }
        }

        return obj;
    }

    /// <summary>
    /// The factory shape used throughout: a null func gives an empty handler, so callers always get
    /// something invocable. Any other func gets a new wrapper on each call, so two calls with the
    /// same func give two separate delegates.
    /// </summary>
    public static Delegate System_Action(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            // The parameterless anonymous-method form converts to any delegate type without out
            // parameters and ignores its arguments, which is why the same empty body serves each
            // void delegate below.
            System.Action fn = delegate { };
            return fn;
        }

        // Binding the wrapper's instance method makes the wrapper the delegate's Target, which is
        // how RemoveDelegate later finds func again.
        System.Action fn1 = new System_Action_Event(func).Call;
        return fn1;
    }

    /// <summary>
    /// Holds the Lua function in the base class's func field, the field RemoveDelegate compares;
    /// Call adapts the delegate's signature to a Lua call.
    /// </summary>
    class System_Action_Event : LuaInterface.LuaDelegate {
        public System_Action_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call() {
            // With no argument to push and no result to read, the one-step Call is used instead of
            // the BeginPCall, PCall and EndPCall sequence.
            func.Call();
        }
    }

    /// <summary>
    /// UnityAction and System.Action are distinct types with the same shape, so neither converts to
    /// the other and each needs its own factory and entry.
    /// </summary>
    public static Delegate UnityEngine_Events_UnityAction(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            UnityEngine.Events.UnityAction fn = delegate { };
            return fn;
        }

        UnityEngine.Events.UnityAction fn1 = new UnityEngine_Events_UnityAction_Event(func).Call;
        return fn1;
    }

    class UnityEngine_Events_UnityAction_Event : LuaInterface.LuaDelegate {
        public UnityEngine_Events_UnityAction_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call() {
            func.Call();
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;string&gt; that ignores the string it is given.
    /// </summary>
    public static Delegate System_Action_string(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<string> fn = delegate { };
            return fn;
        }

        System.Action<string> fn1 = new System_Action_string_Event(func).Call;
        return fn1;
    }

    class System_Action_string_Event : LuaInterface.LuaDelegate {
        public System_Action_string_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// The protected-call sequence used by each wrapper with arguments: BeginPCall opens the
        /// call, Push adds arguments in parameter order, PCall runs the function and EndPCall
        /// closes it. EndPCall always comes last, also in getters that read a result first.
        /// </summary>
        public void Call(string param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a getter returning default(Vector3), the zero vector, so a tween bound to
    /// it reads (0, 0, 0).
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector3(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<UnityEngine.Vector3> fn = delegate { return default(UnityEngine.Vector3); };
            return fn;
        }

        DG.Tweening.Core.DOGetter<UnityEngine.Vector3> fn1 = new DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(func).Call;
        return fn1;
    }

    class DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event : LuaInterface.LuaDelegate {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func) : base(func) { }

        public UnityEngine.Vector3 Call() {
            // The result is read before EndPCall. The Lua function is expected to return a
            // Vector3 as its first result, which CheckVector3 checks.
            func.BeginPCall();
            func.PCall();
            UnityEngine.Vector3 ret = func.CheckVector3();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// A null func yields a setter that drops each value it is given.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector3(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.Vector3> fn = delegate { };
            return fn;
        }

        DG.Tweening.Core.DOSetter<UnityEngine.Vector3> fn1 = new DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(func).Call;
        return fn1;
    }

    class DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event : LuaInterface.LuaDelegate {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the value the tween supplies on each update; nothing is read back from Lua.
        /// </summary>
        public void Call(UnityEngine.Vector3 param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// default(Quaternion) has all four components zero, which is not the identity rotation (0, 0,
    /// 0, 1); a null func therefore yields that zero value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> fn = delegate { return default(UnityEngine.Quaternion); };
            return fn;
        }

        DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> fn1 = new DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(func).Call;
        return fn1;
    }

    class DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event : LuaInterface.LuaDelegate {
        public DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(LuaInterface.LuaFunction func) : base(func) { }

        public UnityEngine.Quaternion Call() {
            func.BeginPCall();
            func.PCall();
            // Read before EndPCall as in the Vector3 getter; CheckQuaternion checks the first
            // result.
            UnityEngine.Quaternion ret = func.CheckQuaternion();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// A null func yields a Quaternion setter that ignores its argument.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> fn = delegate { };
            return fn;
        }

        DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> fn1 = new DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(func).Call;
        return fn1;
    }

    class DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event : LuaInterface.LuaDelegate {
        public DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(UnityEngine.Quaternion param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a getter that always returns 0f.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_float(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<float> fn = delegate { return default(float); };
            return fn;
        }

        DG.Tweening.Core.DOGetter<float> fn1 = new DG_Tweening_Core_DOGetter_float_Event(func).Call;
        return fn1;
    }

    class DG_Tweening_Core_DOGetter_float_Event : LuaInterface.LuaDelegate {
        public DG_Tweening_Core_DOGetter_float_Event(LuaInterface.LuaFunction func) : base(func) { }

        public float Call() {
            func.BeginPCall();
            func.PCall();
            // The checked number is cast to float, so a Lua result of 1.5 comes back as 1.5f.
            float ret = (float)func.CheckNumber();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// A null func yields a float setter that ignores its value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_float(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<float> fn = delegate { };
            return fn;
        }

        DG.Tweening.Core.DOSetter<float> fn1 = new DG_Tweening_Core_DOSetter_float_Event(func).Call;
        return fn1;
    }

    class DG_Tweening_Core_DOSetter_float_Event : LuaInterface.LuaDelegate {
        public DG_Tweening_Core_DOSetter_float_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(float param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;int, string&gt; that ignores both arguments.
    /// </summary>
    public static Delegate System_Action_int_string(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<int, string> fn = delegate { };
            return fn;
        }

        System.Action<int, string> fn1 = new System_Action_int_string_Event(func).Call;
        return fn1;
    }

    class System_Action_int_string_Event : LuaInterface.LuaDelegate {
        public System_Action_int_string_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Arguments are pushed in declaration order: invoking with (7, "ok") gives Lua 7 as its
        /// first parameter and "ok" as its second.
        /// </summary>
        public void Call(int param0, string param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a five-argument Action that does nothing.
    /// </summary>
    public static Delegate System_Action_int_byte_bytes_string_int(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<int, byte, byte[], string, int> fn = delegate { };
            return fn;
        }

        System.Action<int, byte, byte[], string, int> fn1 = new System_Action_int_byte_bytes_string_int_Event(func).Call;
        return fn1;
    }

    class System_Action_int_byte_bytes_string_int_Event : LuaInterface.LuaDelegate {
        public System_Action_int_byte_bytes_string_int_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Lua receives the five values in the order of the Action's type arguments: int, byte,
        /// byte[], string, int.
        /// </summary>
        public void Call(int param0, byte param1, byte[] param2, string param3, int param4) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.Push(param3);
            func.Push(param4);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a validator that returns '\0', the default char; InputField treats that
    /// value as rejecting the typed character.
    /// </summary>
    public static Delegate UnityEngine_UI_InputField_OnValidateInput(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            UnityEngine.UI.InputField.OnValidateInput fn = delegate { return default(char); };
            return fn;
        }

        UnityEngine.UI.InputField.OnValidateInput fn1 = new UnityEngine_UI_InputField_OnValidateInput_Event(func).Call;
        return fn1;
    }

    class UnityEngine_UI_InputField_OnValidateInput_Event : LuaInterface.LuaDelegate {
        public UnityEngine_UI_InputField_OnValidateInput_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the current text, the insertion index and the typed character, in that order,
        /// matching InputField's callback parameters.
        /// </summary>
        public char Call(string param0, int param1, char param2) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            // Lua returns the character as a number, which is cast to ushort and then to char: 65
            // gives 'A', and the ushort cast drops a fraction, so 65.7 also gives 'A'.
            char ret = (char)(ushort)func.CheckNumber();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;bool&gt; that ignores its flag.
    /// </summary>
    public static Delegate System_Action_bool(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<bool> fn = delegate { };
            return fn;
        }

        System.Action<bool> fn1 = new System_Action_bool_Event(func).Call;
        return fn1;
    }

    class System_Action_bool_Event : LuaInterface.LuaDelegate {
        public System_Action_bool_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(bool param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a handler ignoring both the checkbox and its state.
    /// </summary>
    public static Delegate System_Action_ZUICheckBox_bool(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<ZUICheckBox, bool> fn = delegate { };
            return fn;
        }

        System.Action<ZUICheckBox, bool> fn1 = new System_Action_ZUICheckBox_bool_Event(func).Call;
        return fn1;
    }

    class System_Action_ZUICheckBox_bool_Event : LuaInterface.LuaDelegate {
        public System_Action_ZUICheckBox_bool_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// The checkbox component and its bool are pushed as two separate Lua arguments, component
        /// first.
        /// </summary>
        public void Call(ZUICheckBox param0, bool param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a predicate that always returns false, the bool default.
    /// </summary>
    public static Delegate System_Func_objects_bool(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Func<object[], bool> fn = delegate { return default(bool); };
            return fn;
        }

        System.Func<object[], bool> fn1 = new System_Func_objects_bool_Event(func).Call;
        return fn1;
    }

    class System_Func_objects_bool_Event : LuaInterface.LuaDelegate {
        public System_Func_objects_bool_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// The whole object array goes through one Push call; CheckBoolean then checks the first
        /// result, read before EndPCall.
        /// </summary>
        public bool Call(object[] param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            bool ret = func.CheckBoolean();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// A null func yields a list callback that ignores all four arguments.
    /// </summary>
    public static Delegate System_Action_ZUIList_UnityEngine_GameObject_int_objects(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<ZUIList, GameObject, int, object[]> fn = delegate { };
            return fn;
        }

        System.Action<ZUIList, GameObject, int, object[]> fn1 = new System_Action_ZUIList_UnityEngine_GameObject_int_objects_Event(func).Call;
        return fn1;
    }

    class System_Action_ZUIList_UnityEngine_GameObject_int_objects_Event : LuaInterface.LuaDelegate {
        public System_Action_ZUIList_UnityEngine_GameObject_int_objects_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the list, the GameObject, the int and the object array in that order.
        /// </summary>
        public void Call(ZUIList param0, GameObject param1, int param2, object[] param3) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.Push(param3);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;int, object[]&gt; that does nothing.
    /// </summary>
    public static Delegate System_Action_int_objects(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<int, object[]> fn = delegate { };
            return fn;
        }

        System.Action<int, object[]> fn1 = new System_Action_int_objects_Event(func).Call;
        return fn1;
    }

    class System_Action_int_objects_Event : LuaInterface.LuaDelegate {
        public System_Action_int_objects_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(int param0, object[] param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;int&gt; that ignores its value.
    /// </summary>
    public static Delegate System_Action_int(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<int> fn = delegate { };
            return fn;
        }

        System.Action<int> fn1 = new System_Action_int_Event(func).Call;
        return fn1;
    }

    class System_Action_int_Event : LuaInterface.LuaDelegate {
        public System_Action_int_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(int param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a getter returning null, the default of a reference type such as
    /// GameObject.
    /// </summary>
    public static Delegate ZUIDrag_GetDragObjDelegate(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            ZUIDrag.GetDragObjDelegate fn = delegate { return default(GameObject); };
            return fn;
        }

        ZUIDrag.GetDragObjDelegate fn1 = new ZUIDrag_GetDragObjDelegate_Event(func).Call;
        return fn1;
    }

    class ZUIDrag_GetDragObjDelegate_Event : LuaInterface.LuaDelegate {
        public ZUIDrag_GetDragObjDelegate_Event(LuaInterface.LuaFunction func) : base(func) { }

        public GameObject Call() {
            func.BeginPCall();
            func.PCall();
            // CheckObject checks the first result against GameObject, and the cast gives it that
            // static type; the read comes before EndPCall.
            GameObject ret = (GameObject)func.CheckObject(typeof(GameObject));
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;ZUIDrag&gt; that ignores the component.
    /// </summary>
    public static Delegate System_Action_ZUIDrag(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<ZUIDrag> fn = delegate { };
            return fn;
        }

        System.Action<ZUIDrag> fn1 = new System_Action_ZUIDrag_Event(func).Call;
        return fn1;
    }

    class System_Action_ZUIDrag_Event : LuaInterface.LuaDelegate {
        public System_Action_ZUIDrag_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(ZUIDrag param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a handler ignoring the image and both strings.
    /// </summary>
    public static Delegate System_Action_ZUIImage_string_string(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<ZUIImage, string, string> fn = delegate { };
            return fn;
        }

        System.Action<ZUIImage, string, string> fn1 = new System_Action_ZUIImage_string_string_Event(func).Call;
        return fn1;
    }

    class System_Action_ZUIImage_string_string_Event : LuaInterface.LuaDelegate {
        public System_Action_ZUIImage_string_string_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the image component first, then the two strings in order.
        /// </summary>
        public void Call(ZUIImage param0, string param1, string param2) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a loader that returns null for any pair of strings.
    /// </summary>
    public static Delegate System_Func_string_string_UnityEngine_Sprite(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Func<string, string, Sprite> fn = delegate { return default(Sprite); };
            return fn;
        }

        System.Func<string, string, Sprite> fn1 = new System_Func_string_string_UnityEngine_Sprite_Event(func).Call;
        return fn1;
    }

    class System_Func_string_string_UnityEngine_Sprite_Event : LuaInterface.LuaDelegate {
        public System_Func_string_string_UnityEngine_Sprite_Event(LuaInterface.LuaFunction func) : base(func) { }

        public Sprite Call(string param0, string param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            // The first result is checked against Sprite and cast, before EndPCall closes the
            // call.
            Sprite ret = (Sprite)func.CheckObject(typeof(Sprite));
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// UnityAction&lt;int&gt; is a different type from Action&lt;int&gt;, so it has its own factory
    /// although both wrappers push one int.
    /// </summary>
    public static Delegate UnityEngine_Events_UnityAction_int(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            UnityEngine.Events.UnityAction<int> fn = delegate { };
            return fn;
        }

        UnityEngine.Events.UnityAction<int> fn1 = new UnityEngine_Events_UnityAction_int_Event(func).Call;
        return fn1;
    }

    class UnityEngine_Events_UnityAction_int_Event : LuaInterface.LuaDelegate {
        public UnityEngine_Events_UnityAction_int_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(int param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;GameObject&gt; that ignores the object.
    /// </summary>
    public static Delegate System_Action_UnityEngine_GameObject(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<GameObject> fn = delegate { };
            return fn;
        }

        System.Action<GameObject> fn1 = new System_Action_UnityEngine_GameObject_Event(func).Call;
        return fn1;
    }

    class System_Action_UnityEngine_GameObject_Event : LuaInterface.LuaDelegate {
        public System_Action_UnityEngine_GameObject_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(UnityEngine.GameObject param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;string, string&gt; that does nothing.
    /// </summary>
    public static Delegate System_Action_string_string(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<string, string> fn = delegate { };
            return fn;
        }

        System.Action<string, string> fn1 = new System_Action_string_string_Event(func).Call;
        return fn1;
    }

    class System_Action_string_string_Event : LuaInterface.LuaDelegate {
        public System_Action_string_string_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(string param0, string param1) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a UnityAction&lt;string&gt; that ignores its text.
    /// </summary>
    public static Delegate UnityEngine_Events_UnityAction_string(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            UnityEngine.Events.UnityAction<string> fn = delegate { };
            return fn;
        }

        UnityEngine.Events.UnityAction<string> fn1 = new UnityEngine_Events_UnityAction_string_Event(func).Call;
        return fn1;
    }

    class UnityEngine_Events_UnityAction_string_Event : LuaInterface.LuaDelegate {
        public UnityEngine_Events_UnityAction_string_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(string param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a handler ignoring the string and the dictionary.
    /// </summary>
    public static Delegate UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            UnityEngine.Events.UnityAction<string, Dictionary<string, string>> fn = delegate { };
            return fn;
        }

        UnityEngine.Events.UnityAction<string, Dictionary<string, string>> fn1 = new UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string_Event(func).Call;
        return fn1;
    }

    class UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string_Event : LuaInterface.LuaDelegate {
        public UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(string param0, Dictionary<string, string> param1) {
            func.BeginPCall();
            func.Push(param0);
            // The dictionary goes through PushObject rather than the typed Push used for the
            // string before it.
            func.PushObject(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a completion callback that does nothing.
    /// </summary>
    public static Delegate ZUITween_OnTweenComplete(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            ZUITween.OnTweenComplete fn = delegate { };
            return fn;
        }

        ZUITween.OnTweenComplete fn1 = new ZUITween_OnTweenComplete_Event(func).Call;
        return fn1;
    }

    class ZUITween_OnTweenComplete_Event : LuaInterface.LuaDelegate {
        public ZUITween_OnTweenComplete_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Parameterless, so the one-step Call suffices as in System_Action.
        /// </summary>
        public void Call() {
            func.Call();
        }
    }

    /// <summary>
    /// A null func yields a WillRenderCanvases handler that does nothing.
    /// </summary>
    public static Delegate UnityEngine_Canvas_WillRenderCanvases(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            Canvas.WillRenderCanvases fn = delegate { };
            return fn;
        }

        Canvas.WillRenderCanvases fn1 = new UnityEngine_Canvas_WillRenderCanvases_Event(func).Call;
        return fn1;
    }

    class UnityEngine_Canvas_WillRenderCanvases_Event : LuaInterface.LuaDelegate {
        public UnityEngine_Canvas_WillRenderCanvases_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call() {
            func.Call();
        }
    }

    /// <summary>
    /// A null func yields a handler that ignores the RectTransform passed in.
    /// </summary>
    public static Delegate UnityEngine_RectTransform_ReapplyDrivenProperties(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            RectTransform.ReapplyDrivenProperties fn = delegate { };
            return fn;
        }

        RectTransform.ReapplyDrivenProperties fn1 = new UnityEngine_RectTransform_ReapplyDrivenProperties_Event(func).Call;
        return fn1;
    }

    class UnityEngine_RectTransform_ReapplyDrivenProperties_Event : LuaInterface.LuaDelegate {
        public UnityEngine_RectTransform_ReapplyDrivenProperties_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the RectTransform whose driven properties are to be reapplied.
        /// </summary>
        public void Call(UnityEngine.RectTransform param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;object&gt; that ignores its argument.
    /// </summary>
    public static Delegate System_Action_object(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<object> fn = delegate { };
            return fn;
        }

        System.Action<object> fn1 = new System_Action_object_Event(func).Call;
        return fn1;
    }

    class System_Action_object_Event : LuaInterface.LuaDelegate {
        public System_Action_object_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// The argument goes through Push with its static type object.
        /// </summary>
        public void Call(object param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields an Action&lt;Tower.IParam&gt; that does nothing.
    /// </summary>
    public static Delegate System_Action_Tower_IParam(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            System.Action<Tower.IParam> fn = delegate { };
            return fn;
        }

        System.Action<Tower.IParam> fn1 = new System_Action_Tower_IParam_Event(func).Call;
        return fn1;
    }

    class System_Action_Tower_IParam_Event : LuaInterface.LuaDelegate {
        public System_Action_Tower_IParam_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(Tower.IParam param0) {
            func.BeginPCall();
            // An interface-typed argument is pushed with PushObject rather than Push.
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a low-memory handler that does nothing.
    /// </summary>
    public static Delegate UnityEngine_Application_LowMemoryCallback(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            Application.LowMemoryCallback fn = delegate { };
            return fn;
        }

        Application.LowMemoryCallback fn1 = new UnityEngine_Application_LowMemoryCallback_Event(func).Call;
        return fn1;
    }

    class UnityEngine_Application_LowMemoryCallback_Event : LuaInterface.LuaDelegate {
        public UnityEngine_Application_LowMemoryCallback_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call() {
            func.Call();
        }
    }

    /// <summary>
    /// A null func yields an advertising-identifier callback that ignores its three values.
    /// </summary>
    public static Delegate UnityEngine_Application_AdvertisingIdentifierCallback(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            Application.AdvertisingIdentifierCallback fn = delegate { };
            return fn;
        }

        Application.AdvertisingIdentifierCallback fn1 = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func).Call;
        return fn1;
    }

    class UnityEngine_Application_AdvertisingIdentifierCallback_Event : LuaInterface.LuaDelegate {
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the identifier, the tracking-enabled flag and the error message in that order,
        /// matching Unity's callback.
        /// </summary>
        public void Call(string param0, bool param1, string param2) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a log handler that discards each message.
    /// </summary>
    public static Delegate UnityEngine_Application_LogCallback(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            Application.LogCallback fn = delegate { };
            return fn;
        }

        Application.LogCallback fn1 = new UnityEngine_Application_LogCallback_Event(func).Call;
        return fn1;
    }

    class UnityEngine_Application_LogCallback_Event : LuaInterface.LuaDelegate {
        public UnityEngine_Application_LogCallback_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the log message, the stack trace and the LogType in Unity's callback order.
        /// </summary>
        public void Call(string param0, string param1, LogType param2) {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a camera callback that does nothing.
    /// </summary>
    public static Delegate UnityEngine_Camera_CameraCallback(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            Camera.CameraCallback fn = delegate { };
            return fn;
        }

        Camera.CameraCallback fn1 = new UnityEngine_Camera_CameraCallback_Event(func).Call;
        return fn1;
    }

    class UnityEngine_Camera_CameraCallback_Event : LuaInterface.LuaDelegate {
        public UnityEngine_Camera_CameraCallback_Event(LuaInterface.LuaFunction func) : base(func) { }

        public void Call(UnityEngine.Camera param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a reader that leaves the sample buffer as it was given.
    /// </summary>
    public static Delegate UnityEngine_AudioClip_PCMReaderCallback(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            AudioClip.PCMReaderCallback fn = delegate { };
            return fn;
        }

        AudioClip.PCMReaderCallback fn1 = new UnityEngine_AudioClip_PCMReaderCallback_Event(func).Call;
        return fn1;
    }

    class UnityEngine_AudioClip_PCMReaderCallback_Event : LuaInterface.LuaDelegate {
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// The sample buffer is pushed as the only argument; this method reads nothing back from
        /// Lua after PCall.
        /// </summary>
        public void Call(float[] param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a position callback that ignores the new position.
    /// </summary>
    public static Delegate UnityEngine_AudioClip_PCMSetPositionCallback(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            AudioClip.PCMSetPositionCallback fn = delegate { };
            return fn;
        }

        AudioClip.PCMSetPositionCallback fn1 = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func).Call;
        return fn1;
    }

    class UnityEngine_AudioClip_PCMSetPositionCallback_Event : LuaInterface.LuaDelegate {
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the new playback position as a single int.
        /// </summary>
        public void Call(int param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// A null func yields a handler that ignores the GameObject it receives.
    /// </summary>
    public static Delegate MulitListDrag_VoidDelegate(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            MulitListDrag.VoidDelegate fn = delegate { };
            return fn;
        }

        MulitListDrag.VoidDelegate fn1 = new MulitListDrag_VoidDelegate_Event(func).Call;
        return fn1;
    }

    class MulitListDrag_VoidDelegate_Event : LuaInterface.LuaDelegate {
        public MulitListDrag_VoidDelegate_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the GameObject passed to the delegate as the only Lua argument.
        /// </summary>
        public void Call(UnityEngine.GameObject param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }
}
