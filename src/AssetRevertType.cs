/// <summary>
/// Kind of reference an AssetHolder entry restores; see ABLoadingTask for what each one sets.
/// </summary>
public enum AssetRevertType
{
    ShaderProperty,
    UITextFont,
    ZUIRichTextFont,
    AnimatorRTCtrl,
    UIImageSprite,
    SpriteRendererSprite,
    PrefabMatTex,
    MeshOnFilter,
    MeshCollider,
    SkinnedMeshRenderer,
    MaterialTex,
    ButtonWrapSprite,
    ZUITitleChangeSprite,
}
