/*
 * Builds one T with its parameterless constructor on first read and returns that cached instance
 * afterwards.
 */
using System;
using UnityEngine;

public class SingletonTemplate<T> where T : class, new()
{
    protected static T mSingleton;

    public static T Singleton
    {
        get
        {
            if (mSingleton == null)
            {
                mSingleton = Activator.CreateInstance<T>();
            }

            return mSingleton;
        }
    }

}
