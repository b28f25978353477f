/*
 * Lazily finds the first active loaded T and caches it; while none exists it returns null and
 * searches again on the next read.
 */
using UnityEngine;

public class SingletonBehaviour<T> : BaseBehaviour where T : BaseBehaviour
{
    private static T mSingleton;

    public static T Singleton
    {
        get
        {
            if (SingletonBehaviour<T>.mSingleton == null)
            {
                SingletonBehaviour<T>.mSingleton = (Object.FindObjectOfType(typeof(T)) as T);
            }
            
            return SingletonBehaviour<T>.mSingleton;
        }
    }
}
