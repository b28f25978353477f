/*
 * Keeps rich-text render lines and their height per key in one lazily created shared cache.
 */
using System.Collections.Generic;

public class RichTextManager
{
  private Dictionary<string, RichTextCache> richTextMap = new Dictionary<string, RichTextCache>();
  private static RichTextManager m_instance = null;

  public static RichTextManager GetInstance()
  {
    if (RichTextManager.m_instance == null)
      RichTextManager.m_instance = new RichTextManager();
    return RichTextManager.m_instance;
  }

  public void AddRichText(
    string key,
    List<List<ZUIRenderElement>> rendLineArrs,
    int high)
  {
    // The first add for a key wins, and later adds for the same key are ignored.
    if (this.richTextMap.ContainsKey(key))
      return;
    // Past 50 keys the whole map is cleared, so it never holds more than 51.
    if (this.richTextMap.Keys.Count > 50)
      this.richTextMap.Clear();
    this.richTextMap.Add(key, new RichTextCache()
    {
      rendLineArrs = rendLineArrs,
      high = high
    });
  }

  public RichTextCache GetRichText(string key)
  {
    // Returns null for keys never added or lost to a clear.
    return this.richTextMap.ContainsKey(key) ? this.richTextMap[key] : null;
  }
}
