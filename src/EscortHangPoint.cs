/*
 * Keeps a name label and HP bar above an escorted entity on screen. Init takes the CEscort and
 * name from a CNPCHangPointParam, caches the screen size and UI scale, finds the child nodes and
 * fills the bar. It then subscribes to the escort's HP, removal, move and model events, to the
 * global relationship and camera events, and to its owner player's good-evil and attack-punishment
 * events if the owner is found. The relationship events and the owner lookup run through
 * _IsFriend, which sets the bar's fill sprite once an owner exists. Position updates follow the
 * same camera-skip rule as the collection label. CloseWnd unsubscribes from all three dispatchers
 * and hides the object.
 */
using UnityEngine;
using UnityEngine.UI;
using Tower;

/**@brief 护送怪的挂点物件
 */
public class EscortHangPoint : MonoBehaviour
{
    //血条
    private ZUIImage m_Fillimg;
    //物体是影子
    private GameObject Parasitifer;

    //头顶挂件
    private RectTransform m_transform;

    //角色名称
    private ZUIText m_txtRoleName;

    //物体血量
    private GameObject m_proBarHp;
    private ZUIProgressBar m_progressBarHp;

    private CEscort m_entity;
    private int m_id;
    /// <summary>
    /// Can be null after Init if the owner id does not resolve to a loaded CPlayer; _IsFriend
    /// retries the lookup each time it runs.
    /// </summary>
    private CPlayer m_ownerEntity;

    //挂件名称
    private string m_name = string.Empty;

    //屏幕大小
    private int scrWid;
    public UnityEngine.UI.CanvasScaler canvasScaler;
    private int scrHei;

    //界面缩放系数 比例由大变小
    float stuiPoint = 1.001f;
    //是否相机在移动，相机移动时不做挂件移动计算
    private bool m_isCameraPosChange = false;

    public void Init(int id, IParam param)
    {
        CNPCHangPointParam p = param as CNPCHangPointParam;
        m_entity = p.obj as CEscort;
        m_name = p.npcName;
        m_id = id;
        m_isCameraPosChange = false;
        ///计算缩放参数
        calculateFix();

        // FillImage is the image whose sprite _IsFriend sets.
        m_Fillimg = transform.Find("WindowContent/hang/HP/proBarHp/FillImage").GetComponent<ZUIImage>();

        m_transform = transform.Find("WindowContent").GetComponent<RectTransform>();
        m_txtRoleName = transform.Find("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
        m_proBarHp = transform.Find("WindowContent/hang/HP").gameObject;

        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
        // The HP node is forced visible during Init.
        m_proBarHp.SetActive(true);
        // The owner is looked up by id; the 'as' cast gives null when the entity is missing or is
        // not a CPlayer.
        m_ownerEntity = CEntityManager.GetInstance().GetEntity(m_entity.GetOwnerId()) as CPlayer;
        if (m_ownerEntity != null)
        {
            m_ownerEntity.GetEventDispatcher().AddEventListener(EEventID.ChangeGoodEvilState_Event, _IsFriend, this);
            m_ownerEntity.GetEventDispatcher().AddEventListener(EEventID.ChangeAttackPunishment_Event, _IsFriend, this);
        }

        // The bar must be found before _SetHPBar runs below, because _SetHPBar writes its Value.
        m_progressBarHp = transform.Find("WindowContent/hang/HP/proBarHp").GetComponent<ZUIProgressBar>();
        Global.g_eventDispatcher.AddEventListener(EEventID.ChangeRelationships_Event, _IsFriend, this);

        m_txtRoleName.text = m_name;
        _SetHPBar();
        m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangeHp_Event, _ChangeRoleAttribute, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        // Called once with a null param, which _IsFriend ignores, so the sprite is set at start
        // and not only when a relationship event fires.
        _IsFriend(null);
        Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        Debug.Log("挂点 Escort " + m_name + " " + m_transform.anchoredPosition);
    }

    private void _IsFriend(IParam param)
    {
        if (m_ownerEntity == null)
        {
            // This late lookup subscribes to the owner's events only when the owner was null, so
            // the owner listeners are added once per assignment and not on every call.
            m_ownerEntity = CEntityManager.GetInstance().GetEntity(m_entity.GetOwnerId()) as CPlayer;
            if (m_ownerEntity != null)
            {
                m_ownerEntity.GetEventDispatcher().AddEventListener(EEventID.ChangeGoodEvilState_Event, _IsFriend, this);
                m_ownerEntity.GetEventDispatcher().AddEventListener(EEventID.ChangeAttackPunishment_Event, _IsFriend, this);
            }
        }
        if (m_ownerEntity != null)
        {
            // DebuffAble on the owner picks the branch; each branch sets FillImage's sprite
            // through LuaUITools.SetImageSprite.
            bool IsFriEnd = CRole.GetInstance().DebuffAble(m_ownerEntity);
            if (!IsFriEnd)
            {
                LuaUITools.SetImageSprite(m_Fillimg, "ui_border_ty_012", "UI_Sgp_ty", true, true, false);
            }
            else
            {
                LuaUITools.SetImageSprite(m_Fillimg, "ui_border_ty_012", "UI_Sgp_ty", true, true, false);
            }
        }
    }

    private void _CameraChangePos(IParam obj)
    {
        m_isCameraPosChange = true;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    void _ChangeRoleAttribute(IParam param)
    {
        _SetHPBar();
    }

    public void _SetHPBar()
    {
        // When max HP is zero the bar keeps its previous value, so the division never has a zero
        // divisor.
        if (m_entity.GetPropertyWithType(CDefender.EPropertyType.HP) != 0)
        {
            // The bar value is current HP divided by max HP.
            m_progressBarHp.Value = m_entity.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP) / m_entity.GetPropertyWithType(CDefender.EPropertyType.HP);
        }
    }

    private void _PosUpdate(IParam obj)
    {
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        // Uses the same centre-relative conversion as Init, so the label stays over "HPPos" after
        // the escort moves or changes model.
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    //计算头顶挂点位置
    private Vector3 WorldToScreenPoint(Vector3 wPos,Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }

        if (camera == null)
        {
            return Vector3.zero;
        }

        Vector3 pos = camera.WorldToScreenPoint(wPos);
        // The point is shifted so the screen centre is the origin, then scaled by stuiPoint to UI
        // units.
        pos.x = (pos.x - scrWid * 0.5f) * stuiPoint;
        pos.y = (pos.y - scrHei * 0.5f) * stuiPoint;
        pos.z = 0;
        return pos;
    }

    /**角色死亡的，退出时隐藏角色头上信息*/
    private void CloseWnd(IParam obj)
    {
        // The escort listeners are removed one at a time, each with the same event id and handler
        // used in Init.
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.ChangeHp_Event, _ChangeRoleAttribute, this);
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        if (m_ownerEntity!=null)
        {
            m_ownerEntity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }
        // Removing by owner on the global dispatcher clears both the relationship listener and the
        // camera listener.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        gameObject.SetActive(false);
        Debug.Log("挂点 Escort 归还 " + m_name + " " + m_transform.anchoredPosition);
        // Both references are cleared, so Init must run again before the object is reused.
        m_entity = null;
        m_ownerEntity = null;
    }

    /**获取头顶颜色*/
    private void _GetColor()
    {
    }

    /**用于UGUI中编辑和运行两种情况缩放的计算系数计算*/
    void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        if (stuiPoint > 1.0f && canvasScaler != null)
        {
            // The width and height ratios to the reference resolution are weighted by
            // matchWidthOrHeight: 0 uses width only and 1 uses height only.
            stuiPoint = (1f - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) + canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
        }
    }
}
