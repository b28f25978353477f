/*
 * Rebinds every material under go, inactive children included, to the shader Shader.Find returns
 * for its current shader name, for renderers and UI Graphic components alike.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShaderHelper {    
    public static void ShaderGetback(GameObject go)
    {
        if (go == null) return;
        Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer r in renderers)
        {
            foreach (Material m in r.sharedMaterials)
            {
                if (m != null)
                {
                    // sharedMaterials are edited, so all objects using the material change too.
                    m.shader = Shader.Find(m.shader.name);
                }
            }

        }

        Graphic[] graphics = go.GetComponentsInChildren<Graphic>(true);
        foreach (Graphic g in graphics)
        {
            if (g.material)
            {
                g.material.shader = Shader.Find(g.material.shader.name);
            }
        }
    }

}
