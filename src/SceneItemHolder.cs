/*
 * Binds its listed renderers to lightmap slots on Start, then statically batches meshes under any
 * Tower.MeshComBiner child. These are the same steps SceneHolder.resetLightMapSetting performs for
 * the whole scene.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class SceneItemHolder : MonoBehaviour {
    public SceneHolder.LightMapInfo[] lightMapRenderArr;

	void Start ()
    {
        SceneHolder.LightMapInfo info = null;
        for (int i = 0, max = lightMapRenderArr.Length; i < max; ++i)
        {
            info = lightMapRenderArr[i];
            if (info.render != null)
            {
                // lightmapIndex refers into LightmapSettings.lightmaps, the array
                // SceneHolder.resetLightMapSetting installs.
                info.render.lightmapIndex = info.lightMapIdx;
                info.render.lightmapScaleOffset = info.lightMapScaleOffset;
            }
            
        }
        CombineGameObject();
        
    }

    void CombineGameObject()
    {
        if (this.gameObject != null)
        {
            var ms = this.gameObject.GetComponentsInChildren<Tower.MeshComBiner>();
            for (int i = 0; i < ms.Length; i++)
            {
                var filters = ms[i].GetComponentsInChildren<MeshFilter>();
                StaticBatchingUtility.Combine(ms[i].gameObject);
                for (int j = 0; j < filters.Length; j++)
                {
                    if (filters[j].sharedMesh != null)
                    {
                        // UploadMeshData(true) frees the CPU copy after batching, so these meshes
                        // can no longer be read from script.
                        filters[j].sharedMesh.UploadMeshData(true);
                    }
                }
            }
        }
    }
}
