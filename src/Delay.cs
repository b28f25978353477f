/*
 * Shows or hides one object on timers, then removes itself. With a spawn delay it hides the
 * object, shows it after spawnDelay, and hides it recycleDelay later if that is above zero.
 * Without a spawn delay it only hides it after recycleDelay.
 */
using UnityEngine;

public class Delay : MonoBehaviour
{
    public GameObject obj;
    public float recycleDelay;
    public float spawnDelay;

    public void StartOperate()
    {
        obj.SetActive(true);
        
        if (spawnDelay > 0)
        {
            obj.SetActive(false);
            Invoke("spawn",spawnDelay);
        }
        else if (recycleDelay > 0)
        {
            Invoke("recycle",recycleDelay);
        }
    }

    void spawn()
    {
        // The target may be destroyed while waiting; the component then just removes itself.
        if (obj == null)
        {
            Destroy(this);
            return;
        }

        obj.SetActive(true);
        if (recycleDelay > 0)
        {
            Invoke("recycle", recycleDelay);
        }
        else
            Destroy(this);
    }
    
    void recycle()
    {
        if (obj == null)
        {
            Destroy(this);
            return;
        }

        obj.SetActive(false);
        Destroy(this);
    }

    void OnDestroy()
    {
        // Cancels pending spawn or recycle calls, so destroying this component stops the sequence.
        CancelInvoke();
    }

}
