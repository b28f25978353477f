/*
 * Shortens rich-text link arguments into numeric ids and recalls them later. It also rewrites rich
 * text so that an Outline component's effect is applied through outline material tags instead.
 * filterRichTextArgs stores each args value in m_args and writes its index into the text, and
 * getArgs turns that index back into the stored value. When a cache size is given, the slots are
 * reused round-robin.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class ChatWndEventArgs
{
	/// <summary>
	/// Slot limit. Zero or a negative value means m_args grows without bound.
	/// </summary>
	private int m_maxCacheCount = -1;
	private List<string> m_args = new List<string>();
	/// <summary>
	/// Next slot to write. It wraps to 0 once it reaches m_maxCacheCount.
	/// </summary>
	private int m_currentID = 0;
	
	public ChatWndEventArgs(int cacheCount = -1)
	{
		m_maxCacheCount = cacheCount;
	}
	public int getCachedArgs(string arg)
	{
		for (int i = 0; i != m_args.Count; ++i)
		{
			if (m_args[i] == arg)
				return i;
		}
		return -1;
	}
	public string filterRichTextArgs(string src)
	{
		// Group 1 is the value after args= up to the first space or '>'. Matches are rewritten
		// from last to first, so the indices of earlier matches stay valid as the string's length
		// changes. Example: '<a args=foo>' on an empty cache becomes '<a args=0>', and getArgs(0)
		// returns foo.
		var mactches = Regex.Matches(src, "args=(.*?)[ >]").Cast<Match>().ToArray();
		for (int i = mactches.Length -1; i >= 0; --i)
		{
			var match = mactches[i];
			var id = getCachedArgs(match.Groups[1].Value);
			if (id >= 0)
			{
				src = src.Remove(match.Groups[1].Index, match.Groups[1].Length).Insert(match.Groups[1].Index, id.ToString());
			}
			else
			{
				// The list grows one slot at a time until the ring wraps. After that, slots are
				// overwritten, and an id handed out earlier resolves to the newer value.
				if (m_currentID >= m_args.Count)
					m_args.Add(string.Empty);
				m_args[m_currentID] = match.Groups[1].Value;
				src = src.Remove(match.Groups[1].Index, match.Groups[1].Length).Insert(match.Groups[1].Index, m_currentID.ToString());
				++m_currentID;
				if (m_maxCacheCount > 0 && m_currentID >= m_maxCacheCount)
					m_currentID = 0;
			}
		}
		return src;
	}
	public string filterOutlineConfig(string src, ZUIRichTextNew richtext = null)
	{
		var originSrc = src;
		try
		{
			if (richtext == null)
				return src;

			var outline = richtext.GetComponent<UnityEngine.UI.Outline>();
			if (outline == null)
				return src;

			//没有样式标签 使用外发光
			if (!Regex.IsMatch(src, @"<([^>]+?)>"))
			{
				outline.enabled = true;
				return src;
			}

			//替换外发光标签
			outline.enabled = false;
			// The marker adds one final tag, so the plain text after the last real tag is emitted
			// and wrapped by the loop.
			var endMask = "<__end__>";
			src += endMask;
			var outputStr = string.Empty;

			var outlineTagStr = string.Format("<material=outline c=#{0} x={1} y={2}>", ColorUtility.ToHtmlStringRGB(outline.effectColor), outline.effectDistance.x.ToString(), outline.effectDistance.y.ToString()) + "{0}</material>";

			// Each run of text between tags is wrapped in an outline material built from the
			// component's color and distance, unless it lies inside an outline or underline
			// material. The stack records, for each opening tag, whether it opened such a span, so
			// its closing tag can lower the depth count.
			var mactches = Regex.Matches(src, "<(.*?)>").Cast<Match>().ToArray();
			var startIndex = 0;

			var matchRanges = new List<int[]>();

			int materialOrLinkCount = 0;
			var st = new Stack<bool>();
			for (int i = 0; i != mactches.Length; ++i)
			{
				var group = mactches[i].Groups[0];
				
				var range = new int[2]{group.Index, group.Index + group.Length};
				
				if (range[0] > startIndex)
				{
					var str = src.Substring(startIndex, range[0] - startIndex);
					if (materialOrLinkCount == 0)
						outputStr += string.Format(outlineTagStr, str);
					else
						outputStr += str;
				}

				outputStr += group.Value;

				startIndex = range[1];
				var tag = mactches[i].Groups[1].Value;
				if (tag[0] != '/')
				{
					if (tag.IndexOf("material=outline") >= 0 || 
					    tag.IndexOf("material=underline") >= 0)
					{
						++materialOrLinkCount;
						st.Push(true);
					}
					else
						st.Push(false);
				}
				else if (materialOrLinkCount > 0 && st.Pop() == true)
				{
					--materialOrLinkCount;
				}
			}
			src = outputStr.Remove(outputStr.Length - endMask.Length - 1, endMask.Length);

			return src;
		}
		catch (Exception)
		{
			// Any exception, such as one from an empty '<>' tag, falls back to the unmodified
			// input.
			return originSrc;
		}
	}
	public void clear()
	{
		m_currentID = 0;
		m_args.Clear();
	}
	public string getArgs(int id)
	{
		return (id >= 0 && id < m_args.Count) ? m_args[id] : string.Empty;
	}
	public string getArgs(string sid)
	{
		int id = -1;
		int.TryParse(sid, out id);
		return getArgs(id);
	}
	
	/// <summary>
	/// Shared instance with a 50-slot ring.
	/// </summary>
	public static ChatWndEventArgs		g_commonEventArgs = new ChatWndEventArgs(50);
}
