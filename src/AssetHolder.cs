/*
 * A ScriptableObject holds a list of HolderMeta records, each with a type, a child index path,
 * string parameters and optional material snapshots. A MaterialHolder keeps a material's index,
 * name, shader name and property entries, and each entry carries several typed value fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetHolder : ScriptableObject
{
    public List<HolderMeta> holdList;
}

[System.Serializable]
public class MatPropertyInfo
{
    // proType values (chosen here; they need only differ).
    public const int ProColor = 0, ProFloat = 1, ProInt = 2, ProVector = 3, ProTexture = 4, ProTextureScale = 5, ProTextureOffset = 6;
    public string property;
    /// <summary>
    /// Holds one of the Pro constants above.
    /// </summary>
    public int proType;
    public UnityEngine.Color valueColor;
    public UnityEngine.Vector4 valueVec4;
    public UnityEngine.Vector2 valueVec2;
    public float valueFloat;
    public Texture texture;
}

[System.Serializable]
public class MaterialHolder
{
    public int matIdx;
    public string name;
    public string shaderName;
    public List<MatPropertyInfo> properties = new List<MatPropertyInfo>();
}

[System.Serializable]
public class HolderMeta
{
    public AssetRevertType type;
    public int[] childPath;
    public List<string> paramList = new List<string>();
    public List<MaterialHolder> matList;
}
