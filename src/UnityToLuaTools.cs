/*
 * Static helpers give Lua plain-float access to transforms, drive ResourceLoader components, play
 * staggered child show effects, do bitwise integer math, and set gray, layer and layout state on
 * UI objects. The transform setters write into one shared static Vector3 before assigning it. The
 * getters return the three components through out parameters instead of a Vector3. The loader
 * helpers return without acting when the object or its ResourceLoader is missing.
 */
using UnityEngine;
using LuaInterface;
using System;
using Tower;
using UnityEngine.UI;

/**@brief
 统一暴露给Lua,并在Lua那边分类到对应界面的对象
 */
public class UnityToLuaTools
{
    /// <summary>
    /// Scratch vector shared by every setter; Vector3 is a struct, so assigning it to a transform
    /// copies the value and later reuse does not affect the earlier assignment.
    /// </summary>
    private static Vector3 sVt = Vector3.zero;

    #region GameObject、Vecter3临时变量

    /**SetGoPos*/
    public static void SetGoPos(GameObject go, float x, float y, float z)
    {
        sVt.Set(x, y, z);
        go.transform.position = sVt;
    }

    /**GetGoPos*/
    public static void GetGoPos(GameObject go, out float x, out float y, out float z)
    {
        // The components are returned as three out floats, so the caller gets plain numbers and no
        // Vector3.
        x = go.transform.position.x;
        y = go.transform.position.y;
        z = go.transform.position.z;
    }

    public static void SetGoLocalPos(GameObject go, float x, float y, float z)
    {
        sVt.Set(x, y, z);
        go.transform.localPosition = sVt;
    }

    /**GetGoPos*/
    public static void GetGoLocalPos(GameObject go, out float x, out float y, out float z)
    {
        x = go.transform.localPosition.x;
        y = go.transform.localPosition.y;
        z = go.transform.localPosition.z;
    }

    public static void SetGoLocalScale(GameObject go, float x, float y, float z)
    {
        sVt.Set(x, y, z);
        go.transform.localScale = sVt;
    }

    /**GetGoLocalScale*/
    public static void GetGoLocalScale(GameObject go, out float x, out float y, out float z)
    {
        x = go.transform.localScale.x;
        y = go.transform.localScale.y;
        z = go.transform.localScale.z;
    }

    public static void SetGoEulerAngles(GameObject go, float x, float y, float z)
    {
        sVt.Set(x, y, z);
        go.transform.eulerAngles = sVt;
    }

    /**GetGoEulerAngles*/
    public static void GetGoEulerAngles(GameObject go, out float x, out float y, out float z)
    {
        x = go.transform.eulerAngles.x;
        y = go.transform.eulerAngles.y;
        z = go.transform.eulerAngles.z;
    }

    public static void SetGoLocalEulerAngles(GameObject go, float x, float y, float z)
    {
        sVt.Set(x, y, z);
        go.transform.localEulerAngles = sVt;
    }

    /**GetGoLocalEulerAngles*/
    public static void GetGoLocalEulerAngles(GameObject go, out float x, out float y, out float z)
    {
        x = go.transform.localEulerAngles.x;
        y = go.transform.localEulerAngles.y;
        z = go.transform.localEulerAngles.z;
    }

    public static void SetRenderQueue(GameObject obj, int RenderQueue)
    {
        obj.SetRenderQueue(RenderQueue);
    }

    #endregion GameObject、Vecter3临时变量

    #region 给gameobj动态加载组件

    /**获取子变换对象*/
    public static Transform FindTransform(GameObject parent, string path)
    {
        // A null parent is logged and returns null; a path that Find cannot resolve also returns
        // null.
        if(parent == null)
        {
            Debug.LogError("不存在父节点");
            return null;
        }
        return parent.transform.Find(path);
    }

