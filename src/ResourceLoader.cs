//
// Description: 动态加载身上的挂载的游戏对象资源
//
using System;
using Tower;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Loads the prefab named ResName under this object, either at once or through the resource
/// manager's callback. setSetting then places and configures the instance. The manager reference is
/// returned on Reload, on SetModel or when this object is destroyed.
/// </summary>
public class ResourceLoader : MonoBehaviour
{

    [Header("同步加载")]
    public bool Sync;
    [Header("层级")]
    public string Layer = "UI";
    [Header("缩放")]
    public float Scale = 1f;
    /// <summary>
    /// When positive, Hide runs this many seconds after each enable and after each setSetting. It
    /// deactivates RecycleObj, or this GameObject if RecycleObj is unset.
    /// </summary>
    [Header("自动隐藏时间（大于0生效）")]
    public float RecycleTime = -1f;
    [Header("自动隐藏对象")]
    public GameObject RecycleObj;
    [Header("资源名")]
    public string ResName;
    [Header("渲染队列")]
    public int sortingOrder = 3000;

    /// <summary>
    /// Cleared by OnDestroy so that a load finishing later knows to discard what it delivered.
    /// </summary>
    protected bool alive;
    /// <summary>
    /// Set once onResLoaded accepts a resource. ReturnObj is called for ResName only while this is
    /// true.
    /// </summary>
    protected bool loaded;
    protected int _activeFlag;
    protected GameObject resObj;
    protected Action<string,GameObject> customCallback;
    public GameObject ResObj
    {
        get{
            return resObj;
        }
    }

    protected Vector3 rot = Vector3.zero;

    protected Vector3 pos = Vector3.zero;

    [Header("是否适配")]
    public bool isMatch = true;

    private int lastSort = -1;

    /// <summary>
    /// Works as a counter, not a plain flag. Setting true resets a non-negative count to 0, or
    /// otherwise raises it by one. Setting false lowers it by one. For example, false, false, true
    /// leaves -1, so the loader stays inactive until one more true. The component is enabled only
    /// while the count is 0 or more.
    /// </summary>
    public bool Active{
        get{
            return _activeFlag >= 0;
        }
        set{
            if(value){
                if(_activeFlag >= 0){
                    _activeFlag = 0;
                }else{
                    _activeFlag++;
                }
            }else{
                _activeFlag--;
            }
            _RefreshActive();
        }
    }

    public void SetCustomCallback(Action<string,GameObject> cb){
        customCallback = cb;
    }

    /// <summary>
    /// Restarts the recycle timer from zero and shows again an instance that OnDisable hid.
    /// </summary>
    protected virtual void OnEnable(){
        CancelInvoke( "Hide" );
        if( RecycleObj != null ) {
            RecycleObj.SetActive( true );
        } else {
            gameObject.SetActive (true);
        }
        if( RecycleTime > 0 ) {
            Invoke( "Hide", RecycleTime );
        }
        if (this.resObj != null) {
            this.resObj.SetActive(true);
        }
    }

    /// <summary>
    /// Scale is stored even when nothing is loaded, so setSetting applies it later. The particle
    /// scale becomes Scale times 1280 over the height of the CanvasScaler found on this object or a
    /// parent. For example, Scale 1 on a 640-high canvas gives 2.
    /// </summary>
    public void SetScale( float scale )
    {
        Scale = scale;
        if( resObj == null ) {
            return;
        }
        CanvasScaler canvasScaler = GetComponentInParent<CanvasScaler>();
        RectTransform rt = canvasScaler.transform as RectTransform;
        ParticleSystemScaler pss = resObj.GetComponent<ParticleSystemScaler>();
        if (pss == null)
        {
            pss = resObj.AddComponent<ParticleSystemScaler>();
        }
        pss.scale = Scale * (1280/rt.rect.height);
    }

    /// <summary>
    /// 设置场景对象旋转
    /// </summary>
    /// <param name="rotation">Rotation.</param>
    public virtual void SetRotation(Vector3 rotation){
        // Rotation is kept in rot so that setSetting reapplies it to an instance loaded later.
        rot = rotation;
        if (resObj != null){
            resObj.transform.localRotation = Quaternion.Euler (rot);
        }
    }

