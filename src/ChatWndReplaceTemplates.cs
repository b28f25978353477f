/*
 * Keeps the short tokens placed in a chat input, such as emoji names or bracketed item, pet and
 * position names, together with the rich-text markup each one stands for. add registers a token
 * and returns it for the caller to insert. doReplace expands color codes and every registered
 * token, and insertMyPosition swaps the position token at the start of the input. The Position
 * entry is kept at index 0 of replacedList, and the others follow in the order they were added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

using Tower;
using Data.Beans;

public class ChatWndReplaceTemplates
{
	public enum Type
	{
		Emoji,
		Pet,
		Prop,
		Position,
	};

	/// <summary>
	/// Emoji width and height. It is overwritten from a global config bean whenever one is found.
	/// </summary>
	public int s_emojiSize = 40;
	
	/// <summary>
	/// Token/markup pairs, in replacement order. templateMap is used to detect which tokens are
	/// already taken for each type.
	/// </summary>
	private List<string[]> replacedList = new List<string[]>();
	private Dictionary<Type, Dictionary<string, string>> templateMap = new Dictionary<Type, Dictionary<string, string>>();
	/// <summary>
	/// Length of the position token currently at the start of the input, or -1 when none has been
	/// inserted.
	/// </summary>
	private int myPositionLength = -1;
	
	public ChatWndReplaceTemplates()
	{
	}
	
	public string insertMyPosition(string src, string template)
	{
		// The first call only prepends. Later calls assume src still begins with the previous
		// template: with a stored length of 11, the first 11 characters are dropped and the new
		// template is put in their place.
		if (myPositionLength <= 0)
		{
			myPositionLength = template.Length;
			return template + src;
		}
		
		string result = src.Remove(0, myPositionLength).Insert(0, template);
		myPositionLength = template.Length;
		return result;
	}
	/// <summary>
	/// Returns the token, "-1" when the token would push curLeng past limitLeng, or an empty string
	/// for an unhandled type. The limit check counts the token's own length, not the length of its
	/// markup.
	/// </summary>
	public string add(Type type, int limitLeng, int curLeng, 
	                  string id = null,
	                  string name = null,
	                  string color = null,
	                  string typeStr = null,
	                  string data = null,
	                  string outlineColor = null)
	{
		Dictionary<string, string> putMap = null;
		if (!templateMap.ContainsKey(type))
		{
			putMap = new Dictionary<string, string>();
			templateMap.Add(type, putMap);
		}
		else
			putMap = templateMap[type];

		if (type == Type.Emoji)
		{
			string str = string.Format("{0}", name);
			if (curLeng + str.Length > limitLeng)
				return "-1";
			// An emoji name that is already registered is returned again without adding a second
			// entry.
			if (!putMap.ContainsKey(str))
			{
				t_globalBean emojiSize = ConfigBean.getBean<t_globalBean, int>(19066);
				if(emojiSize != null)
				{
					this.s_emojiSize = emojiSize.t_int_param;
				}

				string replaceStr = string.Format("<material=image sprite={0} atlas=ui_expression w={1} h={2} ></material>", id, s_emojiSize, s_emojiSize);
				putMap.Add(str, replaceStr);
				replacedList.Add (new string[]{str, replaceStr});
			}
			return str;
		}
		else if (type == Type.Position)
		{
			// The color argument is ignored here and replaced by a configured string.
			color = ConfigBean.getBean<t_globalBean, int>(10119).t_string_param;

			int mapId = Tower.CMap.GetInstance().GetMapID();
			string mapName = ConfigBean.getBean<t_mapBean, int>(mapId).t_mapName;
			var pos = CRole.GetInstance().GetPosition();
			// The link data carries the unrounded position and the line id, while the visible
			// token shows only the rounded x and z.
			string posData = string.Format("1+{0}+{1}+{2}+{3}+{4}", 
			                               mapId, 
			                               pos.x, 
			                               pos.y, 
			                               pos.z,
			                               CRole.GetInstance().GetLineId());
			pos.x = Mathf.Round(pos.x);
			pos.y = Mathf.Round(pos.y);
			pos.z = Mathf.Round(pos.z);
			var str = string.Format("[{0}({1},{2})]", mapName, (int)pos.x, (int)pos.z);
			if (curLeng + str.Length > limitLeng)
				return "-1";
			var replaceStr = ChatTools.CreateChatHyperlink(str, posData, color);
			// Indexer assignment lets the same position be registered twice without throwing.
			putMap[str] = replaceStr;
			// Once insertMyPosition has run, index 0 holds the previous position pair. That pair
			// is dropped so only the newest position is expanded. This relies on add and
			// insertMyPosition being called in that order.
			if (myPositionLength > 0)
				replacedList.RemoveAt(0);
			replacedList.Insert(0, new string[]{str, replaceStr});
			return str;
		}
		else if (type == Type.Prop)
		{
			//name有可能和玩家背包中的另一个物品重名，所以需要检测是否有重名

			string str = string.Empty;
			{
				int counter = 0;
				// Name clashes get a numeric suffix: if [Sword] and [Sword1] already exist, the
				// token becomes [Sword2]. The suffix counts toward the length limit.
				do
				{
					string index;
					if (counter == 0)
						index = string.Empty;
					else
						index = counter.ToString();
					++counter;
					str = string.Format("[{0}{1}]", name, index);
				} while (putMap.ContainsKey(str));
			}

			string _type = typeStr;
			string _id = id;
			string _data = data;
			var replaceName = str;
			if (curLeng + replaceName.Length > limitLeng)
				return "-1";
			
			var faceText = string.Format("2+{0}+{1}+{2}", _type, _id, _data);
			var replaceStr = ChatTools.CreateChatHyperlinkWithOutline(replaceName, faceText, color, outlineColor);
			putMap.Add(str, replaceStr);
			replacedList.Add(new string[]{str, replaceStr});
			return str;
		}
		else if (type == Type.Pet)
		{
			string str = string.Empty;
			{
				int counter = 0;
				do
				{
					string index;
					if (counter == 0)
						index = string.Empty;
					else
						index = counter.ToString();
					++counter;
					str = string.Format("[{0}{1}]", name, index);
				} while (putMap.ContainsKey(str));
			}
			
			var broadcastStr = str;
			if (curLeng + broadcastStr.Length > limitLeng)
				return "-1";
			var broadcastData = string.Format("7+1;{0};{1}", 
			                                  CRole.GetInstance().GetRoleId(), 
			                                  id);
			var replaceStr = ChatTools.CreateChatHyperlinkWithOutline(broadcastStr, broadcastData, color, outlineColor);
			putMap.Add(str, replaceStr);
			replacedList.Add(new string[]{str, replaceStr});
			return str;
		}
		return string.Empty;
	}
	public void clear()
	{
		replacedList.Clear();
		templateMap.Clear();
		myPositionLength = -1;
	}
	public string doReplace(string content)
	{
		// Each #R, #G, #B or #Y becomes an opening color tag, and the same number of closing tags
		// is appended at the end, so two codes give two nested closes. Color codes are expanded
		// before the tokens.
		var regex = new Regex("#[R,G,B,Y]");
		var replaceCount = regex.Matches(content).Count;
		content = content.Replace("#R", "<color=#ff4a3f>");
		content = content.Replace("#G", "<color=#68e9a1>");
		content = content.Replace("#B", "<color=#50a8d3>");
		content = content.Replace("#Y", "<color=#def23c>");
		for (int i = 0; i != replaceCount; ++i)
			content += "</color>";
		for (int i = 0; i != replacedList.Count; ++i)
		{
			content = content.Replace(replacedList[i][0], replacedList[i][1]);
		}
		return content;
	}
	public ChatWndReplaceTemplates clone()
	{
		var replaceTemplates = new ChatWndReplaceTemplates();
		// Copies the pairs and the position length but not templateMap, so adds on the clone do
		// not see earlier tokens when choosing suffixes.
		replaceTemplates.replacedList.AddRange(replacedList);
		replaceTemplates.myPositionLength = myPositionLength;

		return replaceTemplates;
	}
}
