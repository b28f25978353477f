/*
 * Builds a vertically paged grid of clickable item cells, with a row of page indicators.
 * refreshData destroys the previous pages and indicators and splits the data into pages of at most
 * m_maxSize cells. It creates one page and one indicator per page, then fills each cell's frame,
 * icon and name. On every scroll, the ScrollRect listener added in the constructor calls
 * refreshPagePosition, which highlights the indicator of the page nearest the content offset. A
 * click on a cell's button goes to CellType.onClick and then to onCellClick.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.CoolDrag;

public class ChatWndDynamicGridLayout
{
	/// <summary>
	/// Upper limit of cells per page. refreshData divides the data count by it, so it must be above
	/// zero.
	/// </summary>
	private int m_maxSize;
	private int m_pageCount;
	/// <summary>
	/// Vertical stride of one page: the content grid's cell height plus spacing. Both the content
	/// height and the current-page rounding depend on it.
	/// </summary>
	private float m_pageHeight;
	private GameObject m_pagers;
	private GameObject m_pagerPrefab;
	private GameObject m_content;
	private GameObject m_pagePrefab;
	private GameObject m_cellPrefab;
	private ScrollRect m_scrollRect;

	/// <summary>
	/// Indicators and pages created by the last refreshData. The two lists stay index-aligned, so
	/// page i matches indicator i.
	/// </summary>
	private List<GameObject> m_listPagers = new List<GameObject>();
	private List<GameObject> m_listPages = new List<GameObject>();

	public class CellType
	{
		public string				id;
		public string				name;
		public string				colorName;
		
		public string				icon;
		public string				iconset;
		public string				frame;
		public string				frameset;
		public string				color;

		public string				type;
		public string				data;
		public int					quality;

		/// <summary>
		/// Set by refreshData so that onClick can reach the owning layout. Until then, clicks do
		/// nothing.
		/// </summary>
		public ChatWndDynamicGridLayout	container;
		
		public void onClick()
		{
			if (container != null && container.onCellClick != null)
				container.onCellClick(this);
		}
	}

	public Action<ChatWndDynamicGridLayout.CellType> onCellClick;

	public ChatWndDynamicGridLayout(int maxSize, GameObject pagers, GameObject pagerPrefab, GameObject scrollRect, GameObject content, GameObject pagePrefab, GameObject cellPrefab)
	{
		m_maxSize = maxSize;
		m_pagers = pagers;
		m_pagerPrefab = pagerPrefab;
		m_content = content;
		m_pagePrefab = pagePrefab;
		m_cellPrefab = cellPrefab;
		m_scrollRect = scrollRect.GetComponent<ScrollRect>();
		var grid = m_content.GetComponent<GridLayoutGroup>();
		m_pageHeight = grid.cellSize.y + grid.spacing.y;
		
		m_scrollRect.onValueChanged.AddListener(refreshPagePosition);
	}

	public void refreshData(List<CellType> datas)
	{
		for (int i = 0; i != m_listPagers.Count; ++i)
		{
			UnityEngine.Object.Destroy(m_listPagers[i]);
		}
		for (int i = 0; i != m_listPages.Count; ++i)
		{
			UnityEngine.Object.Destroy(m_listPages[i]);
		}
		m_listPagers.Clear();
		m_listPages.Clear();
		// Ceiling division: 25 items with m_maxSize 10 give 2 + 1 = 3 pages, while 20 items give
		// exactly 2.
		m_pageCount = datas.Count / m_maxSize + (datas.Count % m_maxSize > 0 ? 1 : 0);
		// Empty data still yields one empty page, so there is always an indicator to highlight.
		m_pageCount = Math.Max(1, m_pageCount);
		var rectTrans = m_content.GetComponent<RectTransform>();		
		rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, m_pageHeight * m_pageCount);
		for (int i = 0; i != m_pageCount; ++i)
		{
			GameObject pager = GameObject.Instantiate<GameObject>(m_pagerPrefab);
			GameObject page = GameObject.Instantiate<GameObject>(m_pagePrefab);
			pager.transform.SetParent(m_pagers.transform, false);
			page.transform.SetParent(m_content.transform, false);
			pager.SetActive(true);
			page.SetActive(true);
			m_listPagers.Add(pager);
			m_listPages.Add(page);

			var startIndex = i * m_maxSize;
			// The last page gets only the remainder: with 25 items and 10 per page, page 2 starts
			// at index 20 and gets 5 cells.
			var count = Math.Min(datas.Count - startIndex, m_maxSize);
			for (int j = 0; j != count; ++j)
			{
				var cellData = datas[startIndex + j];
				// The data object is changed in place so that its onClick can reach this layout's
				// onCellClick.
				cellData.container = this;
				var cell = GameObject.Instantiate<GameObject>(m_cellPrefab);
				cell.transform.SetParent(page.transform, false);
				cell.SetActive(true);

				// The button and the icon image sit on the same imgIcon child, so tapping the icon
				// fires the click.
				var btn = cell.transform.Find("imgIcon").GetComponent<ZUIButton>();
				var imgFrame = cell.transform.Find("imgFrame").GetComponent<ZUIImage>();
				var imgIcon = cell.transform.Find("imgIcon").GetComponent<ZUIImage>();
				var txtName = cell.transform.Find("txtName").GetComponent<ZUIText>();
				LuaUITools.SetImageSprite(imgFrame, cellData.frame, cellData.frameset, false, false, false);
				LuaUITools.SetImageSprite(imgIcon, cellData.icon, cellData.iconset, false, false, false);
				txtName.text = Tower.LuaBrigde.GetInstance().CallLua<string>("SetItemNameColor", new object[] { cellData.name, cellData.quality, txtName });
				btn.onClick.AddListener(cellData.onClick);
			}
		}
		
		// Scrolls back to the top, then recomputes the highlight directly instead of waiting for a
		// scroll event.
		m_scrollRect.verticalNormalizedPosition = 1;
		refreshPagePosition(Vector2.zero);
	}

	public void refreshPagePosition(Vector2 pos)
	{
		// The pos argument is ignored; the content's anchored Y offset is read instead. Adding 0.5
		// before truncating rounds to the nearest page: an offset of 420 with page height 300
		// gives 1.9, so page 1. The result is then clamped to the valid indicator range.
		var pageOffset = m_content.GetComponent<RectTransform>().anchoredPosition.y;
		var curPageIndex = (int)(pageOffset / m_pageHeight + 0.5f);
		curPageIndex = Mathf.Max(Mathf.Min(curPageIndex, m_listPagers.Count - 1), 0);
		for (int i = 0; i != m_listPagers.Count; ++i)
		{
			var pager = m_listPagers[i];
			pager.transform.Find("selected").gameObject.SetActive(i == curPageIndex);
		}
	}
}
