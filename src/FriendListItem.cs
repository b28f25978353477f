using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Collapsible group header row.
/// </summary>
public class FriendListItem : ZUIListCellView
{
    private GameObject m_imgDown;
    private GameObject m_imgNormal;
    private ZUIText m_btnName;
    private ZUIText m_btnNum;
    private ZUIButton m_btnMy;
    private int m_type;
    private FriendsWnd m_wnd;
    private bool m_isOpen;


    public FriendListItem() : base()
    {
    }


    public override void Show()
    {
        base.Show();
        // datas holds [0] and [1] joined as the label, [2] open flag, [3] group type, [4]
        // FriendsWnd.
        m_btnName.text = (string)datas[0] + (string)datas[1];
        Debuger.Log("好友列表", m_btnName.text);
        m_isOpen = (bool)datas[2];
        SetOpenState(m_isOpen);
        m_type = (int)datas[3];
        m_wnd = datas[4] as FriendsWnd;
        // Clearing first keeps a reused cell at one click handler.
        m_btnMy.onClick.RemoveAllListeners();
        m_btnMy.onClick.AddListener(this._OnSetOpenState);
    }

    private void _OnSetOpenState()
    {
        // The window applies the new state.
        m_isOpen = !m_isOpen;
        m_wnd.SetOpenState(m_isOpen, m_type);
    }

    private void SetOpenState(bool isOpen)
    {

    }

    public override void CacheComponents()
    {
        base.CacheComponents();
        m_btnName = getChild("BackGround/txtName1").GetComponent<ZUIText>();
        m_btnMy = ShowObj.GetComponent<ZUIButton>();
    }

    public override void ClearComponents()
    {
        base.ClearComponents();
        m_btnMy = null;
        m_imgDown = null;
        m_imgNormal = null;
        m_btnName = null;
        m_btnNum = null;
    }
}
