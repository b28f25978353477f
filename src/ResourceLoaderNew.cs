/*
 * A variant of the loader that keeps the loaded object out of the UI hierarchy. setSetting parents
 * the instance under one shared root, created on the first enable and kept across scene loads, and
 * copies this object's world position. Particles are scaled against a 1280 reference height.
 * Position stays in sync through SetPosition and, with refreshPosition set, in every Update.
 * OnDestroy destroys the instance itself because it is no longer a child.
 */
using UnityEngine;
using Tower;
using UnityEngine.UI;

public class ResourceLoaderNew : ResourceLoader
{
    /// <summary>
    /// Shared by every instance of this class and never destroyed on scene change. It is created by
    /// the first OnEnable.
    /// </summary>
    private static GameObject rootObj;
    [Header("是否刷新位置")]
    public bool refreshPosition = false;

    protected override void OnEnable()
    {
        if (rootObj == null)
        {
            rootObj = new GameObject("[noscale_res]");
            GameObject.DontDestroyOnLoad(rootObj);
        }
        base.OnEnable();
    }
    //重写设置方法
    protected override void setSetting()
    {
        if (resObj != null)
        {
            // No longer a child, the instance does not inherit this object's activeness, so
            // visibility is copied once here.
            resObj.SetActive(this.gameObject.activeInHierarchy);
            resObj.transform.SetParent(rootObj.transform, false);
            resObj.transform.position = this.transform.position;
            resObj.transform.rotation = this.transform.rotation;
            // An optional ZUIPointerRotateTransfer on this object gets the instance as its
            // RotateTarget.
            ZUIPointerRotateTransfer zuiPointerRotateTransfer = this.GetComponent<ZUIPointerRotateTransfer>();
            if (zuiPointerRotateTransfer!=null)
            {
                zuiPointerRotateTransfer.RotateTarget = resObj;
            }
            CanvasScaler canvasScaler = GetComponentInParent<CanvasScaler>();
            RectTransform rt = null;
            // Without a CanvasScaler among the parents, this object's own rect height is used, so
            // this object must be a RectTransform.
            if (canvasScaler == null)
            {
                rt = this.transform as RectTransform;
            } else
            {
                rt = canvasScaler.transform as RectTransform;
            }
            if (isMatch)
            {
                // With isMatch, the scaler is skipped only when the height is 1280 and Scale is 1.
                // For example, a height of 1920 with Scale 1 gives 1280/1920, about 0.667.
                if (rt.rect.height != 1280 || Scale != 1)
                {
                    ParticleSystemScaler pss = resObj.GetComponent<ParticleSystemScaler>();
                    if (pss == null)
                    {
                        pss = resObj.AddComponent<ParticleSystemScaler>();
                    }
                    pss.scale = Scale * (1280 / rt.rect.height);
                }
            } else if (Scale != 1){
                // Without matching, the raw Scale is used, and only when it differs from 1.
                ParticleSystemScaler pss = resObj.GetComponent<ParticleSystemScaler>();
                if (pss == null)
                {
                    pss = resObj.AddComponent<ParticleSystemScaler>();
                }
                pss.scale = Scale;
            }
            //设置渲染层级
            if (sortingOrder > 0)
            {
                // Positive orders only, as in the base class.
                Renderer[] render = resObj.GetComponentsInChildren<Renderer>(true);
                for (int i = render.Length - 1; i >= 0; --i)
                {
                    render[i].sortingOrder = sortingOrder;
                }
            }

            if (!string.IsNullOrEmpty(Layer))
            {
                ZUILayer zuiLayer = resObj.GetComponent<ZUILayer>();
                if (zuiLayer == null)
                {
                    zuiLayer = resObj.AddComponent<ZUILayer>();
                }
                zuiLayer.Layer = Layer;
            }

            // The root is never moved in this code, so this local rotation also replaces the world
            // rotation copied above.
            resObj.transform.localRotation = Quaternion.Euler(rot);
            CancelInvoke("Hide");
            if (RecycleTime > 0)
            {
                Invoke("Hide", RecycleTime);
            }
        }
        _RefreshActive();
    }

    /// <summary>
    /// With refreshPosition, the instance follows this object's world position every frame, since
    /// it is not a child.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        if (this.refreshPosition && this.resObj!=null)
        {
            this.resObj.transform.position = this.transform.position;
        }
    }

    /// <summary>
    /// Unlike the base version, pos is not stored. The instance is moved to match this object's new
    /// world position.
    /// </summary>
    public override void SetPosition(Vector3 pos)
    {
        this.transform.localPosition = pos;
        if (this.resObj != null)
        {
            this.resObj.transform.position = this.transform.position;
        }
    }

    /// <summary>
    /// The instance lives under the shared root, so it must be destroyed explicitly here.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        GameObject.Destroy(resObj);
    }
}
