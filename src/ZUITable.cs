/*
 * Runs a tab control from two lists matched by index: title components and the panels they show.
 * CurrentIndex picks the one selected title and the one active panel. Awake makes this table the
 * owner of its titles. Start, SetCurrentIndex or SetCurrentIndexForce apply the index through
 * SetViewByIndex. While that runs, lockView is set, so titles do not also run their own index,
 * panel or callback updates. Titles call back in through SetCurrentTitle and SetViewOfPanel when
 * the user switches tabs.
 */
#region

using System;
using System.Collections.Generic;
using UnityEngine;

#endregion

public class ZUITable : MonoBehaviour
{
    [SerializeField] [SetProperty("Interactable")] private bool interactable;

    /// <summary>
    /// Matched to TableTitles by index. It may be shorter or hold nulls, and missing entries are
    /// skipped.
    /// </summary>
    public List<GameObject> TablePanels = new List<GameObject>();

    public List<ZUITableTitle> TableTitles = new List<ZUITableTitle>();

    public int CurrentIndex;

    /// <summary>
    /// ZUITableTitle.Select and UnSelectLast write these. SetCurrentIndexForce clears them.
    /// </summary>
    internal ZUITableTitle CurrentTitle;
    internal ZUITableTitle LastTitle;

    public Action<int> ChangeIndexCallback;

    private bool inited;

    /// <summary>
    /// True while SetViewByIndex runs. Titles then run only their OnSelect and OnUnselect actions.
    /// </summary>
    internal bool lockView;

    public bool Interactable
    {
        get { return interactable; }

        set
        {
            interactable = value;

            // Toggles the enabled flag on each title component.
            for (int i = 0; i < TableTitles.Count; i++)
            {
                TableTitles[i].enabled = value;
            }
        }
    }

    private void Awake()
    {
        foreach (ZUITableTitle title in TableTitles)
        {
            if (title != null && title.Owner == null)
            {
                title.Owner = this;
            }
        }
    }

    private void Start()
    {
        // inited is already true if SetCurrentIndexForce ran before Start. In that case Start does
        // not reapply the view.
        if (inited)
        {
            return;
        }

        inited = true;

        SetViewByIndex();
    }

/// <summary>
/// 增加标题栏
/// </summary>
/// <param name="title">标题</param>
/// <param name="panel">对应的view</param>
/// <param name="toIndex">插入的位置</param>
    public void AddTitle(ZUITableTitle title, GameObject panel = null, int toIndex = -1)
    {
        if (title == null)
        {
            return;
        }

        // After Start, the new title is shown unselected at once. Before Start, Start's pass over
        // all titles handles it.
        if (inited)
        {
            title.UnSelect();
        }

        if (toIndex < 0)
        {
            toIndex = TableTitles.Count;
        }

        // A negative index means append. For example, with 3 titles, -1 becomes 3 and 10 is
        // clamped to 3.
        toIndex = Mathf.Clamp(toIndex, 0, TableTitles.Count);

        TableTitles.Insert(toIndex, title);
        title.Owner = this;

        // Keeps CurrentIndex on the same title. With current 1, inserting at 0 makes it 2.
        if (inited && toIndex <= CurrentIndex)
        {
            CurrentIndex++;
        }

        if (panel != null)
        {
            // Pads with nulls so the panel lands at its title's index. For example, with 1 panel
            // and toIndex 3, nulls fill slots 1 and 2.
            while (TablePanels.Count < toIndex)
            {
                TablePanels.Add(null);
            }
            TablePanels.Insert(toIndex, panel);
        }
        else if (toIndex < TablePanels.Count)
        {
            // A null is inserted only inside the existing list, which keeps later panels matched
            // to their titles.
            TablePanels.Insert(toIndex, null);
        }
    }

    public void SetTitleEnabled(int idx, bool value)
    {
        // Out-of-range indexes are ignored.
        if (TableTitles.Count > idx && idx >= 0)
        {
            TableTitles[idx].enabled = value;
        }
    }

    public void AddTitle(GameObject title, GameObject panel = null, int toIndex = -1)
    {
        // If the object has no ZUITableTitle, the call above receives null and returns.
        AddTitle(title.GetComponent<ZUITableTitle>(), panel, toIndex);
    }

    private void SetViewByIndex()
    {
        // If CurrentIndex is out of range, every title is unselected and every panel is hidden.
        // The callback runs once, after the loop.
        lockView = true;
        for (int i = 0; i < TableTitles.Count; i++)
        {
            if (CurrentIndex == i)
            {
                TableTitles[i].Select();
                if (TablePanels.Count > i && TablePanels[i] != null)
                {
                    TablePanels[i].SetActive(true);
                }
            }
            else
            {
                TableTitles[i].UnSelect();
                if (TablePanels.Count > i && TablePanels[i] != null)
                {
                    TablePanels[i].SetActive(false);
                }
            }
        }

        if (ChangeIndexCallback != null)
        {
            ChangeIndexCallback(CurrentIndex);
        }
        lockView = false;
    }


    /// <summary>
    /// Updates only panel visibility. Titles call it after they change CurrentIndex.
    /// </summary>
    internal void SetViewOfPanel()
    {
        for (int i = 0; i < TableTitles.Count; i++)
        {
            if (TablePanels.Count > i && TablePanels[i] != null)
            {
                TablePanels[i].SetActive(CurrentIndex == i);
            }
        }
    }

    public void SetCurrentIndex(int index)
    {
        // Before initialization it always applies. Once it has applied, Start will not apply
        // again.
        if (CurrentIndex == index && inited)
        {
            return;
        }

        SetCurrentIndexForce(index);
    }

    public void SetCurrentIndexForce(int index)
    {
        inited = true;

        // With both cleared, the base Select run during SetViewByIndex leaves CurrentTitle set to
        // the chosen title and LastTitle null.
        LastTitle = CurrentTitle = null;

        CurrentIndex = index;

        SetViewByIndex();
    }

    internal void SetCurrentTitle(ZUITableTitle title)
    {
        for (int i = 0; i < TableTitles.Count; i++)
        {
            // If the title is not in the list, CurrentIndex is left unchanged.
            if (TableTitles[i].Equals(title))
            {
                CurrentIndex = i;
                return;
            }
        }
    }

    /// <summary>
    /// 为当前表设置状态改变回调
    /// </summary>
    /// <param name="callback"></param>
    public void AddChangeIndexCallback(Action<int> callback)
    {
        ChangeIndexCallback += callback;
    }

    /// <summary>
    /// 移除当前表状态回调
    /// </summary>
    /// <param name="callback"></param>
    public void RemoveChangeIndexCallback(Action<int> callback)
    {
        ChangeIndexCallback -= callback;
    }

    /// <summary>
    /// Clears the callbacks and both lists so the titles and panels are no longer referenced.
    /// </summary>
    public void OnDestroy()
    {
        LastTitle = null;

        CurrentTitle = null;

        ChangeIndexCallback = null;

        if (TableTitles != null)
        {
            TableTitles.Clear();
            TableTitles = null;
        }

        if (TablePanels != null)
        {
            TablePanels.Clear();
            TablePanels = null;
        }
    }
}
