/*
 * Shows a camera-rendered texture in a RawImage, can swap its material for gray or blur, and can
 * draw a 4x4 vertex grid whose outer ring fades to transparent. Render textures are shared by name
 * through a static reference-count map that every instance uses. Start calls createTexture, which
 * gets or creates the texture through GetSharedRenderTexture and then reapplies the gray or blur
 * material. When createRTWhenStartOrEnable is false, the texture is released in OnDisable and
 * recreated in OnEnable. When it is true, it lives from Start until OnDestroy. Copy lets one
 * instance adopt another instance's texture and camera.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion

[AddComponentMenu("ZUI/OverSystem/ZUIRawImage", 4)]
public class ZUIRawImage : UnityEngine.UI.RawImage
{
    #region properties

    /// <summary>
    /// Backs useFade. When true and a texture exists, OnPopulateMesh builds the fading grid instead
    /// of the plain quad.
    /// </summary>
    [SerializeField] [SetProperty("useFade")] private bool m_useFade;

    /// <summary>
    /// The Gray and Blur setters keep gray and blur mutually exclusive: turning either one on
    /// clears the other.
    /// </summary>
    [SerializeField] [SetProperty("Gray")] private bool gray;

    [SerializeField] [SetProperty("Blur")] private bool blur;

    //模糊材质，首次使用时创建并复用
    private Material m_BlurMaterial = null;

    //横向渐变起始坐标点
    [SerializeField] [SetProperty("horStart")] private float m_horStart = 0.1f;

    //横向渐变结束坐标点
    [SerializeField] [SetProperty("horEnd")] private float m_horEnd = 0.9f;

    //纵向渐变起未坐标点
    [SerializeField] [SetProperty("verStart")] private float m_verStart = 0.1f;

    //纵向渐变结置坐标点
    [SerializeField] [SetProperty("verEnd")] private float m_verEnd = 0.9f;
    #endregion

    #region render feild

    /// <summary>
    /// When true and RenderCamera is set, createTexture may allocate a new temporary texture.
    /// Otherwise it only looks up an existing one by sharedRTName.
    /// </summary>
    [HideInInspector] public bool createRenderTexture = true;
    /// <summary>
    /// True means the texture is created in Start and released only in OnDestroy, so it survives
    /// disable and enable. False means it is released on every OnDisable and recreated on every
    /// later OnEnable.
    /// </summary>
    [HideInInspector] public bool createRTWhenStartOrEnable;

    /// <summary>
    /// Shader used when neither gray nor blur is on. The Gray and Blur setters also compare the
    /// current shader name against it to decide whether to return early.
    /// </summary>
    public string DefaultShaderName = "Tower/UI/RawImage";

    /// <summary>
    /// Lookup key for a shared texture. When it is empty and a texture is created, the instance ID
    /// string is used as the name instead.
    /// </summary>
    [HideInInspector] public string sharedRTName;

    [HideInInspector] public Camera RenderCamera;

    [HideInInspector] public RenderTexture RenderText;

    /// <summary>
    /// Cast to int for the texture size, so 100.7 becomes 100.
    /// </summary>
    [HideInInspector] public Vector2 RenderTextureSize = Vector2.one * 100;

    [SerializeField] [SetProperty("RenderQueue")]
    private int renderQueue = 3000;

    /// <summary>
    /// The first OnEnable runs before Start. This flag stops that call from creating the texture a
    /// second time.
    /// </summary>
    private bool startFuncCalled;

    /// <summary>
    /// Counts how many users each temporary texture has across all instances. Lookups scan the map
    /// by texture name, so with duplicate names the first one enumerated wins.
    /// </summary>
    private static Dictionary<RenderTexture, int> rtMap = new Dictionary<RenderTexture, int>();

    #endregion

    #region public property

    public bool useFade
    {
        get { return m_useFade; }
        set
        {
            m_useFade = value;
            SetVerticesDirty();
        }
    }

    // 水平渐变起点
    public float horStart
    {
        // Fraction of the drawn rect's width where the inner columns sit. With the defaults 0.1
        // and 0.9 on a 200-unit rect, they fall at 20 and 180. Setting it marks the vertices dirty
        // so the mesh is rebuilt.
        set { m_horStart = value; SetVerticesDirty(); }
        get { return m_horStart; }
    }

    // 水平渐变终点
    public float horEnd
    {
        set { m_horEnd = value; SetVerticesDirty(); }
        get { return m_horEnd; }
    }

    // 垂直渐变起点
    public float verStart
    {
        // Same as horStart and horEnd, but as a fraction of the rect height for the two inner
        // rows.
        set { m_verStart = value; SetVerticesDirty(); }
        get { return m_verStart; }
    }

    // 垂直渐变终点
    public float verEnd
    {
        set { m_verEnd = value; SetVerticesDirty(); }
        get { return m_verEnd; }
    }

    #endregion

    #region render function
       
    /// <summary>
    /// Scans the map for a texture with this name. On a hit it points the camera at it, renders
    /// once and adds one to its count. On a miss it returns null unless a camera is given and
    /// autoCreate is true. In that case it allocates a temporary ARGB32 texture with a 16-bit depth
    /// buffer, renders only the UI3D layer into it, and registers it with a count of 1. Example:
    /// two instances sharing name "A" leave the count at 2.
    /// </summary>
    private static RenderTexture GetSharedRenderTexture(string rtName, Camera camera = null, int width = 0,
        int height = 0, bool autoCreate = false)
    {
        RenderTexture rt = null;
        foreach (var key in rtMap)
        {
            rt = key.Key;
            if (rt != null && rt.name == rtName)
            {
                if (camera != null)
                {
                    camera.targetTexture = rt;
                    camera.Render();
                }
                rtMap[rt]++;
                break;
            }

            // Clears rt so that a non-null value after the loop always means a match.
            rt = null;
        }

        if (rt != null)
        {
            return rt;
        }

        if (camera == null || !autoCreate)
        {
            return null;
        }

        rt = RenderTexture.GetTemporary(width, height, 16, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB, 1);
        camera.cullingMask = LayerMask.GetMask("UI3D");
        camera.targetTexture = rt;
        camera.Render();
        rtMap.Add(rt, 1);
        // The name is the key later lookups use, so it must be set for the texture to be found
        // again.
        rt.name = rtName;
        return rt;
    }

    #endregion

    #region property

    public bool Gray
    {
        get { return gray; }

        set
        {
            // Returns early only if the value is unchanged and the default shader is already in
            // use. Assigning the same value therefore still rebuilds a gray material, which is
            // what createTexture relies on.
            if (gray == value && material.shader.name == DefaultShaderName)
            {
                return;
            }

            gray = value;
            if (gray)
            {
                blur = false;
                // Gray builds a new material on each call, while Blur creates one material and
                // reuses it.
                Material grayMat = new Material(UIExtension.GetUIGrayShader());
                grayMat.name = "UIGray";
                material = grayMat;
            }
            else if (!blur)
            {
                // Reached only when gray and blur are both off. If DefaultShaderName cannot be
                // found, the shader name written inline is used instead.
                Shader defaultShader = Shader.Find(DefaultShaderName);
                if (defaultShader != null)
                {
                    material = new Material(defaultShader);
                }
                else
                {
                    material = new Material(Shader.Find("Tower/UI/RawImage"));
                }
            }
        }
    }

    public bool Blur
    {
        get { return blur; }

        set
        {
            if (blur == value && material.shader.name == DefaultShaderName)
            {
                return;
            }

            blur = value;
            if (blur)
            {
                gray = false;
                // The blur material is created on first use and destroyed in OnDestroy.
                if (m_BlurMaterial == null)
                {
                    m_BlurMaterial = new Material(UIExtension.GetUIBlurShader());
                    m_BlurMaterial.name = "UIBlur";
                }
                material = m_BlurMaterial;
            }
            else if (!gray)
            {
                Shader defaultShader = Shader.Find(DefaultShaderName);
                if (defaultShader != null)
                {
                    material = new Material(defaultShader);
                }
                else
                {
                    material = new Material(Shader.Find("Tower/UI/RawImage"));
                }
            }
        }
    }

    public int RenderQueue
    {
        get { return renderQueue; }

        set
        {
            if (renderQueue == value)
            {
                return;
            }

            renderQueue = value;

            // The new queue is pushed to the graphic only when the value actually changes. Start
            // applies the stored value once.
            RenderQueueExtension.SetRenderQueue(this, renderQueue);
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Recreates the texture that OnDisable released. This only happens after Start has run and
        // only in enable/disable mode.
        if (startFuncCalled && !createRTWhenStartOrEnable)
        {
            createTexture();
        }
    }

    protected override void Start()
    {
        base.Start();

        createTexture();

        startFuncCalled = true;

        RenderQueueExtension.SetRenderQueue(this, renderQueue);

        // Gives the camera the inverse of the root canvas's local scale. For example, a canvas
        // scale of 0.01 gives the camera a scale of 100.
        if (canvas != null && RenderCamera != null)
        {
            Vector3 lossyScale = canvas.rootCanvas.transform.localScale;
            RenderCamera.transform.localScale = new Vector3(1 / lossyScale.x, 1 / lossyScale.y, 1 / lossyScale.z);
        }
    }

    private void createTexture()
    {
        // An existing RenderText is kept as it is, so its count is not raised again. Without
        // camera creation, only a named shared texture can be looked up, and if RenderCamera is
        // set it is retargeted to that texture.
        if (RenderCamera != null && createRenderTexture)
        {          
                if (RenderText == null)
                {
                    string RTname = sharedRTName;
                    if (string.IsNullOrEmpty(sharedRTName))
                    {
                        RTname = GetInstanceID().ToString();
                    }
                    RenderText = GetSharedRenderTexture(RTname, RenderCamera, (int)RenderTextureSize.x, (int)RenderTextureSize.y, true);
                }            
        }
        else
        {
            if (RenderText == null && !string.IsNullOrEmpty(sharedRTName))
            {
                RenderText = GetSharedRenderTexture(sharedRTName, RenderCamera, (int)RenderTextureSize.x,
                    (int)RenderTextureSize.y);
            }
        }

        // Assigns the texture even when it is null. The self-assignment that follows reapplies the
        // material that matches the current gray and blur flags.
        texture = RenderText;
        if (Gray)
        {
            Gray = Gray;
        }
        else
        {
            Blur = Blur;
        }      
    }

    /// <summary>
    /// Releases the current texture and builds a new one, so changes to sharedRTName or
    /// RenderTextureSize take effect.
    /// </summary>
    public void ResetRender()
    {
        releaseRenderTexture();

        createTexture();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Paired with OnEnable: only enable/disable mode releases here.
        if (!createRTWhenStartOrEnable)
        {
            releaseRenderTexture();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (m_BlurMaterial != null)
        {
            Destroy(m_BlurMaterial);
        }

        // Paired with Start: only start/destroy mode releases here.
        if (createRTWhenStartOrEnable)
        {
            releaseRenderTexture();
        }
    }

    /// <summary>
    /// Removes one count. At zero it detaches the camera, removes the map entry, and releases and
    /// destroys the texture. A texture not in the map is destroyed directly. RenderText ends up
    /// null in every case.
    /// </summary>
    private void releaseRenderTexture()
    {
        if (RenderText != null)
        {
            if (rtMap.ContainsKey(RenderText))
            {
                rtMap[RenderText]--;
                if (rtMap[RenderText] <= 0)
                {
                    if (RenderCamera != null)
                    {
                        RenderCamera.targetTexture = null;
                    }                                      
                    rtMap.Remove(RenderText);
                    RenderTexture.ReleaseTemporary(RenderText);
                    DestroyImmediate(RenderText);                    
                }
            }
            else
            {
                if (RenderCamera != null)
                {
                    RenderCamera.targetTexture = null;
                }               
                DestroyImmediate(RenderText);
            }
        }

        RenderText = null;
    }

    #endregion

    /// <summary>
    /// Drops this instance's own count the same way a release does, then adopts the source's
    /// texture, name and camera. The matching map entry gets ten extra counts, found by name; if no
    /// entry has that name, nothing is added.
    /// </summary>
    public void Copy(ZUIRawImage rwaImage)
    {
        if (rwaImage == null)
        {
            return;
        }

        if (RenderText != null && rtMap.ContainsKey(RenderText))
        {
            rtMap[RenderText]--;
            if (rtMap[RenderText] <= 0)
            {
                if (RenderCamera != null)
                {
                    RenderCamera.targetTexture = null;
                }
                rtMap.Remove(RenderText);
                RenderTexture.ReleaseTemporary(RenderText);
                Destroy(RenderText);
            }
        }

        if (rwaImage.RenderText != null && rwaImage.RenderCamera != null)
        {
            sharedRTName = rwaImage.sharedRTName;
            RenderText = rwaImage.RenderText;
            texture = RenderText;
            RenderCamera = rwaImage.RenderCamera;           
            // 一次增加10个引用，保证绝对不被释放
            RenderTexture rt = null;
            foreach (var key in rtMap)
            {
                rt = key.Key;
                if (rt != null && rt.name == RenderText.name)
                {
                    rtMap[rt] += 10;
                    break;
                }
                rt = null;
            }
            rt = null;
        }
        else
        {
            // If the source has no texture or no camera, nothing is adopted and the error names
            // the source object.
            Debug.LogError("ZUIRawIamge拷贝错误" + rwaImage.gameObject.name);
        }
    }

    #region  OnPopulateMesh

    //渐变计算        
    protected override void OnPopulateMesh(UnityEngine.UI.VertexHelper vh)
    {
        // Without a texture, or with fading off, the standard RawImage quad is used.
        if (mainTexture == null || !useFade)
        {
            base.OnPopulateMesh(vh);
            return;
        }

        // Rows sit at the bottom, at verStart and verEnd of the height, and at the top. Columns
        // sit at the left, at horStart and horEnd of the width, and at the right. UVs use the same
        // fractions inside uvRect.
        Rect rect = GetPixelAdjustedRect();
        Vector4 v = new Vector4(rect.x, rect.y, rect.x + rect.width, rect.y + rect.height);
        Vector4 rectUV = new Vector4(uvRect.xMin, uvRect.yMin, uvRect.xMax, uvRect.yMax);

        // Uses the color with alpha 0 for the outer ring. Only vertices 5, 6, 9 and 10 get the
        // full color, so alpha ramps from 0 at the edges to full inside.
        Color c = color;
        c.a = 0;

        vh.Clear();
        float wp = v.z - v.x;
        float hp = v.w - v.y;
        float wu = rectUV.z - rectUV.x;
        float hu = rectUV.w - rectUV.y;

        Vector3 o = new Vector3(v.x, v.y);
        Vector2 uvo = new Vector2(rectUV.x, rectUV.y);
        // Row 0 keeps the starting bottom-left position because there is no case 0. Each pass adds
        // four vertices from left to right, so a vertex's index is row*4+column.
        for (int i = 0; i < 4; i++)
        {
            switch (i)
            {
                case 1:
                {
                    o.Set(v.x, hp * verStart + v.y, 0);
                    uvo.Set(rectUV.x, hu * verStart + rectUV.y);
                }
                    break;

                case 2:
                {
                    o.Set(v.x, hp * verEnd + v.y, 0);
                    uvo.Set(rectUV.x, hu * verEnd + rectUV.y);
                }
                    break;

                case 3:
                {
                    o.Set(v.x, v.w, 0);
                    uvo.Set(rectUV.x, rectUV.w);
                }
                    break;
            }

            vh.AddVert(o, c, uvo);

            o.x = v.x + horStart * wp;
            uvo.x = rectUV.x + horStart * wu;

            if (i == 2 || i == 1)
            {
                vh.AddVert(o, color, uvo);
            }
            else
            {
                vh.AddVert(o, c, uvo);
            }

            o.x = v.x + horEnd * wp;
            uvo.x = rectUV.x + horEnd * wu;
            if (i == 2 || i == 1)
            {
                vh.AddVert(o, color, uvo);
            }
            else
            {
                vh.AddVert(o, c, uvo);
            }

            o.x = v.z;
            uvo.x = rectUV.z;
            vh.AddVert(o, c, uvo);
        }

        // Eighteen triangles, two for each of the nine cells. For example, cell (row 0, column 0)
        // uses vertices 0, 1, 4 and 5.
        vh.AddTriangle(5, 4, 0);
        vh.AddTriangle(0, 1, 5);
        vh.AddTriangle(5, 1, 2);
        vh.AddTriangle(2, 5, 6);
        vh.AddTriangle(6, 2, 3);
        vh.AddTriangle(3, 6, 7);

        vh.AddTriangle(7, 6, 11);
        vh.AddTriangle(11, 6, 10);
        vh.AddTriangle(10, 6, 5);
        vh.AddTriangle(5, 10, 9);
        vh.AddTriangle(9, 5, 4);
        vh.AddTriangle(4, 9, 8);

        vh.AddTriangle(8, 9, 12);
        vh.AddTriangle(12, 9, 13);
        vh.AddTriangle(13, 9, 10);
        vh.AddTriangle(10, 13, 14);
        vh.AddTriangle(14, 10, 15);
        vh.AddTriangle(15, 11, 10);
    }

    #endregion
}
