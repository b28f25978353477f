/*
 * Registers a parasite GameObject (this one by default) with ZUIParasiteManager so that it follows
 * a host's active state, and unregisters it on destroy, which also destroys the parasite. The
 * manager ignores it until inited is set, either in Start when a host is present or by assigning
 * Parasitifer. With DetachFromParent, Start moves the parasite to the scene root at a random
 * position, and Back returns it under its former parent at world origin.
 */
using UnityEngine;

public class ZUIParasite : MonoBehaviour {
    
    [Header("宿主")]
    [SerializeField, SetProperty("Parasitifer")]
    GameObject parasitifer;
    public GameObject Parasitifer {
        get
        {
            return parasitifer;
        }
        set
        {
            this.parasitifer = value;
            inited = true;
        }
    }
    [Header("寄生虫")]
    public GameObject Parasite;
    [Header("宿主隐藏时销毁寄生虫")]
    public bool KillWhenDeActive;
    [Header("宿主隐藏时还原寄生虫")]
    public bool BackWhenDeActive = true;
    [Header("是否Active也依赖宿主")]
    public bool RelyActive = true;
    [Header("分离为根节点")]
    public bool DetachFromParent;


    //内置
    bool inited;
    Transform RelyerTrans;

    protected virtual void Awake() {
        ZUIParasiteManager.Add(this);
    }

    protected virtual void Start() {
        if (Parasitifer != null) {
            inited = true;
        }

        if (Parasite == null)
            Parasite = gameObject;

        if (DetachFromParent) {
            RelyerTrans = Parasite.transform.parent;
            Parasite.transform.SetParent(null, false);
            Parasite.transform.localScale = Vector3.one;
            Parasite.transform.position = new Vector3(Random.Range(-1000, 1000), Random.Range(-1000, 1000), Random.Range(-1000, 1000));
        }
    }


    public bool IsInited()
    {
        return inited;
    }

    public void Back()
    {
        if (DetachFromParent)
        {
            Parasite.transform.SetParent(RelyerTrans, false);
            Parasite.transform.position = Vector3.zero;
        }
    }

    void OnDestroy()
    {
        ZUIParasiteManager.Kill(this);
    }
}
