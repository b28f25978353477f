/*
 * Tests for the ZUI widgets, each built in code as a small hierarchy of RectTransforms and
 * components, then driven by FrameLoop.Step while positions, active states and callbacks are
 * checked. InScene wraps every test in frame-loop resets so objects from one test never reach the
 * next. Node makes the rect nodes that List, Tabs and the rich-text tests assemble into a scroll
 * list, a check box group or a text node. Click sends a click straight to a component, so the
 * widget itself must work out what lies under the pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The ZUI widgets built as a window's prefab holds them (components and fields), driven by the frame loop.
public class WidgetTests
{
    /// <summary>
    /// A fixed step, so frame counts turn into time: 15 frames are 0.5 s and 11 frames about 0.367
    /// s.
    /// </summary>
    const float Frame = 1f / 30;

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) FrameLoop.Step(Frame);
    }

    // Each test starts from an empty scene and leaves one behind.
    static void InScene(Action test)
    {
        FrameLoop.Reset();
        // The finally reset runs even when an assertion throws, so a failing test still leaves an
        // empty scene behind.
        try { test(); }
        finally { FrameLoop.Reset(); }
    }

    /// <summary>
    /// Sets anchors and pivot before sizeDelta; with stretched anchors sizeDelta is added to the
    /// parent's span, so a width of 0 with x anchors 0 to 1 makes the node exactly as wide as its
    /// parent.
    /// </summary>
    static RectTransform Node(string name, Transform parent, Vector2 size, Vector2 anchorMin, Vector2 anchorMax, Vector2 pivot)
    {
        var rt = new GameObject(name).AddComponent<RectTransform>();
        // SetParent with worldPositionStays false keeps the local values set below; a null parent
        // leaves the node at the scene root.
        if (parent != null) rt.SetParent(parent, false);
        rt.anchorMin = anchorMin;
        rt.anchorMax = anchorMax;
        rt.pivot = pivot;
        rt.sizeDelta = size;
        return rt;
    }

    static readonly Vector2 Centre = new Vector2(0.5f, 0.5f), TopLeft = new Vector2(0f, 1f);

    /// <summary>
    /// No raycast is made: the event goes to the target's own object, with `at` as the screen
    /// position the handler reads.
    /// </summary>
    static void Click(Component target, Vector2 at) =>
        ExecuteEvents.Execute(target.gameObject, new PointerEventData(EventSystem.current) { position = at }, ExecuteEvents.pointerClickHandler);

    // ---- lists ----

    // A cell that shows its data, as a window's cells fill their nodes from theirs.
    class IndexCell : ZUIListCellView
    {
        /// <summary>
        /// Renames the reused object after its current data, which is how Shown tells which index
        /// each pooled object displays.
        /// </summary>
        public override void Show() => ShowObj.name = "cell" + GetParam<int>();
    }

    // A 300×400 vertical list whose content holds the 280×50 cell template (friendList/Content/Prefab), spaced by 5.
    static ZUIList List(out RectTransform content, out RectTransform template, out ScrollRect scroll)
    {
        RectTransform view = Node("friendList", null, new Vector2(300, 400), Centre, Centre, Centre);
        view.gameObject.AddComponent<Image>();
        // Mask needs the Image beside it as its graphic; together they clip the content to the
        // 300×400 view.
        view.gameObject.AddComponent<Mask>();
        // Stretched across the view's width with its pivot on its top edge, so it grows downward
        // and its anchoredPosition.y is the scrolled distance.
        content = Node("Content", view, new Vector2(0, 400), TopLeft, Vector2.one, new Vector2(0.5f, 1f));
        template = Node("Prefab", content, new Vector2(280, 50), new Vector2(0.5f, 1f), new Vector2(0.5f, 1f), Centre);
        scroll = view.gameObject.AddComponent<ZUIScrollRect>();
        scroll.content = content;
        return view.gameObject.AddComponent<ZUIList>();
    }

    /// <summary>
    /// Only active children in sibling order; pooled cells that are switched off are left out.
    /// </summary>
    static string[] Shown(Transform content) =>
        content.Cast<Transform>().Where(c => c.gameObject.activeSelf).Select(c => c.name).ToArray();

    /// <summary>
    /// Inclusive at both ends: Cells(5, 12) gives the eight names cell5 to cell12.
    /// </summary>
    static string[] Cells(int from, int to) => Enumerable.Range(from, to - from + 1).Select(i => "cell" + i).ToArray();

    [Fact]
    public void AListOfAHundredShowsOnlyTheVisibleCellsAndReusesThemOnScroll() => InScene(() =>
    {
        ZUIList list = List(out RectTransform content, out RectTransform template, out ScrollRect scroll);
        list.Reset();
        // Each cell's parameter is its index, which IndexCell.Show puts into its name.
        for (int i = 0; i < 100; i++) list.AddCell<IndexCell>(template.gameObject, i);
        list.Reposition();
        Frames(15);

        // Rows are 55 apart from y 5: eight meet the 400 high view, the template being the first.
        Assert.Equal(Cells(0, 7), Shown(content));
        // Snapshot of the objects made, compared after the scroll to show they were reused rather
        // than replaced.
        Transform[] made = content.Cast<Transform>().ToArray();
        Assert.Equal(8, made.Length);

        var drag = new PointerEventData(EventSystem.current) { position = Vector2.zero };
        scroll.OnBeginDrag(drag);
        // A drag of 275 px up is five rows of 55 (cell height 50 plus spacing 5).
        drag.position = new Vector2(0, 275);
        scroll.OnDrag(drag);
        scroll.OnEndDrag(drag);
        Frames(15);

        // Five rows up: the cell that only touches the top edge is hidden, and the same eight objects show 5..12.
        Assert.Equal(Cells(5, 12), Shown(content));
        // Ordered by instance id so the comparison ignores any sibling reordering done while
        // recycling.
        Assert.Equal(made.OrderBy(t => t.GetInstanceID()), content.Cast<Transform>().OrderBy(t => t.GetInstanceID()));
    });

    [Fact]
    public void CellsSizedOneByOneStackByTheirHeightsAndGotoIndexBringsTheLastIntoView() => InScene(() =>
    {
        ZUIList list = List(out RectTransform content, out RectTransform template, out ScrollRect scroll);
        list.Reset();
        for (int i = 0; i < 20; i++)
        {
            list.AddCell<IndexCell>(template.gameObject, i);
            // Heights cycle 30, 40, 50: seven of 30, seven of 40 and six of 50 make 210 + 280 +
            // 300 = 790.
            list.SetCellSize(i, -1, 30 + 10 * (i % 3));
        }
        list.Reposition(false);
        list.GotoIndex(list.GetCellLength() - 1);
        Frames(15);

        // 790 of cells, 19 gaps of 5 and the two end offsets; the view shows the last 400 of it.
        Assert.Equal(895f, content.rect.height);
        // 790 + 95 of gaps = 885, so 895 leaves 5 at each end; scrolled to the bottom, 895 − 400 =
        // 495.
        Assert.Equal(495f, content.anchoredPosition.y, 3);
        // Cell 10 spans 445 to 485 from the top, above the window starting at 495; cell 11 spans
        // 490 to 540, so it is partly visible.
        Assert.Equal(Cells(11, 19), Shown(content));
    });

    // ---- rich text ----

    [Fact]
    public void ChatRichTextLaysOutAnEmojiAndALinkAndTheLinkClickReportsItsData() => InScene(() =>
    {
        RectTransform bubble = Node("imgqipao", null, new Vector2(300, 200), Centre, Centre, Centre);
        RectTransform node = Node("ZUIImageRichText", bubble, new Vector2(200, 0), TopLeft, TopLeft, TopLeft);
        var text = node.gameObject.AddComponent<ZUIRichTextNew>();
        text.fontSize = 20;
        var clicks = new List<string>();
        var images = new List<string>();
        GameObject tapped = null;
        text.ClearListener();
        text.AddListener((name, args) => clicks.Add(name + " " + args));
        text.SetImageSetter((img, atlas, sprite) => images.Add(atlas + "," + sprite));
        text.clickEvent = go => tapped = go;

        text.text = "hi " + ChatTools.CreateChatImageNew("e01") + " go " + ChatTools.CreateChatHyperlink("[map]", "7", "#00FF00");
        // One frame lets the text rebuild its layout and children before they are measured.
        FrameLoop.Step(Frame);

        // 10 px a character at size 20: "hi " 30, the 40×40 emoji, " go " 40, "[map]" 50, on one line as tall as the emoji.
        Assert.Equal(160f, text.preferredWidth);
        Assert.Equal(40f, text.preferredHeight);
        Assert.Equal(new[] { "ui_expression,e01" }, images);
        var emoji = (RectTransform)node.Find("ZUIImage");
        Assert.Equal(new Vector2(30, 0), emoji.anchoredPosition);
        Assert.Equal(new Vector2(40, 40), emoji.sizeDelta);

        // The node's pivot is its top-left corner, so this is that corner and negative y offsets
        // go down into the lines.
        Vector2 topLeft = node.position;
        // The link starts after 30 + 40 + 40 = 110 and spans 110 to 160, so x 135 hits it; a link
        // click does not reach clickEvent.
        Click(text, topLeft + new Vector2(135, -20));
        Assert.Equal(new[] { "click 7" }, clicks);
        Assert.Null(tapped);

        // x 50 falls on the emoji (30 to 70), which carries no link, so the click goes to
        // clickEvent instead.
        Click(text, topLeft + new Vector2(50, -20));
        Assert.Single(clicks);
        Assert.Equal(text.gameObject, tapped);
    });

    [Fact]
    public void ALinkWrappedOntoTheNextLineReportsItsDataFromBothParts() => InScene(() =>
    {
        RectTransform node = Node("txt", null, new Vector2(100, 0), Centre, Centre, TopLeft);
        var text = node.gameObject.AddComponent<ZUIRichTextNew>();
        text.fontSize = 20;
        var clicks = new List<string>();
        text.AddListener((name, args) => clicks.Add(args));

        text.text = "abcdefg" + ChatTools.CreateChatHyperlink("[map]", "7", "#00FF00") + "\nend";
        FrameLoop.Step(Frame);

        // "[ma" ends the first line at 100, "p]" starts the second; the line break starts a third.
        Assert.Equal(60f, text.preferredHeight);
        Vector2 topLeft = node.position;
        // Line one: "abcdefg" takes 0 to 70 and "[ma" 70 to 100, so x 85 hits it; line two holds
        // only "p]" at 0 to 20, so x 10 hits it and x 30 misses.
        Click(text, topLeft + new Vector2(85, -10));
        Click(text, topLeft + new Vector2(10, -30));
        Click(text, topLeft + new Vector2(30, -30));
        Assert.Equal(new[] { "7", "7" }, clicks);
    });

    // A list makes more chat cells by copying its template, which may be showing an emoji and a
    // link: the copy's own text, once plain, shows neither.
    [Fact]
    public void ACopyOfChatRichTextShowingAnEmojiAndALinkShowsNeitherOnceItsTextIsPlain() => InScene(() =>
    {
        RectTransform node = Node("ZUIImageRichText", null, new Vector2(200, 0), Centre, Centre, TopLeft);
        var text = node.gameObject.AddComponent<ZUIRichTextNew>();
        text.fontSize = 20;
        text.text = "hi " + ChatTools.CreateChatImageNew("e01") + ChatTools.CreateChatHyperlink("[map]", "7", "#00FF00");
        FrameLoop.Step(Frame);

        // Instantiate copies the child objects made for the emoji and the link along with the
        // text.
        ZUIRichTextNew copy = UnityEngine.Object.Instantiate(text);
        copy.text = "hello";
        FrameLoop.Step(Frame);

        // The two copied children stay, but setting plain text must turn both off.
        Assert.Equal(2, copy.transform.childCount);
        Assert.DoesNotContain(copy.transform.Cast<Transform>(), c => c.gameObject.activeSelf);
    });

    [Fact]
    public void MarkupRichTextWrapsItsPiecesIntoRowsAndSendsTheDataOfTheClickedPiece() => InScene(() =>
    {
        RectTransform node = Node("rich", null, new Vector2(200, 0), Centre, Centre, TopLeft);
        var rich = node.gameObject.AddComponent<ZUIRichText>();
        var sprites = new List<string>();
        var data = new List<string>();
        rich.SetGetSpriteDelegate((atlas, sprite) => { sprites.Add(atlas + "," + sprite); return null; });
        rich.SetClick(d => data.Add(d));

        // ZUIRichText takes its markup through content and wraps as soon as it is set, without a
        // frame step.
        rich.content = "hi " + ChatTools.CreateChatImage("e01") + ChatTools.CreateHyperlink("[map]", "7", "#00FF00", true) + " end of a longer text";

        // "hi " 30, the 40×40 image, "[map]" 50 and " end of " 80 fill the 200 wide first row; the rest wraps.
        Assert.Equal(2, rich.GetShowRow());
        Assert.Equal(60, rich.realLineHeight);
        Assert.Equal(new[] { "ui_expression,e01" }, sprites);
        Vector2 topLeft = node.position;
        // The image ends at 30 + 40 = 70, so "[map]" spans 70 to 120 and x 95 hits it; x 10 lands
        // on plain "hi ", which sends no data.
        Click(rich, topLeft + new Vector2(95, -30));
        Click(rich, topLeft + new Vector2(10, -30));
        Assert.Equal(new[] { "7" }, data);
    });

    // ---- tweens ----

    [Fact]
    public void AnEasedTweenStaysBetweenItsEndsAndReachesItsEndValueInItsDuration() => InScene(() =>
    {
        // A new object sits at the origin, so the tween runs from x 0 to 100.
        var go = new GameObject("imgJisha");
        var tween = go.AddComponent<ZUITweenPosition>();
        tween.Duration = 0.5f;
        tween.to = new Vector3(100, 0, 0);
        tween.method = ZUITween.Method.EaseOut;
        bool done = false;
        tween.OnComplete = () => done = true;
        tween.Begin();

        var xs = new List<float>();
        // Nine steps of 0.05 make 0.45 s, short of the 0.5 s duration; the tenth step reaches it.
        for (int i = 0; i < 9; i++)
        {
            FrameLoop.Step(0.05f);
            xs.Add(go.transform.localPosition.x);
        }
        Assert.False(done);
        Assert.All(xs, x => Assert.InRange(x, 0f, 100f));
        // Sorted order equal to the recorded order means x never goes back over the nine samples.
        Assert.Equal(xs.OrderBy(x => x), xs);

        FrameLoop.Step(0.05f);
        Assert.True(done);
        Assert.True(tween.IsFinished());
        Assert.Equal(new Vector3(100, 0, 0), go.transform.localPosition);
    });

    [Fact]
    public void ATweenQueuePlaysItsTweensOneAfterAnotherAndRepeats() => InScene(() =>
    {
        var root = new GameObject("effect");
        // Kept inactive while the queue and its tweens are set up; activating it below is what
        // starts the queue.
        root.SetActive(false);
        var queue = root.AddComponent<ZUITweenQueue>();
        queue.StartOnStart = true;
        queue.RepeatCount = 1;
        var log = new List<string>();
        queue.OnComplete = () => log.Add("queue");
        // Played together, the shortest would end first.
        foreach (var (name, duration) in new[] { ("a", 0.3f), ("b", 0.1f), ("c", 0.2f) })
        {
            var child = new GameObject(name);
            child.transform.SetParent(root.transform, false);
            var tween = child.AddComponent<ZUITweenScale>();
            tween.Duration = duration;
            tween.from = Vector3.zero;
            tween.OnComplete += () => log.Add(name);
            queue.TweenQueue.Add(tween);
        }

        root.SetActive(true);
        // About 0.367 s: "a" (0.3 s) has ended, and "b", due at 0.4 s when run in sequence, has
        // not.
        Frames(11);
        Assert.Equal(new[] { "a" }, log);
        // 60 frames in all make 2 s, enough for two passes of 0.3 + 0.1 + 0.2 = 0.6 s each.
        Frames(49);

        Assert.Equal(new[] { "a", "b", "c", "queue", "a", "b", "c", "queue" }, log);
        Assert.True(queue.IsFinished());
    });

    // ---- check box groups ----

    // Tabs of one group, each showing its "selected" image when on; the boxes carry their own click sound.
    static List<ZUICheckBox> Tabs(ZUICheckBoxGroup group, int count)
    {
        var boxes = new List<ZUICheckBox>();
        for (int i = 0; i < count; i++)
        {
            RectTransform tab = Node("tab" + i, group.transform, new Vector2(100, 40), Centre, Centre, Centre);
            tab.gameObject.AddComponent<UISoundPlayOption>();
            var box = tab.gameObject.AddComponent<ZUICheckBox>();
            // The "selected" image fills its tab; its activeSelf is the on state that States
            // reads.
            box.Target = Node("selected", tab, Vector2.zero, Vector2.zero, Vector2.one, Centre).gameObject.AddComponent<ZUIImage>();
            box.Group = group;
            boxes.Add(box);
        }
        return boxes;
    }

    static bool[] States(List<ZUICheckBox> boxes) => boxes.Select(b => b.Target.gameObject.activeSelf).ToArray();

    [Fact]
    public void ACheckBoxGroupKeepsOneTabOn() => InScene(() =>
    {
        var root = new GameObject("tabs");
        // The group is inactive while its tabs are added and joined to it, then turned on.
        root.SetActive(false);
        var group = root.AddComponent<ZUICheckBoxGroup>();
        // At least one tab must stay on, which is why clicking the only on tab again below changes
        // nothing.
        group.MinOnLen = 1;
        List<ZUICheckBox> boxes = Tabs(group, 3);
        root.SetActive(true);
        var changes = new List<string>();
        group.OnValueChanged = (box, on) => changes.Add(box.name + (on ? " on" : " off"));
        var click = new PointerEventData(EventSystem.current);

        boxes[0].OnPointerClick(click);
        boxes[2].OnPointerClick(click);
        Assert.Equal(new[] { false, false, true }, States(boxes));
        // Turning tab2 on turns tab0 off, and the group reports both changes in that order.
        Assert.Equal(new[] { "tab0 on", "tab0 off", "tab2 on" }, changes);

        boxes[2].OnPointerClick(click);
        Assert.Equal(new[] { false, false, true }, States(boxes));
    });

    [Fact]
    public void AFullGroupThatMayNotOverwriteTurnsAnotherBoxBackOff() => InScene(() =>
    {
        var root = new GameObject("tabs");
        root.SetActive(false);
        var group = root.AddComponent<ZUICheckBoxGroup>();
        // Once the group is full, a further box turned on is turned back off rather than replacing
        // one that is on.
        group.CanOverWirte = false;
        List<ZUICheckBox> boxes = Tabs(group, 2);
        root.SetActive(true);
        var changes = new List<bool>();
        boxes[1].OnValueChanged = on => changes.Add(on);

        boxes[0].isOn = true;
        boxes[1].isOn = true;

        Assert.Equal(new[] { true, false }, States(boxes));
        // The refused box never reports a true value through its own OnValueChanged.
        Assert.DoesNotContain(true, changes);
    });

    // ---- effects ----

    // An effect's part with only a recycle delay shows at once and hides once the delay is over.
    [Fact]
    public void APartWithOnlyARecycleDelayHidesOnceItIsOver() => InScene(() =>
    {
        var effect = new GameObject("effect");
        effect.SetActive(false);
        var part = new GameObject("flash");
        // The effect is inactive while its operate is set, so the delay is counted from the
        // activation below.
        effect.AddComponent<DelayOperate>().OperateArr = new[] { new DelayOperate.Operate { recycleDelay = 0.5f, obj = part } };
        effect.SetActive(true);
        // 10 frames are about 0.333 s, inside the 0.5 s delay; after 20 frames (about 0.667 s) it
        // has passed.
        Frames(10);
        Assert.True(part.activeSelf);
        Frames(10);
        Assert.False(part.activeSelf);
    });

    // A parasite hides while its host is hidden, shows with it again and is destroyed with it.
    [Fact]
    public void AParasiteFollowsItsHostsActiveStateAndGoesWithIt() => InScene(() =>
    {
        var host = new GameObject("host");
        var parasite = new GameObject("parasite");
        var link = parasite.AddComponent<ZUIParasite>();
        // The link sits on the parasite itself and points at the host it follows.
        link.Parasite = parasite;
        link.Parasitifer = host;
        host.SetActive(false);
        Frames(1);
        Assert.False(parasite.activeSelf);
        host.SetActive(true);
        Frames(1);
        Assert.True(parasite.activeSelf);
        UnityEngine.Object.Destroy(host);
        // Destroy takes effect at the end of a frame, so frames run before checking; == null uses
        // Unity's equality, which is true for destroyed objects.
        Frames(2);
        Assert.True(parasite == null);
    });
}
