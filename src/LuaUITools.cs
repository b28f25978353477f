/*
 * Assigns sprites from atlases loaded through ResManager to UGUI Images, asynchronously and
 * without applying stale results. imgInfoMap records the atlas and sprite last requested for each
 * Image. The load callback applies a sprite only while that record still matches, so a newer
 * request made before the load finishes wins. MonoImageInfo sits on the Image and remembers which
 * atlas the Image holds. It returns that atlas to ResManager when the sprite is replaced or the
 * Image is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LuaUITools
{
    class ImageInfo
    {
        public string atlas;
        public string sprite;
    }

    static Dictionary<Image, ImageInfo> imgInfoMap = new Dictionary<Image, ImageInfo>();

    public class MonoImageInfo : MonoBehaviour
    {
        public string atlas;

        /// <summary>
        /// Any atlas the Image already holds is returned before the new one is recorded. The sprite
        /// argument is not stored.
        /// </summary>
        public static void SetSprite(Image img, string atlas, string sprite)
        {
            if (null == img)
                return;

            MonoImageInfo info = img.GetComponent<MonoImageInfo>();
            if (null == info)
                info = img.gameObject.AddComponent<MonoImageInfo>();
            else
                info.ReturnRef();
            info.atlas = atlas;
        }

        void ReturnRef()
        {
            if (!string.IsNullOrEmpty(atlas))
                ResManager.Singleton.ReturnObj(atlas);
            atlas = string.Empty;
        }

        void OnDestroy()
        {
            ReturnRef();
        }
    }

    /// <summary>
    /// 设置图片
    /// </summary>
    /// <param name="img"></param>
    /// <param name="atlas">图片集名称，如果为空则认为是资源名</param>
    /// <param name="spriteName"></param>
    /// <param name="nullDisable"></param>
    /// <param name="noNullEnable"></param>
    /// <param name="setNativeSize"></param>
    public static void SetImageSprite(Image img, string spriteName, string atlas = null, bool nullDisable = false, bool noNullEnable = false, bool setNativeSize = false)
    {
        if (img == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(atlas))
            atlas = spriteName;
        // Both names empty means clearing: the held atlas is returned, and the record is removed
        // so a load still in flight is ignored. Then the sprite is set to null.
        if (string.IsNullOrEmpty(atlas))
        {
            MonoImageInfo.SetSprite(img, atlas, spriteName);
            imgInfoMap.Remove(img);
            img.sprite = null;
            if (nullDisable)
            {
                img.enabled = false;
            }
            return;
        }

        if (!imgInfoMap.ContainsKey(img))
        {
            imgInfoMap.Add(img, new ImageInfo());
        }

        // 已经有图了，相同atlas、sprite就不再设置了
        if (img.sprite != null)
        {
            // An identical request for a sprite already shown does nothing. If the sprite is null,
            // a repeated request loads again.
            if (imgInfoMap[img].atlas == atlas && imgInfoMap[img].sprite == spriteName)
            {
                return;
            }
        }

        // Recorded before the request so the callback can tell whether it is still the latest one.
        imgInfoMap[img].atlas = atlas;
        imgInfoMap[img].sprite = spriteName;

        ResManager.Singleton.Request(atlas, (string res) =>
        {
            if (img == null)
            {
                return;
            }

            if (!imgInfoMap.ContainsKey(img))
            {
                return;
            }

            // For example, requesting A and then B before A loads leaves the record at B, so A's
            // callback returns here without touching the Image.
            if (imgInfoMap[img].atlas != atlas || imgInfoMap[img].sprite != spriteName)
            {
                return;
            }

            // The held atlas is swapped only when a sprite is actually applied, so the Image keeps
            // its old reference until then.
            MonoImageInfo.SetSprite(img, atlas, spriteName);
            img.sprite = ResManager.Singleton.GetLoadedObj(atlas, spriteName, typeof(Sprite)) as Sprite;

            if (setNativeSize)
            {
                img.SetNativeSize();
            }
            if (noNullEnable)
            {
                img.enabled = true;
            }
        }, true);
    }

}
