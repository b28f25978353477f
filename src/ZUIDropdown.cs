/*
 * Drives a dropdown built from UGUI parts. Clicking m_curText opens or closes a list panel. Its
 * rows are clones of m_item, one per string in m_list, and they open below or above the label
 * according to m_type. SetList and SetItemList build or reuse rows named by their index under
 * m_content, and size m_listBg to fit. Each row stores its index as its UGUIEventListener
 * parameter, so a click maps back through SetText to the string and to the OnChange callback.
 * Update closes the open list when a mouse press lands on neither the list background nor the
 * label. Row layout uses m_itemHeight, which is read in Start, so a list set before Start is laid
 * out with a height of 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using UnityEngine.EventSystems;

public class ZUIDropdown : MonoBehaviour {
    /// <summary>
    /// Set through SetChangge. SetText invokes it only when the selected index actually changes.
    /// </summary>
    private UnityAction<int> OnChange;
    /// <summary>
    /// Set through SetClick. It is invoked on every click of the label, even when the enabled field
    /// is false.
    /// </summary>
    private UnityAction OnClick;

    
    public enum UISelectListType
    {
        Up,   // 向上拉出
        Down,  //  向下拉出
    }

    public ZUIText m_curText;       // 当前选中的文本
    public UISelectListType m_type = UISelectListType.Down;        // 显示方式
    public RectTransform m_listPanel;      // list背景容器
    public RectTransform m_listBg;      // list背景
    public Transform m_content;         // Item容器
    public GameObject m_item;   // list的某一项
    public float m_listBgOffset = 4;                    // 下拉框显示偏移
    public float m_startOffset = 10;                // 第一个item偏移
    public float m_spacing = 4;              // 每个item间距
    /// <summary>
    /// Read once in Start from the template's sizeDelta.y and truncated to int. Every row position
    /// and the background height are derived from it.
    /// </summary>
    private int m_itemHeight;  //  list某一项的高度
    public Transform m_itemBag;         // Item背景框
    /// <summary>
    /// This event object and the results list are reused across Update calls, so the click raycast
    /// does not allocate new ones each time.
    /// </summary>
    PointerEventData eventDataCurrentPosition;

    /// <summary>
    /// Checked only in OnClickBtn. When false, the label no longer opens or closes the list, but
    /// OnClick still fires.
    /// </summary>
    public bool enabled = true;
    List<RaycastResult> results = new List<RaycastResult>();
    /// <summary>
    /// -1 means nothing is selected yet. SetText skips an index it already holds, so starting at -1
    /// lets the first SetText(0) go through.
    /// </summary>
    int m_curIndex=-1;//当前选中的物体索引
    public List<string> m_list = new List<string>();
    /// <summary>
    /// Rows returned by the last SetList call. Show reads element 0.
    /// </summary>
    List<GameObject> m_ItemGameList = new List<GameObject>();

    void Start()
    {
        // The template stays hidden; CretaItme activates each clone individually.
        m_item.SetActive(false);
        m_itemHeight = (int)m_item.GetComponent<RectTransform>().sizeDelta.y;
        Hide();
        UGUIEventListener.Get(m_curText.gameObject).onClick = OnClickBtn;

		// With no entries the label is cleared and no rows are built, so m_ItemGameList stays
		// empty until SetItemList is called.
		if (m_list.Count == 0) {
			m_curText.text = string.Empty;
		} else {
			// Because m_curIndex starts at -1, this fires OnChange(0) if a handler is already
			// registered.
			SetText(0);
			m_ItemGameList = SetList(m_list);
		}
    }

    void Update()
    {
        // Acts only on a fresh left-button press while the list is open.
        if (Input.GetMouseButtonDown(0))
        {
            if (m_listPanel.gameObject.activeSelf)
            {
                if (EventSystem.current == null)
                    return;

                if (eventDataCurrentPosition == null)
                    eventDataCurrentPosition = new PointerEventData(EventSystem.current);
                eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                results.Clear();

                // Raycasts through every UI raycaster at the pointer. A hit on the list background
                // or the label keeps the list open; anything else, including no hit at all, closes
                // it.
                EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

                for (int i = 0; i < results.Count; i++)
                {
                    // Matching is by GameObject name, so any other object sharing either name also
                    // counts as a hit.
                    if (results[i].gameObject.name.Equals(m_listBg.name)
                        ||results[i].gameObject.name.Equals(m_curText.name))
                    {
                        return;
                    }
                }
                Hide();
            }
        }
    }

    public void SetChangge(UnityAction<int> onChange)
    {
        OnChange = onChange;
    }
    public void SetClick(UnityAction click)
    {
        OnClick = click;
    }


    public void Show()
    {
        // Moves the highlight back to the first row each time the list opens; this needs at least
        // one built row.
        m_itemBag.localPosition = m_ItemGameList[0].transform.localPosition;
        m_listBg.gameObject.SetActive(true);
        m_listPanel.gameObject.SetActive(true);
    }

    public void Hide()
    {
        m_listBg.gameObject.SetActive(false);
        m_listPanel.gameObject.SetActive(false);
    }

    public void SetText(int index)
    {
        // Re-selecting the current index is a no-op: neither the label nor OnChange is touched.
        if(m_curIndex == index)
        {
            return;
        }
        m_curIndex = index;
        // index must lie within m_list.
        m_curText.text = m_list[index];
        if (OnChange != null)
        {
            OnChange(m_curIndex);
        }
    }

    public int GetIndex()
    {
        return m_curIndex;
    }

    public void SetItemList(string[] list)
    {
        if(list == null || list.Length == 0)
        {
            Debug.LogError("[ZUIDropdown]:SetItemList list is null");
            return;
        }

        // This sets the text directly and, once Start has chosen an index, resets m_curIndex to 0
        // without firing OnChange.
        this.m_list = list.ToList();
		m_curText.text = m_list[0];
        if (m_curIndex >= 0) m_curIndex = 0;
        m_ItemGameList = SetList(m_list);
    }

    public List<GameObject> SetList(List<string> list)
    {
        List<GameObject> gameObjectList = new List<GameObject>();
        // Stores the given list itself as m_list; CretaItme reads each row's text from it.
        m_list = list;
        int _size = list.Count;
        for (int i = 0; i < _size; i++)
        {
            gameObjectList.Add(CretaItme(i));
        }
        // Rows left over from a longer earlier list are found by name from _size upward and hidden
        // until the first missing name. Example: after a 5-item list, a 3-item list hides rows "3"
        // and "4" and keeps them for reuse.
        for (int i = _size; m_content.Find(i.ToString()) != null; i++)
        {
            m_content.Find(i.ToString()).gameObject.SetActive(false);
        }
        //设置尺寸
        if (gameObjectList.Count == 1)
        {
            // A single row gets its height plus spacing. Longer lists subtract 1 per row and add
            // the start offset at both ends. Example: height 30, spacing 4, offset 10 and 3 rows
            // give 3*(30+4-1)+20 = 119.
            m_listBg.sizeDelta = new Vector2(m_listBg.sizeDelta.x, _size * (m_itemHeight + m_spacing));
        }
        else
        {
            m_listBg.sizeDelta = new Vector2(m_listBg.sizeDelta.x, _size * (m_itemHeight + m_spacing - 1) + m_startOffset *2);
        }
        
        if(m_type == UISelectListType.Down)
        {
            // The pivot is at the top edge, so the background grows downward. Its top sits half a
            // row plus m_listBgOffset below the anchor: with height 30 and offset 4, y = -19. The
            // panel is moved to the same spot.
            m_listBg.pivot = new Vector2(0.5f, 1);
            m_listBg.anchoredPosition = new Vector2(m_listBg.anchoredPosition.x, -(m_listBgOffset + (m_itemHeight * 0.5f)));
            m_listPanel.anchoredPosition = m_listBg.anchoredPosition;
        }
        else
        {
            // The pivot is at the bottom edge, so the background grows upward from one row height
            // plus half the offset: with height 30 and offset 4, y = 32.
            m_listBg.pivot = new Vector2(0.5f,0);
            m_listBg.anchoredPosition = new Vector2(m_listBg.anchoredPosition.x,m_itemHeight + (m_listBgOffset * 0.5f));
            m_listPanel.anchoredPosition = m_listBg.anchoredPosition;
        }
        return gameObjectList;
    }

    /// <summary>
    ///  创建一个节点添加到列表
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    GameObject CretaItme(int index)
    {
        // Reuses an existing child named by the index and instantiates from the template only when
        // none exists.
        Transform t = m_content.Find(index.ToString());
        if (t == null)
        {
            t = GameObject.Instantiate<GameObject>(m_item).transform;
            // Passing false keeps the template's local layout values under the new parent.
            t.SetParent(this.m_content, false);
            t.name = index.ToString();
            t.localScale = Vector3.one;
        }
        t.gameObject.SetActive(true);
        // The row's Text is taken from its first child when it has children, otherwise from the
        // row object itself.
        if (t.childCount > 0)
        {
            t.GetChild(0).GetComponent<Text>().text = m_list[index];
        }
        else
        {
            t.GetComponent<Text>().text = m_list[index];
        }

        //最低 一格向上去加
        if(m_type == UISelectListType.Down)
        {
            // Rows step downward from the top. With height 30, offset 10 and spacing 4, row 0 sits
            // at -25 and row 1 at -(34+10+15) = -59.
            if(index == 0)
            {
                t.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -((index * m_itemHeight) + m_startOffset + (m_itemHeight * 0.5f)));
            }
            else
            {
                t.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -((index * (m_itemHeight + m_spacing)) + m_startOffset + (m_itemHeight * 0.5f)));
            }
        }
        else if(m_type == UISelectListType.Up)
        {
           
            if (index == 0)
            {
                t.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, (index * m_itemHeight) + m_startOffset + (m_itemHeight * 0.5f));
            }
            else
            {
                // As in the Down layout, the half-height term is included. Item 1 sits at 34+10+15
                // = 59.
                t.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, (index * (m_itemHeight + m_spacing)) + m_startOffset + (m_itemHeight * 0.5f));
            }
        }

        
       
        // Handlers are reassigned on every build. The parameter is the row index, which
        // OnClickItem reads back.
        UGUIEventListener lis = UGUIEventListener.Get(t.gameObject);
        lis.onHover = OnHoverItem;
        lis.onClick = OnClickItem;
        lis.parameter = index;
        return t.gameObject;

    }
    void RefreshItem()
    {
     
    }

    void OnClickBtn(GameObject go)
    {
        if (OnClick != null)
        {
            OnClick();
        }
        // The return comes after OnClick, so the click callback runs even while the dropdown is
        // disabled.
        if (!enabled)
        {
            return;
        }

        if (m_listPanel.gameObject.activeSelf)
        {
            Hide();
        }
        else
        {
            Show();
        }
    }

    void OnHoverItem(GameObject go, bool isHover)
    {
        if (isHover)
        {
            // The highlight follows the hovered row; leaving a row does not move it.
            m_itemBag.localPosition = go.transform.localPosition;
        }
    }
    
    void OnClickItem(GameObject go)
    {
        // Casts back the index that CretaItme stored in the listener.
        int _index = (int)UGUIEventListener.Get(go).parameter;
        SetText(_index);
        // The list closes even when the clicked row was already selected.
        Hide();
    }

}
