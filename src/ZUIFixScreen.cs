/*
 * Scales this object uniformly by the ratio of the root canvas size to the CanvasScaler's
 * reference resolution. It recalculates whenever the screen size or the canvas rect size changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUIFixScreen : MonoBehaviour
{
    [Header("匹配宽还是高Auto=false时生效")]
    public bool Width1_Height0;
    public bool Auto = true;

    Vector2 srcSize;
    RectTransform canvasRect;
    Vector2 canvasSize;

    // Use this for initialization
    void Start ()
    {
        doScale();
    }

    // Update is called once per frame
    void Update()
    {
        // Screen size and canvas size are both polled, because either one can change without the
        // other.
        if (srcSize.x != Screen.width|| srcSize.y != Screen.height)
        {
            doScale();
        }

        if(canvasRect != null)
        {
            if(canvasRect.rect.size != canvasSize)
            {
                doScale();
            }
        }
    }

    private void doScale()
    {
        srcSize.x = Screen.width;
        srcSize.y = Screen.height;
        // The first Canvas found under the transform root is used. If none is found, srcSize is
        // still updated, so no retry happens until the screen size changes.
        Canvas rootCanvas = transform.root.GetComponentInChildren<Canvas>();
        if(rootCanvas==null)
        {
            return;
        }
        canvasRect = rootCanvas.GetComponent<RectTransform>();
        CanvasScaler cs = rootCanvas.GetComponent<CanvasScaler>();
        canvasSize = canvasRect.rect.size;
        if (cs != null && canvasRect!=null)
        {
            // Auto uses the larger of the two ratios. Example: reference 1920x1080 and canvas
            // 2400x1080 give max(1.25, 1) = 1.25. With Auto off, the flag picks width (1.25) or
            // height (1).
            float fixratio = Mathf.Max( canvasRect.rect.width / cs.referenceResolution.x, canvasRect.rect.height / cs.referenceResolution.y );
            if(!Auto)
            {
                if(Width1_Height0)
                {
                    fixratio = canvasRect.rect.width / cs.referenceResolution.x;
                }
                else
                {
                    fixratio = canvasRect.rect.height / cs.referenceResolution.y;
                }
            }

            transform.localScale = Vector3.one * (fixratio);   //通常情况这一步用高度比和宽度比的最大值就可以达到合理的自适应效果了
        }
    }
}
