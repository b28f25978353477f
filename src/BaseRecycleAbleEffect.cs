/*
 * Base for recycled effects: reset runs on enable and destroy, doEffect runs once at Start.
 */
using UnityEngine;

public abstract class BaseRecycleAbleEffect : MonoBehaviour
{

    void OnEnable()
    {
        reset();
    }

    protected virtual void doEffect()
    {
    }

    void Start()
    {
        doEffect();
    }


    void OnDestroy()
    {
        reset();
    }

    public virtual void reset()
    {

    }
}