    /// <summary>
    /// 设置场景对象位置
    /// </summary>
    /// <param name="pos">Position.</param>
    public virtual void SetPosition(Vector3 pos){
        // Moves this loader, not the instance, which sits at local zero beneath it.
        this.pos = pos;
        this.transform.localPosition = pos;
    }

    /// <summary>
    /// For the same name, the current instance is passed to callback (it is null while an async
    /// load is still pending) and the stored callback is kept. Otherwise the old reference is
    /// returned, the old instance is destroyed, and Start runs again for the new name.
    /// </summary>
    public void Reload( string resName,Action<string,GameObject> callback = null )
    {
        if( resName == this.ResName ) {
            if(callback != null){
                callback(resName,this.resObj);
            }
            return;
        }
        this.customCallback = callback;
        // 如果是已经加载过的，就减少下引用计数，让管理器适时删除这个资源引用
        if ( this.loaded ) {
            if (!string.IsNullOrEmpty(ResName)) {
                Tower.Resource.Singleton.ReturnObj( ResName );
            }
        }
        UnityEngine.Object.DestroyImmediate( resObj );
        
        this.ResName = resName;
        // Start resets alive, loaded and the Active counter before requesting the new resource.
        this.Start();
    }

    /// <summary>
    /// Takes an object supplied by the caller instead of a loaded resource. The previous reference
    /// is returned first, and the old instance is destroyed.
    /// </summary>
    public void SetModel( GameObject model )
    {
        // 如果是已经加载过的，就减少下引用计数，让管理器适时删除这个资源引用
        if( this.loaded ) {
            if (!string.IsNullOrEmpty(ResName)) {
                Tower.Resource.Singleton.ReturnObj( ResName );
            }
        }
        UnityEngine.Object.DestroyImmediate( resObj );
        // With ResName null, no later Reload or OnDestroy returns anything to the manager for this
        // model.
        this.ResName = null;
        this.resObj = model;
        this.setSetting();
    }
    
    /// <summary>
    /// With Sync, onResLoaded runs immediately and fetches the object itself. Otherwise the manager
    /// calls onResLoaded when the resource is ready. An empty ResName loads nothing.
    /// </summary>
    void Start()
    {
        this.alive = true;
        this.loaded = false;
        this._activeFlag = 0;
        if (!string.IsNullOrEmpty(ResName)) {
			if( this.Sync ) {
				onResLoaded(ResName);
			} else {
                Tower.Resource.Singleton.Request (ResName, onResLoaded);
			}
        }
    }

    public GameObject GetMode()
    {
        return resObj;
    }

    /// <summary>
    /// If this loader was destroyed during an async wait, the delivered instance and any leftover
    /// one are destroyed and nothing is kept. Otherwise it marks the loader as loaded, replaces the
    /// previous instance, configures the new one, and then passes it to customCallback.
    /// </summary>
    void onResLoaded(string res)
    {
        // 如果在等待加载结束前，这个对象已经被销毁了，那么应该在加载完毕后，对这个资源做释放处理
        if( !this.alive ) {
            // 异步加载
            if( !this.Sync ) {
                if( resObj != null ) {
                    // 异步加载走到这里会出现资源泄露，这里做一下修补
					UnityEngine.Object.DestroyImmediate( resObj );
                }
                resObj = Tower.Resource.Singleton.GetLoadedObj( res) as GameObject;
                             
                if( resObj != null  ) {
                    UnityEngine.Object.DestroyImmediate( resObj );
                }
            }
            return;
        }
        this.loaded = true;
        
        // Destroys the previous instance before the new one is assigned, so only one is ever
        // attached.
        UnityEngine.Object.DestroyImmediate( resObj );
        if( this.Sync ) {
            resObj = Tower.Resource.Singleton.LoadObjSync(res) as GameObject;
        } else {
            resObj = Tower.Resource.Singleton.GetLoadedObj(res) as GameObject;
        }  

   
        setSetting();

        if (customCallback != null) {
            customCallback(res,resObj);
        }
    }

