/*
 * Static chat helpers: builders that return rich-text tag strings, a sensitive-word filter, and
 * small string checks. Initialize fills m_sensitives from the t_sensitive_wordBean config. On
 * first use the filter builds one regex from those words and caches it in reg_word. The word list
 * must be loaded before the first HasBlockWords or ConvertToFilterWords call: a null array throws
 * in GetPattern, and GetRegex does not rebuild a regex it already holds.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Data.Beans;

public class ChatTools
{
	public static string[] m_sensitives;

	public static Regex reg_word;

	public static void Initialize()
	{
		GetDataBaseBlockWords();
	}

	public static string CreateChatImageNew(string spriteNmae, int size = 40)
	{
		size = 40;
		return $"<material=image sprite={spriteNmae} atlas=ui_expression w={size} h={size} ></material>";
	}

	public static string CreateChatImage(string spriteNmae)
	{
		return $"<img path=ui_expression,{spriteNmae}/>";
	}

	public static string CreteChatTextColor(string str = "", string color = "")
	{
		return $"<lab txt={str} color={color}/>";
	}

	public static string CreateChatHyperlink(string str = "", string data = "", string color = "")
	{
		return $"<color={color}><material=underline c=#0000 event=click args={data}>{str}</material></color>";
	}

	public static string CreateChatHyperlinkWithOutline(string str = "", string data = "", string color = "", string outlineColor = "")
	{
		return $"<color={color}><material=underline c=#0000  event=click args={data}>{str}</material></color>";
	}

	public static string CreateChatAni(string spriteNmaes, float fps = 5f, string alts = "UI_emoji_iphone")
	{
		return $"<anim path={alts},{spriteNmaes} fps={fps}/>";
	}

	public static string CreteIamge(string atlasName, string spriteNmae)
	{
		return $"<img path={atlasName},{spriteNmae}/>";
	}

	/// <summary>
	/// isUnderLine only adds an attribute. For example, ("Go","8+1","#fff") gives &lt;lab txt=Go
	/// color=#fff data=8+1/&gt;.
	/// </summary>
	public static string CreateHyperlink(string str = "", string data = "", string color = "", bool isUnderLine = false)
	{
		if (isUnderLine)
		{
			return $"<lab txt={str} isUnderLine=true color={color} data={data}/>";
		}
		return $"<lab txt={str} color={color} data={data}/>";
	}

	public static string CreateAni(string atlasName, string spriteNmaes, float fps = 5f)
	{
		return $"<anim path={atlasName},{spriteNmaes} fps={fps}/>";
	}

	public static void GetDataBaseBlockWords()
	{
		List<t_sensitive_wordBean> allBean = ConfigBean.getAllBean<t_sensitive_wordBean>();
		List<string> list = new List<string>();
		for (int i = 0; i < allBean.Count; i++)
		{
			list.Add(allBean[i].t_name);
		}
		m_sensitives = list.ToArray();
	}

	public static string GetPattern()
	{
		string[] sensitives = m_sensitives;
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		foreach (string str in sensitives)
		{
			// Blank names are skipped so the pattern never gets an empty alternative. For example,
			// {"ab","","cd"} gives "ab|cd".
			if (!string.IsNullOrWhiteSpace(str))
			{
				// Each word is prefixed with '|', and the first '|' is removed below, which joins
				// the words as alternatives.
				stringBuilder.AppendFormat("|{0}", Regex.Escape(str));
			}
		}
		if (stringBuilder.Length > 0)
		{
			stringBuilder.Remove(0, 1);
		}
		return stringBuilder.ToString();
	}

	private static Regex GetRegex()
	{
		if (reg_word == null)
		{
			// Words go in escaped, so they match literally. An empty word list gives a pattern
			// that matches nothing.
			string pattern = GetPattern();
			reg_word = new Regex(pattern.Length == 0 ? "(?!)" : pattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace);
		}
		return reg_word;
	}

	public static bool HasBlockWords(string raw)
	{
		return GetRegex().Match(raw).Success;
	}

	private static string WordsFilter(string raw)
	{
		string input = raw;
		return GetRegex().Replace(input, "***");
	}

	/// <summary>
	/// Each match becomes "***" whatever its length, and case is ignored. With the word "bc",
	/// "aBCd" becomes "a***d".
	/// </summary>
	public static string ConvertToFilterWords(string raw)
	{
		string result = raw;
		if (HasBlockWords(raw))
		{
			result = WordsFilter(raw);
		}
		return result;
	}

	public static string RemoveEnterKey(string str)
	{
		// Only line feeds are removed, so a carriage return before a line feed stays in the
		// string.
		return str.Replace("\n", string.Empty);
	}

	/// <summary>
	/// Counts the characters of the shorter string (stra when lengths tie) that occur anywhere in
	/// the longer one, counting repeats each time. It returns true once that count reaches count.
	/// It returns false as soon as the characters left can no longer reach it. For example, "xyz"
	/// against "abc" with count 2 stops after 'y' misses, with one character left. An empty shorter
	/// string always gives false.
	/// </summary>
	public static bool CompareChaNum(string stra, string strb, int count = 10)
	{
		string text;
		string text2;
		if (stra.Length > strb.Length)
		{
			text = strb;
			text2 = stra;
		}
		else
		{
			text = stra;
			text2 = strb;
		}
		int num = 0;
		char[] array = text.ToCharArray();
		for (int i = 0; i < array.Length; i++)
		{
			if (text2.Contains(array[i].ToString()))
			{
				num++;
			}
			if (num >= count)
			{
				return true;
			}
			if (array.Length - i - 1 < count - num)
			{
				return false;
			}
		}
		return false;
	}
}