    /**FindGameObject找不到返回空*/
    public static GameObject FindGameObject(GameObject parent, string path)
    {
        if(parent == null)
        {
            Debug.LogError("不存在父节点");
            return null;
        }
        // Find returns null for a path that does not exist, which is checked before reading
        // gameObject.
        var trans = parent.transform.Find(path);
        if (trans == null)
            return null;

        return trans.gameObject;
    }

    /**重新加载模型*/
    public static void ResetLoader(GameObject obj, string resName)
    {
        if (obj == null )
            return;

        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if (loader != null)
            loader.Reload(resName, null);
    }

    /**重新加载模型,加载完成后带参回调*/
    public static void ResetLoaderWithCallback(GameObject obj, string resName, LuaFunction cb)
    {
        if (obj == null )
            return;

        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if (loader != null)
            loader.Reload(resName, (res, go) => {
              // The Lua callback receives the resource name and the loaded object from the reload.
              cb.Call(res, go);
            });
    }

    /**普通设置*/
    public static void SetLoader(GameObject obj, GameObject model)
    {
        if (obj == null )
            return;

        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if (loader != null)
            loader.SetModel(model);
    }

    /**设置加载器回收时间，0表示永不回收*/
    public static void SetLoaderTime(GameObject obj, int time)
    {
        if(obj == null)
            return;
        
        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if(loader != null)
            loader.RecycleTime = time;
    }

    /**加载器的加载完成回调*/
    public static void SetLoaderCallback(GameObject obj, LuaFunction func, object callObj)
    {
        if (obj == null )
            return;

        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if (loader != null)
            loader.SetCustomCallback((resName, resObj) => {
              // The Lua function receives callObj first, then the resource name and the loaded
              // object.
              func.Call(callObj, resName, resObj);
            });
    }

    /**加载器开放的模型缩放接口*/
    public static void SetLoaderScale(GameObject obj, float scale)
    {
        if (obj == null )
            return;

        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if (loader != null)
            loader.SetScale(scale);
    }

    /**加载器开放的模型旋转接口*/
    public static void SetLoaderRotation(GameObject obj, Vector3 rot)
    {
        if (obj == null )
            return;

        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if (loader != null)
            loader.SetRotation(rot);
    }

    /**加载器开放的模型平移接口*/
    public static void SetLoaderPosition(GameObject obj, Vector3 pos)
    {
        if (obj == null) {
            return;
        }

        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if (loader != null) {
            loader.SetPosition (pos);
        }
    }

    /**加载器开放的模型obj取用接口*/
    public static GameObject GetLoaderResObj(GameObject obj)
    {
        if (obj == null )
            return null;

        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if (loader != null)
            return loader.ResObj;

        return null;
    }

    /**设置加载器的挂件是否激活*/	
    public static void SetLoaserActive(GameObject loaderGoOrParent, bool active)
    {
        if (loaderGoOrParent == null)
            return;

        // Passing true includes inactive children, and the search also covers loaderGoOrParent
        // itself, so every loader in the subtree is switched.
        ResourceLoader[] loaders = loaderGoOrParent.GetComponentsInChildren<ResourceLoader>(true);
        if (loaders == null)
            return;

        for (int i = 0; i < loaders.Length; ++i)
            loaders [i].Active = active;
    }

    /**播放加载器的载入模型的动画（用于UI动画序列如果需要改变Anchor的时候使用）*/
    public static void PlayLoaderAni(GameObject obj, string aniName)
    {
        if (obj == null )
            return;

        ResourceLoader loader = obj.GetComponent<ResourceLoader>();
        if (loader != null)
        {
            // The animation targets the model held by the loader; if there is no Animator or no
            // controller, a warning is logged and nothing plays.
            GameObject resObj = loader.GetMode();
            if (resObj != null)
            {
                Animator animator = resObj.GetComponent<Animator>();
                // CrossFade takes this as a transition length given as a fraction of the target
                // state's length.
                float duration = 0.15f;

                if (animator == null)
                {
                    Debuger.Wrn("该GameObject当前无动画（Animator）！" + obj.name, aniName);
                    return;
                }

                if (animator.runtimeAnimatorController == null)
                {
                    Debuger.Wrn("此动画上没有动画控制器", obj.name, aniName + " (UnityEngine.AnimationClip)");
                    return;
                }

                animator.CrossFade(aniName, duration);
            }
        }
    }

