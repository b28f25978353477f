/*
 * A Text that stores a render queue and pushes it through RenderQueueExtension in Awake and
 * whenever the value changes.
 */
using UnityEngine;

[AddComponentMenu("ZUI/OverSystem/ZUIText", 2)]
public class ZUIText : UnityEngine.UI.Text
{
    [SerializeField][SetProperty("RenderQueue")] private int renderQueue = 3000;

    public int RenderQueue
    {
        get { return renderQueue; }

        set
        {
            // Setting the same value again does nothing.
            if (renderQueue == value)
            {
                return;
            }

            renderQueue = value;

            RenderQueueExtension.SetRenderQueue(this, renderQueue);
        }
    }

    protected override void Awake()
    {
        base.Awake();

        RenderQueueExtension.SetRenderQueue(this, renderQueue);
    }
}