    protected virtual void Update(){
    
    }

    /// <summary>
    /// Applies the order right away to every renderer, including inactive children, so a resObj
    /// must already exist. Unlike setSetting, it also applies zero or negative orders.
    /// </summary>
    public void SetSortOder(int order)
    {
        sortingOrder = order;

        Renderer[] render = resObj.GetComponentsInChildren<Renderer>(true);
        for(int i =render.Length-1;i >= 0;--i){ 
            render[i].sortingOrder = sortingOrder;
        }
    }

    /// <summary>
    /// Parents the instance without keeping world position and resets its local pose. It applies
    /// scale, sorting order, the ZUILayer tag and the stored rotation, then restarts the recycle
    /// timer.
    /// </summary>
    protected virtual void setSetting(){
        if( resObj != null ) {
            resObj.transform.SetParent( this.transform, false );
            resObj.transform.localPosition = Vector3.zero;
            resObj.transform.localRotation = Quaternion.identity;

            //设置缩放
            CanvasScaler canvasScaler = Tower.LuaBrigde.GetInstance().CallLua<CanvasScaler>("GetCanvasScaler");
            // Here the canvas comes from the Lua function GetCanvasScaler, not from the parents as
            // in SetScale.
            RectTransform rt = canvasScaler.transform as RectTransform;
            // At Scale 1 no scaler is added, so the 1280-height correction is applied only when
            // Scale differs from 1.
            if (Scale != 1)
            {
                ParticleSystemScaler pss = resObj.GetComponent<ParticleSystemScaler>();
                if (pss == null)
                {
                    pss = resObj.AddComponent<ParticleSystemScaler>();
                }
                pss.scale = Scale * (1280/rt.rect.height);
            }
            //设置渲染层级
            if ( sortingOrder > 0) {
                // Only positive orders are pushed to renderers. Zero or less leaves the prefab's
                // own orders in place.
                Renderer[] render = resObj.GetComponentsInChildren<Renderer>(true);
                for(int i =render.Length-1;i >= 0;--i){
                    render[i].sortingOrder = sortingOrder;
                }
            }

            // An empty Layer skips the ZUILayer component entirely.
            if( !string.IsNullOrEmpty( Layer ) ) {
                ZUILayer zuiLayer = resObj.GetComponent<ZUILayer>();
                if( zuiLayer == null ) {
                    zuiLayer = resObj.AddComponent<ZUILayer>();
                }
                zuiLayer.Layer = Layer;
            }

            // Replaces the identity rotation set above with the one stored by SetRotation.
            resObj.transform.localRotation = Quaternion.Euler (rot);
            CancelInvoke( "Hide" );
            if( RecycleTime > 0 ) {
                Invoke( "Hide", RecycleTime );
            }
        }
        // Runs even without an instance, so enabled always matches the Active counter after a
        // load.
        _RefreshActive();
    }
    
    /// <summary>
    /// Called only by name through Invoke, from OnEnable and setSetting.
    /// </summary>
    void Hide()
    {
        if( RecycleObj != null ) {
            RecycleObj.SetActive( false );
        } else {
            gameObject.SetActive (false);
        }
    }

    /// <summary>
    /// Hides the instance together with the loader. OnEnable shows it again.
    /// </summary>
    void OnDisable()
    {
        if (this.resObj != null) {
            this.resObj.SetActive( false );
        }
    }

    protected virtual void _RefreshActive(){
        if(_activeFlag >= 0){
            enabled = true;
        }else{
            enabled = false;
        }
    }

    /// <summary>
    /// The manager reference is returned only if a named resource was loaded. Clearing alive makes
    /// a pending async load destroy its result. The instance is a child here, so it is destroyed
    /// along with this object.
    /// </summary>
    protected virtual void OnDestroy()
    {
        CancelInvoke( "Hide" );
        if ( this.loaded ) {
            if (!string.IsNullOrEmpty(ResName)) {
                Tower.Resource.Singleton.ReturnObj( ResName );
            }
        }
        this.alive = false;
        this.loaded = false;
    }
}