    public static void PlayChildsShowEffect(GameObject parent, bool show, float interval, LuaFunction condition, LuaFunction callback)
    {

        ZUIShowChildsEffect zUIShowChildsEffect = parent.GetComponent<ZUIShowChildsEffect>();
        // Without a ZUIShowChildsEffect on the parent, nothing plays and the completion callback
        // never runs.
        if(zUIShowChildsEffect == null)
        {
            return ;
        }
        zUIShowChildsEffect.ShowHideAsync(
            show,
            interval,
            delegate(GameObject go, int idx)
            {
                // Per-child filter: the Lua condition gets the child and its index, and with no
                // condition every child is included.
                if (condition != null)
                {
                    bool result = uLuaTools.NoGCLuaFuncCall<bool>(condition, go, idx);
                    return result;
                }
                return true;
            },
            delegate {
                // Runs once the effect has finished with all children.
                if (callback != null )
                    callback.Call();
            }
        );
    }
    #endregion 给gameobj动态加载组件

    // 窗口相关
    #region 各种游戏接口

    /**请求升境界*/
    public static void ReqUpRealm()
    {
        CRoleService.GetInstance().ReqUpAmbit();
    }

    /**取与*/
    public static Int32 And(Int32 a, Int32 b)
    {
        // E.g. And(12, 10) = 8 and Or(12, 10) = 14.
        return a & b;
    }

    /**取或*/
    public static Int32 Or(Int32 a, Int32 b)
    {
        return a | b;
    }

    /**左偏移bit位*/
    public static int LShift(int value, int bit)
    {
        // C# masks the shift count of an int to its low 5 bits, so LShift(1, 3) = 8 and LShift(1,
        // 33) = 2.
        return value << bit;
    }

    /**右偏移bit位*/
    public static int RShift(int value, int bit)
    {
        // This is an arithmetic shift that keeps the sign, e.g. RShift(-8, 1) = -4.
        return value >> bit;
    }

    /**取反*/
    public static Int32 Not(Int32 value)
    {
        // Two's complement, so Not(0) = -1 and Not(5) = -6.
        return ~value;
    }
    #endregion 各种游戏接口

    // 杂项
    #region 游戏通用接口

    /**设置置灰*/
    public static void SetGray(GameObject go, bool isTrue) {
        // GetComponentsInChildren without arguments skips inactive children, so images under
        // inactive objects keep their gray state.
        ZUIImage[] zUIImage = go.GetComponentsInChildren<ZUIImage>();
        for (int i = 0;i < zUIImage.Length ; ++ i) {
            zUIImage[i].Gray = isTrue;
        }
    }

    /**修改棋盘格子的Layer,主要是让UI相机看到*/
    public static void SetGameObjLayer(GameObject go, string layerName, bool recursive = true)
    {
        go.layer = LayerMask.NameToLayer(layerName);
        if (recursive)
        {
            var cnt = go.transform.childCount;
            for (int i = 0; i < cnt; ++i)
                SetGameObjLayer(go.transform.GetChild(i).gameObject, layerName);
        }
    }

    public static void RebuildLayout(RectTransform trans)
    {
        // The layout is recalculated now rather than at the next scheduled rebuild, so sizes read
        // right after this call are already current.
        LayoutRebuilder.ForceRebuildLayoutImmediate(trans);
    }

    /** 遮罩列表易主*/
    public static void ActiveMaskExChange(GameObject list){
		MaskEx m = list.GetComponent<MaskEx>();
		// The object must have a MaskEx component; GetComponent returns null otherwise.
		m.ActiveChange();
	}
    #endregion 游戏通用接口
}
