/*
 * Keeps one persistent manager, created on the first Add, that checks every registered parasite
 * once per frame. Entries whose component, host or parasite is gone are dropped, and any remaining
 * parasite is destroyed. With RelyActive, the host's activeInHierarchy is copied to the parasite's
 * own active flag, and a deactivated parasite is sent Back when BackWhenDeActive is set.
 */
using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
public class ZUIParasiteManager : MonoBehaviour {

    static ZUIParasiteManager instance;
    void Awake() {
        if (instance != null)
        {
            // A second manager removes only its own component and leaves its GameObject in place.
            DestroyImmediate(this);
            return;
        }
        instance = this;
    }

    List<ZUIParasite> parasiteList = new List<ZUIParasite>();
    void AddParasite(ZUIParasite par) {
        parasiteList.Add(par);
    }
    void KillParasite(ZUIParasite par)
    {
        if (par != null)
        {
            parasiteList.Remove(par);
            Destroy(par.Parasite);
        }
    }

    void Update()
    {
        // The loop runs backwards so that RemoveAt(i) does not skip the next entry.
        for (int i = parasiteList.Count - 1; i >= 0; i--)
        {
            ZUIParasite one = parasiteList[i];
            if (one == null)
            {
                parasiteList.RemoveAt(i);
                continue;
            }

            if (!one.IsInited())
            {
                continue;
            }

            if (one.Parasitifer == null || one.Parasite == null)
            {
                Destroy(one.Parasite);
                parasiteList.RemoveAt(i);
                continue;
            }

            // Once the host is inactive, a parasite with KillWhenDeActive is destroyed and no longer
            // tracked. Any other one stays tracked, so it follows the host below and goes with it.
            if (!one.Parasitifer.activeInHierarchy)
            {
                if (one.KillWhenDeActive)
                {
                    Destroy(one.Parasite);
                    parasiteList.RemoveAt(i);
                    continue;
                }
            }

            if (one.RelyActive)
            {
                if (one.Parasitifer.activeInHierarchy != one.Parasite.activeSelf)
                {
                    one.Parasite.SetActive(one.Parasitifer.activeInHierarchy);
                }
                if (one.BackWhenDeActive)
                {
                    if (!one.Parasite.activeSelf)
                    {
                        one.Back();
                    }
                }
            }
        }
    }

    public static void Add(ZUIParasite par) {
        if (instance == null) {
            GameObject obj = new GameObject("[ZUIParasiteManager]");
            // The manager survives scene loads; AddComponent runs Awake at once, so instance is
            // set before the next line uses it.
            DontDestroyOnLoad(obj);
            obj.AddComponent<ZUIParasiteManager>();
        }

        instance.AddParasite(par);
    }

    /// <summary>
    /// Does nothing when no manager exists.
    /// </summary>
    public static void Kill(ZUIParasite p) {
        if (instance == null) {
            return;
        }

        instance.KillParasite(p);
    }
}
