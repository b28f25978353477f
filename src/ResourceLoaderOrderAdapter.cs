/*
 * Gives this UI object its own overriding Canvas, one sorting order above a linked loader's
 * effect, so the UI draws over it. The order is copied at Start and copied again in Update
 * whenever the loader's sortingOrder changes. If the loader is assigned later, Update sets up the
 * canvas then.
 */
using DG.Tweening;
using Tower;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 特效显示与ui显示层级穿插
/// </summary>
public class ResourceLoaderOrderAdapter : MonoBehaviour
{
    public ResourceLoader loader;

    /// <summary>
    /// -1 marks "not yet set up". It also differs from any later non-negative order, which makes
    /// Update initialize the canvas.
    /// </summary>
    private int _sortingOrder = -1;
    private Canvas _canvas;

    void Start()
    {
        _InitCanvas();
    }

    void _InitCanvas()
    {
        if (loader != null)
        {
            _canvas = GetComponent<Canvas>();
            if (_canvas == null)
            {
                _canvas = gameObject.AddComponent<Canvas>();
            }
            // An overriding canvas needs its own GraphicRaycaster for the UI under it to receive
            // pointer events.
            GraphicRaycaster gr = gameObject.GetComponent<GraphicRaycaster>();
            if (gr == null)
            {
                gameObject.AddComponent<GraphicRaycaster>();
            }
            _sortingOrder = loader.sortingOrder;
            _canvas.overrideSorting = true;
            // For example, a loader order of 3000 puts this canvas at 3001.
            _canvas.sortingOrder = _sortingOrder+1;
        }
    }
    void Update()
    {
        if (loader != null)
        {
            // Compares against the cached order, so the canvas is only touched when the loader's
            // order changes.
            if (_sortingOrder != loader.sortingOrder)
            {
                if (_canvas == null)
                {
                    _InitCanvas();
                } else
                {
                    _sortingOrder = loader.sortingOrder;
                    _canvas.sortingOrder = _sortingOrder+1;
                }
            }
        }
    }
}
